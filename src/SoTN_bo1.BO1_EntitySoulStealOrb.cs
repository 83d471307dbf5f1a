/*
 * These routines update game entities each frame. Each one works on an entity record in emulated
 * memory, using the PSMemory view of m and the register fields of c. The halfword at +44 selects
 * the work. In the first two routines, 0 runs one-time setup and 1 runs the per-frame update. The
 * first routine claims one 52-byte slot record, steers its heading at +124 relative to the block
 * at global offset 13272, and refreshes that record's coordinates and bytes from a table. The
 * second claims a slot whose index addresses twelve consecutive 52-byte records, seeds them, and
 * then advances, times and shrinks each one while the entity counts down to its own destruction.
 * The third configures an entity from a 20-byte row chosen by +48 and animates it on every call.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo1 {
        /// <summary>
        /// The entity pointer arrives in A0 and stays in S1 throughout. A 32-byte frame below SP
        /// holds S1, RA and S0, because the calls below may overwrite them. Step 0 claims a slot
        /// and sets the starting heading, and step 1 runs the per-frame update. Any other step
        /// value does nothing but restore the saved registers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_EntitySoulStealOrb(CpuContext c, IMemory m) {
            var p = (PSMemory)m;
            c.SP -= 32u;
            p.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 24u, c.RA);
            p.WriteU32(c.SP + 16u, c.S0);
            c.V1 = p.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            // Slot request: the call target is the word read from memory, it receives A0 = 4 and
            // A1 = 1, and V0 is read back as its result.
            if (c.V1 == 0u) {
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = p.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149251592u;
                Dispatcher.Call(c, m, c.V0);
                // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword, so
                // a result of 65535 becomes -1 (4294967295), matches the failure test, and leads
                // to the entity being destroyed.
                c.V0 <<= 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.S0 == c.V0) {
                    c.A0 = c.S1;
                    c.RA = 2149251956u;
                    DestroyEntity_bo1(c, m);
                } else {
                    c.A0 = 2149056512u;
                    c.A0 += 2712u;
                    c.RA = 2149251628u;
                    BO1_InitializeEntity(c, m);
                    c.A0 = c.S1;
                    c.A1 = 2147942400u;
                    c.A1 += 13272u;
                    // Index times 52 built from shifts and adds: 2n, 3n, 12n, 13n, then 52n, so
                    // index 3 gives 156. The halfword written here sits 50 bytes into the record
                    // whose base is 28652, the same base the update step uses.
                    c.V0 = c.S0 << 1;
                    c.V0 += c.S0;
                    c.V0 <<= 2;
                    c.V0 += c.S0;
                    c.V0 <<= 2;
                    c.V1 = 8u;
                    c.At = 2148007936u;
                    c.At += c.V0;
                    p.WriteU16(c.At + 28702u, (ushort)c.V1);
                    // The slot index is kept at +100 so the update step can find the same record
                    // again. The code also clears +84 and sets bit 8388608 in the flags word at
                    // +52.
                    c.V0 = p.ReadU32(c.S1 + 52u);
                    c.V1 = 8388608u;
                    p.WriteU32(c.S1 + 100u, c.S0);
                    p.WriteU16(c.S1 + 84u, (ushort)0u);
                    c.V0 |= c.V1;
                    p.WriteU32(c.S1 + 52u, c.V0);
                    c.RA = 2149251704u;
                    // The angle from this entity (A0) to the block at 13272 (A1) comes back in V0
                    // and is held in S0 while the direction test runs.
                    BO1_GetAngleBetweenEntities(c, m);
                    c.S0 = c.V0;
                    c.V1 = (uint)(short)p.ReadU16(c.S1 + 6u);
                    c.A0 = 2147942400u;
                    c.A0 = (uint)(short)p.ReadU16(c.A0 + 13274u);
                    // A2 is 1 when this entity's +6 is below 113, and V1 is 1 when its +2 is below
                    // the halfword at 13274, two bytes into the same block. A1 ends equal to A2
                    // when V1 is set, and to its inverse otherwise. So the random offset is
                    // subtracted when both tests agree and added when they differ. Example: +6 =
                    // 100 and +2 below the block's value gives subtraction.
                    c.A2 = ((int)c.V1 < 113) ? 1u : 0u;
                    c.V1 = (uint)(short)p.ReadU16(c.S1 + 2u);
                    c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
                    c.A1 = c.A2 ^ 1u;
                    if (c.V1 != 0u) {
                        c.A1 = c.A2;
                    }
                    c.V0 = c.A1 & 65535u;
                    if (c.V0 != 0u) {
                        c.RA = 2149251768u;
                        Random_bo1(c, m);
                        // Random & 7, doubled, picks one of eight halfwords at base+6736, at byte
                        // offsets 0 to 14. A random value of 5 reads offset 10.
                        c.V0 = c.V0 & 7u;
                        c.V0 <<= 1;
                        c.At = 2149056512u;
                        c.At += c.V0;
                        c.V0 = p.ReadU16(c.At + 6736u);
                        c.V0 = c.S0 - c.V0;
                    } else {
                        c.RA = 2149251804u;
                        Random_bo1(c, m);
                        c.V0 = c.V0 & 7u;
                        c.V0 <<= 1;
                        c.At = 2149056512u;
                        c.At += c.V0;
                        c.V0 = p.ReadU16(c.At + 6736u);
                        c.V0 = c.V0 + c.S0;
                    }
                    // The heading +124 starts at the skewed angle, the +128 value at 1024 and the
                    // +126 value at 0, and +60 is cleared.
                    p.WriteU16(c.S1 + 124u, (ushort)c.V0);
                    c.V0 = 1024u;
                    p.WriteU16(c.S1 + 128u, (ushort)c.V0);
                    p.WriteU16(c.S1 + 126u, (ushort)0u);
                    p.WriteU16(c.S1 + 60u, (ushort)0u);
                }
            } else if (c.V1 == c.V0) {
                // The +130 counter rises once per update call. +60 becomes 1 only on the call
                // where the counter equals 16 as a signed halfword, and later counts leave +60
                // alone.
                c.V1 = 16u;
                c.V0 = p.ReadU16(c.S1 + 130u);
                c.V0 += 1u;
                p.WriteU16(c.S1 + 130u, (ushort)c.V0);
                c.V0 = (uint)((int)(c.V0 << 16) >> 16);
                var reached = c.V0 == c.V1;
                c.V0 = 1u;
                if (reached) {
                    p.WriteU16(c.S1 + 60u, (ushort)c.V0);
                }
                // A nonzero byte at +72 ends the entity. If the global halfword at 12150 is still
                // zero, it becomes 1 and the halfword at 12152 becomes 8. In every case the entity
                // is destroyed and nothing else runs this call.
                c.V0 = p.ReadU8(c.S1 + 72u);
                if (c.V0 != 0u) {
                    c.V1 = 2147942400u;
                    c.V1 += 12150u;
                    c.V0 = p.ReadU16(c.V1);
                    if (c.V0 != 0u) {
                        c.V0 = 1u;
                    } else {
                        c.V0 = 1u;
                        p.WriteU16(c.V1, (ushort)c.V0);
                        c.V0 = 8u;
                        c.At = 2147942400u;
                        p.WriteU16(c.At + 12152u, (ushort)c.V0);
                    }
                    c.A0 = c.S1;
                    c.RA = 2149251956u;
                    DestroyEntity_bo1(c, m);
                } else {
                    // While signed +26 is below 256, +28 grows by 16 and +26 is set to the new
                    // +28, not to its own value plus 16.
                    c.V0 = (uint)(short)p.ReadU16(c.S1 + 26u);
                    c.V0 = ((int)c.V0 < 256) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.V0 = p.ReadU16(c.S1 + 28u);
                        c.V0 += 16u;
                        p.WriteU16(c.S1 + 28u, (ushort)c.V0);
                        p.WriteU16(c.S1 + 26u, (ushort)c.V0);
                    }
                    // +126 climbs by 2 from 0 and stops once it reaches 512, after 256 update
                    // calls. +128 climbs by 4 from 1024 and stops at 2048, also after 256 calls.
                    c.V0 = p.ReadU16(c.S1 + 126u);
                    c.V0 = (c.V0 < 512u) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.V0 = p.ReadU16(c.S1 + 126u);
                        c.V0 += 2u;
                        p.WriteU16(c.S1 + 126u, (ushort)c.V0);
                    }
                    c.V0 = p.ReadU16(c.S1 + 128u);
                    c.V0 = (c.V0 < 2048u) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.V0 = p.ReadU16(c.S1 + 128u);
                        c.V0 += 4u;
                        p.WriteU16(c.S1 + 128u, (ushort)c.V0);
                    }
                    c.A1 = 2147942400u;
                    c.A1 += 13272u;
                    c.A0 = c.S1;
                    c.RA = 2149252092u;
                    // BO1_GetNormalizedAngle gets +126 in A0, the current heading in A1 and the
                    // low halfword of the fresh angle to the block in A2. Its result replaces +124
                    // and is also passed, with +128 in A1, to BO1_UnkEntityFunc0.
                    BO1_GetAngleBetweenEntities(c, m);
                    c.A0 = p.ReadU16(c.S1 + 126u);
                    c.A1 = p.ReadU16(c.S1 + 124u);
                    c.A2 = c.V0 & 65535u;
                    c.RA = 2149252108u;
                    BO1_GetNormalizedAngle(c, m);
                    c.A1 = p.ReadU16(c.S1 + 128u);
                    c.A0 = c.V0 & 65535u;
                    p.WriteU16(c.S1 + 124u, (ushort)c.V0);
                    c.RA = 2149252124u;
                    BO1_UnkEntityFunc0(c, m);
                    c.A0 = c.S1;
                    c.RA = 2149252132u;
                    // A call to a fixed address, with the entity in A0.
                    Dispatcher.Call(c, m, 2149223788u);
                    c.A0 = 2149056512u;
                    c.A0 += 6848u;
                    // The record address is 28652 + 52 × (+100), the slot claimed during setup. It
                    // is held in S0 across BO1_AnimateEntity, which receives the table at
                    // base+6848 in A0 and the entity in A1.
                    c.V1 = p.ReadU32(c.S1 + 100u);
                    c.A1 = c.S1;
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V1 = 2148007936u;
                    c.V1 += 28652u;
                    c.S0 = c.V0 + c.V1;
                    c.RA = 2149252184u;
                    BO1_AnimateEntity(c, m);
                    c.V0 = 24u;
                    p.WriteU16(c.S0 + 26u, (ushort)c.V0);
                    c.V0 = 404u;
                    p.WriteU16(c.S0 + 14u, (ushort)c.V0);
                    // The row address is base+6752 + 2 × (((+86) × 8 − 8) & 65535). A +86 value of
                    // 1 selects the first eight-halfword row, and 2 selects byte offset 16. V0
                    // then walks the row two bytes at a time.
                    c.V0 = p.ReadU16(c.S1 + 86u);
                    c.V1 = 2149056512u;
                    c.V1 += 6752u;
                    c.V0 <<= 3;
                    c.V0 -= 8u;
                    c.V0 &= 65535u;
                    c.V0 <<= 1;
                    c.V0 += c.V1;
                    // The first two row halfwords offset entity +2 and +6 into the record pairs
                    // +32/+8 and +22/+10. The next two offset the freshly written +8 and +10 to
                    // give +44/+20 and +46/+34.
                    c.V1 = p.ReadU16(c.S1 + 2u);
                    c.A0 = p.ReadU16(c.V0);
                    c.V0 += 2u;
                    c.V1 += c.A0;
                    p.WriteU16(c.S0 + 32u, (ushort)c.V1);
                    p.WriteU16(c.S0 + 8u, (ushort)c.V1);
                    c.V1 = p.ReadU16(c.S1 + 6u);
                    c.A0 = p.ReadU16(c.V0);
                    c.V0 += 2u;
                    c.V1 += c.A0;
                    p.WriteU16(c.S0 + 22u, (ushort)c.V1);
                    p.WriteU16(c.S0 + 10u, (ushort)c.V1);
                    c.V1 = p.ReadU16(c.S0 + 8u);
                    c.A0 = p.ReadU16(c.V0);
                    c.V0 += 2u;
                    c.V1 += c.A0;
                    p.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    p.WriteU16(c.S0 + 20u, (ushort)c.V1);
                    c.V1 = p.ReadU16(c.S0 + 10u);
                    c.A0 = p.ReadU16(c.V0);
                    c.V0 += 2u;
                    c.V1 += c.A0;
                    p.WriteU16(c.S0 + 46u, (ushort)c.V1);
                    p.WriteU16(c.S0 + 34u, (ushort)c.V1);
                    // The last four row slots are each read as a single byte from the start of the
                    // slot, and each byte is copied to two record bytes.
                    c.V1 = p.ReadU8(c.V0);
                    c.V0 += 2u;
                    p.WriteU8(c.S0 + 36u, (byte)c.V1);
                    p.WriteU8(c.S0 + 12u, (byte)c.V1);
                    c.V1 = p.ReadU8(c.V0);
                    c.V0 += 2u;
                    p.WriteU8(c.S0 + 25u, (byte)c.V1);
                    p.WriteU8(c.S0 + 13u, (byte)c.V1);
                    c.V1 = p.ReadU8(c.V0);
                    p.WriteU8(c.S0 + 48u, (byte)c.V1);
                    p.WriteU8(c.S0 + 24u, (byte)c.V1);
                    c.V0 = p.ReadU8(c.V0 + 2u);
                    p.WriteU8(c.S0 + 49u, (byte)c.V0);
                    p.WriteU8(c.S0 + 37u, (byte)c.V0);
                    // Record +38 takes entity +36, and +50, which setup had set to 8, is cleared.
                    c.V0 = p.ReadU16(c.S1 + 36u);
                    p.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    p.WriteU16(c.S0 + 50u, (ushort)0u);
                }
            } else {
                c.V1 = 16u;
            }
            // Restores S0, S1 and RA from the frame and releases its 32 bytes.
            c.RA = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        /// <summary>
        /// The entity pointer is kept in S1, and S0–S4 and RA are saved in a 40-byte frame. Step 0
        /// claims a slot, seeds twelve consecutive 52-byte records, and gives entity words +8 and
        /// +128 mirrored values chosen by +48. Step 1 counts +124 down to destruction, optionally
        /// moves the entity and grows +126, and then advances each of the twelve records.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_EntityEnemyBlood(CpuContext c, IMemory m) {
            var p = (PSMemory)m;
            c.SP -= 40u;
            p.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 36u, c.RA);
            p.WriteU32(c.SP + 32u, c.S4);
            p.WriteU32(c.SP + 28u, c.S3);
            p.WriteU32(c.SP + 24u, c.S2);
            p.WriteU32(c.SP + 16u, c.S0);
            c.V1 = p.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            if (c.V1 == 0u) {
                // Slot request through the word stored at base−14368, with A0 = 17 and A1 = 12.
                // The result is sign-extended, and -1 destroys the entity.
                c.A0 = 17u;
                c.V0 = 2147745792u;
                c.V0 = p.ReadU32(c.V0 - 14368u);
                c.A1 = 12u;
                c.RA = 2149252520u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 <<= 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.S2 == c.V0) {
                    c.A0 = c.S1;
                    c.RA = 2149253036u;
                    DestroyEntity_bo1(c, m);
                } else {
                    // S3 = 768 seeds an angle that drops by 64 per record, and S2 = 12 counts the
                    // records. S4, read from +48, picks between the two angle formulas.
                    c.A0 = 2149056512u;
                    c.A0 += 2712u;
                    c.S3 = 768u;
                    c.RA = 2149252556u;
                    BO1_InitializeEntity(c, m);
                    c.A0 = 2148007936u;
                    c.A0 += 28702u;
                    // S0 = 28702 + 52 × index points 50 bytes into the first record. The loop
                    // addresses fields negatively from there, so S0−42 is record+8.
                    c.V0 = c.S2 << 1;
                    c.V0 += c.S2;
                    c.V0 <<= 2;
                    c.V0 += c.S2;
                    p.WriteU32(c.S1 + 100u, c.S2);
                    c.S2 = 12u;
                    c.V0 <<= 2;
                    c.S0 = c.V0 + c.A0;
                    c.S4 = p.ReadU16(c.S1 + 48u);
                    // Entity setup: +60 = 1, +124 = 48 update calls before destruction, byte +71 =
                    // 8, +36 = 192, +84 and byte +70 cleared, and bit 8388608 set in +52.
                    c.V0 = 1u;
                    p.WriteU16(c.S1 + 60u, (ushort)c.V0);
                    c.V0 = 48u;
                    p.WriteU16(c.S1 + 124u, (ushort)c.V0);
                    c.V0 = 8u;
                    p.WriteU8(c.S1 + 71u, (byte)c.V0);
                    c.V0 = 192u;
                    p.WriteU16(c.S1 + 36u, (ushort)c.V0);
                    c.V0 = p.ReadU32(c.S1 + 52u);
                    c.V1 = 8388608u;
                    p.WriteU16(c.S1 + 84u, (ushort)0u);
                    p.WriteU8(c.S1 + 70u, (byte)0u);
                    c.V0 |= c.V1;
                    p.WriteU32(c.S1 + 52u, c.V0);
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.RA = 2149252664u;
                        // (Random & 7) − 5 gives an offset from −5 to +2. That offset is added to
                        // entity +2 and stored at record+8, and a second draw is added to +6 and
                        // stored at record+10.
                        Random_bo1(c, m);
                        c.V0 = c.V0 & 7u;
                        c.V1 = p.ReadU16(c.S1 + 2u);
                        c.V0 -= 5u;
                        c.V1 += c.V0;
                        p.WriteU16(c.S0 - 42u, (ushort)c.V1);
                        c.RA = 2149252688u;
                        Random_bo1(c, m);
                        c.V1 = 4u;
                        c.V0 = c.V0 & 7u;
                        c.A0 = p.ReadU16(c.S1 + 6u);
                        c.V0 -= 5u;
                        // The words at −34 and −30 are cleared, and the bytes at −38 and −37 start
                        // at 4, the shrink count used by the update step.
                        p.WriteU32(c.S0 - 34u, 0u);
                        p.WriteU32(c.S0 - 30u, 0u);
                        p.WriteU8(c.S0 - 38u, (byte)c.V1);
                        p.WriteU8(c.S0 - 37u, (byte)c.V1);
                        c.A0 += c.V0;
                        p.WriteU16(c.S0 - 40u, (ushort)c.A0);
                        // With S4 nonzero, A0 = S3 + 3264 runs from 4032 for the first record down
                        // to 3328 for the twelfth. Otherwise, 2880 − S3 runs from 2112 up to 2816.
                        // A1 = 384 + 16 × (Random & 15) ranges over 384 to 624.
                        if (c.S4 != 0u) {
                            c.RA = 2149252740u;
                            Random_bo1(c, m);
                            c.A0 = c.S3 + 3264u;
                        } else {
                            c.RA = 2149252756u;
                            Random_bo1(c, m);
                            c.A0 = 2880u;
                            c.A0 -= c.S3;
                        }
                        c.V0 = c.V0 & 15u;
                        c.V0 <<= 4;
                        c.A1 = c.V0 + 384u;
                        c.RA = 2149252780u;
                        BO1_UnkEntityFunc0(c, m);
                        // Entity words +8 and +12, as they stand after BO1_UnkEntityFunc0, are
                        // copied to the record at −26 and −22.
                        c.V0 = p.ReadU32(c.S1 + 8u);
                        p.WriteU32(c.S0 - 26u, c.V0);
                        c.V0 = p.ReadU32(c.S1 + 12u);
                        c.A0 = p.ReadU32(c.S0 - 26u);
                        p.WriteU32(c.S0 - 22u, c.V0);
                        // Adding 63 to a negative value before the arithmetic shift by 6 makes the
                        // division by 64 truncate toward zero. For example, −130 becomes −67,
                        // shifts to −2 and is stored negated as 2 at −10.
                        if ((int)c.A0 < 0) {
                            c.A0 += 63u;
                        }
                        // Taking the high word of the product with 715827883, shifting it right by
                        // 3 and subtracting the sign bit gives truncated division by 48. For
                        // example, 480 gives a high word of 80, then 10, and the record at −6 gets
                        // 3072 − 10 = 3062.
                        c.V0 = 715784192u;
                        c.V1 = p.ReadU32(c.S0 - 22u);
                        c.V0 |= 43691u;
                        {
                            var _tmp = (long)(int)c.V1 * (long)(int)c.V0;
                            c.LO = (uint)_tmp;
                            c.HI = (uint)(_tmp >> 32);
                        }
                        // S3 and S2 step only after S3 has been used for this record's angle.
                        c.S3 -= 64u;
                        c.S2 -= 1u;
                        c.V0 = (uint)((int)c.A0 >> 6);
                        c.V0 = 0u - c.V0;
                        c.V1 = (uint)((int)c.V1 >> 31);
                        p.WriteU32(c.S0 - 10u, c.V0);
                        c.V0 = c.HI;
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V0 -= c.V1;
                        c.V0 = 0u - c.V0;
                        c.V0 += 3072u;
                        p.WriteU32(c.S0 - 6u, c.V0);
                        c.RA = 2149252884u;
                        // The countdown at −18 and its reload value at −16 both get (Random & 7) +
                        // 7, a value from 7 to 14.
                        Random_bo1(c, m);
                        c.V0 = c.V0 & 7u;
                        c.V0 += 7u;
                        p.WriteU16(c.S0 - 16u, (ushort)c.V0);
                        p.WriteU16(c.S0 - 18u, (ushort)c.V0);
                        // Bytes −46 = 128, −44 = 16 and −45 = 0. The halfword at −12 copies entity
                        // +36 (192), and the halfword at S0 itself, record+50, is set to 2.
                        c.V0 = 128u;
                        p.WriteU8(c.S0 - 46u, (byte)c.V0);
                        c.V0 = 16u;
                        p.WriteU8(c.S0 - 44u, (byte)c.V0);
                        p.WriteU8(c.S0 - 45u, (byte)0u);
                        c.V1 = p.ReadU16(c.S1 + 36u);
                        c.V0 = 2u;
                        p.WriteU16(c.S0 + 0u, (ushort)c.V0);
                        p.WriteU16(c.S0 - 12u, (ushort)c.V1);
                        // The loop ends after the twelfth record, and S0 advances by 52 only when
                        // another record follows.
                        if (c.S2 == 0u) {
                            break;
                        }
                        c.S0 += 52u;
                    }
                    // With S4 nonzero, +8 = 81920 and +128 = −512 (4294966784). Otherwise, +8 =
                    // −81920 (4294836224 | 49152) and +128 = 512, so the two words always have
                    // opposite signs. +12 is cleared in both cases.
                    c.V0 = 65536u;
                    if (c.S4 != 0u) {
                        c.V0 |= 16384u;
                        p.WriteU32(c.S1 + 8u, c.V0);
                        c.V0 = 4294966784u;
                    } else {
                        c.V0 = 4294836224u;
                        c.V0 |= 49152u;
                        p.WriteU32(c.S1 + 8u, c.V0);
                        c.V0 = 512u;
                    }
                    p.WriteU32(c.S1 + 128u, c.V0);
                    p.WriteU32(c.S1 + 12u, 0u);
                }
            } else if (c.V1 == c.V0) {
                // +124 is decremented each update, and the entity is destroyed on the call where
                // it reaches 0, the 48th call when it starts from 48.
                c.V0 = p.ReadU16(c.S1 + 124u);
                c.V0 -= 1u;
                p.WriteU16(c.S1 + 124u, (ushort)c.V0);
                c.V0 &= 65535u;
                if (c.V0 == 0u) {
                    c.A0 = c.S1;
                    c.RA = 2149253036u;
                    DestroyEntity_bo1(c, m);
                } else {
                    // While +60 is set: if bit 33554432 of the global word at 12076 is clear, +60
                    // is cleared. Otherwise +8 gains +128, the fixed routine runs with the entity
                    // in A0, and the change in +2 is measured.
                    c.V0 = p.ReadU16(c.S1 + 60u);
                    c.V1 = 33554432u;
                    if (c.V0 != 0u) {
                        c.V0 = 2147942400u;
                        c.V0 = p.ReadU32(c.V0 + 12076u);
                        c.V0 &= c.V1;
                        c.A0 = c.S1;
                        if (c.V0 == 0u) {
                            p.WriteU16(c.S1 + 60u, (ushort)0u);
                        } else {
                            c.V0 = p.ReadU32(c.S1 + 8u);
                            c.V1 = p.ReadU32(c.S1 + 128u);
                            c.S0 = p.ReadU16(c.S1 + 2u);
                            c.V0 += c.V1;
                            p.WriteU32(c.S1 + 8u, c.V0);
                            c.RA = 2149253108u;
                            Dispatcher.Call(c, m, 2149223788u);
                            c.V0 = p.ReadU16(c.S1 + 2u);
                            // The distance is the old +2 minus the new +2, negated when bit 15 of
                            // the difference is set. A move from 100 to 103 gives −3, which is
                            // reported as 3.
                            c.V1 = c.S0 - c.V0;
                            c.V0 = c.V1 << 16;
                            c.S0 = ((int)c.V0 >= 0) ? c.V1 : 0u - c.V1;
                            c.V0 = p.ReadU16(c.S1 + 124u);
                            // While +124 is 17 or more, the distance adds to +126, and the bytes
                            // get +70 = +126 / 2 and +71 = +126 / 4 + 8. Below 17, +60 is cleared
                            // instead.
                            c.V0 = (c.V0 < 17u) ? 1u : 0u;
                            if (c.V0 == 0u) {
                                c.V0 = p.ReadU16(c.S1 + 126u);
                                c.V0 += c.S0;
                                p.WriteU16(c.S1 + 126u, (ushort)c.V0);
                                c.V0 = p.ReadU16(c.S1 + 126u);
                                c.V1 = p.ReadU16(c.S1 + 126u);
                                c.V0 >>= 1;
                                c.V1 >>= 2;
                                c.V1 += 8u;
                                p.WriteU8(c.S1 + 70u, (byte)c.V0);
                                p.WriteU8(c.S1 + 71u, (byte)c.V1);
                            } else {
                                p.WriteU16(c.S1 + 60u, (ushort)0u);
                            }
                            // A nonzero byte at +72 triggers this. If the global halfword at 12150
                            // is zero, it becomes 1 and 12152 becomes 8, and the word at
                            // base−14236 is called with A0 = 60 and A1 = 4. A nonzero result
                            // doubles 12152 to 16. The global word at 12080 is then incremented
                            // and +60 cleared.
                            c.V0 = p.ReadU8(c.S1 + 72u);
                            if (c.V0 != 0u) {
                                c.V1 = 2147942400u;
                                c.V1 += 12150u;
                                c.V0 = p.ReadU16(c.V1);
                                c.A0 = 60u;
                                if (c.V0 == 0u) {
                                    c.V0 = 1u;
                                    p.WriteU16(c.V1, (ushort)c.V0);
                                    c.V1 = 2147745792u;
                                    c.V1 = p.ReadU32(c.V1 - 14236u);
                                    c.V0 = 8u;
                                    c.At = 2147942400u;
                                    p.WriteU16(c.At + 12152u, (ushort)c.V0);
                                    c.A1 = 4u;
                                    c.RA = 2149253284u;
                                    Dispatcher.Call(c, m, c.V1);
                                    if (c.V0 != 0u) {
                                        c.V0 = 2147942400u;
                                        c.V0 = p.ReadU16(c.V0 + 12152u);
                                        c.V0 <<= 1;
                                        c.At = 2147942400u;
                                        p.WriteU16(c.At + 12152u, (ushort)c.V0);
                                    }
                                }
                                c.V1 = 2147942400u;
                                c.V1 += 12080u;
                                c.V0 = p.ReadU32(c.V1);
                                c.V0 += 1u;
                                p.WriteU32(c.V1, c.V0);
                                p.WriteU16(c.S1 + 60u, (ushort)0u);
                            }
                        }
                    }
                    // A2 = 28684 + 52 × index points 32 bytes into the first record, so A2−24 is
                    // the same record+8 that setup wrote. The loop walks all twelve records.
                    c.A0 = 2148007936u;
                    c.A0 += 28684u;
                    c.V1 = p.ReadU32(c.S1 + 100u);
                    c.S2 = 12u;
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.A2 = c.V0 + c.A0;
                    while (true) {
                        Interrupts.Poll(c, m);
                        // Halfwords −24 and −22 are copied to −14 and −10. Words −8 and −4 gain
                        // the record's +8 and +12, and words −16 and −12 then gain the new −8 and
                        // −4.
                        c.V0 = p.ReadU16(c.A2 - 24u);
                        c.V1 = p.ReadU16(c.A2 - 22u);
                        c.A0 = p.ReadU32(c.A2 + 8u);
                        c.A1 = p.ReadU32(c.A2 + 12u);
                        p.WriteU16(c.A2 - 14u, (ushort)c.V0);
                        c.V0 = p.ReadU32(c.A2 - 8u);
                        p.WriteU16(c.A2 - 10u, (ushort)c.V1);
                        c.V1 = p.ReadU32(c.A2 - 4u);
                        c.V0 += c.A0;
                        p.WriteU32(c.A2 - 8u, c.V0);
                        c.V0 = p.ReadU32(c.A2 - 16u);
                        c.A0 = p.ReadU32(c.A2 - 8u);
                        c.V1 += c.A1;
                        p.WriteU32(c.A2 - 4u, c.V1);
                        c.V1 = p.ReadU32(c.A2 - 12u);
                        c.A1 = p.ReadU32(c.A2 - 4u);
                        c.V0 += c.A0;
                        p.WriteU32(c.A2 - 16u, c.V0);
                        // Halfwords −14 and −10 lie inside words −16 and −12. Reading them back
                        // after the additions picks up part of the updated sums, and that part
                        // becomes the new −24 and −22. The halfwords copied in at the start of the
                        // pass seed that part each time.
                        c.A0 = p.ReadU16(c.A2 - 14u);
                        c.V0 = p.ReadU16(c.A2 + 0u);
                        c.V1 += c.A1;
                        p.WriteU32(c.A2 - 12u, c.V1);
                        c.V1 = p.ReadU16(c.A2 - 10u);
                        // The countdown at A2+0 is decremented, and shifting left by 16 tests only
                        // its low halfword for zero.
                        c.V0 -= 1u;
                        p.WriteU16(c.A2 + 0u, (ushort)c.V0);
                        c.V0 <<= 16;
                        p.WriteU16(c.A2 - 24u, (ushort)c.A0);
                        p.WriteU16(c.A2 - 22u, (ushort)c.V1);
                        if (c.V0 == 0u) {
                            // When the countdown expires and byte −20 is nonzero, bytes −20 and
                            // −19 each drop by 1. Adding 255 and masking with 1 tests the parity
                            // of the new −20. When the new −20 is even, −24 and −22 each grow by
                            // 1, so starting from 4 they grow on the second and fourth expiry. The
                            // countdown then reloads from A2+2.
                            c.V0 = p.ReadU8(c.A2 - 20u);
                            if (c.V0 != 0u) {
                                c.V0 = p.ReadU8(c.A2 - 19u);
                                c.V1 = p.ReadU8(c.A2 - 20u);
                                c.V0 -= 1u;
                                c.V1 += 255u;
                                p.WriteU8(c.A2 - 20u, (byte)c.V1);
                                c.V1 &= 1u;
                                p.WriteU8(c.A2 - 19u, (byte)c.V0);
                                if (c.V1 == 0u) {
                                    c.V0 = p.ReadU16(c.A2 - 24u);
                                    c.V1 = p.ReadU16(c.A2 - 22u);
                                    c.V0 += 1u;
                                    c.V1 += 1u;
                                    p.WriteU16(c.A2 - 24u, (ushort)c.V0);
                                    p.WriteU16(c.A2 - 22u, (ushort)c.V1);
                                }
                                c.V0 = p.ReadU16(c.A2 + 2u);
                                p.WriteU16(c.A2 + 0u, (ushort)c.V0);
                            }
                        }
                        // The counter in S2 allows exactly twelve passes.
                        c.S2 = c.S2 - 1u;
                        if (c.S2 == 0u) {
                            break;
                        }
                        c.A2 = c.A2 + 52u;
                    }
                    c.A2 = c.A2 + 52u;
                }
            }
            c.RA = p.ReadU32(c.SP + 36u);
            c.S4 = p.ReadU32(c.SP + 32u);
            c.S3 = p.ReadU32(c.SP + 28u);
            c.S2 = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }
        /// <summary>
        /// The row address is base+6884 + 20 × (+48), computed as 5n and then 20n, so +48 = 2
        /// selects offset 40. Step 0 configures the entity from that row, and every call then
        /// animates the entity with the row's word at +16. Registers S0, S1 and RA are saved in a
        /// 32-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_EntityRoomForeground(CpuContext c, IMemory m) {
            var p = (PSMemory)m;
            c.SP -= 32u;
            p.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 24u, c.RA);
            p.WriteU32(c.SP + 20u, c.S1);
            c.V1 = p.ReadU16(c.S0 + 48u);
            c.A0 = p.ReadU16(c.S0 + 44u);
            c.V0 = c.V1 << 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 2149056512u;
            c.V1 += 6884u;
            c.S1 = c.V0 + c.V1;
            if (c.A0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 += 2784u;
                c.RA = 2149253704u;
                // After BO1_InitializeEntity with base+2784, row halfwords 0, 2, 4 and 6 go to
                // +84, +36, +90 and +22, and row bytes 8 and 10 go to +25 and +24.
                BO1_InitializeEntity(c, m);
                c.V0 = p.ReadU16(c.S1 + 0u);
                p.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S1 + 2u);
                p.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S1 + 4u);
                p.WriteU16(c.S0 + 90u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S1 + 6u);
                p.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = p.ReadU8(c.S1 + 8u);
                p.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = p.ReadU8(c.S1 + 10u);
                p.WriteU8(c.S0 + 24u, (byte)c.V0);
                // Row word 12 replaces the flags word +52 only when it is nonzero. A zero keeps
                // whatever BO1_InitializeEntity left there.
                c.V0 = p.ReadU32(c.S1 + 12u);
                if (c.V0 != 0u) {
                    p.WriteU32(c.S0 + 52u, c.V0);
                }
                // When +48 is 5 or more, the code also sets +30 = 2048 and ORs bit 4 into byte +25
                // after the row value has been copied there.
                c.V0 = p.ReadU16(c.S0 + 48u);
                c.V0 = (c.V0 < 5u) ? 1u : 0u;
                c.V1 = 2048u;
                if (c.V0 == 0u) {
                    c.V0 = p.ReadU8(c.S0 + 25u);
                    p.WriteU16(c.S0 + 30u, (ushort)c.V1);
                    c.V0 |= 4u;
                    p.WriteU8(c.S0 + 25u, (byte)c.V0);
                }
            }
            // This step runs on every call, including the setup call, with A0 = row word +16 and
            // A1 = entity.
            c.A0 = p.ReadU32(c.S1 + 16u);
            c.A1 = c.S0;
            c.RA = 2149253844u;
            BO1_AnimateEntity(c, m);
            // Restores S0, S1 and RA and releases the frame.
            c.RA = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
