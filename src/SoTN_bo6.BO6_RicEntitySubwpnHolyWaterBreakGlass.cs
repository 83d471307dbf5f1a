/*
 * Implements three routines that run against an emulated MIPS register context c and memory m;
 * each saves the callee-saved registers it uses in a frame taken from c.SP and restores them
 * before returning. The first two are per-call entity updates. The entity address arrives in A0,
 * and the halfword at entity+44 selects a step. Step 0 asks a routine, reached through a function
 * pointer, for a list index, stores it at entity+100 and seeds a chain of 52-byte records; later
 * steps walk that chain to advance fixed-point motion until the entity is handed to
 * DestroyEntity_bo6. Both find the chain's first record at table base 2148007936 + 28652 plus 52
 * times the index and follow the word at offset 0 of each record until it is zero. The third
 * advances a record pointer held at a fixed address, prints debug text, waits on drawing and
 * vertical blank, applies the new record's draw and display settings and flushes the text.
 */
using ZalriVel;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// Entity update called once per tick with the entity address in A0, which is kept in S4
        /// for the whole call. Step 0 obtains a list index, seeds every record of the chain and
        /// moves to step 1 with a countdown of 20 at entity+124. Step 1 counts down, moves the
        /// first eight records, re-anchors the later ones to them, and destroys the entity when the
        /// countdown reaches zero. Any other step value only restores registers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO6_RicEntitySubwpnHolyWaterBreakGlass(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Frame of 72 bytes: saved RA and S0–S4 sit at offsets 48–68, and offsets 16–47 are
            // eight 4-byte slots, each holding a pair of halfwords from one of the first eight
            // records so that later records can read it within the same call.
            c.SP = c.SP - 72u;
            mem.WriteU32(c.SP + 64u, c.S4);
            c.S4 = c.A0;
            mem.WriteU32(c.SP + 68u, c.RA);
            mem.WriteU32(c.SP + 60u, c.S3);
            mem.WriteU32(c.SP + 56u, c.S2);
            mem.WriteU32(c.SP + 52u, c.S1);
            mem.WriteU32(c.SP + 48u, c.S0);
            // Step selector at entity+44; only 0 and 1 are handled, and any other value falls
            // through to the register restore.
            c.V1 = mem.ReadU16(c.S4 + 44u);
            c.V0 = 1u;
            if (c.V1 == 0u)
            {
                // Calls the routine whose address is stored at 2147745792 - 14408 with A0 = 4 and
                // A1 = 16; its V0 result is truncated to 16 bits and sign-extended, so a returned
                // 0xFFFF becomes -1 and ends the entity.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = 16u;
                c.RA = 2149328868u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                // The sign-extended index is kept at entity+100 even when it is -1, and step 1
                // reads it back from there instead of calling again.
                mem.WriteU32(c.S4 + 100u, c.V1);
                if (c.V1 == c.V0)
                {
                    // No list was obtained, so the entity is released at once and never reaches
                    // step 1.
                    c.A0 = c.S4;
                    c.RA = 2149329476u;
                    DestroyEntity_bo6(c, m);
                }
                else
                {
                    // Turns the index into a record address: ((3v << 2) + v) << 2 is 52v, added to
                    // the table base 2148007936 + 28652. Index 3 puts the record 156 bytes past
                    // the base.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    c.S0 = c.V0 + c.V1;
                    // The entity halfwords at offsets 2 and 6 are the starting pair copied into
                    // the first eight records; S3 numbers records in chain order from 0.
                    c.S2 = mem.ReadU16(c.S4 + 2u);
                    c.S1 = mem.ReadU16(c.S4 + 6u);
                    c.S3 = 0u;
                    // The walk follows the word at offset 0 of each record as the next address and
                    // stops on zero, so the chain must be zero-terminated; a zero starting address
                    // skips seeding.
                    if (c.S0 != 0u)
                    {
                        do
                        {
                            // Gives the runtime's interrupt hook a chance to run on each record of
                            // the walk.
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            // Records 0 to 7 get motion values; records from 8 on are shaped
                            // around the slot written by record S3 - 8.
                            c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
                            c.V1 = c.S3 << 2;
                            if (c.V0 != 0u)
                            {
                                // V0 points at this record's slot, SP + 16 + 4*S3; the same pair
                                // goes to the record's halfwords 8/10 and 18/22 and to the slot,
                                // so the halfwords inside the words at 16 and 20 start at the
                                // current pair.
                                c.V0 = c.SP + 16u;
                                c.V0 = c.V0 + c.V1;
                                mem.WriteU16(c.S0 + 8u, (ushort)c.S2);
                                mem.WriteU16(c.S0 + 18u, (ushort)c.S2);
                                mem.WriteU16(c.V0, (ushort)c.S2);
                                mem.WriteU16(c.S0 + 10u, (ushort)c.S1);
                                mem.WriteU16(c.S0 + 22u, (ushort)c.S1);
                                mem.WriteU16(c.V0 + 2u, (ushort)c.S1);
                                c.RA = 2149328984u;
                                // The first random value is masked to 14 bits and raised by 16384,
                                // which gives 16384..32767 in the word at 24; a random 20000 masks
                                // to 3616 and becomes 20000. Odd-numbered records store the
                                // negated value, so neighbours get increments of opposite sign.
                                SoTN_main.rand(c, m);
                                c.V0 = c.V0 & 16383u;
                                c.V1 = c.V0 + 16384u;
                                c.V0 = c.S3 & 1u;
                                mem.WriteU32(c.S0 + 24u, c.V1);
                                if (c.V0 != 0u)
                                {
                                    c.V0 = 0u - c.V1;
                                    mem.WriteU32(c.S0 + 24u, c.V0);
                                }
                                c.RA = 2149329020u;
                                // The second random value makes the word at 28 equal to -(163840 +
                                // 2*r), since 131072 | 32768 is 163840; r = 100 gives -164040.
                                // Step 1 adds 18432 to this word each tick, so it starts negative
                                // and climbs.
                                SoTN_main.rand(c, m);
                                c.V1 = 131072u;
                                c.V1 = c.V1 | 32768u;
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = 0u - c.V0;
                                mem.WriteU32(c.S0 + 28u, c.V0);
                                // Halfword 50 = 10 and byte 7 = 1 apply only to the first eight
                                // records; later records get 6 or 55 and 3.
                                c.V0 = 10u;
                                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                c.V0 = 1u;
                                mem.WriteU8(c.S0 + 7u, (byte)c.V0);
                            }
                            else
                            {
                                // Records 8 and above: three random bytes are spread over four
                                // groups spaced 12 bytes apart, at offsets 4–6, 16–18, 28–30 and
                                // 40–42, and every group gets the same three values.
                                c.RA = 2149329072u;
                                SoTN_main.rand(c, m);
                                // (r & 15) | 48 keeps the value in 48..63.
                                c.V0 = c.V0 & 15u;
                                c.V0 = c.V0 | 48u;
                                mem.WriteU8(c.S0 + 40u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 28u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 16u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 4u, (byte)c.V0);
                                c.RA = 2149329100u;
                                SoTN_main.rand(c, m);
                                // OR with 128 sets the top bit of the stored byte, so it lands in
                                // 128..255.
                                c.V0 = c.V0 | 128u;
                                mem.WriteU8(c.S0 + 42u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 30u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 18u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 6u, (byte)c.V0);
                                c.RA = 2149329124u;
                                SoTN_main.rand(c, m);
                                // (r & 31) + 48 lies in 48..79.
                                c.V0 = c.V0 & 31u;
                                c.V0 = c.V0 + 48u;
                                mem.WriteU8(c.S0 + 41u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 29u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 17u, (byte)c.V0);
                                mem.WriteU8(c.S0 + 5u, (byte)c.V0);
                                c.RA = 2149329152u;
                                SoTN_main.rand(c, m);
                                // One random bit picks 55 or 6 for halfword 50.
                                c.V0 = c.V0 & 1u;
                                c.V0 = c.V0 != 0u ? 55u : 6u;
                                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                // Reads the pair written by record S3 - 8 earlier in this same
                                // walk: record 8 uses slot 0 and record 9 uses slot 1. This works
                                // because the walk visits records in chain order.
                                c.V1 = c.S3 - 8u;
                                c.V1 = c.V1 << 2;
                                c.V0 = c.SP + 16u;
                                c.V0 = c.V0 + c.V1;
                                c.S2 = mem.ReadU16(c.V0);
                                c.S1 = mem.ReadU16(c.V0 + 2u);
                                // S3 & 3 picks one of four rows of six halfwords (12 bytes each)
                                // in a table at 2149056512 + 10384, and the row number is kept in
                                // byte 12 so step 1 can reuse it. Record 9 gives 9 & 3 = 1, the
                                // row at byte offset 12.
                                c.V0 = c.S3 & 3u;
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V1 = c.V1 << 2;
                                mem.WriteU8(c.S0 + 12u, (byte)c.V0);
                                c.At = 2149056512u;
                                c.At = c.At + c.V1;
                                // The row entries are added to the anchor pair, entries 0, 2 and 4
                                // to its first halfword and entries 1, 3 and 5 to its second. This
                                // builds three offset points at 8/10, 20/22 and 32/34, and the
                                // last point is also copied to 44/46.
                                c.V0 = mem.ReadU16(c.At + 10384u);
                                c.V0 = c.S2 + c.V0;
                                mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                                c.At = 2149056512u;
                                c.At = c.At + c.V1;
                                c.V0 = mem.ReadU16(c.At + 10386u);
                                c.V0 = c.S1 + c.V0;
                                mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
                                c.At = 2149056512u;
                                c.At = c.At + c.V1;
                                c.V0 = mem.ReadU16(c.At + 10388u);
                                c.V0 = c.S2 + c.V0;
                                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                c.At = 2149056512u;
                                c.At = c.At + c.V1;
                                c.V0 = mem.ReadU16(c.At + 10390u);
                                c.V0 = c.S1 + c.V0;
                                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                                c.At = 2149056512u;
                                c.At = c.At + c.V1;
                                c.V0 = mem.ReadU16(c.At + 10392u);
                                c.V0 = c.S2 + c.V0;
                                mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                c.At = 2149056512u;
                                c.At = c.At + c.V1;
                                c.V1 = mem.ReadU16(c.At + 10394u);
                                // Byte 7 is 3 for these records, against 1 for the first eight.
                                c.V0 = 3u;
                                mem.WriteU8(c.S0 + 7u, (byte)c.V0);
                                c.V1 = c.S1 + c.V1;
                                mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
                                mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
                                // Halfword 38 takes the global halfword at 2147942400 + 25340 plus
                                // 2.
                                c.V0 = 2147942400u;
                                c.V0 = mem.ReadU16(c.V0 + 25340u);
                                c.V0 = c.V0 + 2u;
                                mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                            }
                            // Moves to the next record through the link at offset 0 and counts it.
                            c.S0 = mem.ReadU32(c.S0);
                            c.S3 = c.S3 + 1u;
                        } while (c.S0 != 0u);
                    }
                    // After seeding, the entity word at 52 is overwritten with a fixed constant,
                    // the countdown at 124 is set to 20, and the step goes from 0 to 1, so the
                    // next call takes the step-1 branch.
                    c.V0 = 142606336u;
                    mem.WriteU32(c.S4 + 52u, c.V0);
                    c.V0 = mem.ReadU16(c.S4 + 44u);
                    c.V1 = 20u;
                    mem.WriteU16(c.S4 + 124u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S4 + 44u, (ushort)c.V0);
                }
            }
            else if (c.V1 == c.V0)
            {
                // Step-1 countdown: the halfword at 124 is decremented and tested on its low 16
                // bits. From 20, calls 1–19 move the records, and the 20th call reaches 0 and
                // destroys the entity without moving them again.
                c.V0 = mem.ReadU16(c.S4 + 124u);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.S4 + 124u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0u)
                {
                    c.A0 = c.S4;
                    c.RA = 2149329476u;
                    DestroyEntity_bo6(c, m);
                }
                else
                {
                    // Rebuilds the first record address from the index stored in step 0, 52 bytes
                    // per index, as in step 0.
                    c.V0 = mem.ReadU32(c.S4 + 100u);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 + 28652u;
                    c.S0 = c.V1 + c.V0;
                    c.S3 = 0u;
                    if (c.S0 != 0u)
                    {
                        // A3 starts at -32 (4294967264) and A2 at the first slot, and both advance
                        // 4 per record, so T0 + A3 is the slot of record S3 - 8 and A2 is the slot
                        // of record S3.
                        c.A3 = 4294967264u;
                        c.T0 = c.SP + 16u;
                        c.A2 = c.T0;
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
                            c.A0 = c.T0 + c.A3;
                            if (c.V0 != 0u)
                            {
                                // Moves one of the first eight records. The halfwords at 18/22 are
                                // reset from 8/10, the words at 16 and 20 gain the increments at
                                // 24 and 28, and the word at 28 then grows by 18432. Both
                                // increments are read before 28 changes, so this tick's step uses
                                // the previous value.
                                c.V0 = mem.ReadU16(c.S0 + 8u);
                                c.V1 = mem.ReadU16(c.S0 + 10u);
                                c.A0 = mem.ReadU32(c.S0 + 24u);
                                c.A1 = mem.ReadU32(c.S0 + 28u);
                                mem.WriteU16(c.S0 + 18u, (ushort)c.V0);
                                c.V0 = mem.ReadU32(c.S0 + 28u);
                                mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
                                c.V1 = mem.ReadU32(c.S0 + 16u);
                                c.V0 = c.V0 + 18432u;
                                mem.WriteU32(c.S0 + 28u, c.V0);
                                c.V0 = mem.ReadU32(c.S0 + 20u);
                                c.V1 = c.V1 + c.A0;
                                mem.WriteU32(c.S0 + 16u, c.V1);
                                c.V1 = mem.ReadU16(c.S0 + 18u);
                                c.V0 = c.V0 + c.A1;
                                mem.WriteU32(c.S0 + 20u, c.V0);
                                // The new whole parts, read back from 18 and 22, go to this
                                // record's slot, where record S3 + 8 reads its anchor, and back to
                                // 8/10 for the next tick's reset.
                                mem.WriteU16(c.A2, (ushort)c.V1);
                                c.V0 = mem.ReadU16(c.S0 + 22u);
                                mem.WriteU16(c.A2 + 2u, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 18u);
                                c.V1 = mem.ReadU16(c.S0 + 22u);
                                mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
                            }
                            else
                            {
                                // Records from 8 on reuse the row chosen in step 0 (byte 12) and
                                // rebuild their three points around the anchor just written by
                                // record S3 - 8, so they follow that record and have no motion of
                                // their own.
                                c.V0 = mem.ReadU8(c.S0 + 12u);
                                c.S2 = mem.ReadU16(c.A0);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V1 = c.V1 << 2;
                                c.At = 2149056512u;
                                c.At = c.At + c.V1;
                                c.V0 = mem.ReadU16(c.At + 10384u);
                                c.S1 = mem.ReadU16(c.A0 + 2u);
                                c.V0 = c.S2 + c.V0;
                                mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                                c.At = 2149056512u;
                                c.At = c.At + c.V1;
                                c.V0 = mem.ReadU16(c.At + 10386u);
                                c.V0 = c.S1 + c.V0;
                                mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
                                c.At = 2149056512u;
                                c.At = c.At + c.V1;
                                c.V0 = mem.ReadU16(c.At + 10388u);
                                c.V0 = c.S2 + c.V0;
                                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                c.At = 2149056512u;
                                c.At = c.At + c.V1;
                                c.V0 = mem.ReadU16(c.At + 10390u);
                                c.V0 = c.S1 + c.V0;
                                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                                c.At = 2149056512u;
                                c.At = c.At + c.V1;
                                c.V0 = mem.ReadU16(c.At + 10392u);
                                c.V0 = c.S2 + c.V0;
                                mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                c.At = 2149056512u;
                                c.At = c.At + c.V1;
                                c.V0 = mem.ReadU16(c.At + 10394u);
                                c.V0 = c.S1 + c.V0;
                                mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                            }
                            // Both slot pointers advance in step with S3.
                            c.A3 = c.A3 + 4u;
                            c.A2 = c.A2 + 4u;
                            c.S0 = mem.ReadU32(c.S0);
                            c.S3 = c.S3 + 1u;
                        } while (c.S0 != 0u);
                    }
                }
            }
            // Restores the saved registers and frame on every path, including after
            // DestroyEntity_bo6.
            c.RA = mem.ReadU32(c.SP + 68u);
            c.S4 = mem.ReadU32(c.SP + 64u);
            c.S3 = mem.ReadU32(c.SP + 60u);
            c.S2 = mem.ReadU32(c.SP + 56u);
            c.S1 = mem.ReadU32(c.SP + 52u);
            c.S0 = mem.ReadU32(c.SP + 48u);
            c.SP = c.SP + 72u;
        }

        /// <summary>
        /// Entity update with three steps in the halfword at entity+44; the entity address is kept
        /// in S1. Step 0 obtains a list index with an argument derived from entity+48, seeds each
        /// record and sets step 1. Step 1 moves every record and sets step 2 once any record's
        /// halfword at 10 reaches 216. Step 2 destroys the entity. Except when step 0 fails, every
        /// path ends by writing 16 to the global halfword at 2149384192 + 5630.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO6_RicEntityCrashHydroStorm(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 16u, c.S0);
            // Derives the step-0 call argument from the halfword n at entity+48. Below 24 it is
            // 32; from 24 on it is 33 - 2*(n - 32) in 16-bit terms, so n = 24 gives 49, n = 30
            // gives 37 and n = 40 gives 17. The V0 computed here is overwritten before use.
            c.V1 = mem.ReadU16(c.S1 + 48u);
            c.V0 = (uint)(c.V1 < 24u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 - 32u;
                c.V0 = c.V0 << 1;
                c.V1 = 33u;
                c.V1 = c.V1 - c.V0;
            }
            else
            {
                c.V0 = c.V1 - 32u;
                c.V1 = 32u;
            }
            c.A0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            // Cleared only on the step-0 path that destroys the entity; every other path writes V0
            // to the global at the end.
            bool writeTimer = true;
            if (c.A0 == c.V0)
            {
                // Step 1: rebuilds the record address as base + 52 * index from entity+100 and
                // walks the chain through the link word at offset 0.
                c.V0 = mem.ReadU32(c.S1 + 100u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652u;
                c.S0 = c.V1 + c.V0;
                if (c.S0 != 0u)
                {
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // The signed halfword at 48 is each record's phase: 0 while it moves
                        // freely, and nonzero after it has crossed its threshold.
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 48u);
                        if (c.V0 == 0u)
                        {
                            // Phase 0: the halfwords inside the words at 40 and 44 are reset from
                            // 20/22, the words gain the increments at 24 and 28, and the new whole
                            // parts are copied back to 20/22.
                            c.V1 = mem.ReadU16(c.S0 + 22u);
                            c.V0 = mem.ReadU16(c.S0 + 20u);
                            c.A0 = mem.ReadU32(c.S0 + 24u);
                            c.A1 = mem.ReadU32(c.S0 + 28u);
                            mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
                            c.V1 = mem.ReadU32(c.S0 + 44u);
                            mem.WriteU16(c.S0 + 42u, (ushort)c.V0);
                            c.V0 = mem.ReadU32(c.S0 + 40u);
                            c.V1 = c.V1 + c.A1;
                            mem.WriteU32(c.S0 + 44u, c.V1);
                            c.V1 = mem.ReadU16(c.S0 + 46u);
                            c.V0 = c.V0 + c.A0;
                            mem.WriteU32(c.S0 + 40u, c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 42u);
                            mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
                            c.V1 = c.V1 << 16;
                            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            // Switches phase when the signed threshold at 36 (12..27 from step 0)
                            // is below the new value at 22. At that moment the offsets 8 - 20 and
                            // 10 - 22 are frozen into 12 and 14.
                            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 36u);
                            c.V1 = (uint)((int)c.V1 >> 16);
                            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 48u);
                                c.A0 = mem.ReadU16(c.S0 + 20u);
                                c.V1 = mem.ReadU16(c.S0 + 10u);
                                c.A1 = mem.ReadU16(c.S0 + 22u);
                                c.V0 = c.V0 + 1u;
                                mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 8u);
                                c.V1 = c.V1 - c.A1;
                                mem.WriteU16(c.S0 + 14u, (ushort)c.V1);
                                c.V0 = c.V0 - c.A0;
                                mem.WriteU16(c.S0 + 12u, (ushort)c.V0);
                            }
                        }
                        else
                        {
                            // Nonzero phase: the same integration on 40/44, after which the points
                            // at 8/10 are rebuilt as 20/22 plus the frozen offsets at 12/14, so
                            // they move rigidly with 20/22.
                            c.V0 = mem.ReadU16(c.S0 + 20u);
                            c.V1 = mem.ReadU16(c.S0 + 22u);
                            c.A0 = mem.ReadU32(c.S0 + 24u);
                            c.A1 = mem.ReadU32(c.S0 + 28u);
                            mem.WriteU16(c.S0 + 42u, (ushort)c.V0);
                            c.V0 = mem.ReadU32(c.S0 + 40u);
                            mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
                            c.V1 = mem.ReadU32(c.S0 + 44u);
                            c.V0 = c.V0 + c.A0;
                            c.V1 = c.V1 + c.A1;
                            mem.WriteU32(c.S0 + 40u, c.V0);
                            mem.WriteU32(c.S0 + 44u, c.V1);
                            c.V0 = mem.ReadU16(c.S0 + 46u);
                            c.V1 = mem.ReadU16(c.S0 + 42u);
                            c.A0 = mem.ReadU16(c.S0 + 14u);
                            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                            c.V0 = c.V0 + c.A0;
                            mem.WriteU16(c.S0 + 20u, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 20u);
                            c.A0 = mem.ReadU16(c.S0 + 12u);
                            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 10u);
                            c.V0 = c.V0 + c.A0;
                            // Once any record's signed halfword at 10 reaches 216, the entity's
                            // step becomes 2; the walk still finishes, and destruction happens on
                            // the next call.
                            c.V1 = (uint)((int)c.V1 < 216 ? 1 : 0);
                            mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                            if (c.V1 == 0u)
                            {
                                c.V0 = 2u;
                                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                            }
                        }
                        c.S0 = mem.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
                // Step 1 increments entity+124 each call without testing it; only the 216 check
                // above ends this step.
                c.V0 = mem.ReadU16(c.S1 + 124u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
                c.V0 = 16u;
            }
            else if (c.A0 == 0u)
            {
                // Step 0: calls the same routine pointer as the other entity (2147745792 - 14408),
                // but with A0 = 2 and the sign-extended value derived from entity+48 in A1. The
                // 16-bit sign-extended result goes to entity+100, and -1 destroys the entity.
                c.A0 = 2u;
                c.A1 = c.V1 << 16;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149330032u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = uint.MaxValue;
                mem.WriteU32(c.S1 + 100u, c.V0);
                if (c.V0 == c.V1)
                {
                    c.A0 = c.S1;
                    c.RA = 2149330060u;
                    DestroyEntity_bo6(c, m);
                    // Skips the final global write for an entity that has just been destroyed.
                    writeTimer = false;
                }
                else
                {
                    // Before InitializeEntity_bo6, halfword 176 is set to 16 and A0 points at
                    // 2149056512 + 1156. After it returns, fixed values are written to offsets 2,
                    // 6, 70, 71 and 20, so they take precedence over anything the call put there.
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 1156u;
                    c.V0 = 16u;
                    mem.WriteU16(c.S1 + 176u, (ushort)c.V0);
                    c.RA = 2149330088u;
                    InitializeEntity_bo6(c, m);
                    // The index is read back from entity+100 after InitializeEntity_bo6 returns
                    // instead of being kept in a register across the call.
                    c.V1 = mem.ReadU32(c.S1 + 100u);
                    c.V0 = 128u;
                    mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
                    c.V0 = 112u;
                    mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
                    c.V0 = 120u;
                    mem.WriteU8(c.S1 + 70u, (byte)c.V0);
                    mem.WriteU8(c.S1 + 71u, (byte)c.V0);
                    mem.WriteU16(c.S1 + 20u, (ushort)0);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    c.S0 = c.V0 + c.V1;
                    // ORs a fixed constant into the entity word at 52, keeping its other bits.
                    c.V0 = mem.ReadU32(c.S1 + 52u);
                    c.V1 = 276824064u;
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S1 + 52u, c.V0);
                    if (c.S0 != 0u)
                    {
                        // Seeds each record. V0 must hold 31 at the top of every pass because the
                        // first two byte stores use it, and it is reloaded at the bottom because
                        // rand and the later stores overwrite it.
                        c.V0 = 31u;
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            mem.WriteU8(c.S0 + 4u, (byte)c.V0);
                            mem.WriteU8(c.S0 + 5u, (byte)c.V0);
                            c.V0 = 48u;
                            mem.WriteU8(c.S0 + 6u, (byte)c.V0);
                            c.V0 = 63u;
                            mem.WriteU8(c.S0 + 16u, (byte)c.V0);
                            c.V0 = 80u;
                            mem.WriteU8(c.S0 + 17u, (byte)c.V0);
                            c.V0 = 127u;
                            mem.WriteU8(c.S0 + 18u, (byte)c.V0);
                            c.RA = 2149330224u;
                            SoTN_main.rand(c, m);
                            // Halfwords 8 and 20 start at r & 511 (0..511), and halfwords 10 and
                            // 22 at -(r & 15), which is 0 down to -15 as 16-bit values. The copies
                            // at 42 and 46 seed the whole parts of the words at 40 and 44 that
                            // step 1 integrates.
                            c.V0 = c.V0 & 511u;
                            mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            c.RA = 2149330240u;
                            SoTN_main.rand(c, m);
                            c.V0 = c.V0 & 15u;
                            c.V1 = mem.ReadU16(c.S0 + 20u);
                            c.V0 = 0u - c.V0;
                            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                            c.A1 = mem.ReadU16(c.S0 + 22u);
                            c.A0 = 2944u;
                            mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 42u, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 46u, (ushort)c.A1);
                            c.RA = 2149330280u;
                            // The word at 24 becomes 192 * rcos(2944), since (16c + 32c) << 2 is
                            // 192c, and the word at 28 becomes -192 * rsin(2944), since -16s times
                            // 3 shifted by 2 is -192s; the same angle is passed for every record.
                            SoTN_main.rcos(c, m);
                            c.A0 = 2944u;
                            c.V1 = c.V0 << 4;
                            c.V0 = c.V0 << 5;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            mem.WriteU32(c.S0 + 24u, c.V0);
                            c.RA = 2149330308u;
                            SoTN_main.rsin(c, m);
                            c.V0 = c.V0 << 4;
                            c.V0 = 0u - c.V0;
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 2;
                            mem.WriteU32(c.S0 + 28u, c.V1);
                            // Each record also gets phase 0, a threshold of 12..27 in halfword 36
                            // for the step-1 phase switch, halfword 38 set to the global at
                            // 2147942400 + 25340 plus or minus 2 by a random bit, and halfword 50
                            // = 49.
                            mem.WriteU16(c.S0 + 48u, (ushort)0);
                            c.RA = 2149330340u;
                            SoTN_main.rand(c, m);
                            c.V0 = c.V0 & 15u;
                            c.V0 = c.V0 + 12u;
                            mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                            c.RA = 2149330356u;
                            SoTN_main.rand(c, m);
                            c.V0 = c.V0 & 1u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = 2147942400u;
                                c.V0 = mem.ReadU16(c.V0 + 25340u);
                                c.V0 = c.V0 + 2u;
                            }
                            else
                            {
                                c.V0 = 2147942400u;
                                c.V0 = mem.ReadU16(c.V0 + 25340u);
                                c.V0 = c.V0 - 2u;
                            }
                            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                            c.V0 = 49u;
                            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            c.S0 = mem.ReadU32(c.S0);
                            c.V0 = 31u;
                        } while (c.S0 != 0u);
                    }
                    // When entity+48 is 1, calls the routine whose address is at 2147745792 -
                    // 14356 with A0 = 3.
                    c.V1 = mem.ReadU16(c.S1 + 48u);
                    c.V0 = 1u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14356u);
                        c.A0 = 3u;
                        c.RA = 2149330464u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    }
                    // Sets the counter at 124 to 352. When entity+48 is below 16 and a multiple of
                    // 4 (0, 4, 8 or 12), calls the routine at 2147745792 - 14372 with A0 = 2096.
                    c.V0 = mem.ReadU16(c.S1 + 48u);
                    c.V1 = 352u;
                    c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
                    mem.WriteU16(c.S1 + 124u, (ushort)c.V1);
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 3u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14372u);
                            c.A0 = 2096u;
                            c.RA = 2149330524u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    // Step 0 ends by switching to step 1.
                    c.V0 = 1u;
                    mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    c.V0 = 16u;
                }
            }
            else if (c.A0 == 2u)
            {
                // Step 2: when entity+48 is exactly 24, writes 1 to the global halfword at
                // 2149384192 + 5734, then destroys the entity.
                c.V0 = 24u;
                c.V1 = mem.ReadU16(c.S1 + 48u);
                if (c.V1 == c.V0)
                {
                    c.V0 = 1u;
                    c.At = 2149384192u;
                    mem.WriteU16(c.At + 5734u, (ushort)c.V0);
                }
                c.V0 = 1u;
                c.A0 = c.S1;
                c.RA = 2149330916u;
                DestroyEntity_bo6(c, m);
                c.V0 = 16u;
            }
            else
            {
                // Unhandled step values only perform the common global write.
                c.V0 = 16u;
            }
            // Every path that reaches this point leaves 16 in V0, so this writes 16 to the global
            // halfword at 2149384192 + 5630.
            if (writeTimer)
            {
                c.At = 2149384192u;
                mem.WriteU16(c.At + 5630u, (ushort)c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Advances the pointer stored at 2147942400 - 15492 to the address held at offset 0 of the
        /// record it points to, and prints the caller's text. It then waits for drawing and
        /// vertical blank, applies the draw settings at offset 4 and display settings at offset 96
        /// of the new record, and flushes the printed text.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO6_DebugShowWaitInfo(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // The pointer is swapped before anything else, so the PutDrawEnv and PutDispEnv calls
            // below use the record it links to.
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15492u);
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.V0 = mem.ReadU32(c.V0);
            c.At = 2147942400u;
            mem.WriteU32(c.At - 15492u, c.V0);
            c.RA = 2149330988u;
            // A0 and the other argument registers come straight from the caller, so this FntPrint
            // prints whatever the caller set up.
            SoTN_main.FntPrint(c, m);
            // Increments the counter at 2149384192 + 2172 and tests bit 2 of its old value. Calls
            // with old values 4–7, 12–15 and so on print the extra string, which gives four calls
            // on and four off.
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 2172u);
            c.V1 = c.V0 + 1u;
            c.V0 = c.V0 & 4u;
            c.At = 2149384192u;
            mem.WriteU32(c.At + 2172u, c.V1);
            if (c.V0 != 0u)
            {
                c.A0 = 2149187584u;
                c.A0 = c.A0 + 28360u;
                c.RA = 2149331040u;
                SoTN_main.FntPrint(c, m);
            }
            // DrawSync(0) waits for queued drawing to finish and VSync(0) for the next vertical
            // blank, so the new environments are applied between frames.
            c.A0 = 0u;
            c.RA = 2149331048u;
            SoTN_main.DrawSync(c, m);
            c.A0 = 0u;
            c.RA = 2149331056u;
            SoTN_main.VSync(c, m);
            // Re-reads the pointer, now the advanced one, before each environment call.
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 - 15492u);
            c.A0 = c.A0 + 4u;
            c.RA = 2149331072u;
            SoTN_main.PutDrawEnv(c, m);
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 - 15492u);
            c.A0 = c.A0 + 96u;
            c.RA = 2149331088u;
            SoTN_main.PutDispEnv(c, m);
            // FntFlush(-1) flushes the text printed above to the default print stream.
            c.A0 = uint.MaxValue;
            c.RA = 2149331096u;
            SoTN_main.FntFlush(c, m);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
