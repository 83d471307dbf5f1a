/*
 * Five routines that operate on entity records in emulated memory through CpuContext registers and
 * PSMemory reads and writes. Each one saves the callee-saved registers and RA it uses on an
 * emulated stack frame and restores them before returning. Arguments arrive in A0–A2 and results
 * leave in V0, following the MIPS register names. UnkCollisionFunc4_top moves an entity, probes
 * through a function pointer stored at 0x8003C7BC, adjusts the record whose address is stored at
 * 0x8006C3B8, and returns a packed byte. EntityIntenseExplosion_top and InitializeUnkEntity_top
 * set up a record while its halfword +0x2C is zero and otherwise step it until DestroyEntity_top
 * frees it. MakeEntityFromId_top fills a destination record from a source record and an id, and
 * MakeExplosions_top makes up to six records from the global one.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_top {
        /// <summary>
        /// Takes a direction in the low two bits of A0 and calls MoveEntity_top with A0 unchanged.
        /// It then moves the global record's halfword +6 (directions 0 and 1) or +2 (directions 2
        /// and 3) by 3 and probes through the routine at 0x8003C7BC, which fills a buffer at
        /// SP+0x10. A zero first result, or a set bit in a second probe's result, rewrites words
        /// +0/+4/+8/+0xC of that record and may change the direction. V0 returns the direction plus
        /// marker and flag bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc4_top(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // The 0x58-byte frame holds the probe buffer from SP+0x10 through SP+0x31 and the
            // saved registers from SP+0x38 through SP+0x53; later reads at SP+0x24, +0x28, +0x2C
            // and +0x30 are fields of that buffer.
            c.SP = c.SP - 0x00000058;
            mem.WriteU32(c.SP + 0x38, c.S0);
            // S0 keeps the incoming argument across MoveEntity_top; only its low two bits are used
            // afterwards.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x50, c.RA);
            mem.WriteU32(c.SP + 0x4C, c.S5);
            mem.WriteU32(c.SP + 0x48, c.S4);
            mem.WriteU32(c.SP + 0x44, c.S3);
            mem.WriteU32(c.SP + 0x40, c.S2);
            mem.WriteU32(c.SP + 0x3C, c.S1);
            // RA is loaded before every call so the callee sees a return address; the caller's own
            // RA was saved at SP+0x50 and is reloaded at the end.
            c.RA = 0x801B51B8;
            MoveEntity_top(c, m);
            // S2, S4 and S5 are the parts of the returned byte other than the direction in S0.
            // Each starts at zero and is set only by the branches below.
            c.S2 = 0x00000000;
            c.S4 = 0x00000000;
            c.S5 = 0x00000000;
            // S0 becomes the direction 0..3. V1 copies it for the four-way dispatch, which tests 1
            // first, then 0, 2 and 3.
            c.S0 = c.S0 & 0x00000003;
            c.V1 = c.S0 & 0x000000FF;
            c.V0 = 0x00000001;
            // tail selects the shared step after the branches, which moves one of words +8/+0xC of
            // the global record into the other and zeroes the source. Tails 1 and 7 copy the word
            // unchanged, while 3/4 and 9/10 copy it negated. Tails 3 and 9 re-read the source
            // word, and 4 and 10 reuse the value already in V0. Tail 0 skips this step.
            int tail = 0;
            if (c.V1 == c.V0) {
                // Direction 1. S1 will hold the probe's flag halfword and stays zero unless the
                // second probe runs, so after a zero first result every flag test at the end is
                // clear.
                c.S1 = 0x00000000;
                c.A2 = c.SP + 0x10;
                c.A3 = 0x00000000;
                // V0 is the record pointer stored at 0x8006C3B8 (0x80070000 + 0xFFFFC3B8 with
                // 32-bit wraparound). S3 is the address 0x8003C7BC of the word that holds the
                // probe routine, and it is kept for the second probe.
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8);
                c.S3 = 0x80040000;
                c.S3 = c.S3 + 0xFFFFC7BC;
                c.A1 = mem.ReadU16(c.V0 + 0x6);
                c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2);
                // Halfword +6 is lowered by 3 and stored back before probing, so the record keeps
                // the moved value whatever the probe returns.
                c.A1 = c.A1 - 0x3;
                mem.WriteU16(c.V0 + 0x6, (ushort)((ushort)(c.A1 & 0xFFFF)));
                // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword: a
                // stored 0xFFFE reaches the probe as 0xFFFFFFFE (-2).
                c.A1 = c.A1 << 16;
                c.V0 = mem.ReadU32(c.S3 + 0x0);
                c.A1 = (uint)(int)((int)c.A1 >> 16);
                c.RA = 0x801B5354;
                // The routine whose address sits at 0x8003C7BC gets A0 = signed halfword +2, A1 =
                // signed new +6, A2 = the buffer at SP+0x10 and A3 = 0. The first word it leaves
                // at SP+0x10 decides the branch.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 0x10);
                // Zero first result: S2 becomes 0x80 and word +0 is reduced by the old word +8.
                // The sign of word +8 then picks the new direction.
                if (c.V0 == 0) {
                    c.A2 = c.SP + 0x10;
                    c.A0 = 0x80070000;
                    c.A0 = mem.ReadU32(c.A0 + 0xFFFFC3B8);
                    c.S2 = 0x00000080;
                    c.V0 = mem.ReadU32(c.A0 + 0x0);
                    c.V1 = mem.ReadU32(c.A0 + 0x8);
                    c.A1 = mem.ReadU32(c.A0 + 0x8);
                    c.V0 = c.V0 - c.V1;
                    // If word +8 is zero or negative, it is negated and the direction becomes 2;
                    // if it is positive, it is kept and the direction becomes 3. Tail 3 then
                    // leaves +8 = 0 and +0xC = -|old +8|. Example: +8 = -5 gives +8 = 5, then +0xC
                    // = -5 and +8 = 0.
                    if ((int)c.A1 <= 0) {
                        mem.WriteU32(c.A0 + 0x0, c.V0);
                        c.S0 = 0x00000002;
                        c.V0 = 0x00000000 - c.A1;
                        mem.WriteU32(c.A0 + 0x8, c.V0);
                    }
                    else {
                        mem.WriteU32(c.A0 + 0x0, c.V0);
                        c.S0 = 0x00000003;
                    }
                    tail = 3;
                }
                else {
                    // Nonzero first result: S1 keeps the flag halfword from SP+0x10, and +6 is
                    // moved by the halfword at SP+0x30 modulo 0x10000. The probe then runs at that
                    // value plus 4. Example: +6 = 100 and SP+0x30 = 0xFFFE store 98, and the probe
                    // goes at 102.
                    c.A2 = c.SP + 0x10;
                    c.A3 = 0x00000000;
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8);
                    c.S1 = mem.ReadU16(c.SP + 0x10);
                    c.V1 = mem.ReadU16(c.SP + 0x30);
                    c.A1 = mem.ReadU16(c.V0 + 0x6);
                    c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2);
                    c.A1 = c.A1 + c.V1;
                    mem.WriteU16(c.V0 + 0x6, (ushort)((ushort)(c.A1 & 0xFFFF)));
                    c.A1 = c.A1 + 0x4;
                    c.A1 = c.A1 << 16;
                    c.V0 = mem.ReadU32(c.S3 + 0x0);
                    c.A1 = (uint)(int)((int)c.A1 >> 16);
                    c.RA = 0x801B53A0;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 0x10);
                    // For directions 0 and 1 only bit 1 of the second result counts; directions 2
                    // and 3 test bit 0 instead.
                    c.V0 = c.V0 & 0x00000002;
                    // With the bit clear, V0 is primed with the 0x8000 flag test, tail stays 0 and
                    // S2 stays 0, so words +8 and +0xC keep their values.
                    if (c.V0 == 0) {
                        c.V0 = c.S1 & 0x00008000;
                    }
                    else {
                        c.V0 = c.S1 & 0x00008000;
                        c.V1 = 0x80070000;
                        c.V1 = mem.ReadU32(c.V1 + 0xFFFFC3B8);
                        c.V0 = mem.ReadU32(c.V1 + 0x8);
                        // A second-probe hit sets S2 = 0x40. A word +8 that is zero or negative is
                        // negated and the direction becomes 3; otherwise the direction becomes 2.
                        // Tail 1 then sets +0xC to |old +8| and clears +8.
                        if ((int)c.V0 <= 0) {
                            c.S2 = 0x00000040;
                            c.S0 = 0x00000003;
                            c.V0 = 0x00000000 - c.V0;
                            mem.WriteU32(c.V1 + 0x8, c.V0);
                        }
                        else {
                            c.S2 = 0x00000040;
                            c.S0 = 0x00000002;
                        }
                        tail = 1;
                    }
                }
            }
            else {
                // Directions 0, 2 and 3 are handled here. S1 is cleared for the same reason as in
                // direction 1.
                c.S1 = 0x00000000;
                c.V0 = (uint)((int)c.V1 < (int)0x00000002 ? 1 : 0);
                if (c.V0 != 0) {
                    // Direction 0 mirrors direction 1 with +3 instead of -3, the adjustment
                    // halfword at SP+0x28 and a probe at the adjusted value minus 4. The tails are
                    // swapped: +0xC ends as |old +8| after a zero first result and as -|old +8|
                    // after a second-probe hit.
                    if (c.V1 == 0) {
                        c.A2 = c.SP + 0x10;
                        c.A3 = 0x00000000;
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8);
                        c.S3 = 0x80040000;
                        c.S3 = c.S3 + 0xFFFFC7BC;
                        c.A1 = mem.ReadU16(c.V0 + 0x6);
                        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2);
                        c.A1 = c.A1 + 0x3;
                        mem.WriteU16(c.V0 + 0x6, (ushort)((ushort)(c.A1 & 0xFFFF)));
                        c.A1 = c.A1 << 16;
                        c.V0 = mem.ReadU32(c.S3 + 0x0);
                        c.A1 = (uint)(int)((int)c.A1 >> 16);
                        c.RA = 0x801B5248;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 0x10);
                        if (c.V0 == 0) {
                            c.A2 = c.SP + 0x10;
                            c.A0 = 0x80070000;
                            c.A0 = mem.ReadU32(c.A0 + 0xFFFFC3B8);
                            c.S2 = 0x00000080;
                            c.V0 = mem.ReadU32(c.A0 + 0x0);
                            c.V1 = mem.ReadU32(c.A0 + 0x8);
                            c.A1 = mem.ReadU32(c.A0 + 0x8);
                            c.V0 = c.V0 - c.V1;
                            if ((int)c.A1 <= 0) {
                                mem.WriteU32(c.A0 + 0x0, c.V0);
                                c.S0 = 0x00000002;
                                c.V0 = 0x00000000 - c.A1;
                                mem.WriteU32(c.A0 + 0x8, c.V0);
                            }
                            else {
                                mem.WriteU32(c.A0 + 0x0, c.V0);
                                c.S0 = 0x00000003;
                            }
                            tail = 1;
                        }
                        else {
                            c.A2 = c.SP + 0x10;
                            c.A3 = 0x00000000;
                            c.V0 = 0x80070000;
                            c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8);
                            c.S1 = mem.ReadU16(c.SP + 0x10);
                            c.V1 = mem.ReadU16(c.SP + 0x28);
                            c.A1 = mem.ReadU16(c.V0 + 0x6);
                            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2);
                            c.A1 = c.A1 + c.V1;
                            mem.WriteU16(c.V0 + 0x6, (ushort)((ushort)(c.A1 & 0xFFFF)));
                            c.A1 = c.A1 - 0x4;
                            c.A1 = c.A1 << 16;
                            c.V0 = mem.ReadU32(c.S3 + 0x0);
                            c.A1 = (uint)(int)((int)c.A1 >> 16);
                            c.RA = 0x801B5294;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU32(c.SP + 0x10);
                            c.V0 = c.V0 & 0x00000002;
                            if (c.V0 == 0) {
                                c.V0 = c.S1 & 0x00008000;
                            }
                            else {
                                c.V0 = c.S1 & 0x00008000;
                                c.V1 = 0x80070000;
                                c.V1 = mem.ReadU32(c.V1 + 0xFFFFC3B8);
                                c.V0 = mem.ReadU32(c.V1 + 0x8);
                                // Tail 3 re-reads +8 after the negation, while tail 4 reuses V0,
                                // which still holds the positive +8 read here. Both give +0xC =
                                // -|old +8|.
                                if ((int)c.V0 <= 0) {
                                    c.S2 = 0x00000040;
                                    c.S0 = 0x00000003;
                                    c.V0 = 0x00000000 - c.V0;
                                    mem.WriteU32(c.V1 + 0x8, c.V0);
                                    tail = 3;
                                }
                                else {
                                    c.S2 = 0x00000040;
                                    c.S0 = 0x00000002;
                                    tail = 4;
                                }
                            }
                        }
                    }
                    else {
                        c.A2 = c.SP + 0x10;
                        c.V0 = c.S1 & 0x00008000;
                    }
                }
                else {
                    c.V0 = 0x00000002;
                    // Direction 2 uses the same scheme on halfword +2, passed in A0 with +6 in A1,
                    // and on the word pair +4/+0xC. Word +4 is reduced by the old +0xC and the
                    // direction becomes 0 (for +0xC ≤ 0, after negating it) or 1. On the
                    // first-probe path, tail 7 puts |old +0xC| into +8.
                    if (c.V1 == c.V0) {
                        c.V0 = 0x00000003;
                        c.A2 = c.SP + 0x10;
                        c.A3 = 0x00000000;
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8);
                        c.S3 = 0x80040000;
                        c.S3 = c.S3 + 0xFFFFC7BC;
                        c.A0 = mem.ReadU16(c.V0 + 0x2);
                        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x6);
                        c.A0 = c.A0 + 0x3;
                        mem.WriteU16(c.V0 + 0x2, (ushort)((ushort)(c.A0 & 0xFFFF)));
                        c.A0 = c.A0 << 16;
                        c.V0 = mem.ReadU32(c.S3 + 0x0);
                        c.A0 = (uint)(int)((int)c.A0 >> 16);
                        c.RA = 0x801B5494;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 0x10);
                        if (c.V0 == 0) {
                            c.A2 = c.SP + 0x10;
                            c.A0 = 0x80070000;
                            c.A0 = mem.ReadU32(c.A0 + 0xFFFFC3B8);
                            c.S2 = 0x00000080;
                            c.V0 = mem.ReadU32(c.A0 + 0x4);
                            c.V1 = mem.ReadU32(c.A0 + 0xC);
                            c.A1 = mem.ReadU32(c.A0 + 0xC);
                            c.V0 = c.V0 - c.V1;
                            if ((int)c.A1 <= 0) {
                                mem.WriteU32(c.A0 + 0x4, c.V0);
                                c.S0 = 0x00000000;
                                c.V0 = 0x00000000 - c.A1;
                                mem.WriteU32(c.A0 + 0xC, c.V0);
                            }
                            else {
                                mem.WriteU32(c.A0 + 0x4, c.V0);
                                c.S0 = 0x00000001;
                            }
                            tail = 7;
                        }
                        else {
                            c.A2 = c.SP + 0x10;
                            c.A3 = 0x00000000;
                            c.V0 = 0x80070000;
                            c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8);
                            c.S1 = mem.ReadU16(c.SP + 0x10);
                            // The second probe adds the halfword at SP+0x24 to +2 and probes at
                            // the result minus 4. A set bit 0 sends the record through tail 9 or
                            // 10, which leave +8 = -|old +0xC|.
                            c.V1 = mem.ReadU16(c.SP + 0x24);
                            c.A0 = mem.ReadU16(c.V0 + 0x2);
                            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x6);
                            c.A0 = c.A0 + c.V1;
                            mem.WriteU16(c.V0 + 0x2, (ushort)((ushort)(c.A0 & 0xFFFF)));
                            c.A0 = c.A0 - 0x4;
                            c.A0 = c.A0 << 16;
                            c.V0 = mem.ReadU32(c.S3 + 0x0);
                            c.A0 = (uint)(int)((int)c.A0 >> 16);
                            c.RA = 0x801B54E0;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU32(c.SP + 0x10);
                            c.V0 = c.V0 & 0x00000001;
                            if (c.V0 == 0) {
                                c.V0 = c.S1 & 0x00008000;
                            }
                            else {
                                c.V0 = c.S1 & 0x00008000;
                                c.V1 = 0x80070000;
                                c.V1 = mem.ReadU32(c.V1 + 0xFFFFC3B8);
                                c.V0 = mem.ReadU32(c.V1 + 0xC);
                                if ((int)c.V0 <= 0) {
                                    c.S2 = 0x00000040;
                                    c.S0 = 0x00000001;
                                    c.V0 = 0x00000000 - c.V0;
                                    mem.WriteU32(c.V1 + 0xC, c.V0);
                                    tail = 9;
                                }
                                else {
                                    c.S2 = 0x00000040;
                                    c.S0 = 0x00000000;
                                    tail = 10;
                                }
                            }
                        }
                    }
                    else {
                        c.V0 = 0x00000003;
                        // Direction 3 subtracts 3 from +2, adjusts by the halfword at SP+0x2C and
                        // probes at that value plus 4. Its first-probe tail is 9 (+8 = -|old
                        // +0xC|) and its second-probe tail is 7 (+8 = |old +0xC|).
                        if (c.V1 == c.V0) {
                            c.A2 = c.SP + 0x10;
                            c.A3 = 0x00000000;
                            c.V0 = 0x80070000;
                            c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8);
                            c.S3 = 0x80040000;
                            c.S3 = c.S3 + 0xFFFFC7BC;
                            c.A0 = mem.ReadU16(c.V0 + 0x2);
                            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x6);
                            c.A0 = c.A0 - 0x3;
                            mem.WriteU16(c.V0 + 0x2, (ushort)((ushort)(c.A0 & 0xFFFF)));
                            c.A0 = c.A0 << 16;
                            c.V0 = mem.ReadU32(c.S3 + 0x0);
                            c.A0 = (uint)(int)((int)c.A0 >> 16);
                            c.RA = 0x801B559C;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU32(c.SP + 0x10);
                            if (c.V0 == 0) {
                                c.A2 = c.SP + 0x10;
                                c.A0 = 0x80070000;
                                c.A0 = mem.ReadU32(c.A0 + 0xFFFFC3B8);
                                c.S2 = 0x00000080;
                                c.V0 = mem.ReadU32(c.A0 + 0x4);
                                c.V1 = mem.ReadU32(c.A0 + 0xC);
                                c.A1 = mem.ReadU32(c.A0 + 0xC);
                                c.V0 = c.V0 - c.V1;
                                if ((int)c.A1 <= 0) {
                                    mem.WriteU32(c.A0 + 0x4, c.V0);
                                    c.S0 = 0x00000000;
                                    c.V0 = 0x00000000 - c.A1;
                                    mem.WriteU32(c.A0 + 0xC, c.V0);
                                }
                                else {
                                    mem.WriteU32(c.A0 + 0x4, c.V0);
                                    c.S0 = 0x00000001;
                                }
                                tail = 9;
                            }
                            else {
                                c.A2 = c.SP + 0x10;
                                c.A3 = 0x00000000;
                                c.V0 = 0x80070000;
                                c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8);
                                c.S1 = mem.ReadU16(c.SP + 0x10);
                                c.V1 = mem.ReadU16(c.SP + 0x2C);
                                c.A0 = mem.ReadU16(c.V0 + 0x2);
                                c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x6);
                                c.A0 = c.A0 + c.V1;
                                mem.WriteU16(c.V0 + 0x2, (ushort)((ushort)(c.A0 & 0xFFFF)));
                                c.A0 = c.A0 + 0x4;
                                c.A0 = c.A0 << 16;
                                c.V0 = mem.ReadU32(c.S3 + 0x0);
                                c.A0 = (uint)(int)((int)c.A0 >> 16);
                                c.RA = 0x801B55E8;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = mem.ReadU32(c.SP + 0x10);
                                c.V0 = c.V0 & 0x00000001;
                                if (c.V0 == 0) {
                                    c.V0 = c.S1 & 0x00008000;
                                }
                                else {
                                    c.V0 = c.S1 & 0x00008000;
                                    c.V1 = 0x80070000;
                                    c.V1 = mem.ReadU32(c.V1 + 0xFFFFC3B8);
                                    c.V0 = mem.ReadU32(c.V1 + 0xC);
                                    if ((int)c.V0 <= 0) {
                                        c.S2 = 0x00000040;
                                        c.S0 = 0x00000001;
                                        c.V0 = 0x00000000 - c.V0;
                                        mem.WriteU32(c.V1 + 0xC, c.V0);
                                    }
                                    else {
                                        c.S2 = 0x00000040;
                                        c.S0 = 0x00000000;
                                    }
                                    tail = 7;
                                }
                            }
                        }
                        else {
                            c.A2 = c.SP + 0x10;
                            c.V0 = c.S1 & 0x00008000;
                        }
                    }
                }
            }
            // Tails 1, 3, 7 and 9 reload the record pointer from 0x8006C3B8. Tails 4 and 10 rely
            // on V1 still holding the pointer and V0 the unmodified source word from their branch.
            if (tail == 1) {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8);
                c.V1 = mem.ReadU32(c.V0 + 0x8);
                mem.WriteU32(c.V0 + 0x8, 0x00000000);
                mem.WriteU32(c.V0 + 0xC, c.V1);
            }
            else if (tail == 3 || tail == 4) {
                if (tail == 3) {
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 + 0xFFFFC3B8);
                    c.V0 = mem.ReadU32(c.V1 + 0x8);
                }
                mem.WriteU32(c.V1 + 0x8, 0x00000000);
                c.V0 = 0x00000000 - c.V0;
                mem.WriteU32(c.V1 + 0xC, c.V0);
            }
            else if (tail == 7) {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8);
                c.V1 = mem.ReadU32(c.V0 + 0xC);
                mem.WriteU32(c.V0 + 0xC, 0x00000000);
                mem.WriteU32(c.V0 + 0x8, c.V1);
            }
            else if (tail == 9 || tail == 10) {
                if (tail == 9) {
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 + 0xFFFFC3B8);
                    c.V0 = mem.ReadU32(c.V1 + 0xC);
                }
                mem.WriteU32(c.V1 + 0xC, 0x00000000);
                c.V0 = 0x00000000 - c.V0;
                mem.WriteU32(c.V1 + 0x8, c.V0);
            }
            // Every tail overwrote V0, so the 0x8000 test is redone. Branches that left tail at 0
            // already put S1 & 0x8000 in V0.
            if (tail != 0) {
                c.V0 = c.S1 & 0x00008000;
            }
            // The chain sets S4 from bits 0x8000 (4), 0x1000 (8) and 0x2000 (0xC), and S5 from
            // 0x0800 (0x20) and 0x4000 (0x10). Later tests overwrite earlier ones, so with 0x8000
            // and 0x2000 both set, S4 ends as 0xC. Each branch computes the next test into V0
            // before the next decision.
            if (c.V0 == 0) {
                c.V0 = c.S1 & 0x00001000;
            }
            else {
                c.V0 = c.S1 & 0x00001000;
                c.S4 = 0x00000004;
            }
            if (c.V0 == 0) {
                c.V0 = c.S1 & 0x00002000;
            }
            else {
                c.V0 = c.S1 & 0x00002000;
                c.S4 = 0x00000008;
            }
            if (c.V0 == 0) {
                c.V0 = c.S1 & 0x00000800;
            }
            else {
                c.V0 = c.S1 & 0x00000800;
                c.S4 = 0x0000000C;
            }
            if (c.V0 == 0) {
                c.V0 = c.S1 & 0x00004000;
            }
            else {
                c.V0 = c.S1 & 0x00004000;
                c.S5 = 0x00000020;
            }
            if (c.V0 == 0) {
                c.V0 = c.S0 + c.S2;
            }
            else {
                c.V0 = c.S0 + c.S2;
                c.S5 = 0x00000010;
            }
            // S0 (0..3), S4 (0, 4, 8, 0xC), S5 (0, 0x10, 0x20) and S2 (0, 0x40, 0x80) occupy
            // separate bits, so the sum equals their OR. Example: direction 2 after a second-probe
            // hit with flags 0x1000|0x4000 gives 2 + 0x40 + 8 + 0x10 = 0x5A, returned in V0 masked
            // to a byte.
            c.V0 = c.S4 + c.V0;
            c.S0 = c.S5 + c.V0;
            c.V0 = c.S0 & 0x000000FF;
            // RA and the callee-saved registers come back from the slots they were saved in, and
            // SP is released last. V0 keeps the result.
            c.RA = mem.ReadU32(c.SP + 0x50);
            c.S5 = mem.ReadU32(c.SP + 0x4C);
            c.S4 = mem.ReadU32(c.SP + 0x48);
            c.S3 = mem.ReadU32(c.SP + 0x44);
            c.S2 = mem.ReadU32(c.SP + 0x40);
            c.S1 = mem.ReadU32(c.SP + 0x3C);
            c.S0 = mem.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x58;
        }
        /// <summary>
        /// Takes the record in A0, kept in S0. While halfword +0x2C is zero, it calls
        /// InitializeEntity_top with A0 = 0x801809AC and sets +0x16, +0x18, +0x54, +0x56 and +0x24;
        /// this method does not change +0x2C itself. Otherwise it advances a counter at +0x52,
        /// lowers word +4 by 0x4000 and frees the record once the counter reaches 0x25.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIntenseExplosion_top(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 0x00000018;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            if (c.V0 == 0) {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x9AC;
                c.RA = 0x801B5740;
                InitializeEntity_top(c, m);
                c.V0 = 0x00008170;
                mem.WriteU16(c.S0 + 0x16, (ushort)((ushort)(c.V0 & 0xFFFF)));
                c.V0 = 0x00000005;
                mem.WriteU16(c.S0 + 0x54, (ushort)((ushort)(c.V0 & 0xFFFF)));
                c.V0 = 0x00000001;
                mem.WriteU16(c.S0 + 0x56, (ushort)((ushort)(c.V0 & 0xFFFF)));
                c.V0 = mem.ReadU16(c.S0 + 0x30);
                c.V1 = 0x00000030;
                c.V0 = c.V0 & 0x000000F0;
                // Any bit of 0xF0 in halfword +0x30 replaces the defaults 0x8170 and 0x30 with
                // 0x8195 and 0x10. Byte +0x18 is written with 0x30 in both branches first and then
                // overwritten in the second.
                if (c.V0 == 0) {
                    mem.WriteU8(c.S0 + 0x18, (byte)(c.V1 & 0xFF));
                }
                else {
                    mem.WriteU8(c.S0 + 0x18, (byte)(c.V1 & 0xFF));
                    c.V0 = 0x00008195;
                    mem.WriteU16(c.S0 + 0x16, (ushort)((ushort)(c.V0 & 0xFFFF)));
                    c.V0 = 0x00000010;
                    mem.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFF));
                }
                c.V0 = mem.ReadU16(c.S0 + 0x30);
                c.V0 = c.V0 & 0x0000FF00;
                // A nonzero high byte of +0x30 replaces +0x24 with that byte, and +0x24 then gains
                // 8 in every case. Example: 0x0500 yields 5 + 8 = 13, while a zero high byte adds
                // 8 to the existing value.
                if (c.V0 == 0) {
                    c.V0 = c.V0 >> 8;
                }
                else {
                    c.V0 = c.V0 >> 8;
                    mem.WriteU16(c.S0 + 0x24, (ushort)((ushort)(c.V0 & 0xFFFF)));
                }
                c.V0 = mem.ReadU16(c.S0 + 0x24);
                c.V0 = c.V0 + 0x8;
                mem.WriteU16(c.S0 + 0x24, (ushort)((ushort)(c.V0 & 0xFFFF)));
            }
            else {
                // Each later call increments +0x52 and subtracts 0x4000 from word +4 with 32-bit
                // wraparound.
                c.V0 = mem.ReadU16(c.S0 + 0x52);
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.S0 + 0x52, (ushort)((ushort)(c.V0 & 0xFFFF)));
                c.V0 = mem.ReadU32(c.S0 + 0x4);
                c.V1 = mem.ReadU16(c.S0 + 0x52);
                c.V0 = c.V0 - 0x4000;
                c.V1 = c.V1 & 0x00000001;
                // Halfword +0x56 advances only when the new counter is even, so counts 2, 4, 6 and
                // so on raise it, once every second call.
                if (c.V1 != 0) {
                    mem.WriteU32(c.S0 + 0x4, c.V0);
                }
                else {
                    mem.WriteU32(c.S0 + 0x4, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 0x56);
                    c.V0 = c.V0 + 0x1;
                    mem.WriteU16(c.S0 + 0x56, (ushort)((ushort)(c.V0 & 0xFFFF)));
                }
                // The counter is compared as a signed 16-bit value, and DestroyEntity_top frees
                // the record on the call that brings it to 37 (0x25).
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x52);
                c.V0 = (uint)((int)c.V0 < (int)0x00000025 ? 1 : 0);
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                    c.RA = 0x801B57FC;
                    DestroyEntity_top(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }
        /// <summary>
        /// Sets up the record in A0 on the call where +0x2C is zero and increments +0x2C itself, so
        /// the next call takes the update path. That path moves and animates the record with the
        /// table at 0x80181804 and destroys it once AnimateEntity_top returns zero in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeUnkEntity_top(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 0x00000018;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            if (c.V0 == 0) {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x9AC;
                c.RA = 0x801B5840;
                InitializeEntity_top(c, m);
                c.V0 = 0x000000F0;
                mem.WriteU8(c.S0 + 0x6C, (byte)(c.V0 & 0xFF));
                c.V0 = 0x000001A0;
                mem.WriteU16(c.S0 + 0x1A, (ushort)((ushort)(c.V0 & 0xFFFF)));
                mem.WriteU16(c.S0 + 0x1C, (ushort)((ushort)(c.V0 & 0xFFFF)));
                c.V0 = 0x00000008;
                mem.WriteU16(c.S0 + 0x54, (ushort)((ushort)(c.V0 & 0xFFFF)));
                c.V0 = 0x00000001;
                mem.WriteU16(c.S0 + 0x56, (ushort)((ushort)(c.V0 & 0xFFFF)));
                // +0x24 always gains 0x10. +0x16 takes halfword +0x30 when it is nonzero and
                // 0x8160 otherwise.
                c.V0 = mem.ReadU16(c.S0 + 0x24);
                c.V1 = mem.ReadU16(c.S0 + 0x30);
                c.V0 = c.V0 + 0x10;
                if (c.V1 == 0) {
                    mem.WriteU16(c.S0 + 0x24, (ushort)((ushort)(c.V0 & 0xFFFF)));
                    c.V0 = 0x00008160;
                    mem.WriteU16(c.S0 + 0x16, (ushort)((ushort)(c.V0 & 0xFFFF)));
                }
                else {
                    mem.WriteU16(c.S0 + 0x24, (ushort)((ushort)(c.V0 & 0xFFFF)));
                    c.V0 = mem.ReadU16(c.S0 + 0x30);
                    mem.WriteU16(c.S0 + 0x16, (ushort)((ushort)(c.V0 & 0xFFFF)));
                }
                // This increment is what moves the record out of the setup branch on the next
                // call.
                c.V0 = mem.ReadU16(c.S0 + 0x2C);
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.S0 + 0x2C, (ushort)((ushort)(c.V0 & 0xFFFF)));
            }
            else {
                // MoveEntity_top is called with A0 still holding the record, since A0 is not
                // changed on this path. AnimateEntity_top then gets the table address in A0 and
                // the record in A1.
                c.RA = 0x801B58A8;
                MoveEntity_top(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1804;
                c.A1 = c.S0;
                c.RA = 0x801B58B8;
                AnimateEntity_top(c, m);
                // V0 is AnimateEntity_top's return value; zero frees the record through
                // DestroyEntity_top.
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                    c.RA = 0x801B58C8;
                    DestroyEntity_top(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }
        /// <summary>
        /// A0 is an id, A1 the source record and A2 the destination. The destination is passed to
        /// DestroyEntity_top first, so every field written afterwards comes after that call. The id
        /// goes to +0x26 and selects a word from the table at 0x801808E4, and several halfwords are
        /// copied from the source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeEntityFromId_top(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 0x00000020;
            mem.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A2;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x1C, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801B5904;
            DestroyEntity_top(c, m);
            mem.WriteU16(c.S1 + 0x26, (ushort)((ushort)(c.S0 & 0xFFFF)));
            c.S0 = c.S0 & 0x0000FFFF;
            // The id is masked to 16 bits and scaled by 4 to index a table of 32-bit words.
            // Example: id 3 reads the word at 0x801808E4 + 12 = 0x801808F0 into +0x28.
            c.S0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU32(c.At + 0x8E4);
            mem.WriteU32(c.S1 + 0x28, c.V0);
            // Halfwords +2, +6, +0x5A, +0x24 and +0x54 are copied from source to destination. The
            // constant 0xCD002000 is built between these copies and written as word +0x34.
            c.V0 = mem.ReadU16(c.S2 + 0x2);
            mem.WriteU16(c.S1 + 0x2, (ushort)((ushort)(c.V0 & 0xFFFF)));
            c.V0 = mem.ReadU16(c.S2 + 0x6);
            mem.WriteU16(c.S1 + 0x6, (ushort)((ushort)(c.V0 & 0xFFFF)));
            c.V0 = mem.ReadU16(c.S2 + 0x5A);
            mem.WriteU16(c.S1 + 0x5A, (ushort)((ushort)(c.V0 & 0xFFFF)));
            c.V0 = mem.ReadU16(c.S2 + 0x24);
            c.V1 = 0xCD000000;
            mem.WriteU16(c.S1 + 0x24, (ushort)((ushort)(c.V0 & 0xFFFF)));
            c.V0 = mem.ReadU16(c.S2 + 0x54);
            c.V1 = c.V1 | 0x00002000;
            mem.WriteU32(c.S1 + 0x34, c.V1);
            mem.WriteU16(c.S1 + 0x54, (ushort)((ushort)(c.V0 & 0xFFFF)));
            c.V1 = mem.ReadU16(c.S2 + 0x16);
            // If bit 0x8000 of the source's +0x16 is set, the destination's +0x16 comes from the
            // source's +0x6A; otherwise it comes from the source's +0x16.
            c.V0 = c.V1 & 0x00008000;
            if (c.V0 == 0) {
                mem.WriteU16(c.S1 + 0x16, (ushort)((ushort)(c.V1 & 0xFFFF)));
            }
            else {
                c.V0 = mem.ReadU16(c.S2 + 0x6A);
                mem.WriteU16(c.S1 + 0x16, (ushort)((ushort)(c.V0 & 0xFFFF)));
            }
            c.RA = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }
        /// <summary>
        /// Draws two random values once, then tries six allocations with A0 = 0x8007D858 and A1 =
        /// A0 + 0x1780. Each success is filled by CreateEntityFromEntity_top from the record at
        /// 0x8006C3B8 with A0 = 2, then given a countdown byte, a shared halfword and a shared
        /// byte. Failed allocations are skipped but still count towards the six passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeExplosions_top(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 0x00000030;
            mem.WriteU32(c.SP + 0x28, c.RA);
            mem.WriteU32(c.SP + 0x24, c.S5);
            mem.WriteU32(c.SP + 0x20, c.S4);
            mem.WriteU32(c.SP + 0x1C, c.S3);
            mem.WriteU32(c.SP + 0x18, c.S2);
            mem.WriteU32(c.SP + 0x14, c.S1);
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.RA = 0x801B59C8;
            Random_top(c, m);
            // S4 = Random & 3 (0..3) is written to byte +0x84 of every record made in this call.
            c.S4 = c.V0 & 0x00000003;
            c.RA = 0x801B59D0;
            Random_top(c, m);
            // S3 = (Random & 0xF) * 0x100 - 0x800, which ranges from -0x800 to 0x700 in steps of
            // 0x100. Example: 0xA gives 0xA00 - 0x800 = 0x200, stored as halfword +0x80 in each
            // record.
            c.V0 = c.V0 & 0x0000000F;
            c.V0 = c.V0 << 8;
            c.S3 = c.V0 - 0x00000800;
            c.S1 = 0x00000000;
            // S2 = 0x80080000 + 0xFFFFD858 = 0x8007D858 with wraparound. S5 = 6 is the base of the
            // countdown byte.
            c.S2 = 0x80080000;
            c.S2 = c.S2 + 0xFFFFD858;
            c.S5 = 0x00000006;
            c.A0 = c.S2;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = c.S2 + 0x1780;
                c.RA = 0x801B59F8;
                AllocEntity_top(c, m);
                c.S0 = c.V0;
                // A zero V0 means no record was allocated, and that pass is skipped. A0 = 2 is
                // loaded in both branches because it is CreateEntityFromEntity_top's first
                // argument.
                if (c.S0 == 0) {
                    c.A0 = 0x00000002;
                }
                else {
                    c.A0 = 0x00000002;
                    c.A1 = 0x80070000;
                    c.A1 = mem.ReadU32(c.A1 + 0xFFFFC3B8);
                    c.A2 = c.S0;
                    c.RA = 0x801B5A14;
                    CreateEntityFromEntity_top(c, m);
                    // Byte +0x85 gets 6 - i, so passes 0 to 5 write 6, 5, 4, 3, 2 and 1. A failed
                    // allocation leaves its number unused.
                    c.V0 = c.S5 - c.S1;
                    mem.WriteU8(c.S0 + 0x85, (byte)(c.V0 & 0xFF));
                    mem.WriteU16(c.S0 + 0x80, (ushort)((ushort)(c.S3 & 0xFFFF)));
                    mem.WriteU8(c.S0 + 0x84, (byte)(c.S4 & 0xFF));
                }
                c.S1 = c.S1 + 0x00000001;
                c.V0 = (uint)((int)c.S1 < (int)0x00000006 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                // A0 is reloaded with the range start for each pass because the calls in the loop
                // body may change it.
                c.A0 = c.S2;
            }
            c.A0 = c.S2;
            c.RA = mem.ReadU32(c.SP + 0x28);
            c.S5 = mem.ReadU32(c.SP + 0x24);
            c.S4 = mem.ReadU32(c.SP + 0x20);
            c.S3 = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x30;
        }
    }
}
