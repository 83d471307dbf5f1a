/*
 * Entity routines that work on a CpuContext register set and a PSMemory view using register
 * conventions: arguments arrive in A0–A3, extra arguments sit at the caller's SP+16 onward,
 * results return in V0, and each routine saves and restores the S registers, FP and RA it uses in
 * its own stack frame. The two spawners allocate entities through RNZ1_AllocEntity and fill in
 * fields that the matching update routines, RNZ1_EntityExplosionVariants and RNZ1_EntityGreyPuff,
 * read on later calls. The two update routines use the halfword at +44 as a step value: zero runs
 * one-time setup, and later calls advance a counter at +82 until a limit destroys the entity.
 * RNZ1_EntityOlroxDrool links an entity to a table record and spawns one explosion through
 * RNZ1_EntityExplosionVariantsSpawner. RNZ1_UnkCollisionFunc5 moves the entity reached through a
 * fixed pointer word and reports a bounce in V0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rnz1
    {

        /// <summary>
        /// Spawns up to (A1 &amp; 0xFF) entities near the entity at A0. Each one is placed at the
        /// source's +2 halfword plus A3 and the source's +6 halfword plus the fifth argument. A2's
        /// low byte is copied to each entity's +48. The sixth argument's byte starts a per-entity
        /// index, and the seventh argument is the x step between entities.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityExplosionVariantsSpawner(CpuContext c, IMemory m)
        {
            // The cast requires m to be a PSMemory; any other IMemory implementation throws
            // InvalidCastException here.
            PSMemory a = (PSMemory)m;

            // Prologue
            c.SP = c.SP - 64u;
            // After SP drops by 64, SP+80, SP+84 and SP+88 are the caller's SP+16, SP+20 and
            // SP+24, which hold the fifth to seventh arguments. RNZ1_EntityOlroxDrool passes 0, 3
            // and 0 there.
            c.V1 = a.ReadU32(c.SP + 80u);
            a.WriteU32(c.SP + 36u, c.S3);
            c.S3 = c.A0;
            a.WriteU32(c.SP + 24u, c.S0);
            c.S0 = 0u;

            a.WriteU32(c.SP + 40u, c.S4);
            c.S4 = c.A1;
            a.WriteU32(c.SP + 52u, c.S7);
            a.WriteU32(c.SP + 60u, c.RA);
            a.WriteU32(c.SP + 56u, c.FP);
            a.WriteU32(c.SP + 48u, c.S6);
            a.WriteU32(c.SP + 44u, c.S5);
            a.WriteU32(c.SP + 32u, c.S2);
            a.WriteU32(c.SP + 28u, c.S1);
            c.V0 = a.ReadU16(c.S3 + 6u);
            c.S2 = a.ReadU8(c.SP + 84u);
            // FP holds the spawn y, which is the source's +6 halfword plus the fifth argument. It
            // is the same for every entity spawned in this call.
            c.FP = c.V0 + c.V1;
            c.V0 = a.ReadU16(c.S3 + 2u);
            c.V1 = a.ReadU32(c.SP + 88u);
            // A0 is the starting spawn x: the source's +2 halfword plus A3.
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S4 & 0xFFu;
            // Only the low byte of A1 counts, so the count is 0..255, and zero skips the loop
            // entirely.
            if ((int)(c.V0) <= 0) {
                c.S7 = c.A2;
            } else {
                c.S7 = c.A2;
                c.S5 = 2148007936u;
                c.S5 = c.S5 - 22184u;
                // The step is sign-extended from its low 16 bits, so a seventh argument of 0xFFF0
                // moves each later entity 16 to the left.
                c.V0 = c.V1 << 16;
                c.S6 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;

                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    c.A1 = c.S5 + 6016u;
                    c.RA = 2149270360u;
                    // AllocEntity is given the address range A0..A0+6016. A nonzero V0 is used as
                    // the new entity's address; a zero result skips filling in this slot, but the
                    // loop still continues.
                    RNZ1_AllocEntity(c, m);

                    c.A0 = c.V0;
                    if (c.A0 != 0u) {
                        c.V0 = 20u;
                        a.WriteU16(c.A0 + 38u, (ushort)(c.V0));
                        c.V0 = 2149253120u;
                        c.V0 = c.V0 + 17648u;
                        a.WriteU32(c.A0 + 40u, c.V0);
                        c.V0 = c.S7 & 255u;
                        a.WriteU16(c.A0 + 48u, (ushort)(c.V0));
                        c.V0 = c.S2 + c.S0;
                        // Each entity's +148 byte is the base index plus the iteration number, so
                        // three entities with base 3 get 3, 4 and 5. RNZ1_EntityExplosionVariants
                        // later uses this byte to pick a word from its table.
                        a.WriteU8(c.A0 + 148u, (byte)(c.V0));
                        c.V0 = c.S2 + c.S0;
                        c.V0 = c.V0 << 1;
                        a.WriteU16(c.A0 + 2u, (ushort)(c.S1));
                        a.WriteU16(c.A0 + 6u, (ushort)(c.FP));
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        // Reads a halfword from a fixed table at the same index times 2 (index 3
                        // reads offset 6). The value is written to both +26 and +28.
                        c.V1 = a.ReadU16(c.At + 7332u);
                        c.V0 = 3u;
                        a.WriteU8(c.A0 + 25u, (byte)(c.V0));
                        a.WriteU16(c.A0 + 26u, (ushort)(c.V1));
                        a.WriteU16(c.A0 + 28u, (ushort)(c.V1));
                        c.V0 = a.ReadU16(c.S3 + 36u);
                        c.V0 = c.V0 + 1u;
                        // The new entity's +36 is set one higher than the source entity's +36.
                        a.WriteU16(c.A0 + 36u, (ushort)(c.V0));
                    } else {
                        c.V0 = 20u;
                    }

                    // S0 counts attempts rather than successful allocations, so failed allocations
                    // still use up the count.
                    c.S0 = c.S0 + 1u;
                    c.V0 = c.S4 & 255u;
                    c.V0 = (uint)((int)(c.S0) < (int)(c.V0) ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    // x advances only between iterations. With count 3, step 16 and start x0, the
                    // entities sit at x0, x0+16 and x0+32, each stored truncated to 16 bits.
                    c.S1 = c.S1 + c.S6;
                } while (true);

                c.S1 = c.S1 + c.S6;
            }

            // Epilogue
            c.RA = a.ReadU32(c.SP + 60u);
            c.FP = a.ReadU32(c.SP + 56u);
            c.S7 = a.ReadU32(c.SP + 52u);
            c.S6 = a.ReadU32(c.SP + 48u);
            c.S5 = a.ReadU32(c.SP + 44u);
            c.S4 = a.ReadU32(c.SP + 40u);
            c.S3 = a.ReadU32(c.SP + 36u);
            c.S2 = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 64u;
            return; // return $ra
        }

        /// <summary>
        /// Spawns up to (A1 &amp; 0xFF) entities near the entity at A0. x starts at the source's +2
        /// halfword plus A3, y is the source's +6 halfword plus the fifth argument, and the seventh
        /// argument is the x step. Each entity's +48 receives its loop index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityGreyPuffSpawner(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            // Prologue
            c.SP = c.SP - 56u;
            // With a 56-byte frame, SP+72 and SP+80 are the caller's SP+16 and SP+24, which hold
            // the fifth and seventh arguments.
            c.V1 = a.ReadU32(c.SP + 72u);
            a.WriteU32(c.SP + 32u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 24u, c.S0);
            a.WriteU32(c.SP + 52u, c.RA);
            a.WriteU32(c.SP + 48u, c.S6);
            a.WriteU32(c.SP + 44u, c.S5);
            a.WriteU32(c.SP + 40u, c.S4);
            a.WriteU32(c.SP + 36u, c.S3);
            a.WriteU32(c.SP + 28u, c.S1);
            c.V0 = a.ReadU16(c.S2 + 6u);
            c.S3 = c.A1;
            c.S6 = c.V0 + c.V1;
            c.V0 = a.ReadU16(c.S2 + 2u);
            c.V1 = a.ReadU32(c.SP + 80u);
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S3 & 255u;
            if ((int)(c.V0) <= 0) {
                c.S0 = 0u;
            } else {
                c.S0 = 0u;
                c.S4 = 2148007936u;
                c.S4 = c.S4 - 22184u;
                c.V0 = c.V1 << 16;
                // The step is sign-extended from 16 bits, as in the explosion spawner.
                c.S5 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;

                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 6016u;
                    c.RA = 2149270648u;
                    // Uses the same address range as the explosion spawner; a zero V0 skips this
                    // slot but still counts as an attempt.
                    RNZ1_AllocEntity(c, m);

                    c.V1 = c.V0;
                    if (c.V1 != 0u) {
                        c.V0 = 21u;
                        a.WriteU16(c.V1 + 38u, (ushort)(c.V0));
                        c.V0 = 2149253120u;
                        c.V0 = c.V0 + 17888u;
                        a.WriteU32(c.V1 + 40u, c.V0);
                        a.WriteU16(c.V1 + 2u, (ushort)(c.S1));
                        a.WriteU16(c.V1 + 6u, (ushort)(c.S6));
                        // The loop index 0, 1, 2… goes into +48. RNZ1_EntityGreyPuff uses it to
                        // select its table entries.
                        a.WriteU16(c.V1 + 48u, (ushort)(c.S0));
                        c.V0 = a.ReadU16(c.S2 + 36u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.V1 + 36u, (ushort)(c.V0));
                    } else {
                        c.V0 = 21u;
                    }

                    c.S0 = c.S0 + 1u;
                    c.V0 = c.S3 & 255u;
                    c.V0 = (uint)((int)(c.S0) < (int)(c.V0) ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S1 = c.S1 + c.S5;
                } while (true);

                c.S1 = c.S1 + c.S5;
            }

            // Epilogue
            c.RA = a.ReadU32(c.SP + 52u);
            c.S6 = a.ReadU32(c.SP + 48u);
            c.S5 = a.ReadU32(c.SP + 44u);
            c.S4 = a.ReadU32(c.SP + 40u);
            c.S3 = a.ReadU32(c.SP + 36u);
            c.S2 = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 56u;
            return; // return $ra
        }

        /// <summary>
        /// Per-update routine for entities made by RNZ1_EntityExplosionVariantsSpawner. It reads
        /// the +148 index and the +48 value set by that spawner.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityExplosionVariants(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            // Prologue
            c.SP = c.SP - 24u;
            c.A2 = c.A0;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = a.ReadU16(c.A2 + 44u);

            // A zero step at +44 means the entity has not been set up yet. This branch runs once
            // and leaves +44 at 1.
            if (c.V0 == 0u) {
                // Initialization
                c.A0 = 201326592u;
                c.A0 = c.A0 | 8192u;
                c.V0 = a.ReadU8(c.A2 + 148u);
                c.V1 = a.ReadU16(c.A2 + 44u);
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                // The word table at +7388 is indexed by the +148 byte times 4. The selected word
                // becomes +12, which every later update subtracts from +4.
                c.A1 = a.ReadU32(c.At + 7388u);
                c.V1 = c.V1 + 1u;
                a.WriteU32(c.A2 + 52u, c.A0);
                c.A0 = a.ReadU16(c.A2 + 48u);
                c.V0 = 33173u;
                a.WriteU16(c.A2 + 22u, (ushort)(c.V0));
                c.V0 = 2u;
                a.WriteU16(c.A2 + 84u, (ushort)(c.V0));
                a.WriteU32(c.A2 + 12u, c.A1);
                c.At = 2149056512u;
                c.At = c.At + c.A0;
                // A byte table indexed by the +48 value gives the starting value of the +86
                // halfword.
                c.A0 = a.ReadU8(c.At + 7412u);
                c.V0 = 16u;
                a.WriteU8(c.A2 + 24u, (byte)(c.V0));
                a.WriteU16(c.A2 + 44u, (ushort)(c.V1));
                a.WriteU16(c.A2 + 86u, (ushort)(c.A0));
            } else {
                c.A0 = 201326592u;
                c.V0 = a.ReadU16(c.A2 + 82u);
                c.A0 = a.ReadU32(c.A2 + 12u);
                // The +82 halfword counts updates after setup. It is incremented before the parity
                // test and the lifetime test below read it.
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A2 + 82u, (ushort)(c.V0));
                c.V0 = a.ReadU32(c.A2 + 4u);
                c.V1 = a.ReadU16(c.A2 + 82u);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 1u;

                // Both paths subtract +12 from +4. Only even counter values also advance +86, so
                // +86 rises on every second update.
                if (c.V1 != 0u) {
                    a.WriteU32(c.A2 + 4u, c.V0);
                } else {
                    a.WriteU32(c.A2 + 4u, c.V0);
                    c.V0 = a.ReadU16(c.A2 + 86u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.A2 + 86u, (ushort)(c.V0));
                }

                c.V0 = a.ReadU16(c.A2 + 48u);
                c.V1 = (uint)(short)(a.ReadU16(c.A2 + 82u));
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 7416u);
                // The lifetime limit is a halfword from a table indexed by +48 times 2. The entity
                // is destroyed once the counter exceeds it; with a limit of 10 and +82 starting at
                // 0, the 11th update destroys it.
                c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);

                if (c.V0 != 0u) {
                    c.A0 = c.A2;
                    c.RA = 2149270992u;
                    DestroyEntity_rnz1(c, m);
                }
            }

            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return; // return $ra
        }

        /// <summary>
        /// Per-update routine for entities made by RNZ1_EntityGreyPuffSpawner. On the first call it
        /// sets fields from tables indexed by +48; later calls move it and destroy it after a fixed
        /// count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityGreyPuff(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            // Prologue
            c.SP = c.SP - 24u;
            c.A1 = c.A0;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = a.ReadU16(c.A1 + 44u);

            if (c.V0 == 0u) {
                // Initialization
                c.V0 = 201326592u;
                c.V0 = c.V0 | 8192u;
                a.WriteU32(c.A1 + 52u, c.V0);
                c.V0 = 33173u;
                a.WriteU16(c.A1 + 22u, (ushort)(c.V0));
                c.V0 = 5u;
                a.WriteU16(c.A1 + 84u, (ushort)(c.V0));
                c.V0 = 1u;
                a.WriteU16(c.A1 + 86u, (ushort)(c.V0));
                c.V0 = 16u;
                a.WriteU8(c.A1 + 24u, (byte)(c.V0));
                c.V0 = a.ReadU16(c.A1 + 48u);
                c.V1 = 3u;
                a.WriteU8(c.A1 + 25u, (byte)(c.V1));
                c.V1 = a.ReadU16(c.A1 + 48u);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                // A halfword table indexed by +48 times 2 supplies the value written to both +26
                // and +28.
                c.V0 = a.ReadU16(c.At + 7348u);
                c.V1 = c.V1 << 2;
                a.WriteU16(c.A1 + 26u, (ushort)(c.V0));
                a.WriteU16(c.A1 + 28u, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.A1 + 44u);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                // A word table indexed by +48 times 4 supplies +12, the amount subtracted from +4
                // on each later update.
                c.V1 = a.ReadU32(c.At + 7364u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A1 + 44u, (ushort)(c.V0));
                a.WriteU32(c.A1 + 12u, c.V1);
            } else {
                c.V0 = 201326592u;
                c.V0 = a.ReadU16(c.A1 + 82u);
                c.A0 = a.ReadU32(c.A1 + 12u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A1 + 82u, (ushort)(c.V0));
                c.V0 = a.ReadU32(c.A1 + 4u);
                c.V1 = a.ReadU16(c.A1 + 82u);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 1u;

                // As in the explosion routine, +4 always moves by +12, and +86 advances only on
                // even counter values.
                if (c.V1 != 0u) {
                    a.WriteU32(c.A1 + 4u, c.V0);
                } else {
                    a.WriteU32(c.A1 + 4u, c.V0);
                    c.V0 = a.ReadU16(c.A1 + 86u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.A1 + 86u, (ushort)(c.V0));
                }

                c.V0 = (uint)(short)(a.ReadU16(c.A1 + 82u));
                // The limit is fixed here: the update that brings the signed counter to 37
                // destroys the entity, whatever its +48 value.
                c.V0 = (uint)((int)(c.V0) < 37 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.A0 = c.A1;
                    c.RA = 2149271236u;
                    DestroyEntity_rnz1(c, m);
                }
            }

            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return; // return $ra
        }

        /// <summary>
        /// Two-stage routine keyed on +44. Stage 0 initializes the entity, obtains a table index
        /// through a pointer call and seeds a linked chain of records from the entity's position.
        /// Stage 1 moves the entity, keeps the chain's first record trailing it, and on a collider
        /// hit spawns one explosion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityOlroxDrool(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            // Prologue
            c.SP = c.SP - 56u;
            a.WriteU32(c.SP + 44u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 48u, c.RA);
            a.WriteU32(c.SP + 40u, c.S0);

            c.V1 = a.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;

                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2856u;
                c.RA = 2149271320u;
                // Initializes the entity from a fixed descriptor address before any of its fields
                // are overwritten below.
                RNZ1_InitializeEntity(c, m);

                c.A0 = 2u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149271344u;
                // Calls the routine whose address is stored at a fixed word, with A0=2 and A1=1.
                // The result is sign-extended from 16 bits, and -1 means no index was obtained,
                // which skips the rest of setup.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)(c.V0) >> 16);
                c.V0 = uint.MaxValue;

                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    // Computes index × 52 by shifts and adds: ((i·2+i)·4+i)·4. For i = 3 this
                    // gives 156, so S0 points 156 bytes past the table base.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = a.ReadU32(c.S1 + 52u);
                    c.V1 = 8388608u;
                    a.WriteU32(c.S1 + 100u, c.A0);
                    a.WriteU16(c.S1 + 60u, (ushort)(0u));
                    a.WriteU32(c.S1 + 124u, c.S0);
                    c.V0 = c.V0 | c.V1;
                    // The index is kept at +100, the record pointer at +124, +60 is cleared, and
                    // bit 0x800000 is set in the +52 flags.
                    a.WriteU32(c.S1 + 52u, c.V0);

                    if (c.S0 != 0u) {
                        c.A0 = 64u;
                        c.A2 = 255u;
                        c.A1 = 16u;

                        // Walks the chain starting at that record. Each record gets the entity's x
                        // at +8 and +20, its y at +10 and +22, fixed bytes at +4..+6 and +16..+18,
                        // bits 55 ORed into +50, and +38 set to the entity's +36 plus one.
                        do
                        {
                            Interrupts.Poll(c, m);

                            c.V0 = a.ReadU16(c.S1 + 2u);
                            a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
                            a.WriteU16(c.S0 + 8u, (ushort)(c.V0));
                            c.V0 = a.ReadU16(c.S1 + 6u);
                            a.WriteU8(c.S0 + 4u, (byte)(c.A0));
                            a.WriteU8(c.S0 + 16u, (byte)(0u));
                            a.WriteU8(c.S0 + 5u, (byte)(c.A0));
                            a.WriteU8(c.S0 + 17u, (byte)(0u));
                            a.WriteU8(c.S0 + 6u, (byte)(c.A2));
                            a.WriteU8(c.S0 + 18u, (byte)(c.A1));
                            a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                            a.WriteU16(c.S0 + 10u, (ushort)(c.V0));
                            c.V0 = a.ReadU16(c.S0 + 50u);
                            c.V1 = a.ReadU16(c.S1 + 36u);
                            c.V0 = c.V0 | 55u;
                            c.V1 = c.V1 + 1u;
                            a.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                            a.WriteU16(c.S0 + 38u, (ushort)(c.V1));
                            // The next record's address is the word at offset 0, and a zero word
                            // ends the walk.
                            c.S0 = a.ReadU32(c.S0);
                        } while (c.S0 != 0u);
                    }
                }
            } else {
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    // Stage 1 only; any other +44 value does nothing. S0 is the record saved at
                    // +124 during setup.
                    c.S0 = a.ReadU32(c.S1 + 124u);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 7424u;
                    c.A1 = 0u;
                    c.RA = 2149271556u;
                    RNZ1_CheckColliderOffsets(c, m);
                    c.V0 = c.V0 & 255u;

                    // A nonzero low byte from RNZ1_CheckColliderOffsets counts as a hit: the
                    // record's +22 moves by 2, and the explosion below is considered.
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU16(c.S0 + 22u);
                        c.V0 = c.V0 + 2u;
                        a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                        c.V0 = a.ReadU16(c.S1 + 46u);
                        if (c.V0 != 0u) {
                            c.A0 = c.S1;
                        } else {
                            c.A0 = c.S1;
                            c.A1 = 1u;
                            c.V0 = 3u;
                            c.A2 = 2u;
                            c.A3 = 0u;
                            // The stack slots at SP+16, +20 and +24 become the spawner's fifth to
                            // seventh arguments (0, 3, 0). Together with A1=1, A2=2 and A3=0, this
                            // makes one explosion at the entity's own position with +48=2 and
                            // index 3.
                            a.WriteU32(c.SP + 16u, 0u);
                            a.WriteU32(c.SP + 20u, c.V0);
                            a.WriteU32(c.SP + 24u, 0u);
                            c.RA = 2149271632u;
                            RNZ1_EntityExplosionVariantsSpawner(c, m);
                            c.V0 = 1u;
                            // Setting +46 to 1 ensures the explosion is spawned only on the first
                            // hit.
                            a.WriteU16(c.S1 + 46u, (ushort)(c.V0));
                        }
                    } else {
                        // With no hit, +12 grows by 1024 on every update and is then added to +4,
                        // so the entity's movement speeds up each time.
                        c.V0 = a.ReadU32(c.S1 + 12u);
                        c.V1 = a.ReadU32(c.S1 + 4u);
                        c.V0 = c.V0 + 1024u;
                        c.V1 = c.V1 + c.V0;
                        a.WriteU32(c.S1 + 12u, c.V0);
                        a.WriteU32(c.S1 + 4u, c.V1);
                        c.V0 = (uint)(short)(a.ReadU16(c.S0 + 10u));
                        c.V1 = (uint)(short)(a.ReadU16(c.S0 + 22u));
                        c.A0 = c.V0;
                        c.V0 = c.V0 - c.V1;
                        // If the record's +22 trails its +10 by 9 or more, it is pulled up to +10
                        // minus 8. For example, +10=100 and +22=90 becomes 92; a gap of 8 or less
                        // is left alone.
                        c.V0 = (uint)((int)(c.V0) < 9 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = c.A0 - 8u;
                        } else {
                            c.V0 = c.A0 - 8u;
                            a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                        }
                    }

                    // Copies the entity's current x and y into the record. V1 keeps the +22 value
                    // read before this overwrite.
                    c.V0 = a.ReadU16(c.S1 + 2u);
                    c.V1 = (uint)(short)(a.ReadU16(c.S0 + 22u));
                    a.WriteU16(c.S0 + 8u, (ushort)(c.V0));
                    c.V0 = a.ReadU16(c.S1 + 2u);
                    a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
                    c.V0 = a.ReadU16(c.S1 + 6u);
                    a.WriteU16(c.S0 + 10u, (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)(c.V0) >> 16);
                    // Once the entity's y is below the record's +22, the index from setup is
                    // passed to the routine stored at another fixed word, and the entity is
                    // destroyed.
                    c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.A0 = a.ReadU32(c.S1 + 100u);
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14412u);
                        c.RA = 2149271780u;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = c.S1;
                        c.RA = 2149271788u;
                        DestroyEntity_rnz1(c, m);
                    }
                }
            }

            // Epilogue
            c.RA = a.ReadU32(c.SP + 48u);
            c.S1 = a.ReadU32(c.SP + 44u);
            c.S0 = a.ReadU32(c.SP + 40u);
            c.SP = c.SP + 56u;
            return; // return $ra
        }

        /// <summary>
        /// Applies RNZ1_FallEntity, then adds the words at +8 and +12 to the words at +0 and +4 of
        /// the entity reached through a fixed pointer. Returns 1 in V0 only when a probe hits and
        /// the reflected +12 comes out above -65536.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_UnkCollisionFunc5(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;

            // Prologue
            c.SP = c.SP - 64u;
            a.WriteU32(c.SP + 56u, c.S0);
            a.WriteU32(c.SP + 60u, c.RA);
            c.S0 = c.A0;
            c.RA = 2149271832u;
            // FallEntity runs first, so the +8 and +12 words added below already include its
            // changes.
            RNZ1_FallEntity(c, m);
            c.A1 = 2147942400u;
            // The entity pointer is loaded from a fixed memory word rather than from an argument.
            // S0 keeps A0, which points to two halfword offsets.
            c.A1 = a.ReadU32(c.A1 - 15432u);
            c.V0 = a.ReadU32(c.A1);
            c.V1 = a.ReadU32(c.A1 + 8u);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A1, c.V0);
            c.V0 = a.ReadU32(c.A1 + 4u);
            c.V1 = a.ReadU32(c.A1 + 12u);
            c.A0 = a.ReadU32(c.A1 + 12u);
            c.V0 = c.V0 + c.V1;

            // A negative +12 returns 0 without probing. The +4 update is still written on this
            // path.
            if ((int)(c.A0) < 0) {
                a.WriteU32(c.A1 + 4u, c.V0);
                c.V0 = 0u;
            } else {
                a.WriteU32(c.A1 + 4u, c.V0);
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = a.ReadU16(c.A1 + 2u);
                c.A1 = a.ReadU16(c.A1 + 6u);
                c.V0 = a.ReadU16(c.S0);
                c.V1 = a.ReadU16(c.S0 + 2u);
                // The probe point is the +2 and +6 halfwords plus the two offsets at A0 and A0+2,
                // each sign-extended from 16 bits. In little-endian memory these halfwords are the
                // upper halves of the words at +0 and +4.
                c.A0 = c.A0 + c.V0;
                c.A1 = c.A1 + c.V1;
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = (uint)((int)(c.A0) >> 16);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A1 = (uint)((int)(c.A1) >> 16);
                c.RA = 2149271952u;
                // The routine at the fixed word receives x, y, a buffer at SP+16 and A3=0. Bit 0
                // of the buffer's first word decides whether a hit occurred.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;

                if (c.V0 == 0u) {
                    c.V0 = 0u;
                } else {
                    c.V0 = 0u;
                    c.A0 = 2147942400u;
                    c.A0 = a.ReadU32(c.A0 - 15432u);
                    // The halfword at buffer offset 24 (SP+40) is added to the entity's +6
                    // halfword.
                    c.A1 = a.ReadU16(c.SP + 40u);
                    c.V0 = a.ReadU16(c.A0 + 6u);
                    c.V1 = a.ReadU32(c.A0 + 12u);
                    c.V0 = c.V0 + c.A1;
                    // Negates +12 and halves it, rounding toward zero by adding the sign bit
                    // before the arithmetic shift. For example, 3 becomes -3, then -1; 0x10000
                    // becomes -0x8000.
                    c.V1 = 0u - c.V1;
                    a.WriteU16(c.A0 + 6u, (ushort)(c.V0));
                    c.V0 = c.V1 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)(c.V1) >> 1);
                    c.V0 = 4294901760u;
                    // The reflected value is always stored. V0 is 1 when it is greater than
                    // -65536: 0x10000 gives -0x8000 and returns 1, while 0x40000 gives -0x20000
                    // and returns 0.
                    c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);

                    if (c.V0 == 0u) {
                        a.WriteU32(c.A0 + 12u, c.V1);
                        c.V0 = 0u;
                    } else {
                        a.WriteU32(c.A0 + 12u, c.V1);
                        c.V0 = 1u;
                    }
                }
            }

            c.RA = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
            return; // return $v0
        }
    }
}
