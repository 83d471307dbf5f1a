/*
 * Per-frame entity routines written against a register-and-memory model: arguments arrive in
 * A0/A1, working values live in S registers saved on a stack frame in IMemory, and each method
 * ends by restoring those registers and popping its frame. The first two routines are shared tails
 * that only restore a 40-byte frame, so they must run inside a routine that pushed it.
 * EntityDiplocephalusTorso makes an entity copy the +2/+6 halfwords of the entity it points to and
 * pass the resulting movement to whatever collides with it. func_us_801D0898 spawns a given number
 * of offset child entities. EntityDiplocephalusFireball runs a step machine keyed by the halfword
 * at +44 and drives a linked list of nodes hung off +144.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_no0 {
        /// <summary>
        /// Bumps the counter halfword at S2+44, then for counter values 3 through 10 stores at S2+0
        /// the average of two words reached through the pointers at S2+128 and S2+140. It reads RA
        /// and S0–S4 from SP+16..36 and pops 40 bytes, so it only works where a 40-byte frame with
        /// that layout is already on the stack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D0604(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = a.ReadU16((c.S2 + 44u));
            c.V0 = c.V0 + 1u;
            a.WriteU16((c.S2 + 44u), (ushort)c.V0);
            // The counter is read back after the write, so the range test sees the incremented
            // value.
            c.V0 = a.ReadU16((c.S2 + 44u));
            // Subtract-then-unsigned-compare is a single range check: 3 gives 0 (taken), 10 gives
            // 7 (taken), 11 gives 8 (skipped), and 2 wraps to 0xFFFFFFFF (skipped).
            c.V0 = c.V0 - 3u;
            c.V0 = (c.V0 < 8u) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = a.ReadU32((c.S2 + 128u));
                c.V1 = a.ReadU32((c.S2 + 140u));
                c.V0 = a.ReadU32((c.V0));
                c.V1 = a.ReadU32((c.V1));
                c.V0 = c.V0 + c.V1;
                // Adding the sign bit before the arithmetic shift makes the halving round toward
                // zero: a sum of -3 becomes -2, then -1, where a plain shift would give -2.
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU32((c.S2), c.V0);
            }
            // Restores the registers in the caller's 40-byte frame layout; S2 comes back last
            // among the S registers used above, so the field writes happen before the entity
            // pointer is lost.
            c.RA = a.ReadU32((c.SP + 36u));
            c.S4 = a.ReadU32((c.SP + 32u));
            c.S3 = a.ReadU32((c.SP + 28u));
            c.S2 = a.ReadU32((c.SP + 24u));
            c.S1 = a.ReadU32((c.SP + 20u));
            c.S0 = a.ReadU32((c.SP + 16u));
            c.SP = c.SP + 40;
        }
        /// <summary>
        /// Same range check, average and frame restore as func_801D0604, but it does not advance
        /// the counter at +44, so the counter alone decides whether the write happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D06B4(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = a.ReadU16((c.S2 + 44u));
            c.V0 = c.V0 - 3u;
            c.V0 = (c.V0 < 8u) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = a.ReadU32((c.S2 + 128u));
                c.V1 = a.ReadU32((c.S2 + 140u));
                c.V0 = a.ReadU32((c.V0));
                c.V1 = a.ReadU32((c.V1));
                c.V0 = c.V0 + c.V1;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU32((c.S2), c.V0);
            }
            c.RA = a.ReadU32((c.SP + 36u));
            c.S4 = a.ReadU32((c.SP + 32u));
            c.S3 = a.ReadU32((c.SP + 28u));
            c.S2 = a.ReadU32((c.SP + 24u));
            c.S1 = a.ReadU32((c.SP + 20u));
            c.S0 = a.ReadU32((c.SP + 16u));
            c.SP = c.SP + 40;
        }
        /// <summary>
        /// Pushes a 32-byte frame and keeps the entity in S0. Each call it snaps the +2/+6
        /// halfwords to the entity pointed to by +124, works out how far +2 moved, and on a
        /// collision applies that distance to two pairs of global halfwords. It destroys itself
        /// once the pointed-to entity's +38 halfword is no longer 33.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDiplocephalusTorso(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A0;
            a.WriteU32((c.SP + 28u), c.RA);
            a.WriteU32((c.SP + 24u), c.S2);
            a.WriteU32((c.SP + 20u), c.S1);
            // Step 0 means first run: initialize, then seed the reference values at +164/+168 so
            // the first movement delta is measured from the spawn point.
            c.V0 = a.ReadU16((c.S0 + 44u));
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2708u;
                c.RA = 0x801D0750;
                InitializeEntity_no0(c, m);
                // +164 holds the signed +2 halfword plus a global signed offset, and +168 holds +6
                // plus the global next to it; the same sums are recomputed at the end of every
                // call.
                c.V0 = (uint)(short)a.ReadU16((c.S0 + 2u));
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)a.ReadU16((c.V1 + 12430u));
                c.V0 = c.V0 + c.V1;
                a.WriteU32((c.S0 + 164u), c.V0);
                c.V0 = (uint)(short)a.ReadU16((c.S0 + 6u));
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)a.ReadU16((c.V1 + 12434u));
                c.V0 = c.V0 + c.V1;
                a.WriteU32((c.S0 + 168u), c.V0);
            }
            // The pointed-to entity is not checked for null before its fields are read.
            c.S1 = a.ReadU32((c.S0 + 124u));
            c.V0 = a.ReadU16((c.S1 + 2u));
            a.WriteU16((c.S0 + 2u), (ushort)c.V0);
            c.V0 = a.ReadU16((c.S1 + 6u));
            // The own +2 halfword is read back after the copy, so the delta below uses the new
            // value.
            c.V1 = (uint)(short)a.ReadU16((c.S0 + 2u));
            a.WriteU16((c.S0 + 6u), (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)a.ReadU16((c.V0 + 12430u));
            c.A0 = a.ReadU32((c.S0 + 164u));
            // Delta = (new +2 plus global offset) minus the value stored last call; for example
            // stored 100, new +2 of 95 and offset 10 give 105 - 100 = 5.
            c.V1 = c.V1 + c.V0;
            c.V0 = a.ReadU16((c.S1 + 44u));
            // The collision test runs only while the pointed-to entity's step is below 13
            // (signed); from step 13 on the position still follows but nothing is pushed.
            c.V0 = ((int)c.V0 < 13) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.S2 = c.V1 - c.A0;
            } else {
                c.S2 = c.V1 - c.A0;
                c.A0 = c.S0;
                c.A1 = 8u;
                c.A2 = 18u;
                c.A3 = 4u;
                c.RA = 0x801D07D8;
                // Passes this entity and the constants 8, 18 and 4; only the low byte of the
                // result is tested.
                GetPlayerCollisionWith_no0(c, m);
                c.V0 = c.V0 & 255u;
                // On contact, each of the two global halfwords gets the delta (5 in the example)
                // added and the halfword 4 bytes after it gets 2 added.
                if (c.V0 != 0u) {
                    c.A0 = 2148073472u;
                    c.A0 = c.A0 + 29834u;
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU16((c.V0 + 13274u));
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU16((c.V1 + 13278u));
                    c.V0 = c.V0 + c.S2;
                    c.V1 = c.V1 + 2u;
                    c.At = 2147942400u;
                    a.WriteU16((c.At + 13274u), (ushort)c.V0);
                    c.At = 2147942400u;
                    a.WriteU16((c.At + 13278u), (ushort)c.V1);
                    c.V0 = a.ReadU16((c.A0));
                    c.V1 = 2148073472u;
                    c.V1 = a.ReadU16((c.V1 + 29838u));
                    c.V0 = c.V0 + c.S2;
                    c.V1 = c.V1 + 2u;
                    a.WriteU16((c.A0), (ushort)c.V0);
                    c.At = 2148073472u;
                    a.WriteU16((c.At + 29838u), (ushort)c.V1);
                }
            }
            // Refreshing +164/+168 now makes the next call measure only next frame's movement.
            c.V0 = (uint)(short)a.ReadU16((c.S0 + 2u));
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16((c.V1 + 12430u));
            c.V0 = c.V0 + c.V1;
            a.WriteU32((c.S0 + 164u), c.V0);
            c.V0 = (uint)(short)a.ReadU16((c.S0 + 6u));
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16((c.V1 + 12434u));
            c.V0 = c.V0 + c.V1;
            a.WriteU32((c.S0 + 168u), c.V0);
            // Self-destructs as soon as the followed entity's +38 halfword is anything other than
            // 33; destruction happens after the bookkeeping above.
            c.V1 = a.ReadU16((c.S1 + 38u));
            c.V0 = 33u;
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
                c.RA = 0x801D087C;
                DestroyEntity_no0(c, m);
            }
            c.RA = a.ReadU32((c.SP + 28u));
            c.S2 = a.ReadU32((c.SP + 24u));
            c.S1 = a.ReadU32((c.SP + 20u));
            c.S0 = a.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Spawns children of the entity in A0, trying A1 times; a count of zero or less (signed)
        /// skips the loop. Each attempt draws two random offsets, allocates a slot between the
        /// address in S6 and 6016 bytes past it, and on success clones the parent into it with
        /// CreateEntityFromEntity_no0 and shifts the clone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D0898(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 56;
            a.WriteU32((c.SP + 40u), c.S4);
            c.S4 = c.A0;
            a.WriteU32((c.SP + 44u), c.S5);
            c.S5 = c.A1;
            a.WriteU32((c.SP + 32u), c.S2);
            // S2 counts attempts, not successes: it is bumped on both branches, so a failed
            // allocation still uses up one of the A1 tries.
            c.S2 = 0u;
            a.WriteU32((c.SP + 52u), c.RA);
            a.WriteU32((c.SP + 48u), c.S6);
            a.WriteU32((c.SP + 36u), c.S3);
            a.WriteU32((c.SP + 28u), c.S1);
            if ((int)c.S5 <= 0) {
                a.WriteU32((c.SP + 24u), c.S0);
            } else {
                a.WriteU32((c.SP + 24u), c.S0);
                c.S6 = 2148007936u;
                c.S6 = c.S6 - 22184u;
                do {
                    Interrupts.Poll(c, m);
                    c.RA = 0x801D08DC;
                    // First draw gives the +2 offset: low 6 bits minus 32, so -32 to 31; a draw of
                    // 0x47 gives 7 - 32 = -25.
                    Random_no0(c, m);
                    c.V0 = c.V0 & 63u;
                    c.S3 = c.V0 - 32u;
                    c.RA = 0x801D08E8;
                    Random_no0(c, m);
                    c.A0 = c.S6;
                    c.A1 = c.S6 + 6016u;
                    c.V0 = c.V0 & 31u;
                    // Second draw gives the +6 offset: low 5 bits minus 15, so -15 to 16; a draw
                    // of 0x2A gives 10 - 15 = -5.
                    c.S1 = c.V0 - 15u;
                    c.RA = 0x801D08FC;
                    AllocEntity_no0(c, m);
                    // A zero return means no free slot; that attempt is simply skipped.
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.S2 = c.S2 + 1u;
                    } else {
                        c.S2 = c.S2 + 1u;
                        c.A0 = 2u;
                        c.A1 = c.S4;
                        c.A2 = c.S0;
                        c.RA = 0x801D0918;
                        CreateEntityFromEntity_no0(c, m);
                        // Shifting left then arithmetically right by 24 sign-extends the low byte;
                        // the ranges above already fit a signed byte, so values pass unchanged.
                        c.V1 = c.S3 << 24;
                        c.V1 = (uint)((int)c.V1 >> 24);
                        c.A0 = c.S1 << 24;
                        c.A0 = (uint)((int)c.A0 >> 24);
                        c.V0 = 1u;
                        // Clone setup happens after CreateEntityFromEntity_no0, which would
                        // otherwise overwrite these fields.
                        a.WriteU16((c.S0 + 48u), (ushort)c.V0);
                        c.V0 = a.ReadU16((c.S0 + 2u));
                        c.A1 = a.ReadU16((c.S0 + 6u));
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 + c.A1;
                        a.WriteU16((c.S0 + 2u), (ushort)c.V1);
                        a.WriteU16((c.S0 + 6u), (ushort)c.A0);
                        // The clone's +36 halfword is set 2 above the parent's.
                        c.V0 = a.ReadU16((c.S4 + 36u));
                        c.V0 = c.V0 + 2u;
                        a.WriteU16((c.S0 + 36u), (ushort)c.V0);
                    }
                    // Signed compare against the requested count ends the loop after exactly A1
                    // attempts.
                    c.V0 = ((int)c.S2 < (int)c.S5) ? 1u : 0u;
                } while (c.V0 != 0);
            }
            c.RA = a.ReadU32((c.SP + 52u));
            c.S6 = a.ReadU32((c.SP + 48u));
            c.S5 = a.ReadU32((c.SP + 44u));
            c.S4 = a.ReadU32((c.SP + 40u));
            c.S3 = a.ReadU32((c.SP + 36u));
            c.S2 = a.ReadU32((c.SP + 32u));
            c.S1 = a.ReadU32((c.SP + 28u));
            c.S0 = a.ReadU32((c.SP + 24u));
            c.SP = c.SP + 56;
        }
        /// <summary>
        /// Pushes a 40-byte frame and keeps the entity in S1. Prints the step, handles a forced
        /// jump to step 4, then for steps 0–4 reads a target from a table and matches it against
        /// five known handlers. Shared handler blocks run in sequence on one pass: setup falls
        /// through into the first motion block, and blocks 3 and 4 share a tail. The common tail
        /// either destroys the entity or updates the node list at +144.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDiplocephalusFireball(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 40;
            a.WriteU32((c.SP + 20u), c.S1);
            c.S1 = c.A0;
            a.WriteU32((c.SP + 32u), c.RA);
            a.WriteU32((c.SP + 28u), c.S3);
            a.WriteU32((c.SP + 24u), c.S2);
            a.WriteU32((c.SP + 16u), c.S0);
            // FntPrint receives a format address in A0 and the current step in A1 on every call.
            c.A1 = a.ReadU16((c.S1 + 44u));
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 5440u;
            c.RA = 0x801D09C0;
            SoTN_main.FntPrint(c, m);
            c.V0 = a.ReadU32((c.S1 + 52u));
            c.V0 = c.V0 & 256u;
            // When flag bit 0x100 of the +52 word is set and the step is still below 4, a routine
            // is called with A0 = 1618, the +60 halfword is cleared and SetStep_no0 moves the
            // entity to step 4 before the dispatch below reads it.
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16((c.S1 + 44u));
                c.V0 = (c.V0 < 4u) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.A0 = 1618u;
                    c.RA = 0x801D09F0;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CC658);
                    a.WriteU16((c.S1 + 60u), (ushort)0);
                    c.A0 = 4u;
                    c.RA = 0x801D09FC;
                    SetStep_no0(c, m);
                }
            }
            bool destroy = false;
            // The step is read again here so a SetStep_no0 change above takes effect this same
            // pass; steps of 5 or more skip every handler and go straight to the common tail.
            c.V1 = a.ReadU16((c.S1 + 44u));
            c.V0 = (c.V1 < 5u) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The table holds 4-byte entries indexed by step; step 2 is at offset 8.
                c.At = 2149318656u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32((c.At + 5456u));
                uint callTarget_no0 = c.V0;
                int entry;
                switch (callTarget_no0) {
                    case 2149386792u: {
                        entry = 0;
                        break;
                    }
                    case 2149387064u: {
                        entry = 1;
                        break;
                    }
                    case 2149387252u: {
                        entry = 3;
                        break;
                    }
                    case 2149387412u: {
                        entry = 4;
                        break;
                    }
                    case 2149387448u: {
                        entry = 6;
                        break;
                    }
                    // A target not among the five known handlers is handed to the dispatcher and
                    // the method returns at once.
                    default: {
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                    }
                }
                // Setup: initialize, set both +26 and +28 halfwords to 96, set the low three bits
                // of byte +25, then call the function whose pointer is stored in a global word
                // with A0 = 4 and A1 = 20.
                if (entry == 0) {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2900u;
                    c.RA = 0x801D0A38;
                    InitializeEntity_no0(c, m);
                    c.A0 = 4u;
                    c.V0 = a.ReadU8((c.S1 + 25u));
                    c.V1 = 96u;
                    a.WriteU16((c.S1 + 28u), (ushort)c.V1);
                    a.WriteU16((c.S1 + 26u), (ushort)c.V1);
                    c.V0 = c.V0 | 7u;
                    a.WriteU8((c.S1 + 25u), (byte)c.V0);
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32((c.V0 - 14408u));
                    c.A1 = 20u;
                    c.RA = 0x801D0A68;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // The call's result is sign-extended from 16 bits; 0xFFFF (-1) means failure
                    // and the entity is destroyed.
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 4294967295u;
                    if (c.A0 == c.V0) {
                        c.V0 = c.A0 << 1;
                        destroy = true;
                    } else {
                        // Shift-and-add computes index times 52: 2A, 3A, 12A, 13A, 52A; index 5
                        // gives 260 bytes past the base of the array.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.S0 = (uint)((int)c.V0 + (int)c.V1);
                        // Stores the index at +100 and the first node pointer at +144, and sets
                        // flag bit 0x800000 in the +52 word.
                        c.V0 = a.ReadU32((c.S1 + 52u));
                        c.V1 = 8388608u;
                        a.WriteU32((c.S1 + 100u), c.A0);
                        a.WriteU32((c.S1 + 144u), c.S0);
                        c.V0 = c.V0 | c.V1;
                        if (c.S0 == 0u) {
                            a.WriteU32((c.S1 + 52u), c.V0);
                        } else {
                            a.WriteU32((c.S1 + 52u), c.V0);
                            c.T0 = 26u;
                            c.A3 = 368u;
                            c.A1 = 64u;
                            c.A2 = 8u;
                            // Walks the chain linked through each node's first word until a zero
                            // link. Each node gets bytes +4..+6 set to 64, the word at +4 copied
                            // to +16, +28 and +40, constants at +14, +26 and +50, byte +43
                            // cleared, and +38 set to this entity's +36 plus 2.
                            do {
                                Interrupts.Poll(c, m);
                                a.WriteU8((c.S0 + 6u), (byte)c.A1);
                                a.WriteU8((c.S0 + 5u), (byte)c.A1);
                                a.WriteU8((c.S0 + 4u), (byte)c.A1);
                                c.V0 = a.ReadU32((c.S0 + 4u));
                                c.V1 = a.ReadU32((c.S0 + 4u));
                                c.A0 = a.ReadU32((c.S0 + 4u));
                                a.WriteU16((c.S0 + 26u), (ushort)c.T0);
                                a.WriteU16((c.S0 + 14u), (ushort)c.A3);
                                a.WriteU32((c.S0 + 16u), c.V0);
                                a.WriteU32((c.S0 + 28u), c.V1);
                                a.WriteU32((c.S0 + 40u), c.A0);
                                a.WriteU8((c.S0 + 43u), (byte)0);
                                c.V0 = a.ReadU16((c.S1 + 36u));
                                a.WriteU16((c.S0 + 50u), (ushort)c.A2);
                                c.V0 = c.V0 + 2u;
                                a.WriteU16((c.S0 + 38u), (ushort)c.V0);
                                c.S0 = a.ReadU32((c.S0));
                            } while (c.S0 != 0u);
                        }
                        // The +8 word starts at 393216 when the +20 halfword is nonzero and at its
                        // negation (4294574080 unsigned) when it is zero; +12 is cleared.
                        c.V0 = a.ReadU16((c.S1 + 20u));
                        if (c.V0 != 0u) {
                            c.V0 = 393216u;
                        } else {
                            c.V0 = 393216u;
                            c.V0 = 4294574080u;
                        }
                        a.WriteU32((c.S1 + 8u), c.V0);
                        c.V0 = 2u;
                        a.WriteU32((c.S1 + 12u), 0u);
                        a.WriteU8((c.S1 + 156u), (byte)c.V0);
                        // Setting entry to 1 makes setup fall straight into the next block on the
                        // same pass.
                        entry = 1;
                    }
                }
                // Grows the +26 halfword by 16 per pass, capped at 256, and mirrors it into +28;
                // from 96 it reaches 256 on the tenth pass. The +30 halfword gains 64 each pass.
                if (entry == 1) {
                    c.RA = 0x801D0B40;
                    MoveEntity_no0(c, m);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 7740u;
                    c.A1 = c.S1;
                    c.RA = 0x801D0B50;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C7930);
                    c.V1 = a.ReadU16((c.S1 + 30u));
                    c.V0 = a.ReadU16((c.S1 + 26u));
                    c.V1 = c.V1 + 64u;
                    c.V0 = c.V0 + 16u;
                    a.WriteU16((c.S1 + 26u), (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        a.WriteU16((c.S1 + 30u), (ushort)c.V1);
                    } else {
                        a.WriteU16((c.S1 + 30u), (ushort)c.V1);
                        c.V0 = 256u;
                        a.WriteU16((c.S1 + 26u), (ushort)c.V0);
                    }
                    c.V0 = a.ReadU16((c.S1 + 26u));
                    a.WriteU16((c.S1 + 28u), (ushort)c.V0);
                    c.RA = 0x801D0B8C;
                    MoveEntity_no0(c, m);
                    // Decays the +8 word by one eighth, with the division rounding toward zero:
                    // 393216 becomes 344064, and -393216 becomes -344064 because 7 is added before
                    // the shift.
                    c.V1 = a.ReadU32((c.S1 + 8u));
                    if ((int)c.V1 >= 0) {
                        c.V0 = c.V1;
                    } else {
                        c.V0 = c.V1;
                        c.V0 = c.V1 + 7u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V0 = c.V1 - c.V0;
                    a.WriteU32((c.S1 + 8u), c.V0);
                    // Once the magnitude drops below 16384, the +140 halfword is set to 2048 when
                    // +20 is zero and to 0 otherwise, +136 is cleared and the step advances.
                    if ((int)c.V0 < 0) {
                        c.V0 = 0u - c.V0;
                    }
                    c.V0 = ((int)c.V0 < 16384) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU16((c.S1 + 20u));
                        if (c.V0 == 0u) {
                            c.V0 = 2048u;
                            a.WriteU16((c.S1 + 140u), (ushort)c.V0);
                        } else {
                            c.V0 = 2048u;
                            a.WriteU16((c.S1 + 140u), (ushort)0);
                        }
                        c.V0 = a.ReadU16((c.S1 + 44u));
                        a.WriteU32((c.S1 + 136u), 0u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16((c.S1 + 44u), (ushort)c.V0);
                    }
                }
                // Steers toward the entity stored at a fixed global address:
                // GetNormalizedAngle_no0 gets the limit 16, the current angle from +140 and the
                // target angle, and its result becomes the new angle.
                if (entry == 3) {
                    c.A1 = 2147942400u;
                    c.A1 = c.A1 + 13272u;
                    c.A0 = c.S1;
                    c.RA = 0x801D0C04;
                    GetAngleBetweenEntities_no0(c, m);
                    c.A0 = 16u;
                    c.V0 = c.V0 << 16;
                    c.A1 = (uint)(short)a.ReadU16((c.S1 + 140u));
                    c.A2 = (uint)((int)c.V0 >> 16);
                    c.RA = 0x801D0C18;
                    GetNormalizedAngle_no0(c, m);
                    c.S0 = c.V0;
                    // The +136 word gains 3072 per pass from the 0 set earlier; 64 passes reach
                    // exactly 196608, which is not above the cap, and the 65th pass (199680) is
                    // clamped to 196608 and advances the step.
                    c.S2 = a.ReadU32((c.S1 + 136u));
                    c.V0 = 196608u;
                    c.S2 = c.S2 + 3072u;
                    c.V0 = ((int)c.V0 < (int)c.S2) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.S3 = c.S0;
                    } else {
                        c.S3 = c.S0;
                        c.V0 = a.ReadU16((c.S1 + 44u));
                        c.S2 = 196608u;
                        c.V0 = c.V0 + 1u;
                        a.WriteU16((c.S1 + 44u), (ushort)c.V0);
                    }
                    // The angle is sign-extended for rcos/rsin, but the unextended value in S3 is
                    // what gets stored at +140.
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 0x801D0C54;
                    SoTN_main.rcos(c, m);
                    // +8 = speed × rcos(angle) and +12 = speed × rsin(angle), each taking the low
                    // 32 bits of the product and shifting right arithmetically by 12.
                    long callMulRes_no0 = (long)(int)c.S2 * (long)(int)c.V0;
                    c.LO = (uint)callMulRes_no0;
                    c.HI = (uint)((ulong)callMulRes_no0 >> 32);
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    a.WriteU32((c.S1 + 8u), c.V0);
                    c.RA = 0x801D0C6C;
                    SoTN_main.rsin(c, m);
                    long callMulRes_no1 = (long)(int)c.S2 * (long)(int)c.V0;
                    c.LO = (uint)callMulRes_no1;
                    c.HI = (uint)((ulong)callMulRes_no1 >> 32);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 7740u;
                    c.A1 = c.S1;
                    a.WriteU32((c.S1 + 136u), c.S2);
                    a.WriteU16((c.S1 + 140u), (ushort)c.S3);
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    a.WriteU32((c.S1 + 12u), c.V0);
                } else if (entry == 4) {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 7740u;
                    c.A1 = c.S1;
                }
                // Blocks 3 and 4 both call the routine at 0x801C7930 with a table pointer and the
                // entity, then MoveEntity_no0.
                if (entry == 3 || entry == 4) {
                    c.RA = 0x801D0CA8;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C7930);
                    c.RA = 0x801D0CB0;
                    MoveEntity_no0(c, m);
                }
                // Fade-out, using +46 as a substep. Substep 0 sets every node's +43 byte to 0 and
                // +50 to 8, replaces the whole +52 word with 0xFFFFFFF0, sets +22 to 704, clears
                // byte +25, halves +8 and +12 and moves to substep 1. Substep 1 runs on that same
                // pass.
                if (entry == 6) {
                    bool fading;
                    c.V1 = a.ReadU16((c.S1 + 46u));
                    if (c.V1 == 0u) {
                        c.V0 = 1u;
                        c.S0 = a.ReadU32((c.S1 + 144u));
                        if (c.S0 == 0u) {
                            c.V0 = 8u;
                        } else {
                            c.V0 = 8u;
                            do {
                                Interrupts.Poll(c, m);
                                a.WriteU8((c.S0 + 43u), (byte)0);
                                a.WriteU16((c.S0 + 50u), (ushort)c.V0);
                                c.S0 = a.ReadU32((c.S0));
                            } while (c.S0 != 0u);
                        }
                        c.A0 = a.ReadU16((c.S1 + 46u));
                        c.V0 = 4294967280u;
                        a.WriteU32((c.S1 + 52u), c.V0);
                        c.V0 = 704u;
                        a.WriteU16((c.S1 + 22u), (ushort)c.V0);
                        c.V0 = a.ReadU32((c.S1 + 8u));
                        c.V1 = a.ReadU32((c.S1 + 12u));
                        a.WriteU8((c.S1 + 25u), (byte)0);
                        c.A0 = c.A0 + 1u;
                        // Arithmetic halving rounds toward negative infinity: -5 becomes -3.
                        c.V0 = (uint)((int)c.V0 >> 1);
                        c.V1 = (uint)((int)c.V1 >> 1);
                        a.WriteU32((c.S1 + 8u), c.V0);
                        a.WriteU32((c.S1 + 12u), c.V1);
                        a.WriteU16((c.S1 + 46u), (ushort)c.A0);
                        fading = true;
                    } else {
                        // Any substep other than 0 or 1 does nothing in this block.
                        c.V0 = 1u;
                        fading = c.V1 == c.V0;
                    }
                    if (fading) {
                        c.RA = 0x801D0D40;
                        MoveEntity_no0(c, m);
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 7764u;
                        c.A1 = c.S1;
                        // Each substep-1 pass moves the entity, lowers the +4 word by 65536
                        // (adding 0xFFFF0000 wraps to a subtraction) and calls the routine at
                        // 0x801C7930; a zero result destroys the entity.
                        c.V0 = a.ReadU32((c.S1 + 4u));
                        c.V1 = 4294901760u;
                        c.V0 = c.V0 + c.V1;
                        a.WriteU32((c.S1 + 4u), c.V0);
                        c.RA = 0x801D0D60;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C7930);
                        if (c.V0 == 0u) {
                            destroy = true;
                        }
                    }
                }
            }
            // Destruction skips the node upkeep below entirely.
            if (destroy) {
                c.A0 = c.S1;
                c.RA = 0x801D0D70;
                DestroyEntity_no0(c, m);
            } else {
                // A node is added only when bit 0 of a global word is set and flag 0x100 of the
                // entity is clear, using the first node FindFirstUnkPrim_no0 returns from the list
                // at +144.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32((c.V0 - 13928u));
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU32((c.S1 + 52u));
                    c.V0 = c.V0 & 256u;
                    if (c.V0 == 0u) {
                        c.A0 = a.ReadU32((c.S1 + 144u));
                        c.RA = 0x801D0DB0;
                        FindFirstUnkPrim_no0(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0u) {
                            c.V0 = 3u;
                        } else {
                            c.V0 = 3u;
                            a.WriteU8((c.S0 + 43u), (byte)c.V0);
                            // Writes four corner pairs around the entity's +2/+6 halfwords, 12
                            // below and 16 above each: +2 = 100 and +6 = 50 give 88 and 116 for
                            // the +2 axis and 38 and 66 for the +6 axis, a 28-unit square.
                            c.V0 = a.ReadU16((c.S1 + 2u));
                            c.V1 = c.V0 - 12u;
                            c.V0 = c.V0 + 16u;
                            a.WriteU16((c.S0 + 32u), (ushort)c.V1);
                            a.WriteU16((c.S0 + 8u), (ushort)c.V1);
                            a.WriteU16((c.S0 + 44u), (ushort)c.V0);
                            a.WriteU16((c.S0 + 20u), (ushort)c.V0);
                            c.V1 = a.ReadU16((c.S1 + 6u));
                            c.V0 = 55u;
                            a.WriteU16((c.S0 + 50u), (ushort)c.V0);
                            a.WriteU8((c.S0 + 19u), (byte)0);
                            a.WriteU8((c.S0 + 31u), (byte)0);
                            c.V0 = c.V1 - 12u;
                            c.V1 = c.V1 + 16u;
                            a.WriteU16((c.S0 + 22u), (ushort)c.V0);
                            a.WriteU16((c.S0 + 10u), (ushort)c.V0);
                            a.WriteU16((c.S0 + 46u), (ushort)c.V1);
                            a.WriteU16((c.S0 + 34u), (ushort)c.V1);
                        }
                    }
                }
                // S1 is reused for the constant 8 here, so nothing after this point may read the
                // entity through S1.
                c.S0 = a.ReadU32((c.S1 + 144u));
                if (c.S0 == 0u) {
                    c.S1 = 8u;
                } else {
                    c.S1 = 8u;
                    do {
                        Interrupts.Poll(c, m);
                        // Only nodes with a nonzero +43 byte are animated; when
                        // UpdateAnimation_no0 returns 0 the node is switched off by clearing +43
                        // and setting +50 to 8.
                        c.V0 = a.ReadU8((c.S0 + 43u));
                        if (c.V0 != 0u) {
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 7792u;
                            c.A1 = c.S0;
                            c.RA = 0x801D0E3C;
                            UpdateAnimation_no0(c, m);
                            if (c.V0 == 0u) {
                                a.WriteU8((c.S0 + 43u), (byte)0);
                                a.WriteU16((c.S0 + 50u), (ushort)c.S1);
                            }
                        }
                        c.S0 = a.ReadU32((c.S0));
                    } while (c.S0 != 0u);
                }
            }
            // Restores the registers saved in the 40-byte frame; the destroy path reaches this
            // too.
            c.RA = a.ReadU32((c.SP + 32u));
            c.S3 = a.ReadU32((c.SP + 28u));
            c.S2 = a.ReadU32((c.SP + 24u));
            c.S1 = a.ReadU32((c.SP + 20u));
            c.S0 = a.ReadU32((c.SP + 16u));
            c.SP = c.SP + 40;
        }
    }
}
