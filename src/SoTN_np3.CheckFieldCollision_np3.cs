/*
 * Entity handlers that work on a CpuContext register file and PSMemory, taking arguments in A0–A3
 * and leaving results in V0; most of them act on the entity whose pointer is read from 0x80070000
 * - 0x3C48. Most public methods reserve a stack frame, save RA and the S registers they use, and
 * restore them before returning, so callers get S registers and SP back unchanged. Collision
 * checks call a probe routine whose address is read from 0x80040000 - 0x3844, and it fills a
 * result buffer at SP+0x10. Movement handlers adjust the entity's halfword position fields at +2
 * and +6 and its word fields at +8 and +0xC. Pickup handlers add to capped counters and then
 * destroy the current entity, while a separate solver pushes the block at 0x800733D8 and repeats
 * each push into globals at 0x8009748A or 0x8009748E.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_np3 {
    /// <summary>
    /// Walks a list of halfword step pairs at A0, A1 pairs long, and probes each accumulated point
    /// around the current entity until the probe reports bit 0x2; on a hit it shifts the entity's
    /// +2 halfword by an extent from the probe buffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckFieldCollision_np3(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(m);
        // The count is kept in V0 because A1 is reused on the next lines for the entity pointer.
        c.V0 = c.A1;
        c.A1 = 0x8007_0000;
        c.A1 = mem.ReadU32(c.A1 - 0x3C48);
        c.SP -= 0x58;
        mem.WriteU32(c.SP + 0x50, c.RA);
        mem.WriteU32(c.SP + 0x4C, c.S5);
        mem.WriteU32(c.SP + 0x48, c.S4);
        mem.WriteU32(c.SP + 0x44, c.S3);
        mem.WriteU32(c.SP + 0x40, c.S2);
        mem.WriteU32(c.SP + 0x3C, c.S1);
        mem.WriteU32(c.SP + 0x38, c.S0);
        // The sign of the entity's +8 word sets the step direction; when it is zero the loop is
        // skipped and the method only restores registers.
        c.S3 = mem.ReadU32(c.A1 + 8);
        c.S0 = c.A0;
        if (c.S3 != 0) {
            // The count is sign-extended from 16 bits, so 0xFFFF becomes -1, and any count of zero
            // or below probes nothing.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // S1 and S4 start at the entity's +2 and +6 halfwords and accumulate, so each list
            // pair is relative to the previous probe point; for entity (100,50), pairs (4,2),(4,2)
            // and a non-negative +8 word, the probes go to (96,52) and then (92,54).
            c.S1 = mem.ReadU16(c.A1 + 2);
            c.S4 = mem.ReadU16(c.A1 + 6);
            c.S2 = 0;
            if ((int)c.V0 > 0) {
                c.S5 = c.V0;
                do {
                    // Interrupts are polled once per iteration, before that iteration's probe
                    // call.
                    Interrupts.Poll(c, m);
                    if ((int)c.S3 < 0) {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.S1 + c.V0;
                    } else {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.S1 - c.V0;
                    }
                    c.S1 = c.V0;
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    // Probe arguments are the sign-extended point in A0 and A1, the result buffer
                    // at SP+0x10 in A2, and zero in A3.
                    c.A2 = c.SP + 0x10;
                    c.A3 = 0;
                    c.A1 = mem.ReadU16(c.S0);
                    c.V0 = 0x8004_0000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3844);
                    c.A1 = c.S4 + c.A1;
                    c.S4 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    // RA is loaded with a fixed return address before each call; the RA saved in
                    // the prologue is restored at exit.
                    c.RA = 0x801BD4E0;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = mem.ReadU32(c.SP + 0x10);
                    c.V0 = c.V1 & 0x2;
                    // S0 moves past the second halfword of the pair here, so the next iteration
                    // reads the next pair.
                    c.S0 = c.S0 + 2;
                    if (c.V0 != 0) {
                        c.V0 = c.V1 & 0x8000;
                        // A hit flagged with bit 0x8000 is ignored only on the first iteration,
                        // when the low 16 bits of S2 are still zero.
                        if (c.V0 == 0 || (c.S2 << 16) != 0) {
                            c.V0 = 0x8007_0000;
                            // The entity pointer is read again because the probe call may clobber
                            // A1 and the other argument registers.
                            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                            // A negative +8 word takes the extent at SP+0x2C, any other value
                            // takes the one at SP+0x24, and the loop ends after this one
                            // adjustment.
                            if ((int)c.S3 < 0) {
                                c.A0 = mem.ReadU16(c.SP + 0x2C);
                            } else {
                                c.A0 = mem.ReadU16(c.SP + 0x24);
                            }
                            c.V1 = mem.ReadU16(c.V0 + 2);
                            c.V1 = c.V1 + c.A0;
                            mem.WriteU16(c.V0 + 2, (ushort)(c.V1));
                            break;
                        }
                    }
                    // S2 counts iterations and is compared signed, as 16 bits, against the count
                    // kept in S5.
                    c.V0 = c.S2 + 1;
                    c.S2 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                } while (c.V0 != 0);
            }
        }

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
    /// Loads the callee-saved registers ResolvePlayerCollision_np3 reads: S0 and T0 from the record
    /// at A0, half-sizes S5 and S3 from A1 and A2, the block base in S4 and a mode word in S6. The
    /// solver's V0 is left as the result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetPlayerCollisionWith_np3(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(m);
        c.SP -= 0x58;
        mem.WriteU32(c.SP + 0x4C, c.S5);
        c.S5 = c.A1;
        mem.WriteU32(c.SP + 0x44, c.S3);
        c.S3 = c.A2;
        mem.WriteU32(c.SP + 0x40, c.S2);
        mem.WriteU32(c.SP + 0x48, c.S4);
        // S4 points at the block at 0x800733D8; the solver reads +2, +6 and +0xC through S4 and
        // also reads the same +2 and +6 fields through the absolute addresses 0x800733DA and
        // 0x800733DE.
        c.S4 = 0x8007_0000;
        c.S4 = c.S4 + 0x33D8;
        mem.WriteU32(c.SP + 0x54, c.RA);
        mem.WriteU32(c.SP + 0x50, c.S6);
        mem.WriteU32(c.SP + 0x3C, c.S1);
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = mem.ReadU16(c.A0 + 2);
        c.T0 = mem.ReadU16(c.A0 + 6);
        c.S6 = 0x8007_0000;
        c.S6 = mem.ReadU32(c.S6 + 0x2F2C);
        // The solver uses this method's frame: its probe buffer at SP+0x10 lies inside the 0x58
        // bytes reserved above, and its early returns fall back into the restore code below.
        ResolvePlayerCollision_np3(c, m, mem);

        c.RA = mem.ReadU32(c.SP + 0x54);
        c.S6 = mem.ReadU32(c.SP + 0x50);
        c.S5 = mem.ReadU32(c.SP + 0x4C);
        c.S4 = mem.ReadU32(c.SP + 0x48);
        c.S3 = mem.ReadU32(c.SP + 0x44);
        c.S2 = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3C);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x58;
    }

    /// <summary>
    /// Returns 0 when the positions are out of range or do not overlap. Otherwise one flag-selected
    /// push is applied: a vertical push returns 4 or 2 only when the low two bits of S6 are zero,
    /// and 0 otherwise, while a horizontal push returns 1.
    /// </summary>
    private static void ResolvePlayerCollision_np3(CpuContext c, IMemory m, PSMemory mem) {
        // Adding 0x20 and comparing unsigned accepts S0 from -0x20 to 0x120 as a 16-bit value;
        // 0x100 gives 0x120 and passes, while 0x130 gives 0x150 and returns 0.
        c.V0 = c.S0 + 0x20;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = (uint)(c.V0 < 0x141 ? 1 : 0);
        c.S2 = c.A3;
        if (c.V0 == 0) {
            c.V0 = 0;
            return;
        }
        // The same test accepts T0 from -0x180 to 0x180.
        c.V0 = c.T0 + 0x180;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = (uint)(c.V0 < 0x301 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 0;
            return;
        }
        // Both coordinates become block-relative: T0 = blockY - T0, and S0 = blockX - S0, plus the
        // record's +16 halfword when its +20 halfword is nonzero and minus it when that halfword
        // is zero.
        c.V0 = 0x8007_0000;
        c.V0 = mem.ReadU16(c.V0 + 0x33DE);
        c.V0 = c.V0 - c.T0;
        c.T0 = c.V0;
        c.V0 = 0x8007_0000;
        c.V0 = mem.ReadU16(c.V0 + 0x33DA);
        c.V1 = mem.ReadU16(c.A0 + 20);
        if (c.V1 != 0) {
            c.A1 = c.V0 - c.S0;
            c.V0 = mem.ReadU16(c.A0 + 16);
            c.S0 = c.V0 + c.A1;
        } else {
            c.A1 = c.V0 - c.S0;
            c.V0 = mem.ReadU16(c.A0 + 16);
            c.S0 = c.A1 - c.V0;
        }
        c.V0 = mem.ReadU16(c.A0 + 18);
        c.S1 = c.T0 - c.V0;
        c.V0 = 0x8004_0000;
        // The routine called through 0x80040000 - 0x3798 fills the buffer at SP+0x10; its
        // halfwords at +0x24 and +0x28 widen the half-sizes from A1 and A2.
        c.V0 = mem.ReadU32(c.V0 - 0x3798);
        c.A0 = c.SP + 0x10;
        c.RA = 0x801BD658;
        Dispatcher.Call(c, m, c.V0);
        // T2 records the side of the record the block is on: bit 0 when the 16-bit S0 is positive,
        // and bit 1 when S1 is positive.
        c.V0 = c.S0 << 16;
        c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
        c.T2 = c.A0;
        c.V0 = mem.ReadU16(c.SP + 0x24);
        c.V1 = mem.ReadU16(c.SP + 0x28);
        c.A1 = c.S5 + c.V0;
        c.V0 = c.S1 << 16;
        c.A2 = c.S3 + c.V1;
        if ((int)c.V0 > 0) {
            c.T2 = c.A0 | 2;
        }
        // Overlap needs each offset plus its half-size to lie between 0 and twice the half-size as
        // unsigned 16 bits; with half-size 8, an offset of -3 gives 5 ≤ 16 and passes, while -10
        // gives 0xFFFE and returns 0.
        c.T1 = c.S0 + c.A1;
        c.S0 = c.T1;
        c.A3 = c.S1 + c.A2;
        c.T0 = c.A3;
        c.S5 = c.A1 << 1;
        c.V0 = c.S0 & 0xFFFF;
        c.A0 = c.S5 & 0xFFFF;
        c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
        c.S3 = c.A2 << 1;
        if (c.V0 != 0) {
            c.V0 = 0;
            return;
        }
        c.V1 = c.T0 & 0xFFFF;
        c.V0 = c.S3 & 0xFFFF;
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = 0;
            return;
        }
        // An X sum of exactly 0 or exactly the full width skips the vertical pushes and goes
        // straight to the horizontal checks.
        c.V0 = c.T1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != 0 && c.V0 != c.A0) {
            // With flag 0x4, T2 other than 2, and a non-negative word at block+0xC, a depth under
            // 8 is subtracted from block+6 and from 0x8009748E, and 0x41 is ORed into 0x80072F20.
            c.V0 = c.S2 & 0x4;
            c.V1 = c.T2 & 0xFFFF;
            if (c.V0 != 0) {
                c.V0 = 0x2;
                if (c.V1 != c.V0) {
                    c.V0 = mem.ReadU32(c.S4 + 0xC);
                    if ((int)c.V0 >= 0) {
                        c.V0 = c.A3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = c.S6 & 0x3;
                            c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                            c.V0 = c.V0 << 2;
                            c.A1 = 0x8009_0000;
                            c.A1 = c.A1 + 0x748E;
                            c.V1 = mem.ReadU16(c.S4 + 6);
                            c.A2 = 0x8007_0000;
                            c.A2 = c.A2 + 0x2F20;
                            c.V1 = c.V1 - c.A3;
                            mem.WriteU16(c.S4 + 6, (ushort)(c.V1));
                            c.V1 = mem.ReadU16(c.A1);
                            c.A0 = mem.ReadU32(c.A2);
                            c.V1 = c.V1 - c.A3;
                            c.A0 = c.A0 | 0x41;
                            mem.WriteU16(c.A1, (ushort)(c.V1));
                            mem.WriteU32(c.A2, (uint)(c.A0));
                            return;
                        }
                    }
                }
            }
            // With flag 0x2 and T2 bit 1, the depth is measured from the far edge as S3 - T0; T0
            // takes that value even when it is 16 or more and the push is skipped, and the later
            // checks then use it.
            c.V0 = c.S2 & 0x2;
            if (c.V0 != 0) {
                c.V0 = c.T2 & 0x2;
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU32(c.S4 + 0xC);
                    c.A3 = c.S3 - c.T0;
                    if ((int)c.V0 <= 0 || (c.S2 & 0x10) != 0) {
                        c.V0 = c.A3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                        c.T0 = c.A3;
                        if (c.V0 != 0) {
                            c.V0 = c.S6 & 0x3;
                            c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                            c.V0 = c.V0 << 1;
                            c.A1 = 0x8009_0000;
                            c.A1 = c.A1 + 0x748E;
                            c.V1 = mem.ReadU16(c.S4 + 6);
                            c.A2 = 0x8007_0000;
                            c.A2 = c.A2 + 0x2F20;
                            c.V1 = c.A3 + c.V1;
                            mem.WriteU16(c.S4 + 6, (ushort)(c.V1));
                            c.V1 = mem.ReadU16(c.A1);
                            c.A0 = mem.ReadU32(c.A2);
                            c.V1 = c.A3 + c.V1;
                            c.A0 = c.A0 | 0x42;
                            mem.WriteU16(c.A1, (ushort)(c.V1));
                            mem.WriteU32(c.A2, (uint)(c.A0));
                            return;
                        }
                    }
                }
            }
        }
        // A Y depth of zero or the full height gives no horizontal push.
        c.V0 = c.T0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.S3 & 0xFFFF;
        if (c.V1 == 0 || c.V1 == c.V0) {
            c.V0 = 0;
            return;
        }
        c.V0 = c.S2 & 0x1;
        if (c.V0 == 0) {
            c.V0 = 0;
            return;
        }
        c.V0 = c.T2 & 0x1;
        if (c.V0 != 0) {
            // With T2 bit 0, the push is the width minus the sum; flag 0x8 turns any amount of 3
            // or more into 2, and the result is added to block+2 and 0x8009748A with mask 0x48.
            c.A1 = c.S5 - c.S0;
            c.V0 = c.S2 & 0x8;
            c.S0 = c.A1;
            if (c.V0 != 0) {
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                if (c.V0 == 0) {
                    c.S0 = 2;
                }
            }
            c.V0 = 1;
            c.A1 = 0x8009_0000;
            c.A1 = c.A1 + 0x748A;
            c.V1 = mem.ReadU16(c.S4 + 2);
            c.A2 = 0x8007_0000;
            c.A2 = c.A2 + 0x2F20;
            c.V1 = c.S0 + c.V1;
            mem.WriteU16(c.S4 + 2, (ushort)(c.V1));
            c.V1 = mem.ReadU16(c.A1);
            c.A0 = mem.ReadU32(c.A2);
            c.V1 = c.S0 + c.V1;
            c.A0 = c.A0 | 0x48;
            mem.WriteU16(c.A1, (ushort)(c.V1));
            mem.WriteU32(c.A2, (uint)(c.A0));
            return;
        }
        // Without T2 bit 0, the sum itself, clamped the same way under flag 0x8, is subtracted
        // from block+2 and 0x8009748A, and mask 0x44 is ORed in.
        c.A1 = c.S5 - c.S0;
        c.V0 = c.S2 & 0x8;
        if (c.V0 != 0) {
            c.V0 = c.S0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
            if (c.V0 == 0) {
                c.S0 = 2;
            }
        }
        c.V0 = 1;
        c.A1 = 0x8009_0000;
        c.A1 = c.A1 + 0x748A;
        c.V1 = mem.ReadU16(c.S4 + 2);
        c.A2 = 0x8007_0000;
        c.A2 = c.A2 + 0x2F20;
        c.V1 = c.V1 - c.S0;
        mem.WriteU16(c.S4 + 2, (ushort)(c.V1));
        c.V1 = mem.ReadU16(c.A1);
        c.A0 = mem.ReadU32(c.A2);
        c.V1 = c.V1 - c.S0;
        c.A0 = c.A0 | 0x44;
        mem.WriteU16(c.A1, (ushort)(c.V1));
        mem.WriteU32(c.A2, (uint)(c.A0));
    }

    /// <summary>
    /// First calls PreventEntityFromRespawning_np3 on the entity at A0. If bit 0x2 of the byte at
    /// 0x8009796E is clear, the entity is destroyed; if it is set, the entity is rewritten in place
    /// with new fields.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReplaceBreakableWithItemDrop_np3(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(m);
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        mem.WriteU32(c.SP + 0x14, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801BD8E0;
        PreventEntityFromRespawning_np3(c, m);
        c.V0 = 0x8009_0000;
        c.V0 = mem.ReadU8(c.V0 + 0x796E);
        c.V0 = c.V0 & 0x2;
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x801BD900;
            DestroyEntity_np3(c, m);
        } else {
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            // Only the low 12 bits of +0x30 are kept; 0x1042 becomes 0x42 and takes the first
            // branch, while 0x1085 becomes 0x85, takes the second branch and stores 5.
            c.A0 = c.V0 & 0xFFF;
            c.V0 = c.A0;
            c.V1 = c.V0;
            c.V0 = (uint)(c.V1 < 0x80 ? 1 : 0);
            mem.WriteU16(c.S0 + 0x30, (ushort)(c.V1));
            if (c.V0 != 0) {
                c.V0 = 3;
                // Values below 0x80 set +0x26 to 3, set +0x28 to 0x801BDEF4 and clear the +0x50
                // and +0x52 halfwords.
                mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                c.V0 = 0x801C_0000;
                c.V0 = c.V0 - 0x210C;
                mem.WriteU32(c.S0 + 0x28, (uint)(c.V0));
                mem.WriteU16(c.S0 + 0x52, (ushort)((uint)(0)));
                mem.WriteU16(c.S0 + 0x50, (ushort)((uint)(0)));
            } else {
                // Values of 0x80 and above have 0x80 removed, set +0x26 to 10 and set +0x28 to
                // 0x801BE908.
                c.V1 = c.A0 - 0x80;
                c.V0 = 10;
                mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                c.V0 = 0x801C_0000;
                c.V0 = c.V0 - 0x16F8;
                mem.WriteU32(c.S0 + 0x28, (uint)(c.V0));
            }
            // In both branches the value from V1 is written to +0x30, the byte at +0x6D is set to
            // 0x10 and +0x2C is cleared.
            c.V0 = 0x10;
            mem.WriteU16(c.S0 + 0x30, (ushort)(c.V1));
            mem.WriteU8(c.S0 + 0x6D, (byte)(c.V0));
            mem.WriteU16(c.S0 + 0x2C, (ushort)((uint)(0)));
        }

        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Moves the current entity's +0x84 word by the signed step at +0x88 and copies it into +8;
    /// after that, it raises the +0xC word by 0x2000 while that word is below 0x4000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall_np3(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(m);
        c.A0 = 0x8007_0000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        c.V0 = mem.ReadU32(c.A0 + 0xC);
        if ((int)c.V0 >= 0) {
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0x88);
            c.V1 = mem.ReadU32(c.A0 + 0x84);
            c.V1 = c.V0 + c.V1;
            c.V0 = 0x1_0000;
            mem.WriteU32(c.A0 + 0x84, (uint)(c.V1));
            mem.WriteU32(c.A0 + 0x8, (uint)(c.V1));
            // The step is negated only when the sum equals exactly 0x10000 or 0xFFFF0000; a step
            // of 0x800 starting from 0 reverses after 32 calls, and a step that skips both values
            // never reverses.
            if (c.V1 != c.V0) {
                c.V0 = 0xFFFF_0000;
            }
            if (c.V1 == c.V0) {
                c.V0 = mem.ReadU16(c.A0 + 0x88);
                c.V0 = 0 - c.V0;
                mem.WriteU16(c.A0 + 0x88, (ushort)(c.V0));
            }
            c.A0 = 0x8007_0000;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        }
        // +0xC goes 0 → 0x2000 → 0x4000 and then stays there; negative values also rise by 0x2000
        // per call.
        c.V1 = mem.ReadU32(c.A0 + 0xC);
        c.V0 = (uint)((int)c.V1 < 0x4000 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = c.V1 + 0x2000;
            mem.WriteU32(c.A0 + 0xC, (uint)(c.V0));
        } else {
            c.V0 = c.V1 + 0x2000;
        }
    }

    /// <summary>
    /// Probes below the current entity, and above it as well when its +8 word is negative; then
    /// moves it, stops it on the ground or pushes it out, depending on the probe flags and on the
    /// low 16 bits of A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall2_np3(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(m);
        c.V1 = 0x8007_0000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
        c.SP -= 0x40;
        mem.WriteU32(c.SP + 0x3C, c.RA);
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.V0 = mem.ReadU32(c.V1 + 8);
        c.S0 = c.A0;
        // The upward probe at y - 7 clears +0xC when the result has bit 0x1 or 0x4.
        if ((int)c.V0 < 0) {
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.V1 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.V1 + 6);
            c.V0 = 0x8004_0000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 = c.A1 - 7;
            c.RA = 0x801BDA50;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x5;
            if (c.V0 != 0) {
                c.V0 = 0x8007_0000;
                c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                mem.WriteU32(c.V0 + 0xC, (uint)(0));
            }
        }

        // The downward probe at y + 7 reuses the buffer, so the flag checks below see only this
        // probe's result.
        c.A2 = c.SP + 0x10;
        c.V0 = 0x8007_0000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48);
        c.A3 = 0;
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
        c.V0 = 0x8004_0000;
        c.V0 = mem.ReadU32(c.V0 - 0x3844);
        c.A1 = c.A1 + 7;
        c.RA = 0x801BDAA0;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S0 & 0xFFFF;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x5;
            if (c.V0 == 0) {
                c.RA = 0x801BDAC8;
                MoveEntity_np3(c, m);
                c.RA = 0x801BDAD0;
                FallEntity_np3(c, m);
            } else {
                c.A0 = 0x8007_0000;
                c.A0 = mem.ReadU32(c.A0 - 0x3C48);
                mem.WriteU32(c.A0 + 0x8, (uint)(0));
                mem.WriteU32(c.A0 + 0xC, (uint)(0));
                c.V0 = mem.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x4;
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU32(c.A0 + 4);
                    c.V0 = c.V0 + 0x2000;
                    mem.WriteU32(c.A0 + 4, (uint)(c.V0));
                } else {
                    c.V0 = mem.ReadU16(c.A0 + 6);
                    c.V1 = mem.ReadU16(c.SP + 0x28);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.A0 + 6, (ushort)(c.V0));
                }
            }
        } else {
            // When the low 16 bits of A0 are zero and there is no contact, the entity moves and
            // then runs PrizeDropFall_np3 instead of FallEntity_np3.
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x5;
            if (c.V0 == 0) {
                c.RA = 0x801BDB48;
                MoveEntity_np3(c, m);
                c.RA = 0x801BDB50;
                PrizeDropFall_np3(c, m);
            }
        }

        c.RA = mem.ReadU32(c.SP + 0x3C);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x40;
    }

    /// <summary>
    /// Uses A0 as an index into a signed-byte table at 0x80181E7C, adds that byte to the word at
    /// 0x80097BA8, caps the sum at the word at 0x80097BAC and destroys the current entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectHeart_np3(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(m);
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x8004_0000;
        // The routine at 0x80040000 - 0x3824 is called with 0x67A before any counter changes.
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        mem.WriteU32(c.SP + 0x14, c.RA);
        c.A0 = 0x67A;
        c.RA = 0x801BDB84;
        Dispatcher.Call(c, m, c.V0);
        c.A1 = 0x8009_0000;
        c.A1 = c.A1 + 0x7BA8;
        c.S0 = c.S0 & 0xFFFF;
        c.At = 0x8018_0000;
        c.At = c.At + c.S0;
        c.V0 = (uint)(sbyte)mem.ReadU8(c.At + 0x1E7C);
        c.V1 = mem.ReadU32(c.A1);
        c.A0 = 0x8009_0000;
        c.A0 = mem.ReadU32(c.A0 + 0x7BAC);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.A1, (uint)(c.V0));
        // Only the upper bound is enforced: 48 + 5 with a cap of 50 stores 50, and a negative
        // table byte can lower the counter.
        c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0) {
            mem.WriteU32(c.A1, (uint)(c.A0));
        }

        // DestroyEntity_np3 gets the current entity pointer, not the index that was passed in.
        c.A0 = 0x8007_0000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x801BDBD0;
        DestroyEntity_np3(c, m);
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Adds a word from a table at 0x80181DEC to the counter at 0x80097BF0, capped at 999999
    /// (0xF423F). It then handles a pending word at 0x80097410, calls 0x801C3E14 with a second
    /// table's entry, and destroys the current entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectGold_np3(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(m);
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x8004_0000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x6A9;
        mem.WriteU32(c.SP + 0x18, c.RA);
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.RA = 0x801BDC08;
        Dispatcher.Call(c, m, c.V0);
        // The index is A0 - 2 masked to 16 bits and scaled by 4; A0 = 2 selects entry 0, while A0
        // below 2 wraps to 0xFFFF and reads far outside the table.
        c.S0 = c.S0 - 0x2;
        c.A1 = 0x000F_0000;
        c.A0 = 0x8009_0000;
        c.A0 = c.A0 + 0x7BF0;
        c.S0 = c.S0 & 0xFFFF;
        c.S1 = c.S0 << 2;
        c.V0 = mem.ReadU32(c.A0);
        c.At = 0x8018_0000;
        c.At = c.At + c.S1;
        c.V1 = mem.ReadU32(c.At + 0x1DEC);
        c.A1 = c.A1 | 0x423F;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.A0, (uint)(c.V0));
        c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0) {
            mem.WriteU32(c.A0, (uint)(c.A1));
        }

        c.S0 = 0x8009_0000;
        c.S0 = c.S0 + 0x7410;
        c.V0 = mem.ReadU32(c.S0);
        // When the word at 0x80097410 is nonzero, the routine at 0x80040000 - 0x384C is called
        // with the word at 0x80097414, and the flag is cleared afterward.
        if (c.V0 != 0) {
            c.A0 = 0x8009_0000;
            c.A0 = mem.ReadU32(c.A0 + 0x7414);
            c.V0 = 0x8004_0000;
            c.V0 = mem.ReadU32(c.V0 - 0x384C);
            c.RA = 0x801BDC80;
            Dispatcher.Call(c, m, c.V0);
            mem.WriteU32(c.S0, 0);
        }

        // S1 still holds the scaled index, so the table at 0x80181DC4 is read at the same position
        // as the table at 0x80181DEC.
        c.At = 0x8018_0000;
        c.At = c.At + c.S1;
        c.A0 = mem.ReadU32(c.At + 0x1DC4);
        c.A1 = 1;
        c.RA = 0x801BDC98;
        Dispatcher.Call(c, m, (uint)0x801C3E14);
        c.A0 = 0x8007_0000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x801BDCA8;
        DestroyEntity_np3(c, m);
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
    }
}
