using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// Arguments: A0 is the parent entity, the low byte of A1 is the child count, the low byte
        /// of A2 goes to each child's +0x30, and A3 is added to the parent's +0x2. The caller's
        /// stack words at SP+0x10, +0x14 (low byte) and +0x18 (low 16 bits, signed) give the +0x6
        /// offset, the first table index and the per-child step. Example: count 3, A3 = 4, step 8
        /// and parent +0x2 = 100 place children at 104, 112 and 120.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariantsSpawner_bo6(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            // With a 0x40-byte frame, the caller's outgoing stack arguments now sit at SP+0x50,
            // +0x54 and +0x58.
            c.SP -= 0x40;
            c.V1 = p.ReadU32(c.SP + 0x50);
            // The loop keeps its state in S0–S7 and FP across AllocEntity_bo6 calls, so these
            // registers and RA are saved here and reloaded in the epilogue.
            p.WriteU32(c.SP + 0x24, c.S3);                        // S3
            c.S3 = c.A0;                        // S3
            p.WriteU32(c.SP + 0x18, c.S0);                        // S0
            c.S0 = 0;                        // S0
            p.WriteU32(c.SP + 0x28, c.S4);                        // S4
            c.S4 = c.A1;                        // S4
            p.WriteU32(c.SP + 0x34, c.S7);                        // S7
            p.WriteU32(c.SP + 0x3C, c.RA);                        // RA
            p.WriteU32(c.SP + 0x38, c.FP);                        // FP
            p.WriteU32(c.SP + 0x30, c.S6);                        // S6
            p.WriteU32(c.SP + 0x2C, c.S5);                        // S5
            p.WriteU32(c.SP + 0x20, c.S2);                        // S2
            p.WriteU32(c.SP + 0x1C, c.S1);                        // S1
            c.V0 = p.ReadU16(c.S3 + 0x6);
            c.S2 = p.ReadU8(c.SP + 0x54);
            // FP is parent +0x6 plus the first stack argument and is the same for every child;
            // only the +0x2 value advances.
            c.FP = c.V0 + c.V1;
            c.V0 = p.ReadU16(c.S3 + 0x2);
            c.V1 = p.ReadU32(c.SP + 0x58);
            // Start value for the children's +0x2 field (parent +0x2 + A3); it moves into S1 and
            // is stepped per child.
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S4 & 0xFF;
            // A count byte of zero skips the loop entirely; only the low 8 bits of A1 count, so
            // 0x100 also spawns nothing.
            if (c.V0 <= 0) {
                c.S7 = c.A2;                        // S7
            } else {
                c.S7 = c.A2;                        // S7
                // S5 and S5 + 0x1780 (0x8007A958 and 0x8007C0D8) are passed to AllocEntity_bo6 on
                // every attempt.
                c.S5 = 0x80080000;                  // S5
                c.S5 -= 0x56A8;
                c.V0 = c.V1 << 0x10;
                // Shifting up and then arithmetic-shifting down keeps only the low 16 bits of the
                // step, sign-extended, so 0x0000FFF8 becomes -8.
                c.S6 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;                        // S1
                do {
                    // Interrupts.Poll is called once per iteration, before the allocation.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S5;                    // S5
                    c.A1 = c.S5 + 0x1780;
                    c.RA = 0x801B1000;              // AllocEntity_bo6
                    AllocEntity_bo6(c, m);
                    c.A0 = c.V0;
                    // Branch Likely - executes delay slot then (likely) target
                    if (c.A0 == 0) {
                        c.V0 = 0x14;
                    } else {
                        c.V0 = 0x14;
                        p.WriteU16(c.A0 + 0x26, unchecked((ushort)c.V0));
                        c.V0 = 0x801B0000;
                        c.V0 += 0x1198;
                        p.WriteU32(c.A0 + 0x28, c.V0);
                        c.V0 = c.S7 & 0xFF;                        // S7
                        p.WriteU16(c.A0 + 0x30, unchecked((ushort)c.V0));
                        // +0x94 gets the base index plus the loop index as a byte. Called from
                        // EntityOlroxDrool_bo6 with base 3 and one child, it is 3.
                        c.V0 = c.S2 + c.S0;                        // S2, S0
                        p.WriteU8(c.A0 + 0x94, unchecked((byte)c.V0));
                        c.V0 = c.S2 + c.S0;                        // S2, S0
                        // The same sum doubled indexes a halfword table, so index 3 reads
                        // 0x80181046.
                        c.V0 <<= 1;
                        p.WriteU16(c.A0 + 0x2, unchecked((ushort)c.S1));                        // S1
                        p.WriteU16(c.A0 + 0x6, unchecked((ushort)c.FP));
                        c.At = 0x80180000;
                        c.At += c.V0;
                        c.V1 = p.ReadU16(c.At + 0x1040);
                        c.V0 = 3;
                        p.WriteU8(c.A0 + 0x19, unchecked((byte)c.V0));
                        // The one table halfword is written to both +0x1A and +0x1C.
                        p.WriteU16(c.A0 + 0x1A, unchecked((ushort)c.V1));
                        p.WriteU16(c.A0 + 0x1C, unchecked((ushort)c.V1));
                        c.V0 = p.ReadU16(c.S3 + 0x24);                        // S3
                        c.V0 += 1;
                        // +0x24 is the parent's +0x24 plus one, truncated to 16 bits.
                        p.WriteU16(c.A0 + 0x24, unchecked((ushort)c.V0));
                    }
                    c.S0 += 1;                        // S0
                    c.V0 = c.S4 & 0xFF;                        // S4
                    // This is a signed compare of the counter with the count byte (0–255), so a
                    // count of 255 runs 255 iterations.
                    c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;                        // S0
                    if (c.V0 == 0) {
                        break;
                    }
                    // The step is added only when another iteration follows.
                    c.S1 += c.S6;                        // S1
                } while (true);
                c.S1 += c.S6;                        // S1
            }
            c.RA = p.ReadU32(c.SP + 0x3C);
            c.FP = p.ReadU32(c.SP + 0x38);
            c.S7 = p.ReadU32(c.SP + 0x34);
            c.S6 = p.ReadU32(c.SP + 0x30);
            c.S5 = p.ReadU32(c.SP + 0x2C);
            c.S4 = p.ReadU32(c.SP + 0x28);
            c.S3 = p.ReadU32(c.SP + 0x24);
            c.S2 = p.ReadU32(c.SP + 0x20);
            c.S1 = p.ReadU32(c.SP + 0x1C);
            c.S0 = p.ReadU32(c.SP + 0x18);
            c.SP += 0x40;
        }

        /// <summary>
        /// Has the same loop shape as EntityExplosionVariantsSpawner_bo6, but the frame is 0x38
        /// bytes, so the caller's SP+0x10 (+0x6 offset) is read at SP+0x48 and the caller's SP+0x18
        /// (step) at SP+0x50. Each child gets +0x26 = 0x15 and +0x28 = 0x801B1288.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuffSpawner_bo6(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.SP -= 0x38;
            c.V1 = p.ReadU32(c.SP + 0x48);
            p.WriteU32(c.SP + 0x20, c.S2);                        // S2
            c.S2 = c.A0;                        // S2
            p.WriteU32(c.SP + 0x18, c.S0);                        // S0
            p.WriteU32(c.SP + 0x34, c.RA);                        // RA
            p.WriteU32(c.SP + 0x30, c.S6);                        // S6
            p.WriteU32(c.SP + 0x2C, c.S5);                        // S5
            p.WriteU32(c.SP + 0x28, c.S4);                        // S4
            p.WriteU32(c.SP + 0x24, c.S3);                        // S3
            p.WriteU32(c.SP + 0x1C, c.S1);                        // S1
            c.V0 = p.ReadU16(c.S2 + 0x6);
            c.S3 = c.A1;                        // S3
            c.S6 = c.V0 + c.V1;
            c.V0 = p.ReadU16(c.S2 + 0x2);
            c.V1 = p.ReadU32(c.SP + 0x50);
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S3 & 0xFF;                        // S3
            // A count byte of zero skips the loop; S0 is still cleared, but that value is
            // discarded when S0 is reloaded at the end.
            if (c.V0 <= 0) {
                c.S0 = 0;                        // S0
            } else {
                c.S0 = 0;                        // S0
                c.S4 = 0x80080000;                  // S4
                c.S4 -= 0x56A8;
                c.V0 = c.V1 << 0x10;
                // Only the low 16 bits of the step count, sign-extended, so 0xFFF0 steps by -16.
                c.S5 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;                        // S1
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S4;                    // S4
                    c.A1 = c.S4 + 0x1780;
                    c.RA = 0x801B1120;              // AllocEntity_bo6
                    AllocEntity_bo6(c, m);
                    c.V1 = c.V0;
                    // Branch Likely - executes delay slot then (likely) target
                    if (c.V1 == 0) {
                        c.V0 = 0x15;
                    } else {
                        c.V0 = 0x15;
                        p.WriteU16(c.V1 + 0x26, unchecked((ushort)c.V0));
                        c.V0 = 0x801B0000;
                        c.V0 += 0x1288;
                        p.WriteU32(c.V1 + 0x28, c.V0);
                        p.WriteU16(c.V1 + 0x2, unchecked((ushort)c.S1));                        // S1
                        p.WriteU16(c.V1 + 0x6, unchecked((ushort)c.S6));
                        // +0x30 receives the loop index itself, so successive children carry 0, 1,
                        // 2 and so on, which EntityGreyPuff_bo6 uses to pick table entries.
                        p.WriteU16(c.V1 + 0x30, unchecked((ushort)c.S0));                        // S0
                        c.V0 = p.ReadU16(c.S2 + 0x24);                        // S2
                        // The child's +0x24 is one more than the parent's, truncated to 16 bits.
                        c.V0 += 1;
                        p.WriteU16(c.V1 + 0x24, unchecked((ushort)c.V0));
                    }
                    c.S0 += 1;                        // S0
                    c.V0 = c.S3 & 0xFF;                        // S3
                    c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;                        // S0
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 += c.S5;                        // S1
                } while (true);
                c.S1 += c.S5;                        // S1
            }
            c.RA = p.ReadU32(c.SP + 0x34);
            c.S6 = p.ReadU32(c.SP + 0x30);
            c.S5 = p.ReadU32(c.SP + 0x2C);
            c.S4 = p.ReadU32(c.SP + 0x28);
            c.S3 = p.ReadU32(c.SP + 0x24);
            c.S2 = p.ReadU32(c.SP + 0x20);
            c.S1 = p.ReadU32(c.SP + 0x1C);
            c.S0 = p.ReadU32(c.SP + 0x18);
            c.SP += 0x38;
        }

        /// <summary>
        /// Per-call handler for the entity in A0. +0x2C is zero on the first call (setup), and any
        /// other value runs the timed phase. That phase moves +0x4 by -(+0xC), counts calls in
        /// +0x52 and destroys the entity once the count exceeds a table limit chosen by +0x30.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariants_bo6(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.SP -= 0x18;
            c.A2 = c.A0;                        // A2
            p.WriteU32(c.SP + 0x10, c.RA);                        // RA
            c.V0 = p.ReadU16(c.A2 + 0x2C);
            // Branch Likely - executes delay slot then (likely) target
            if (c.V0 != 0) {
                c.A0 = 0x0C000000;
            } else {
                c.A0 = 0x0C000000;
                c.A0 |= 0x2000;
                c.V0 = p.ReadU8(c.A2 + 0x94);
                c.V1 = p.ReadU16(c.A2 + 0x2C);
                c.V0 <<= 2;
                c.At = 0x80180000;
                c.At += c.V0;
                // +0xC comes from a word table at 0x80181078 indexed by the +0x94 byte times 4, so
                // byte 3 reads 0x80181084.
                c.A1 = p.ReadU32(c.At + 0x1078);
                c.V1 += 1;
                p.WriteU32(c.A2 + 0x34, c.A0);
                c.A0 = p.ReadU16(c.A2 + 0x30);
                c.V0 = 0x8195;
                p.WriteU16(c.A2 + 0x16, unchecked((ushort)c.V0));
                c.V0 = 2;
                p.WriteU16(c.A2 + 0x54, unchecked((ushort)c.V0));
                p.WriteU32(c.A2 + 0xC, c.A1);
                c.At = 0x80180000;
                c.At += c.A0;
                // +0x56 starts from a byte table at 0x80181090 indexed by +0x30 unscaled, so +0x30
                // = 2 reads 0x80181092.
                c.A0 = p.ReadU8(c.At + 0x1090);
                c.V0 = 0x10;
                p.WriteU8(c.A2 + 0x18, unchecked((byte)c.V0));
                p.WriteU16(c.A2 + 0x2C, unchecked((ushort)c.V1));
                p.WriteU16(c.A2 + 0x56, unchecked((ushort)c.A0));
                goto L0;
            }
            // +0x52 counts timed-phase calls, becoming 1 on the first.
            c.V0 = p.ReadU16(c.A2 + 0x52);
            c.A0 = p.ReadU32(c.A2 + 0xC);
            c.V0 += 1;
            p.WriteU16(c.A2 + 0x52, unchecked((ushort)c.V0));
            c.V0 = p.ReadU32(c.A2 + 0x4);
            c.V1 = p.ReadU16(c.A2 + 0x52);
            // +0x4 is reduced by +0xC as a 32-bit word every call; this word overlaps the +0x6
            // halfword the spawners set.
            c.V0 -= c.A0;
            c.V1 &= 1;
            // Branch Likely - executes delay slot then (likely) target
            if (c.V1 != 0) {
                p.WriteU32(c.A2 + 0x4, c.V0);
            } else {
                p.WriteU32(c.A2 + 0x4, c.V0);
                c.V0 = p.ReadU16(c.A2 + 0x56);
                c.V0 += 1;
                p.WriteU16(c.A2 + 0x56, unchecked((ushort)c.V0));
            }
            c.V0 = p.ReadU16(c.A2 + 0x30);
            // The counter is sign-extended from 16 bits, so it compares as negative once it passes
            // 0x7FFF.
            c.V1 = (uint)(short)p.ReadU16(c.A2 + 0x52);
            c.V0 <<= 1;
            c.At = 0x80180000;
            c.At += c.V0;
            // The limit is the halfword at 0x80181094 + 2 × (+0x30). With a limit of 10, the
            // entity is destroyed on the call where +0x52 becomes 11.
            c.V0 = p.ReadU16(c.At + 0x1094);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            // Branch Likely - executes delay slot then (likely) target
            if (c.V0 != 0) {
                c.A0 = c.A2;
                c.RA = 0x801B1278;              // DestroyEntity_bo6
                DestroyEntity_bo6(c, m);
            }
            L0:
            c.RA = p.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }

        /// <summary>
        /// Has the same two-phase shape as EntityExplosionVariants_bo6, but setup fills +0x1A/+0x1C
        /// and +0xC from tables indexed by +0x30, and the lifetime is a fixed count instead of a
        /// table entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuff_bo6(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.SP -= 0x18;
            c.A1 = c.A0;                        // A1
            p.WriteU32(c.SP + 0x10, c.RA);                        // RA
            c.V0 = p.ReadU16(c.A1 + 0x2C);
            // Branch Likely - executes delay slot then (likely) target
            if (c.V0 != 0) {
                c.V0 = 0x0C000000;
            } else {
                c.V0 = 0x0C000000;
                c.V0 |= 0x2000;
                // The +0x34, +0x16 and +0x18 values match those set by
                // EntityExplosionVariants_bo6; +0x54 is 5 and +0x56 starts at 1 here.
                p.WriteU32(c.A1 + 0x34, c.V0);
                c.V0 = 0x8195;
                p.WriteU16(c.A1 + 0x16, unchecked((ushort)c.V0));
                c.V0 = 5;
                p.WriteU16(c.A1 + 0x54, unchecked((ushort)c.V0));
                c.V0 = 1;
                p.WriteU16(c.A1 + 0x56, unchecked((ushort)c.V0));
                c.V0 = 0x10;
                p.WriteU8(c.A1 + 0x18, unchecked((byte)c.V0));
                c.V0 = p.ReadU16(c.A1 + 0x30);
                c.V1 = 3;
                p.WriteU8(c.A1 + 0x19, unchecked((byte)c.V1));
                c.V1 = p.ReadU16(c.A1 + 0x30);
                c.V0 <<= 1;
                c.At = 0x80180000;
                c.At += c.V0;
                // +0x1A and +0x1C both take the halfword at 0x80181050 + 2 × (+0x30), so index 1
                // reads 0x80181052.
                c.V0 = p.ReadU16(c.At + 0x1050);
                c.V1 <<= 2;
                p.WriteU16(c.A1 + 0x1A, unchecked((ushort)c.V0));
                p.WriteU16(c.A1 + 0x1C, unchecked((ushort)c.V0));
                c.V0 = p.ReadU16(c.A1 + 0x2C);
                c.At = 0x80180000;
                c.At += c.V1;
                // +0xC takes the word at 0x80181060 + 4 × (+0x30), so index 1 reads 0x80181064.
                c.V1 = p.ReadU32(c.At + 0x1060);
                c.V0 += 1;
                p.WriteU16(c.A1 + 0x2C, unchecked((ushort)c.V0));
                p.WriteU32(c.A1 + 0xC, c.V1);
                goto L0;
            }
            c.V0 = p.ReadU16(c.A1 + 0x52);
            c.A0 = p.ReadU32(c.A1 + 0xC);
            c.V0 += 1;
            p.WriteU16(c.A1 + 0x52, unchecked((ushort)c.V0));
            c.V0 = p.ReadU32(c.A1 + 0x4);
            c.V1 = p.ReadU16(c.A1 + 0x52);
            c.V0 -= c.A0;
            c.V1 &= 1;
            // Branch Likely - executes delay slot then (likely) target
            if (c.V1 != 0) {
                p.WriteU32(c.A1 + 0x4, c.V0);
            } else {
                p.WriteU32(c.A1 + 0x4, c.V0);
                c.V0 = p.ReadU16(c.A1 + 0x56);
                c.V0 += 1;
                p.WriteU16(c.A1 + 0x56, unchecked((ushort)c.V0));
            }
            c.V0 = (uint)(short)p.ReadU16(c.A1 + 0x52);
            // While the signed counter is below 0x25 the entity survives; it is destroyed on the
            // call where the counter reaches 37.
            c.V0 = ((int)c.V0 < 0x25) ? 1u : 0u;
            // Branch Likely - executes delay slot then (likely) target
            if (c.V0 == 0) {
                c.A0 = c.A1;
                c.RA = 0x801B136C;              // DestroyEntity_bo6
                DestroyEntity_bo6(c, m);
            }
            L0:
            c.RA = p.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }

        /// <summary>
        /// +0x2C selects one of three states: 0 runs setup and returns, 1 runs the per-call logic
        /// at L0, and any other value returns at once. This method itself never writes +0x2C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityOlroxDrool_bo6(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.SP -= 0x38;
            p.WriteU32(c.SP + 0x2C, c.S1);                        // S1
            c.S1 = c.A0;                        // S1
            p.WriteU32(c.SP + 0x30, c.RA);                        // RA
            p.WriteU32(c.SP + 0x28, c.S0);                        // S0
            c.V1 = p.ReadU16(c.S1 + 0x2C);
            // Branch Likely - executes delay slot then (likely) target
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                // Branch Likely - skips delay slot if not taken
                if (c.V1 != c.V0) goto L1;
                goto L0;
            }
            // InitializeEntity_bo6 receives 0x801803AC in A0.
            c.A0 = 0x801803AC;
            c.RA = 0x801B13C0;              // InitializeEntity_bo6
            InitializeEntity_bo6(c, m);
            c.A0 = 2;
            c.V0 = 0x80040000;
            // This is an indirect call through the word at 0x8003C7B8 with A0 = 2 and A1 = 1; its
            // V0 is used as a signed 16-bit index.
            c.V0 = p.ReadU32(c.V0 - 0x3848);
            c.A1 = 1;
            c.RA = 0x801B13D8;              // PS.Dispatcher.Call
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            // -1 ends setup with nothing stored at +0x64 or +0x7C.
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L1;
            }
            {
                // ((a×2 + a)×4 + a)×4 = 52a, so the index selects a 52-byte record in a table at
                // 0x80086FEC; index 2 gives 0x80087054.
                c.V0 = c.A0 << 1;
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V1 = 0x80080000;
                c.V1 += 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.V0 = p.ReadU32(c.S1 + 0x34);
                c.V1 = 0x00800000;
                // +0x64 keeps the index for the indirect call made just before destruction, and
                // +0x7C keeps the record address the per-call state reads back.
                p.WriteU32(c.S1 + 0x64, c.A0);
                p.WriteU16(c.S1 + 0x3C, 0);
                p.WriteU32(c.S1 + 0x7C, c.S0);
                // Bit 0x00800000 is ORed into +0x34 on both paths below.
                c.V0 |= c.V1;
                // Branch Likely - executes delay slot then (likely) target
                if (c.S0 == 0) {
                    p.WriteU32(c.S1 + 0x34, c.V0);
                    goto L1;
                }
                p.WriteU32(c.S1 + 0x34, c.V0);
                c.A0 = 0x40;
                c.A2 = 0xFF;
                c.A1 = 0x10;
                // Walks the records linked through the word at offset 0 until a zero link. For
                // each, it copies the entity's +0x2 to +0x8/+0x14 and +0x6 to +0xA/+0x16 and sets
                // the fixed bytes.
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = p.ReadU16(c.S1 + 0x2);
                    p.WriteU16(c.S0 + 0x14, unchecked((ushort)c.V0));
                    p.WriteU16(c.S0 + 0x8, unchecked((ushort)c.V0));
                    c.V0 = p.ReadU16(c.S1 + 0x6);
                    p.WriteU8(c.S0 + 0x4, unchecked((byte)c.A0));                        // A0
                    p.WriteU8(c.S0 + 0x10, 0);
                    p.WriteU8(c.S0 + 0x5, unchecked((byte)c.A0));                        // A0
                    p.WriteU8(c.S0 + 0x11, 0);
                    p.WriteU8(c.S0 + 0x6, unchecked((byte)c.A2));                        // A2
                    p.WriteU8(c.S0 + 0x12, unchecked((byte)c.A1));                        // A1
                    p.WriteU16(c.S0 + 0x16, unchecked((ushort)c.V0));
                    p.WriteU16(c.S0 + 0xA, unchecked((ushort)c.V0));
                    c.V0 = p.ReadU16(c.S0 + 0x32);
                    c.V1 = p.ReadU16(c.S1 + 0x24);                        // S1
                    // The other bits of the record's +0x32 are kept, and 0x37 is ORed in.
                    c.V0 |= 0x37;
                    c.V1 += 1;
                    p.WriteU16(c.S0 + 0x32, unchecked((ushort)c.V0));
                    p.WriteU16(c.S0 + 0x26, unchecked((ushort)c.V1));
                    // The next record's address is the word at the current record's offset 0.
                    c.S0 = p.ReadU32(c.S0);
                } while (c.S0 != 0);
                goto L1;
            }
            L0:
            c.S0 = p.ReadU32(c.S1 + 0x7C);
            c.A0 = 0x8018109C;
            c.A1 = 0;                        // A1
            c.RA = 0x801B14AC;              // CheckColliderOffsets_bo6
            // CheckColliderOffsets_bo6 is called with 0x8018109C and 0, and only the low byte of
            // its V0 is tested.
            CheckColliderOffsets_bo6(c, m);
            c.V0 &= 0xFF;
            // Branch Likely - executes delay slot then (likely) target
            if (c.V0 != 0) {
                // On a hit, the record's +0x16 rises by 2 each call, and on the first hit (+0x2E
                // still 0) the spawner runs once.
                c.V0 = p.ReadU16(c.S0 + 0x16);
                c.V0 += 2;
                p.WriteU16(c.S0 + 0x16, unchecked((ushort)c.V0));
                c.V0 = p.ReadU16(c.S1 + 0x2E);
                // Branch Likely - executes delay slot then (likely) target
                if (c.V0 != 0) {
                    c.A0 = c.S1;                        // S1
                } else {
                    // Spawner arguments: one child, A2 = 2 for +0x30, no +0x2 or +0x6 offset, base
                    // index 3 (so +0x94 = 3) and step 0. The words at SP+0x10..0x18 become the
                    // spawner's SP+0x50..0x58.
                    c.A0 = c.S1;                        // S1
                    c.A1 = 1;
                    c.V0 = 3;
                    c.A2 = 2;
                    c.A3 = 0;                        // A3
                    p.WriteU32(c.SP + 0x10, 0);
                    p.WriteU32(c.SP + 0x14, c.V0);
                    p.WriteU32(c.SP + 0x18, 0);
                    c.RA = 0x801B14F8;              // EntityExplosionVariantsSpawner_bo6
                    EntityExplosionVariantsSpawner_bo6(c, m);
                    c.V0 = 1;
                    // Setting +0x2E to 1 keeps later hits from spawning again.
                    p.WriteU16(c.S1 + 0x2E, unchecked((ushort)c.V0));
                }
            } else {
                c.V0 = p.ReadU32(c.S1 + 0xC);
                c.V1 = p.ReadU32(c.S1 + 0x4);
                // On a miss, +0xC grows by 0x400 per call and is then added to +0x4. Starting from
                // +0xC = 0, the +0x4 word moves by 0x400, 0x800, 0xC00 on successive calls.
                c.V0 += 0x400;
                c.V1 += c.V0;
                p.WriteU32(c.S1 + 0xC, c.V0);
                p.WriteU32(c.S1 + 0x4, c.V1);
                c.V0 = (uint)(short)p.ReadU16(c.S0 + 0xA);
                c.V1 = (uint)(short)p.ReadU16(c.S0 + 0x16);
                c.A0 = c.V0;                        // V0
                c.V0 = c.V0 - c.V1;
                // Keeps +0x16 within 8 of +0xA: with +0xA = 100 and +0x16 = 80, the gap of 20
                // makes +0x16 become 92, while a gap below 9 leaves it unchanged.
                c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
                // Branch Likely - executes delay slot then (likely) target
                if (c.V0 != 0) {
                    c.V0 = c.A0 - 8;
                } else {
                    c.V0 = c.A0 - 8;
                    p.WriteU16(c.S0 + 0x16, unchecked((ushort)c.V0));
                }
            }
            // The record's +0x8/+0x14 and +0xA follow the entity's current +0x2 and +0x6 on every
            // call.
            c.V0 = p.ReadU16(c.S1 + 0x2);
            c.V1 = (uint)(short)p.ReadU16(c.S0 + 0x16);
            p.WriteU16(c.S0 + 0x8, unchecked((ushort)c.V0));
            c.V0 = p.ReadU16(c.S1 + 0x2);
            p.WriteU16(c.S0 + 0x14, unchecked((ushort)c.V0));
            c.V0 = p.ReadU16(c.S1 + 0x6);
            p.WriteU16(c.S0 + 0xA, unchecked((ushort)c.V0));
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // When the entity's signed +0x6 is below the record's +0x16, the indirect call through
            // the word at 0x8003C7B4 receives the saved +0x64 index, and then DestroyEntity_bo6
            // runs.
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            // Branch Likely - executes delay slot then (likely) target
            if (c.V0 != 0) {
                c.A0 = p.ReadU32(c.S1 + 0x64);
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 0x384C);
                c.RA = 0x801B158C;              // PS.Dispatcher.Call
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;                        // S1
                c.RA = 0x801B1594;              // DestroyEntity_bo6
                DestroyEntity_bo6(c, m);
            }
            L1:
            c.RA = p.ReadU32(c.SP + 0x30);
            c.S1 = p.ReadU32(c.SP + 0x2C);
            c.S0 = p.ReadU32(c.SP + 0x28);
            c.SP += 0x38;
        }

        /// <summary>
        /// A0 points at two halfword offsets. After FallEntity_bo6, it advances the entity whose
        /// pointer is at 0x8006C3B8 and, unless that entity's +0xC word is negative, probes at the
        /// offset position. V0 is 1 only when the probe reports bit 0 and the reversed, halved +0xC
        /// stays above -0x10000; every other path returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc5_bo6(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.SP -= 0x40;
            p.WriteU32(c.SP + 0x38, c.S0);                        // S0
            p.WriteU32(c.SP + 0x3C, c.RA);                        // RA
            c.S0 = c.A0;                        // S0
            c.RA = 0x801B15C0;              // FallEntity_bo6
            FallEntity_bo6(c, m);
            c.A1 = 0x80070000;
            // The entity pointer is read from the word at 0x8006C3B8.
            c.A1 = p.ReadU32(c.A1 - 0x3C48);
            c.V0 = p.ReadU32(c.A1 + 0x0);
            c.V1 = p.ReadU32(c.A1 + 0x8);
            // +0x0 += +0x8 and +0x4 += +0xC as 32-bit words; these words overlap the +0x2 and +0x6
            // halfwords read below.
            c.V0 += c.V1;
            p.WriteU32(c.A1 + 0x0, c.V0);
            c.V0 = p.ReadU32(c.A1 + 0x4);
            c.V1 = p.ReadU32(c.A1 + 0xC);
            c.A0 = p.ReadU32(c.A1 + 0xC);
            c.V0 += c.V1;
            // Branch Likely - executes delay slot then (likely) target
            if ((int)c.A0 < 0) {
                p.WriteU32(c.A1 + 0x4, c.V0);
            } else {
                p.WriteU32(c.A1 + 0x4, c.V0);
                c.A2 = c.SP + 0x10;
                c.A3 = 0;                        // A3
                // Probe inputs are the sign-extended low 16 bits of (+0x2 + first offset) and
                // (+0x6 + second offset), with a result buffer at SP+0x10 in A2. For example, +0x2
                // = 0x7FF0 plus an offset of 0x20 wraps to -0x7FF0.
                c.A0 = p.ReadU16(c.A1 + 0x2);
                c.A1 = p.ReadU16(c.A1 + 0x6);
                c.V0 = p.ReadU16(c.S0 + 0x0);
                c.V1 = p.ReadU16(c.S0 + 0x2);
                c.A0 += c.V0;
                c.A1 += c.V1;
                c.A0 <<= 16;
                c.A1 <<= 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 0x80040000;
                // The probe is an indirect call through the word at 0x8003C7BC.
                c.V0 = p.ReadU32(c.V0 - 0x3844);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801B1638;              // PS.Dispatcher.Call
                Dispatcher.Call(c, m, c.V0);
                c.V0 = p.ReadU32(c.SP + 0x10);
                // Only bit 0 of the buffer's first word decides whether a hit happened.
                c.V0 &= 1;
                // Branch Likely - executes delay slot then (likely) target
                if (c.V0 == 0) {
                    c.V0 = 0;                        // V0
                    goto L0;
                }
                c.V0 = 0;                        // V0
                c.A0 = 0x80070000;
                // The entity pointer is reloaded because A0 and A1 were replaced for the probe
                // call.
                c.A0 = p.ReadU32(c.A0 - 0x3C48);
                // The halfword at buffer offset 0x18 (SP+0x28) is added to the entity's +0x6.
                c.A1 = p.ReadU16(c.SP + 0x28);
                c.V0 = p.ReadU16(c.A0 + 0x6);
                c.V1 = p.ReadU32(c.A0 + 0xC);
                c.V0 += c.A1;
                // +0xC is negated and halved toward zero; adding the sign bit before the
                // arithmetic shift turns -3 into -1 rather than -2. +0xC = 0x30000 becomes
                // -0x18000.
                c.V1 = 0u - c.V1;
                p.WriteU16(c.A0 + 0x6, unchecked((ushort)c.V0));
                c.V0 = c.V1 >> 31;
                c.V1 += c.V0;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = 0xFFFF0000;
                // The halved value is stored either way. 0x18000 gives -0xC000 and returns 1,
                // while 0x30000 gives -0x18000 and returns 0.
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                // Branch Likely - executes delay slot then (likely) target
                if (c.V0 == 0) {
                    p.WriteU32(c.A0 + 0xC, c.V1);
                } else {
                    p.WriteU32(c.A0 + 0xC, c.V1);
                    c.V0 = 1;
                    goto L0;
                }
            }
            c.V0 = 0;                        // V0
            L0:
            c.RA = p.ReadU32(c.SP + 0x3C);
            c.S0 = p.ReadU32(c.SP + 0x38);
            c.SP += 0x40;
        }
    }
}
