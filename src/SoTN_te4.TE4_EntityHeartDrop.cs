/*
 * Entity routines that each take an entity record address in A0 and read and write its fields at
 * fixed byte offsets through PSMemory. Every routine saves RA and any S registers it uses in a
 * stack frame on entry and restores them on each exit path. The two spawners fill newly allocated
 * records with a kind number at +38, an address at +40 and position halfwords at +2/+6. The
 * explosion and puff routines run a setup pass when the step at +44 is zero, then a moving,
 * frame-counted phase that ends in TE4_DestroyEntity. TE4_CheckColliderOffsets returns a bitmask
 * of probe results.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_te4 {
        /// <summary>
        /// On step 0 this saves the ID from +48 into +180 and tests that ID's bit in a shared byte
        /// table (byte id&gt;&gt;3, bit id&amp;7). A set bit destroys the entity and returns
        /// without dispatching. Otherwise a halfword looked up by ID chooses which of two addresses
        /// goes into +184 and what value is written back to +48. Every call that does not destroy
        /// the entity ends by calling the address in +184 with the entity in A0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE4_EntityHeartDrop(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = (uint)(c.SP - 24u);
            c.A2 = c.A0;
            // RA is saved because both TE4_DestroyEntity and the dispatched call overwrite it; L1
            // restores it on every path.
            a.WriteU32((uint)(c.SP + 16u), c.RA);
            c.V0 = a.ReadU16((uint)(c.A2 + 44u));
            // A nonzero step skips setup, and V0 then holds step<5, which L_801C6280 uses to
            // decide whether the bit may still be set.
            if (c.V0 != 0u) {
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                goto L_801C6280;
            }
            c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            c.V0 = a.ReadU16((uint)(c.A2 + 48u));
            c.V1 = c.V0;
            c.A0 = (uint)(c.V1 & 65535u);
            c.V0 = (uint)(c.A0 >> 3);
            // The raw ID is kept at +180 because +48 is rewritten below, and later calls need the
            // ID to mark its bit.
            a.WriteU16((uint)(c.A2 + 180u), (ushort)c.V1);
            c.At = (uint)(2147745792u);
            c.At = (uint)(c.At + c.V0);
            c.V0 = a.ReadU8((uint)(c.At - 16664u));
            c.V1 = (uint)(c.V1 & 7u);
            // Example: ID 11 reads byte 1 of the table and shifts it right by 3, so bit 3 (mask 8)
            // decides.
            c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
            c.V0 = (uint)(c.V0 & 1u);
            // A clear bit continues setup. A set bit destroys the entity, and goto L1 skips the
            // dispatch so no routine runs for it.
            if (c.V0 == 0u) goto L_801C61EC;
            c.V0 = (uint)(c.A0 << 1);
            c.A0 = c.A2;
            c.RA = (uint)(2149343228u);
            Recompiled.SoTN_te4.TE4_DestroyEntity(c, a);
            goto L1;
            L_801C61EC:
            c.V0 = (uint)(c.A0 << 1);
            c.At = (uint)(2149056512u);
            c.At = (uint)(c.At + c.V0);
            // Halfword table indexed by ID*2.
            c.V1 = a.ReadU16((uint)(c.At + 5812u));
            c.V0 = (uint)(c.V1 < 128u ? 1 : 0);
            // Values of 128 and above select the first address and are reduced by 128. Lower
            // values select the second address and are kept as they are.
            if (c.V0 != 0u) goto L_801C624C;
            c.V0 = (uint)(2149318656u);
            c.V0 = (uint)(c.V0 + 20076u);
            a.WriteU32((uint)(c.A2 + 184u), c.V0);
            c.V1 = (uint)(c.V1 - 128u);
            goto L_801C625C;
            L_801C624C:
            c.V0 = (uint)(2149318656u);
            c.V0 = (uint)(c.V0 + 17504u);
            a.WriteU32((uint)(c.A2 + 184u), c.V0);
            L_801C625C:
            c.V0 = (uint)(32768u);
            c.V0 = (uint)(c.V1 + c.V0);
            a.WriteU16((uint)(c.A2 + 48u), (ushort)c.V0);
            goto L0;
            L_801C6280:
            c.V1 = a.ReadU16((uint)(c.A2 + 180u));
            // Steps 5 and above have already marked the bit, so they only dispatch.
            if (c.V0 == 0u) goto L0;
            c.V0 = a.ReadU8((uint)(c.A2 + 72u));
            c.A1 = (uint)(c.V1 >> 3);
            // A zero byte at +72 leaves the bit alone, and the call just dispatches.
            if (c.V0 == 0u) goto L0;
            c.A0 = (uint)(c.V1 & 7u);
            c.V0 = (uint)(1u);
            c.At = (uint)(2147745792u);
            c.At = (uint)(c.At + c.A1);
            c.V1 = a.ReadU8((uint)(c.At - 16664u));
            // The mask 1<<(id&7) is ORed into the byte, so other IDs that share that byte keep
            // their bits.
            c.V0 = (uint)(c.V0 << ((int)c.A0 & 31));
            c.V1 = (uint)(c.V1 | c.V0);
            c.V0 = (uint)(5u);
            c.At = (uint)(2147745792u);
            c.At = (uint)(c.At + c.A1);
            a.WriteU8((uint)(c.At - 16664u), (byte)c.V1);
            // Writing step 5 makes the marking happen only once. The routine dispatched next sees
            // step 5.
            a.WriteU16((uint)(c.A2 + 44u), (ushort)c.V0);
            L0:
            c.V0 = a.ReadU32((uint)(c.A2 + 184u));
            c.A0 = c.A2;
            c.RA = (uint)(2149343404u);
            // Calls the address stored in +184 during setup, with A0 set back to the entity.
            Dispatcher.Call(c, a, (uint)c.V0);
            L1:
            c.RA = a.ReadU32((uint)(c.SP + 16u));
            c.SP = (uint)(c.SP + 24u);
        }
        /// <summary>
        /// Walks a list of signed halfword pairs at A0 that ends with the halfword 255. For each
        /// pair it probes one point through a function address read from a fixed location and
        /// collects bit 0 of each result into a mask returned in V0. The point is relative to the
        /// +2/+6 halfwords of the record whose address is read from another fixed location. The low
        /// byte of A1 decides whether each pair's first value is added to or subtracted from the +2
        /// value. Earlier pairs land in higher bits: two probes answering 1 then 0 give S1 = 1,
        /// then 2, so V0 = 2. A list that starts with 255 returns 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE4_CheckColliderOffsets(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = (uint)(c.SP - 88u);
            a.WriteU32((uint)(c.SP + 72u), c.S0);
            c.S0 = c.A0;
            a.WriteU32((uint)(c.SP + 76u), c.S1);
            c.S1 = (uint)(0u);
            a.WriteU32((uint)(c.SP + 80u), c.S2);
            c.S2 = c.A1;
            c.V0 = (uint)(255u);
            a.WriteU32((uint)(c.SP + 84u), c.RA);
            goto L2;
            L_801C6394:
            Interrupts.Poll(c, a);
            // Tests V0 as it was loaded just before the poll (the low byte of A1). Nonzero adds
            // the pair's first value to the base +2, and zero subtracts it, mirroring the probe
            // point.
            if (c.V0 == 0u) goto L_801C63C8;
            // Shifting before the probe makes room for this pair's result in bit 0.
            c.S1 = (uint)(c.S1 << 1);
            c.V0 = (uint)(2147942400u);
            c.V0 = a.ReadU32((uint)(c.V0 - 15764u));
            c.V0 = a.ReadU16((uint)(c.V0 + 2u));
            c.S0 = (uint)(c.S0 + 2u);
            // A0 already holds the pair's first value (zero-extended) from the loop test, so this
            // path does not read it again.
            c.V0 = (uint)(c.V0 + c.A0);
            goto L1;
            L_801C63C8:
            c.S1 = (uint)(c.S1 << 1);
            c.V0 = (uint)(2147942400u);
            c.V0 = a.ReadU32((uint)(c.V0 - 15764u));
            c.V1 = a.ReadU16((uint)(c.S0 + 0u));
            c.V0 = a.ReadU16((uint)(c.V0 + 2u));
            c.S0 = (uint)(c.S0 + 2u);
            c.V0 = (uint)(c.V0 - c.V1);
            L1:
            c.A0 = c.V0;
            c.A0 = (uint)(c.A0 << 16);
            // The left shift followed by an arithmetic right shift truncates the sum to signed 16
            // bits. For example, a sum of 65520 becomes -16.
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = (uint)(2147942400u);
            c.V0 = a.ReadU32((uint)(c.V0 - 15764u));
            // The probe writes its result word at SP+16 in this frame, and A3 is passed as 0.
            c.A2 = (uint)(c.SP + 16u);
            c.A1 = a.ReadU16((uint)(c.V0 + 6u));
            c.V0 = a.ReadU16((uint)(c.S0 + 0u));
            c.A3 = (uint)(0u);
            // The second coordinate is the base +6 plus the pair's second value, truncated to
            // signed 16 bits the same way.
            c.A1 = (uint)(c.A1 + c.V0);
            c.A1 = (uint)(c.A1 << 16);
            c.V0 = (uint)(2147745792u);
            c.V0 = a.ReadU32((uint)(c.V0 - 14664u));
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = (uint)(2149343584u);
            // The function address is read fresh from the fixed location on every iteration.
            Dispatcher.Call(c, a, (uint)c.V0);
            c.V0 = a.ReadU32((uint)(c.SP + 16u));
            c.V0 = (uint)(c.V0 & 1u);
            // Steps past the second value, so S0 now points at the next pair or at the terminator.
            c.S0 = (uint)(c.S0 + 2u);
            if (c.V0 == 0u) goto L_801C6454;
            // Bit 0 of the probe result becomes the newest mask bit.
            c.S1 = (uint)(c.S1 | 1u);
            L_801C6454:
            c.V0 = (uint)(255u);
            L2:
            c.V1 = (uint)(short)a.ReadU16((uint)(c.S0 + 0u));
            c.A0 = a.ReadU16((uint)(c.S0 + 0u));
            if (c.V1 != c.V0) {
                c.V0 = (uint)(c.S2 & 255u);
                goto L_801C6394;
            }
            c.V0 = (uint)(c.S2 & 255u);
            // Only the low 8 bits of the mask are returned, so with more than eight pairs the
            // earliest results are lost.
            c.V0 = (uint)(c.S1 & 255u);
            c.RA = a.ReadU32((uint)(c.SP + 84u));
            c.S2 = a.ReadU32((uint)(c.SP + 80u));
            c.S1 = a.ReadU32((uint)(c.SP + 76u));
            c.S0 = a.ReadU32((uint)(c.SP + 72u));
            c.SP = (uint)(c.SP + 88u);
        }
        /// <summary>
        /// On step 0 this runs TE4_InitializeEntity with a fixed data address. It then copies the
        /// +38 halfword of the record whose address is at +128 into its own +140. On a step of 0 or
        /// 1 it advances a byte counter at +124. When the counter already holds 5, it tries to
        /// allocate a record, fills it through TE4_CreateEntityFromEntity and resets the counter,
        /// so it makes one attempt every sixth call. It then copies that record's +2/+6 into its
        /// own and destroys itself once the record's +38 no longer matches the copy. Any other step
        /// returns at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C61AC_te4(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = (uint)(c.SP - 32u);
            a.WriteU32((uint)(c.SP + 16u), c.S0);
            c.S0 = c.A0;
            a.WriteU32((uint)(c.SP + 24u), c.RA);
            a.WriteU32((uint)(c.SP + 20u), c.S1);
            c.V1 = a.ReadU16((uint)(c.S0 + 44u));
            c.V0 = (uint)(1u);
            // V0 = 1 is the value that L_801C6234 compares the step against.
            if (c.V1 != 0u) goto L_801C6234;
            c.A0 = (uint)(2149056512u);
            c.A0 = (uint)(c.A0 + 2312u);
            c.RA = (uint)(2149343728u);
            Recompiled.SoTN_te4.TE4_InitializeEntity(c, a);
            c.V0 = a.ReadU32((uint)(c.S0 + 128u));
            c.V0 = a.ReadU16((uint)(c.V0 + 38u));
            // +140 keeps a snapshot of the linked record's +38, which every pass compares against
            // at the end.
            a.WriteU16((uint)(c.S0 + 140u), (ushort)c.V0);
            goto L_801C6240;
            L_801C6234:
            if (c.V1 != c.V0) goto L1;
            L_801C6240:
            c.V0 = a.ReadU8((uint)(c.S0 + 124u));
            c.V1 = (uint)(c.V0 + 1u);
            // The test uses the counter value before the increment. Values 0 to 4 only count up;
            // at 5 the spawn path runs and writes 0.
            c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            a.WriteU8((uint)(c.S0 + 124u), (byte)c.V1);
            if (c.V0 != 0u) goto L_801C6400;
            c.A0 = (uint)(2148007936u);
            c.A0 = (uint)(c.A0 - 11512u);
            // Allocation is limited to the address range A0 to A0+6016. A zero return means no
            // record was found.
            c.A1 = (uint)(c.A0 + 6016u);
            c.RA = (uint)(2149343788u);
            Recompiled.SoTN_te4.TE4_AllocEntity(c, a);
            c.S1 = (uint)(c.V0 + 0u);
            c.A0 = (uint)(2u);
            // A failed allocation still reaches L55, so the counter resets and the next attempt
            // comes six calls later.
            if (c.S1 == 0u) goto L55;
            c.A1 = (uint)(c.S0 + 0u);
            c.A2 = (uint)(c.S1 + 0u);
            c.RA = (uint)(2149343812u);
            // Arguments: A0 = 2, A1 = this entity, A2 = the new record.
            Recompiled.SoTN_te4.TE4_CreateEntityFromEntity(c, a);
            c.V0 = (uint)(2u);
            a.WriteU16((uint)(c.S1 + 38u), (ushort)c.V0);
            c.V0 = (uint)(2149318656u);
            c.V0 = (uint)(c.V0 + 19608u);
            a.WriteU32((uint)(c.S1 + 40u), c.V0);
            c.V0 = a.ReadU16((uint)(c.S0 + 48u));
            // The new record inherits this entity's +48.
            a.WriteU16((uint)(c.S1 + 48u), (ushort)c.V0);
            L55:
            a.WriteU8((uint)(c.S0 + 124u), (byte)0u);
            L_801C6400:
            c.V0 = a.ReadU32((uint)(c.S0 + 128u));
            c.V1 = a.ReadU32((uint)(c.S0 + 128u));
            c.V0 = a.ReadU16((uint)(c.V0 + 2u));
            // Position is copied from the linked record on every pass that gets here, so this
            // entity follows it.
            a.WriteU16((uint)(c.S0 + 2u), (ushort)c.V0);
            c.V0 = a.ReadU16((uint)(c.V1 + 6u));
            c.V1 = a.ReadU32((uint)(c.S0 + 128u));
            a.WriteU16((uint)(c.S0 + 6u), (ushort)c.V0);
            c.V1 = a.ReadU16((uint)(c.V1 + 38u));
            c.V0 = a.ReadU16((uint)(c.S0 + 140u));
            // Equal values keep the entity alive. Any change in the linked record's +38 destroys
            // it.
            if (c.V1 == c.V0) goto L1;
            c.A0 = c.S0;
            c.RA = (uint)(2149343908u);
            Recompiled.SoTN_te4.TE4_DestroyEntity(c, a);
            L1:
            c.RA = a.ReadU32((uint)(c.SP + 24u));
            c.S1 = a.ReadU32((uint)(c.SP + 20u));
            c.S0 = a.ReadU32((uint)(c.SP + 16u));
            c.SP = (uint)(c.SP + 32u);
        }
        /// <summary>
        /// Creates up to count records, where count is the low byte of A1, stepping x by a fixed
        /// amount between them. Registers: A0 is the source entity, the low byte of A2 goes into
        /// each child's +48, and A3 is added to source +2 for the first x. Stack words at caller
        /// SP+16, SP+20 (a byte) and SP+24 give the y offset added to source +6, the first variant
        /// index, and the signed x step. Child i gets +148 = variant + i, a +26/+28 halfword looked
        /// up by that index, +38 = 20, +25 = 3, and +36 one more than the source's +36. Example:
        /// count 3, source x 100, A3 = 0 and step -8 give x values 100, 92 and 84.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE4_EntityExplosionVariantsSpawner(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = (uint)(c.SP - 64u);
            c.V1 = a.ReadU32((uint)(c.SP + 80u));
            a.WriteU32((uint)(c.SP + 36u), c.S3);
            c.S3 = c.A0;
            a.WriteU32((uint)(c.SP + 24u), c.S0);
            c.S0 = (uint)(0u);
            a.WriteU32((uint)(c.SP + 40u), c.S4);
            c.S4 = c.A1;
            a.WriteU32((uint)(c.SP + 52u), c.S7);
            a.WriteU32((uint)(c.SP + 60u), c.RA);
            a.WriteU32((uint)(c.SP + 56u), c.FP);
            a.WriteU32((uint)(c.SP + 48u), c.S6);
            a.WriteU32((uint)(c.SP + 44u), c.S5);
            a.WriteU32((uint)(c.SP + 32u), c.S2);
            a.WriteU32((uint)(c.SP + 28u), c.S1);
            c.V0 = a.ReadU16((uint)(c.S3 + 6u));
            c.S2 = a.ReadU8((uint)(c.SP + 84u));
            c.FP = (uint)(c.V0 + c.V1);
            c.V0 = a.ReadU16((uint)(c.S3 + 2u));
            c.V1 = a.ReadU32((uint)(c.SP + 88u));
            c.A0 = (uint)(c.V0 + c.A3);
            c.V0 = (uint)(c.S4 & 255u);
            c.S7 = (uint)(c.A2 + 0u);
            // The &255 keeps count non-negative, so this test only catches zero, which spawns
            // nothing.
            if ((int)c.V0 <= 0) goto L15;
            c.S5 = (uint)(2148007936u);
            c.S5 = (uint)(c.S5 - 23544u);
            c.V0 = (uint)(c.V1 << 16);
            // The step is sign-extended from 16 bits, so a negative step decreases x.
            c.S6 = (uint)((int)c.V0 >> 16);
            c.S1 = (uint)(c.A0 + 0u);
            L23:
            Interrupts.Poll(c, a);
            c.A0 = (uint)(c.S5 + 0u);
            c.A1 = (uint)(c.S5 + 6016u);
            c.RA = (uint)(2149344060u);
            Recompiled.SoTN_te4.TE4_AllocEntity(c, a);
            c.A0 = (uint)(c.V0 + 0u);
            c.V0 = (uint)(20u);
            // A failed allocation skips the setup but still advances the index and x, so later
            // children keep their spacing and variant numbers.
            if (c.A0 == 0u) goto L38;
            a.WriteU16((uint)(c.A0 + 38u), (ushort)c.V0);
            c.V0 = (uint)(2149318656u);
            c.V0 = (uint)(c.V0 + 25812u);
            a.WriteU32((uint)(c.A0 + 40u), c.V0);
            c.V0 = (uint)(c.S7 & 255u);
            a.WriteU16((uint)(c.A0 + 48u), (ushort)c.V0);
            c.V0 = (uint)(c.S2 + c.S0);
            // +148 is the byte TE4_EntityExplosionVariants uses to index its word table for +12.
            a.WriteU8((uint)(c.A0 + 148u), (byte)c.V0);
            c.V0 = (uint)(c.S2 + c.S0);
            c.V0 = (uint)(c.V0 << 1);
            a.WriteU16((uint)(c.A0 + 2u), (ushort)c.S1);
            a.WriteU16((uint)(c.A0 + 6u), (ushort)c.FP);
            c.At = (uint)(2149056512u);
            c.At = (uint)(c.At + c.V0);
            // Halfword table indexed by variant*2. The same value goes into both +26 and +28.
            c.V1 = a.ReadU16((uint)(c.At + 5892u));
            c.V0 = (uint)(3u);
            a.WriteU8((uint)(c.A0 + 25u), (byte)c.V0);
            a.WriteU16((uint)(c.A0 + 26u), (ushort)c.V1);
            a.WriteU16((uint)(c.A0 + 28u), (ushort)c.V1);
            c.V0 = a.ReadU16((uint)(c.S3 + 36u));
            c.V0 = (uint)(c.V0 + 1u);
            a.WriteU16((uint)(c.A0 + 36u), (ushort)c.V0);
            L38:
            c.S0 = (uint)(c.S0 + 1u);
            c.V0 = (uint)(c.S4 & 255u);
            c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0u) goto L56;
            // x advances after every attempt, including a failed one.
            c.S1 = (uint)(c.S1 + c.S6);
            goto L23;
            L56:
            c.S1 = (uint)(c.S1 + c.S6);
            L15:
            c.RA = a.ReadU32((uint)(c.SP + 60u));
            c.FP = a.ReadU32((uint)(c.SP + 56u));
            c.S7 = a.ReadU32((uint)(c.SP + 52u));
            c.S6 = a.ReadU32((uint)(c.SP + 48u));
            c.S5 = a.ReadU32((uint)(c.SP + 44u));
            c.S4 = a.ReadU32((uint)(c.SP + 40u));
            c.S3 = a.ReadU32((uint)(c.SP + 36u));
            c.S2 = a.ReadU32((uint)(c.SP + 32u));
            c.S1 = a.ReadU32((uint)(c.SP + 28u));
            c.S0 = a.ReadU32((uint)(c.SP + 24u));
            c.SP = (uint)(c.SP + 64u);
        }
        /// <summary>
        /// Runs the same allocate-and-fill loop as the explosion spawner, without a variant index
        /// or +26/+28 values. Child i gets +38 = 21 and a fixed address in +40. Its x is source +2
        /// plus A3 plus i times the signed step from caller SP+24, and its y is source +6 plus the
        /// word at caller SP+16. It also gets +48 = i and +36 one more than the source's +36. The
        /// count is the low byte of A1, and zero spawns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE4_EntityGreyPuffSpawner(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = (uint)(c.SP - 56u);
            c.V1 = a.ReadU32((uint)(c.SP + 72u));
            a.WriteU32((uint)(c.SP + 32u), c.S2);
            c.S2 = c.A0;
            a.WriteU32((uint)(c.SP + 24u), c.S0);
            a.WriteU32((uint)(c.SP + 52u), c.RA);
            a.WriteU32((uint)(c.SP + 48u), c.S6);
            a.WriteU32((uint)(c.SP + 44u), c.S5);
            a.WriteU32((uint)(c.SP + 40u), c.S4);
            a.WriteU32((uint)(c.SP + 36u), c.S3);
            a.WriteU32((uint)(c.SP + 28u), c.S1);
            c.V0 = a.ReadU16((uint)(c.S2 + 6u));
            c.S3 = c.A1;
            c.S6 = (uint)(c.V0 + c.V1);
            c.V0 = a.ReadU16((uint)(c.S2 + 2u));
            c.V1 = a.ReadU32((uint)(c.SP + 80u));
            c.A0 = (uint)(c.V0 + c.A3);
            c.V0 = (uint)(c.S3 & 255u);
            c.S0 = (uint)(0u);
            if ((int)c.V0 <= 0) goto L19;
            c.S4 = (uint)(2148007936u);
            c.S4 = (uint)(c.S4 - 23544u);
            c.V0 = (uint)(c.V1 << 16);
            c.S5 = (uint)((int)c.V0 >> 16);
            c.S1 = (uint)(c.A0 + 0u);
            L34:
            Interrupts.Poll(c, a);
            c.A0 = (uint)(c.S4 + 0u);
            c.A1 = (uint)(c.S4 + 6016u);
            c.RA = (uint)(2149344348u);
            Recompiled.SoTN_te4.TE4_AllocEntity(c, a);
            c.V1 = (uint)(c.V0 + 0u);
            c.V0 = (uint)(21u);
            // A failed allocation skips this child's setup, but i and x still advance.
            if (c.V1 == 0u) goto L49;
            a.WriteU16((uint)(c.V1 + 38u), (ushort)c.V0);
            c.V0 = (uint)(2149318656u);
            c.V0 = (uint)(c.V0 + 26052u);
            a.WriteU32((uint)(c.V1 + 40u), c.V0);
            a.WriteU16((uint)(c.V1 + 2u), (ushort)c.S1);
            a.WriteU16((uint)(c.V1 + 6u), (ushort)c.S6);
            // +48 holds the child's index, which TE4_EntityGreyPuff uses to pick its table
            // entries.
            a.WriteU16((uint)(c.V1 + 48u), (ushort)c.S0);
            c.V0 = a.ReadU16((uint)(c.S2 + 36u));
            c.V0 = (uint)(c.V0 + 1u);
            a.WriteU16((uint)(c.V1 + 36u), (ushort)c.V0);
            L49:
            c.S0 = (uint)(c.S0 + 1u);
            c.V0 = (uint)(c.S3 & 255u);
            c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0u) goto L65;
            c.S1 = (uint)(c.S1 + c.S5);
            goto L34;
            L65:
            c.S1 = (uint)(c.S1 + c.S5);
            L19:
            c.RA = a.ReadU32((uint)(c.SP + 52u));
            c.S6 = a.ReadU32((uint)(c.SP + 48u));
            c.S5 = a.ReadU32((uint)(c.SP + 44u));
            c.S4 = a.ReadU32((uint)(c.SP + 40u));
            c.S3 = a.ReadU32((uint)(c.SP + 36u));
            c.S2 = a.ReadU32((uint)(c.SP + 32u));
            c.S1 = a.ReadU32((uint)(c.SP + 28u));
            c.S0 = a.ReadU32((uint)(c.SP + 24u));
            c.SP = (uint)(c.SP + 56u);
        }
        /// <summary>
        /// On step 0 this sets +12 from a word table indexed by +148 and +86 from a byte table
        /// indexed by +48. It also writes fixed values into +22, +24, +52 and +84 and increments
        /// the step, all without moving the entity. Later calls increment +82, subtract +12 from
        /// the 32-bit word at +4 (which spans the +6 halfword) and increment +86 every other call.
        /// The entity is destroyed once +82 exceeds a halfword table entry indexed by +48. Example:
        /// an entry of 20 destroys it on the call where +82 reaches 21.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE4_EntityExplosionVariants(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = (uint)(c.SP - 24u);
            c.A2 = c.A0;
            a.WriteU32((uint)(c.SP + 16u), c.RA);
            c.V0 = a.ReadU16((uint)(c.A2 + 44u));
            if (c.V0 != 0u) {
                c.A0 = (uint)(201326592u);
                goto L0;
            }
            c.A0 = (uint)(201326592u);
            c.A0 = (uint)(c.A0 | 8192u);
            c.V0 = a.ReadU8((uint)(c.A2 + 148u));
            c.V1 = a.ReadU16((uint)(c.A2 + 44u));
            c.V0 = (uint)(c.V0 << 2);
            c.At = (uint)(2149056512u);
            c.At = (uint)(c.At + c.V0);
            // Word table indexed by +148*4.
            c.A1 = a.ReadU32((uint)(c.At + 5948u));
            c.V1 = (uint)(c.V1 + 1u);
            a.WriteU32((uint)(c.A2 + 52u), c.A0);
            c.A0 = a.ReadU16((uint)(c.A2 + 48u));
            c.V0 = (uint)(33173u);
            a.WriteU16((uint)(c.A2 + 22u), (ushort)c.V0);
            c.V0 = (uint)(2u);
            a.WriteU16((uint)(c.A2 + 84u), (ushort)c.V0);
            a.WriteU32((uint)(c.A2 + 12u), c.A1);
            c.At = (uint)(2149056512u);
            c.At = (uint)(c.At + c.A0);
            // Byte table indexed by +48 directly, not scaled.
            c.A0 = a.ReadU8((uint)(c.At + 5972u));
            c.V0 = (uint)(16u);
            a.WriteU8((uint)(c.A2 + 24u), (byte)c.V0);
            a.WriteU16((uint)(c.A2 + 44u), (ushort)c.V1);
            a.WriteU16((uint)(c.A2 + 86u), (ushort)c.A0);
            goto L1;
            L0:
            c.V0 = a.ReadU16((uint)(c.A2 + 82u));
            c.A0 = a.ReadU32((uint)(c.A2 + 12u));
            // +82 counts the calls made after setup.
            c.V0 = (uint)(c.V0 + 1u);
            a.WriteU16((uint)(c.A2 + 82u), (ushort)c.V0);
            c.V0 = a.ReadU32((uint)(c.A2 + 4u));
            c.V1 = a.ReadU16((uint)(c.A2 + 82u));
            c.V0 = (uint)(c.V0 - c.A0);
            c.V1 = (uint)(c.V1 & 1u);
            // Both branches store the moved +4. Only even counts also advance +86: with counts 1
            // to 4, +86 advances on 2 and 4.
            if (c.V1 == 0u) goto L_801C6A98;
            a.WriteU32((uint)(c.A2 + 4u), c.V0);
            goto L_801C6AA0;
            L_801C6A98:
            a.WriteU32((uint)(c.A2 + 4u), c.V0);
            c.V0 = a.ReadU16((uint)(c.A2 + 86u));
            c.V0 = (uint)(c.V0 + 1u);
            a.WriteU16((uint)(c.A2 + 86u), (ushort)c.V0);
            L_801C6AA0:
            c.V0 = a.ReadU16((uint)(c.A2 + 48u));
            c.V1 = (uint)(short)a.ReadU16((uint)(c.A2 + 82u));
            c.V0 = (uint)(c.V0 << 1);
            c.At = (uint)(2149056512u);
            c.At = (uint)(c.At + c.V0);
            c.V0 = a.ReadU16((uint)(c.At + 5976u));
            // Signed comparison; destruction happens only when the table entry is less than +82.
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0u) goto L1;
            c.A0 = c.A2;
            c.RA = (uint)(2149344692u);
            Recompiled.SoTN_te4.TE4_DestroyEntity(c, a);
            L1:
            c.RA = a.ReadU32((uint)(c.SP + 16u));
            c.SP = (uint)(c.SP + 24u);
        }
        /// <summary>
        /// Sets up the same way as the explosion routine, but with fixed +84 = 5 and +86 = 1. It
        /// also sets +25 = 3 and writes +26/+28 from a halfword table and +12 from a word table,
        /// both indexed by +48. Later calls move +4 by +12 and advance +86 every second call,
        /// exactly as TE4_EntityExplosionVariants does. The lifetime here is fixed rather than
        /// looked up.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE4_EntityGreyPuff(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = (uint)(c.SP - 24u);
            c.A1 = c.A0;
            a.WriteU32((uint)(c.SP + 16u), c.RA);
            c.V0 = a.ReadU16((uint)(c.A1 + 44u));
            if (c.V0 != 0u) {
                c.V0 = (uint)(201326592u);
                goto L0;
            }
            c.V0 = (uint)(201326592u);
            c.V0 = (uint)(c.V0 | 8192u);
            a.WriteU32((uint)(c.A1 + 52u), c.V0);
            c.V0 = (uint)(33173u);
            a.WriteU16((uint)(c.A1 + 22u), (ushort)c.V0);
            c.V0 = (uint)(5u);
            a.WriteU16((uint)(c.A1 + 84u), (ushort)c.V0);
            c.V0 = (uint)(1u);
            a.WriteU16((uint)(c.A1 + 86u), (ushort)c.V0);
            c.V0 = (uint)(16u);
            a.WriteU8((uint)(c.A1 + 24u), (byte)c.V0);
            c.V0 = a.ReadU16((uint)(c.A1 + 48u));
            c.V1 = (uint)(3u);
            a.WriteU8((uint)(c.A1 + 25u), (byte)c.V1);
            c.V1 = a.ReadU16((uint)(c.A1 + 48u));
            c.V0 = (uint)(c.V0 << 1);
            c.At = (uint)(2149056512u);
            c.At = (uint)(c.At + c.V0);
            // Halfword table indexed by +48*2. The same value goes into both +26 and +28.
            c.V0 = a.ReadU16((uint)(c.At + 5908u));
            c.V1 = (uint)(c.V1 << 2);
            a.WriteU16((uint)(c.A1 + 26u), (ushort)c.V0);
            a.WriteU16((uint)(c.A1 + 28u), (ushort)c.V0);
            c.V0 = a.ReadU16((uint)(c.A1 + 44u));
            c.At = (uint)(2149056512u);
            c.At = (uint)(c.At + c.V1);
            // Word table indexed by +48*4, giving the amount subtracted from +4 on each later
            // call.
            c.V1 = a.ReadU32((uint)(c.At + 5924u));
            c.V0 = (uint)(c.V0 + 1u);
            a.WriteU16((uint)(c.A1 + 44u), (ushort)c.V0);
            a.WriteU32((uint)(c.A1 + 12u), c.V1);
            goto L1;
            L0:
            c.V0 = a.ReadU16((uint)(c.A1 + 82u));
            c.A0 = a.ReadU32((uint)(c.A1 + 12u));
            c.V0 = (uint)(c.V0 + 1u);
            a.WriteU16((uint)(c.A1 + 82u), (ushort)c.V0);
            c.V0 = a.ReadU32((uint)(c.A1 + 4u));
            c.V1 = a.ReadU16((uint)(c.A1 + 82u));
            c.V0 = (uint)(c.V0 - c.A0);
            c.V1 = (uint)(c.V1 & 1u);
            if (c.V1 == 0u) goto L_801C6C40;
            a.WriteU32((uint)(c.A1 + 4u), c.V0);
            goto L_801C6C48;
            L_801C6C40:
            a.WriteU32((uint)(c.A1 + 4u), c.V0);
            c.V0 = a.ReadU16((uint)(c.A1 + 86u));
            c.V0 = (uint)(c.V0 + 1u);
            a.WriteU16((uint)(c.A1 + 86u), (ushort)c.V0);
            L_801C6C48:
            c.V0 = (uint)(short)a.ReadU16((uint)(c.A1 + 82u));
            // The entity survives while +82 is below 37, so it is destroyed on the 37th call after
            // setup.
            c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
            if (c.V0 != 0u) goto L1;
            c.A0 = c.A1;
            c.RA = (uint)(2149344936u);
            Recompiled.SoTN_te4.TE4_DestroyEntity(c, a);
            L1:
            c.RA = a.ReadU32((uint)(c.SP + 16u));
            c.SP = (uint)(c.SP + 24u);
        }
    }
}
