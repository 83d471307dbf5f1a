/*
 * Creates and updates entity records held in emulated memory. Arguments and results pass through
 * the register fields of the CpuContext, and memory is read and written only through the PSMemory
 * cast of the IMemory argument. The two spawners allocate a row of child entities next to a source
 * entity and tag each child with +48 and, for explosions, +148; RLIB_EntityExplosionVariants and
 * RLIB_EntityGreyPuff use those fields to pick table entries. Those two update methods run a
 * one-time setup while the +44 halfword is zero, then on each later call advance a counter at +82
 * and subtract +12 from +4 until a limit destroys the entity. RLIB_EntityOlroxDrool seeds a linked
 * list of records and can call the explosion spawner, while RLIB_UnkCollisionFunc5 steps a record
 * found through a fixed pointer and reports the result in V0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_rlib
    {
        /// <summary>
        /// Spawns a row of child entities from the entity in A0. The low byte of A1 is the count.
        /// The low byte of A2 goes to each child's +48. A3 and the first stack argument offset the
        /// source's +2 and +6. A byte of the second stack argument is a base index. The third stack
        /// argument, cut to signed 16 bits, is added to +2 between children. For example, the call
        /// from RLIB_EntityOlroxDrool (count 1, +48 value 2, offsets 0, base 3, step 0) yields one
        /// child at the source's position with +148 set to 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_EntityExplosionVariantsSpawner(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException unless m really is a PSMemory.
            PSMemory a = (PSMemory)m;
            // Once 64 is subtracted, SP+80, +84 and +88 are the caller's SP+16, +20 and +24, where
            // the three stack arguments live.
            c.SP -= 64u;
            c.V1 = a.ReadU32(c.SP + 80u);
            a.WriteU32(c.SP + 36u, c.S3);
            c.S3 = c.A0;
            a.WriteU32(c.SP + 24u, c.S0);
            c.S0 = 0u; // ADDU
            a.WriteU32(c.SP + 40u, c.S4);
            c.S4 = c.A1;
            a.WriteU32(c.SP + 52u, c.S7);
            a.WriteU32(c.SP + 60u, c.RA);
            a.WriteU32(c.SP + 56u, c.FP);
            a.WriteU32(c.SP + 48u, c.S6);
            a.WriteU32(c.SP + 44u, c.S5);
            a.WriteU32(c.SP + 32u, c.S2);
            a.WriteU32(c.SP + 28u, c.S1);
            c.V0 = a.ReadU16(c.S3 + 6u); // lh
            // Only a single byte at the second stack argument is read, so the base index stays
            // within 0 to 255.
            c.S2 = a.ReadU8(c.SP + 84u);
            c.FP = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = a.ReadU16(c.S3 + 2u); // lh
            c.V1 = a.ReadU32(c.SP + 88u);
            c.A0 = (uint)((int)c.V0 + (int)c.A3);
            c.V0 = (c.S4 & 0xFF); // ANDI reg_v0, reg_s4, 0xff
            // A count whose low byte is zero spawns nothing and goes straight to restoring
            // registers.
            if ((int)c.V0 <= 0) {
                c.S7 = c.A2; // ADDU
            } else {
                c.S7 = c.A2; // ADDU
                c.S5 = 2148007936u; // lui
                c.S5 = (uint)((ulong)((long)(int)c.S5 + (long)-22184)); // addiu
                c.V0 = (uint)(c.V1 << 16); // sll
                // Shifting left 16 and then arithmetically right 16 sign-extends the step, so
                // 0xFFF8 becomes -8 and successive children move toward smaller +2 values.
                c.S6 = (uint)(((int)c.V0) >> 16); // sra
                c.S1 = c.A0; // ADDU
                while (true) {
                    Interrupts.Poll(c,m);
                    c.A0 = c.S5; // ADDU
                    c.A1 = (uint)((ulong)((long)(int)c.S5 + (long)6016)); // addiu
                    c.RA = 2149228568u;
                    RLIB_AllocEntity(c,m);
                    c.A0 = c.V0; // ADDU
                    // A zero result from RLIB_AllocEntity gets no writes, but the index and
                    // position still advance, so later children keep their places in the row.
                    if (c.A0 == 0u) {
                        c.V0 = 20u; // ori
                    } else {
                        c.V0 = 20u; // ori
                        a.WriteU16(c.A0 + 38u, (ushort)c.V0); // sh
                        c.V0 = 2149253120u; // lui
                        c.V0 = (uint)((ulong)((long)(int)c.V0 + (long)-24144)); // addiu
                        a.WriteU32(c.A0 + 40u, c.V0); // sw
                        c.V0 = (uint)((uint)c.S7 & 0xFF); // andi
                        a.WriteU16(c.A0 + 48u, (ushort)c.V0); // sh
                        // The +148 byte is the base plus the loop index, so base 3 with count 2
                        // gives 3 and 4. The same sum doubled indexes a halfword table whose entry
                        // fills both +26 and +28.
                        c.V0 = (uint)((uint)c.S2 + (uint)c.S0); // addu
                        a.WriteU8(c.A0 + 148u, (byte)c.V0); // sb
                        c.V0 = (uint)((uint)c.S2 + (uint)c.S0); // addu
                        c.V0 = (uint)(c.V0 << 1); // sll
                        a.WriteU16(c.A0 + 2u, (ushort)c.S1); // sh
                        a.WriteU16(c.A0 + 6u, (ushort)c.FP); // sh
                        c.At = 2149056512u; // lui
                        c.At += c.V0; // ADDU
                        c.V1 = a.ReadU16(c.At + 5516u); // lh
                        c.V0 = 3u; // ori
                        a.WriteU8(c.A0 + 25u, (byte)c.V0); // sb
                        a.WriteU16(c.A0 + 26u, (ushort)c.V1); // sh
                        a.WriteU16(c.A0 + 28u, (ushort)c.V1); // sh
                        // Each child's +36 is one more than the source's +36.
                        c.V0 = a.ReadU16(c.S3 + 36u); // lh
                        c.V0 = (uint)((ulong)((long)(int)c.V0 + (long)1)); // addiu
                        a.WriteU16(c.A0 + 36u, (ushort)c.V0); // sh
                    }
                    c.S0 = (uint)((ulong)((long)(int)c.S0 + (long)1)); // addiu
                    c.V0 = (uint)((uint)c.S4 & 0xFF); // andi
                    // A signed compare of the incremented index against the count's low byte ends
                    // the loop after exactly that many passes.
                    c.V0 = (uint)(((int)c.S0 < (int)c.V0) ? 1 : 0); // slt
                    if (c.V0 == 0u) break;
                    c.S1 = (uint)(c.S1 + c.S6); // ADDU
                }
                c.S1 = (uint)(c.S1 + c.S6); // ADDU
            }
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
            c.SP += 64;
        }
        /// <summary>
        /// Same shape as the explosion spawner, but children get 21 at +38. A2 and the second stack
        /// argument are not read. The first stack argument offsets +6, and the third is the signed
        /// 16-bit step. Each child's +48 is its own loop index rather than a caller value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_EntityGreyPuffSpawner(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 56u;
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
            c.V0 = a.ReadU16(c.S2 + 6u); // lh
            c.S3 = c.A1; // ADDU
            c.S6 = (uint)((int)c.V0 + (int)c.V1);
            c.V0 = a.ReadU16(c.S2 + 2u); // lh
            c.V1 = a.ReadU32(c.SP + 80u);
            c.A0 = (uint)((int)c.V0 + (int)c.A3);
            c.V0 = (c.S3 & 0xFF); // ANDI reg_v0, reg_s3, 0xff
            if ((int)c.V0 <= 0) {
                c.S0 = 0u; // ADDU
            } else {
                c.S0 = 0u; // ADDU
                c.S4 = 2148007936u; // lui
                c.S4 = (uint)((ulong)((long)(int)c.S4 + (long)-22184)); // addiu
                c.V0 = (uint)(c.V1 << 16); // sll
                c.S5 = (uint)(((int)c.V0) >> 16); // sra
                c.S1 = c.A0; // ADDU
                while (true) {
                    Interrupts.Poll(c,m);
                    c.A0 = c.S4; // ADDU
                    c.A1 = (uint)((ulong)((long)(int)c.S4 + (long)6016)); // addiu
                    c.RA = 2149228856u;
                    RLIB_AllocEntity(c,m);
                    c.V1 = c.V0; // ADDU
                    if (c.V1 == 0u) {
                        c.V0 = 21u; // ori
                    } else {
                        c.V0 = 21u; // ori
                        a.WriteU16(c.V1 + 38u, (ushort)c.V0); // sh
                        c.V0 = 2149253120u; // lui
                        c.V0 = (uint)((ulong)((long)(int)c.V0 + (long)-23904)); // addiu
                        a.WriteU32(c.V1 + 40u, c.V0); // sw
                        a.WriteU16(c.V1 + 2u, (ushort)c.S1); // sh
                        a.WriteU16(c.V1 + 6u, (ushort)c.S6); // sh
                        // Writing the loop index to +48 gives three children 0, 1 and 2.
                        // RLIB_EntityGreyPuff indexes its tables by +48.
                        a.WriteU16(c.V1 + 48u, (ushort)c.S0); // sh
                        c.V0 = a.ReadU16(c.S2 + 36u); // lh
                        c.V0 = (uint)((ulong)((long)(int)c.V0 + (long)1)); // addiu
                        a.WriteU16(c.V1 + 36u, (ushort)c.V0); // sh
                    }
                    c.S0 = (uint)((ulong)((long)(int)c.S0 + (long)1)); // addiu
                    c.V0 = (uint)((uint)c.S3 & 0xFF); // andi
                    c.V0 = (uint)(((int)c.S0 < (int)c.V0) ? 1 : 0); // slt
                    if (c.V0 == 0u) break;
                    c.S1 = (uint)(c.S1 + c.S5); // ADDU
                }
                c.S1 = (uint)(c.S1 + c.S5); // ADDU
            }
            c.RA = a.ReadU32(c.SP + 52u);
            c.S6 = a.ReadU32(c.SP + 48u);
            c.S5 = a.ReadU32(c.SP + 44u);
            c.S4 = a.ReadU32(c.SP + 40u);
            c.S3 = a.ReadU32(c.SP + 36u);
            c.S2 = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP += 56;
        }
        /// <summary>
        /// Per-call update. While +44 is zero, it runs setup and returns. Each later call
        /// increments +82, subtracts +12 from +4, bumps +86 on every second call, and destroys the
        /// entity once +82 passes a limit chosen by +48.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_EntityExplosionVariants(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 24u;
            c.A2 = c.A0; // ADDU
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = a.ReadU16(c.A2 + 44u); // lh
            if (c.V0 != 0u) {
                c.A0 = 201326592u; // lui
            } else {
                c.A0 = 201326592u; // lui
                c.A0 = (uint)(c.A0 | 8192u);
                // Setup takes +12 from a word table indexed by the +148 byte times 4, and the
                // starting +86 from a byte table indexed by +48. It sets +44 to 1, so the setup
                // runs only once.
                c.V0 = a.ReadU8(c.A2 + 148u); // lbu
                c.V1 = a.ReadU16(c.A2 + 44u); // lh
                c.V0 = (uint)(c.V0 << 2); // sll
                c.At = 2149056512u; // lui
                c.At += c.V0; // ADDU
                c.A1 = a.ReadU32(c.At + 5572u); // lw
                c.V1 = (uint)((ulong)((long)(int)c.V1 + (long)1)); // addiu
                a.WriteU32(c.A2 + 52u, c.A0); // sw
                c.A0 = a.ReadU16(c.A2 + 48u); // lh
                c.V0 = 33173u; // ori
                a.WriteU16(c.A2 + 22u, (ushort)c.V0); // sh
                c.V0 = 2u; // ori
                a.WriteU16(c.A2 + 84u, (ushort)c.V0); // sh
                a.WriteU32(c.A2 + 12u, c.A1); // sw
                c.At = 2149056512u; // lui
                c.At += c.A0; // ADDU
                c.A0 = a.ReadU8(c.At + 5596u); // lbu
                c.V0 = 16u; // ori
                a.WriteU8(c.A2 + 24u, (byte)c.V0); // sb
                a.WriteU16(c.A2 + 44u, (ushort)c.V1); // sh
                a.WriteU16(c.A2 + 86u, (ushort)c.A0); // sh
                goto l2;
            }
            c.V0 = a.ReadU16(c.A2 + 82u); // lh
            c.A0 = a.ReadU32(c.A2 + 12u); // lw
            c.V0 = (uint)((ulong)((long)(int)c.V0 + (long)1)); // addiu
            a.WriteU16(c.A2 + 82u, (ushort)c.V0); // sh
            c.V0 = a.ReadU32(c.A2 + 4u); // lw
            c.V1 = a.ReadU16(c.A2 + 82u); // lh
            c.V0 = (uint)(c.V0 - c.A0); // subu
            // +82 is read back after the increment, so +86 advances when the new count is even:
            // for counts 1, 2, 3, 4 it is bumped on 2 and 4.
            c.V1 = (uint)(c.V1 & 1u); // andi
            if (c.V1 != 0u) {
                a.WriteU32(c.A2 + 4u, c.V0); // sw
            } else {
                a.WriteU32(c.A2 + 4u, c.V0); // sw
                c.V0 = a.ReadU16(c.A2 + 86u); // lh
                c.V0 = (uint)((ulong)((long)(int)c.V0 + (long)1)); // addiu
                a.WriteU16(c.A2 + 86u, (ushort)c.V0); // sh
            }
            c.V0 = a.ReadU16(c.A2 + 48u); // lh
            c.V1 = (uint)(short)a.ReadU16(c.A2 + 82u); // lh
            c.V0 = (uint)(c.V0 << 1); // sll
            c.At = 2149056512u; // lui
            c.At += c.V0; // ADDU
            // The limit is a halfword table entry at +48 times 2. Because the test is limit <
            // count, a limit of 10 keeps the entity through count 10 and destroys it on count 11.
            c.V0 = a.ReadU16(c.At + 5600u); // lh
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0); // slt
            if (c.V0 != 0u) {
                c.A0 = c.A2; // ADDU
                c.RA = 2149229200u;
                DestroyEntity_rlib(c,m);
            }
l2:
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP += 24;
        }
        /// <summary>
        /// Per-call update like RLIB_EntityExplosionVariants but with different setup values and a
        /// fixed lifetime. While +44 is zero, it sets up and returns. Later calls increment +82,
        /// subtract +12 from +4 and bump +86 on even counts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_EntityGreyPuff(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 24u;
            c.A1 = c.A0; // ADDU
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = a.ReadU16(c.A1 + 44u); // lh
            if (c.V0 != 0u) {
                c.V0 = 201326592u; // lui
            } else {
                c.V0 = 201326592u; // lui
                c.V0 = (uint)(c.V0 | 8192u);
                a.WriteU32(c.A1 + 52u, c.V0); // sw
                c.V0 = 33173u; // ori
                a.WriteU16(c.A1 + 22u, (ushort)c.V0); // sh
                c.V0 = 5u; // ori
                a.WriteU16(c.A1 + 84u, (ushort)c.V0); // sh
                c.V0 = 1u; // ori
                a.WriteU16(c.A1 + 86u, (ushort)c.V0); // sh
                c.V0 = 16u; // ori
                a.WriteU8(c.A1 + 24u, (byte)c.V0); // sb
                // +48 picks both a halfword table entry (index times 2), written to +26 and +28,
                // and a word table entry (index times 4), written to +12. This gives each puff its
                // own step.
                c.V0 = a.ReadU16(c.A1 + 48u); // lh
                c.V1 = 3u; // ori
                a.WriteU8(c.A1 + 25u, (byte)c.V1); // sb
                c.V1 = a.ReadU16(c.A1 + 48u); // lh
                c.V0 = (uint)(c.V0 << 1); // sll
                c.At = 2149056512u; // lui
                c.At += c.V0; // ADDU
                c.V0 = a.ReadU16(c.At + 5532u); // lh
                c.V1 = (uint)(c.V1 << 2); // sll
                a.WriteU16(c.A1 + 26u, (ushort)c.V0); // sh
                a.WriteU16(c.A1 + 28u, (ushort)c.V0); // sh
                c.V0 = a.ReadU16(c.A1 + 44u); // lh
                c.At = 2149056512u; // lui
                c.At += c.V1; // ADDU
                c.V1 = a.ReadU32(c.At + 5548u); // lw
                c.V0 = (uint)((ulong)((long)(int)c.V0 + (long)1)); // addiu
                a.WriteU16(c.A1 + 44u, (ushort)c.V0); // sh
                a.WriteU32(c.A1 + 12u, c.V1); // sw
                goto l1;
            }
            c.V0 = a.ReadU16(c.A1 + 82u); // lh
            c.A0 = a.ReadU32(c.A1 + 12u); // lw
            c.V0 = (uint)((ulong)((long)(int)c.V0 + (long)1)); // addiu
            a.WriteU16(c.A1 + 82u, (ushort)c.V0); // sh
            c.V0 = a.ReadU32(c.A1 + 4u); // lw
            c.V1 = a.ReadU16(c.A1 + 82u); // lh
            c.V0 = (uint)(c.V0 - c.A0); // subu
            c.V1 = (uint)(c.V1 & 1u); // andi
            if (c.V1 != 0u) {
                a.WriteU32(c.A1 + 4u, c.V0); // sw
            } else {
                a.WriteU32(c.A1 + 4u, c.V0); // sw
                c.V0 = a.ReadU16(c.A1 + 86u); // lh
                c.V0 = (uint)((ulong)((long)(int)c.V0 + (long)1)); // addiu
                a.WriteU16(c.A1 + 86u, (ushort)c.V0); // sh
            }
            c.V0 = (uint)(short)a.ReadU16(c.A1 + 82u); // lh
            // The entity survives while +82 is below 37 and is destroyed on the call where it
            // reaches 37.
            c.V0 = (uint)(((int)c.V0 < 37) ? 1 : 0); // slti
            if (c.V0 == 0u) {
                c.A0 = c.A1; // ADDU
                c.RA = 2149229444u;
                DestroyEntity_rlib(c,m);
            }
l1:
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP += 24;
        }
        /// <summary>
        /// Runs by the +44 step. At 0 it sets up the entity and walks a linked list of records from
        /// a computed address. At 1 it updates the list's first record. Any other value does
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_EntityOlroxDrool(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 56u;
            a.WriteU32(c.SP + 44u, c.S1);
            c.S1 = c.A0; // ADDU
            a.WriteU32(c.SP + 48u, c.RA);
            a.WriteU32(c.SP + 40u, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44u); // lh
            if (c.V1 == 0u) {
                c.V0 = 1u; // ori
            } else {
                c.V0 = 1u; // ori
                if (c.V1 != c.V0) {
                    goto l3;
                }
                goto l1;
            }
            c.A0 = 2149056512u; // lui
            c.A0 = (uint)((ulong)((long)(int)c.A0 + (long)1516)); // addiu
            c.RA = 2149229528u;
            // After RLIB_InitializeEntity, the function whose address is stored at a fixed
            // location is called with A0=2 and A1=1. Its result, sign-extended from 16 bits,
            // becomes an index, and -1 ends setup early.
            RLIB_InitializeEntity(c,m);
            c.A0 = 2u; // ori
            c.V0 = 2147745792u; // lui
            c.V0 = a.ReadU32(c.V0 - 14408u); // lw
            c.A1 = 1u; // ori
            c.RA = 2149229552u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(c.V0 << 16); // sll
            c.A0 = (uint)(((int)c.V0) >> 16); // sra
            c.V0 = 4294967295u; // ori
            if (c.A0 == c.V0) {
                c.V0 = (uint)(c.A0 << 1); // sll
                goto l3;
            }
            // The shifts and adds compute index*52: 2i+i=3i, shifted left 2 is 12i, plus i is 13i,
            // shifted left 2 is 52i. Index 5 gives a byte offset of 260 from the base.
            c.V0 = (uint)(c.A0 << 1); // sll
            c.V0 = (uint)(c.V0 + c.A0); // addu
            c.V0 = (uint)(c.V0 << 2); // sll
            c.V0 = (uint)(c.V0 + c.A0); // addu
            c.V0 = (uint)(c.V0 << 2); // sll
            c.V1 = 2148007936u; // lui
            c.V1 = (uint)((ulong)((long)(int)c.V1 + (long)28652)); // addiu
            c.S0 = (uint)(c.V0 + c.V1); // addu
            c.V0 = a.ReadU32(c.S1 + 52u); // lw
            c.V1 = 8388608u; // lui
            // The index is kept at +100 for the call made just before destruction, and +124 holds
            // the first record so later calls can reach it.
            a.WriteU32(c.S1 + 100u, c.A0); // sw
            a.WriteU16(c.S1 + 60u, (ushort)0); // sh
            a.WriteU32(c.S1 + 124u, c.S0); // sw
            // Bit 0x00800000 is ORed into +52 before the null check, so it is set even when there
            // is no record.
            c.V0 = (uint)(c.V0 | c.V1); // or
            if (c.S0 == 0u) {
                a.WriteU32(c.S1 + 52u, c.V0); // sw
                goto l3;
            }
            a.WriteU32(c.S1 + 52u, c.V0); // sw
            c.A0 = 64u; // ori
            c.A2 = 255u; // ori
            c.A1 = 16u; // ori
            // Each record gets the entity's +2 at +8 and +20 and its +6 at +10 and +22. It also
            // gets bytes 64, 64 and 255 at +4 to +6, bytes 0, 0 and 16 at +16 to +18, bits 55 ORed
            // into +50, and the entity's +36 plus one at +38. The word at +0 links to the next
            // record, and zero ends the list.
            do {
                Interrupts.Poll(c,m);
                c.V0 = a.ReadU16(c.S1 + 2u); // lh
                a.WriteU16(c.S0 + 20u, (ushort)c.V0); // sh
                a.WriteU16(c.S0 + 8u, (ushort)c.V0); // sh
                c.V0 = a.ReadU16(c.S1 + 6u); // lh
                a.WriteU8(c.S0 + 4u, (byte)c.A0); // sb
                a.WriteU8(c.S0 + 16u, (byte)0); // sb
                a.WriteU8(c.S0 + 5u, (byte)c.A0); // sb
                a.WriteU8(c.S0 + 17u, (byte)0); // sb
                a.WriteU8(c.S0 + 6u, (byte)c.A2); // sb
                a.WriteU8(c.S0 + 18u, (byte)c.A1); // sb
                a.WriteU16(c.S0 + 22u, (ushort)c.V0); // sh
                a.WriteU16(c.S0 + 10u, (ushort)c.V0); // sh
                c.V0 = a.ReadU16(c.S0 + 50u); // lh
                c.V1 = a.ReadU16(c.S1 + 36u); // lh
                c.V0 = (uint)(c.V0 | 55u); // ori
                c.V1 = (uint)((ulong)((long)(int)c.V1 + (long)1)); // addiu
                a.WriteU16(c.S0 + 50u, (ushort)c.V0); // sh
                a.WriteU16(c.S0 + 38u, (ushort)c.V1); // sh
                c.S0 = a.ReadU32(c.S0); // lw
            } while (c.S0 != 0u);
            goto l3;
l1:
            c.S0 = a.ReadU32(c.S1 + 124u); // lw
            c.A0 = 2149056512u; // lui
            c.A0 = (uint)((ulong)((long)(int)c.A0 + (long)5608)); // addiu
            c.A1 = 0u; // ADDU
            c.RA = 2149229764;
            // RLIB_CheckColliderOffsets gets a fixed address and A1=0, and only the low byte of
            // its result is tested.
            RLIB_CheckColliderOffsets(c,m);
            c.V0 = (uint)((uint)c.V0 & 255u); // andi
            if (c.V0 != 0u) {
                // When that byte is nonzero, the record's +22 rises by 2 each call. The explosion
                // spawner runs only once, because +46 goes from 0 to 1 afterward.
                c.V0 = a.ReadU16(c.S0 + 22u); // lh
                c.V0 = (uint)((ulong)((long)(int)c.V0 + (long)2)); // addiu
                a.WriteU16(c.S0 + 22u, (ushort)c.V0); // sh
                c.V0 = a.ReadU16(c.S1 + 46u); // lh
                if (c.V0 != 0u) {
                    c.A0 = c.S1; // ADDU
                } else {
                    c.A0 = c.S1; // ADDU
                    c.A1 = 1u; // ori
                    c.V0 = 3u; // ori
                    c.A2 = 2u; // ori
                    c.A3 = 0u; // ADDU
                    // The stack arguments are +6 offset 0, base index 3 and step 0; A1 to A3 carry
                    // count 1, +48 value 2 and +2 offset 0.
                    a.WriteU32(c.SP + 16u, 0u);
                    a.WriteU32(c.SP + 20u, c.V0);
                    a.WriteU32(c.SP + 24u, 0u);
                    c.RA = 2149229840;
                    RLIB_EntityExplosionVariantsSpawner(c,m);
                    c.V0 = 1u; // ori
                    a.WriteU16(c.S1 + 46u, (ushort)c.V0); // sh
                }
            } else {
                // Otherwise +12 grows by 1024 per call and the new +12 is added to +4. Starting
                // from +12 = 0, +4 gains 1024, 2048 and then 3072.
                c.V0 = a.ReadU32(c.S1 + 12u); // lw
                c.V1 = a.ReadU32(c.S1 + 4u); // lw
                c.V0 = (uint)((ulong)((long)(int)c.V0 + (long)1024)); // addiu
                c.V1 = (uint)(c.V1 + c.V0); // addu
                a.WriteU32(c.S1 + 12u, c.V0); // sw
                a.WriteU32(c.S1 + 4u, c.V1); // sw
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 10u); // lh
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 22u); // lh
                c.A0 = c.V0; // ADDU
                c.V0 = (uint)(c.V0 - c.V1); // subu
                // The gap from +10 down to +22 is capped at 8. With +10 = 100 and +22 = 90, the
                // gap of 10 is at least 9, so +22 becomes 92; a gap of 8 or less is left alone.
                c.V0 = (uint)(((int)c.V0 < 9) ? 1 : 0); // slti
                if (c.V0 != 0u) {
                    c.V0 = (uint)((ulong)((long)(int)c.A0 + (long)-8)); // addiu
                } else {
                    c.V0 = (uint)((ulong)((long)(int)c.A0 + (long)-8)); // addiu
                    a.WriteU16(c.S0 + 22u, (ushort)c.V0); // sh
                }
            }
            // +8, +20 and +10 are refreshed from the entity every call, but +22 is not. The test
            // below therefore compares +22, as changed above, with the entity's current +6.
            c.V0 = a.ReadU16(c.S1 + 2u); // lh
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 22u); // lh
            a.WriteU16(c.S0 + 8u, (ushort)c.V0); // sh
            c.V0 = a.ReadU16(c.S1 + 2u); // lh
            a.WriteU16(c.S0 + 20u, (ushort)c.V0); // sh
            c.V0 = a.ReadU16(c.S1 + 6u); // lh
            a.WriteU16(c.S0 + 10u, (ushort)c.V0); // sh
            c.V0 = (uint)(c.V0 << 16); // sll
            c.V0 = (uint)(((int)c.V0) >> 16); // sra
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0); // slt
            // Once the entity's signed +6 is below the record's +22, the function stored at
            // another fixed address is called with the index from +100, and then the entity is
            // destroyed.
            if (c.V0 != 0u) {
                c.A0 = a.ReadU32(c.S1 + 100u); // lw
                c.V0 = 2147745792u; // lui
                c.V0 = a.ReadU32(c.V0 - 14412u); // lw
                c.RA = 2149229988u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1; // ADDU
                c.RA = 2149229996u;
                DestroyEntity_rlib(c,m);
            }
l3:
            c.RA = a.ReadU32(c.SP + 48u);
            c.S1 = a.ReadU32(c.SP + 44u);
            c.S0 = a.ReadU32(c.SP + 40u);
            c.SP += 56;
        }
        /// <summary>
        /// Calls RLIB_FallEntity with the caller's A0, which is kept in S0. It then steps the
        /// record whose pointer is read from a fixed address, adding +8 to +0 and +12 to +4. V0
        /// returns 1 only after a hit that leaves a small enough +12, and 0 otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_UnkCollisionFunc5(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 64u;
            a.WriteU32(c.SP + 56u, c.S0);
            a.WriteU32(c.SP + 60u, c.RA);
            c.S0 = c.A0; // ADDU
            c.RA = 2149230040;
            RLIB_FallEntity(c,m);
            c.A1 = 2147942400u; // lui
            c.A1 = a.ReadU32(c.A1 - 15432u); // lw
            c.V0 = a.ReadU32(c.A1); // lw
            c.V1 = a.ReadU32(c.A1 + 8u); // lw
            c.V0 = (uint)(c.V0 + c.V1); // addu
            a.WriteU32(c.A1, c.V0); // sw
            c.V0 = a.ReadU32(c.A1 + 4u); // lw
            c.V1 = a.ReadU32(c.A1 + 12u); // lw
            c.A0 = a.ReadU32(c.A1 + 12u); // lw
            c.V0 = (uint)(c.V0 + c.V1); // addu
            // While +12 is negative, nothing more is done and V0 returns 0.
            if ((int)c.A0 < 0) {
                a.WriteU32(c.A1 + 4u, c.V0); // sw
            } else {
                a.WriteU32(c.A1 + 4u, c.V0); // sw
                // The called function gets +2 plus the first halfword at S0, and +6 plus the
                // second, each sign-extended from 16 bits. It also gets the stack buffer at SP+16
                // and A3=0. Bit 0 of the buffer's first word decides whether the record changes.
                c.A2 = (uint)(c.SP + 16u); // ADDIU reg_a2, reg_sp, 0x10
                c.A3 = 0u; // ADDU
                c.A0 = a.ReadU16(c.A1 + 2u); // lh
                c.A1 = a.ReadU16(c.A1 + 6u); // lh
                c.V0 = a.ReadU16(c.S0); // lh
                c.V1 = a.ReadU16(c.S0 + 2u); // lh
                c.A0 = (uint)(c.A0 + c.V0); // addu
                c.A1 = (uint)(c.A1 + c.V1); // addu
                c.A0 = (uint)(c.A0 << 16); // sll
                c.A1 = (uint)(c.A1 << 16); // sll
                c.A0 = (uint)(((int)c.A0) >> 16); // sra
                c.V0 = 2147745792u; // lui
                c.V0 = a.ReadU32(c.V0 - 14404u); // lw
                c.A1 = (uint)(((int)c.A1) >> 16); // sra
                c.RA = 2149230160u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16u); // lw
                c.V0 = (uint)(c.V0 & 1u); // andi
                if (c.V0 == 0u) {
                    c.V0 = 0u; // ADDU
                    goto l4;
                }
                c.V0 = 0u; // ADDU
                c.A0 = 2147942400u; // lui
                c.A0 = a.ReadU32(c.A0 - 15432u); // lw
                // The buffer halfword at offset 24 (SP+40) is added to +6. +12 becomes its
                // negation halved, rounding toward zero: adding the sign bit before the arithmetic
                // shift turns -3 into -1 rather than -2.
                c.A1 = a.ReadU16(c.SP + 40u); // lh
                c.V0 = a.ReadU16(c.A0 + 6u); // lh
                c.V1 = a.ReadU32(c.A0 + 12u); // lw
                c.V0 = (uint)(c.V0 + c.A1); // addu
                c.V1 = 0u - c.V1; // negu
                a.WriteU16(c.A0 + 6u, (ushort)c.V0); // sh
                c.V0 = c.V1 >> 31; // srl
                c.V1 = c.V1 + c.V0; // addu
                c.V1 = (uint)(((int)c.V1) >> 1); // sra
                c.V0 = 4294901760u; // lui
                // V0 becomes 1 only if the new +12 is above -65536. +12 = 0x10000 becomes -32768
                // and returns 1, while 0x30000 becomes -98304 and returns 0; +12 is stored in both
                // cases.
                c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0); // slt
                if (c.V0 == 0u) {
                    a.WriteU32(c.A0 + 12u, c.V1); // sw
                } else {
                    a.WriteU32(c.A0 + 12u, c.V1); // sw
                    c.V0 = 1u; // ori
                    goto l4;
                }
            }
            c.V0 = 0u; // ADDU
l4:
            c.RA = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP += 64;
        }
    }
}
