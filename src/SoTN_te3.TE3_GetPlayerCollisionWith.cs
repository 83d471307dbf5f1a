/*
 * Routines that act on the shared machine state in CpuContext and PSMemory. Arguments arrive in
 * A0–A3 and results leave in V0. The routines that call out first reserve a frame on c.SP, save RA
 * and the S registers they use, and restore them before returning. Calls go either straight to
 * sibling methods or through Dispatcher.Call with an address read from a pointer slot, and RA is
 * always set to the return address first. Most routines work on the entity whose pointer is stored
 * at 0x8006C26C, and either rewrite its fields or hand it to TE3_DestroyEntity.
 * TE3_GetPlayerCollisionWith and TE3_CollectSubweapon both read the block at 0x80072E88.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using static ZalriVel.Runtime.Context.CpuContext;
using static ZalriVel.Runtime.Memory.PSMemory;

#nullable disable
namespace Recompiled;
public static partial class SoTN_te3{
/// <summary>
/// Tests the entity at A0 against the block at 0x80072E88, using extents A1 and A2 plus two values
/// fetched through a callback. On overlap it may shift the block's halfwords at +2 or +6 out of the
/// box. A3 holds flag values that enable each push: 1 for horizontal, 2 and 4 for the two vertical
/// sides, 8 to cap a horizontal push at 2, and 0x10 to allow the flag-2 push while the block's +0xC
/// is positive. V0 is 0 for no push, 1 for a horizontal push, 4 or 0 after a flag-4 push, and 2 or
/// 0 after a flag-2 push.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE3_GetPlayerCollisionWith(CpuContext c, IMemory m){
    PSMemory mem = (PSMemory)m;
    // The 0x58-byte frame holds the saved S0–S6 at 0x38–0x50, RA at 0x54 and the callback's output
    // buffer at 0x10. Every path leaves through L_801BE9CC, which restores them.
    c.SP -= 0x58u;
    mem.WriteU32(c.SP + 0x0000004Cu, c.S5);
    c.S5 = c.A1;
    mem.WriteU32(c.SP + 0x00000044u, c.S3);
    c.S3 = c.A2;
    mem.WriteU32(c.SP + 0x00000040u, c.S2);
    mem.WriteU32(c.SP + 0x00000048u, c.S4);
    // S4 stays pointed at the block at 0x80072E88 for the whole call. Its halfwords at +2 and +6
    // are the coordinates compared and pushed, and its word at +0xC gates the vertical pushes.
    c.S4 = 0x80070000u;
    c.S4 = c.S4 + 0x00002E88u;
    mem.WriteU32(c.SP + 0x00000054u, c.RA);
    mem.WriteU32(c.SP + 0x00000050u, c.S6);
    mem.WriteU32(c.SP + 0x0000003Cu, c.S1);
    mem.WriteU32(c.SP + 0x00000038u, c.S0);
    c.S0 = mem.ReadU16(c.A0 + 0x00000002u);
    c.T0 = mem.ReadU16(c.A0 + 0x00000006u);
    c.S6 = 0x80070000u;
    // Only the low two bits of this word are used later, to decide whether a vertical push reports
    // 2/4 or 0.
    c.S6 = mem.ReadU32(c.S6 + 0x000029E0u);
    // Adding 0x20 and masking to 16 bits lets one unsigned compare accept entity x from -32 to
    // 288. For example, x = 0xFFF0 (-16) becomes 0x10 and passes, while x = 300 gives 332 and
    // fails, returning 0 at L_801BE9AC.
    c.V0 = c.S0 + 0x00000020u;
    c.V0 = c.V0 & 0x0000FFFFu;
    c.V0 = c.V0 < 321 ? 1u : 0u;
    if (c.V0 == 0u) {
        c.S2 = c.A3;
    } else {
        c.S2 = c.A3;
        // The same trick for y: adding 0x180 accepts -384 to 384, and anything outside sets V0 to
        // 0 and returns at once.
        c.V0 = c.T0 + 0x00000180u;
        c.V0 = c.V0 & 0x0000FFFFu;
        c.V0 = c.V0 < 769 ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = 0x00000000u;
            goto L_801BE9CC;
        }
        c.V0 = 0x00000000u;
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x00002E8Eu);
        // T0 and A1 become the block's coordinates minus the entity's, that is, offsets from the
        // entity to the block.
        c.V0 = c.V0 - c.T0;
        c.T0 = c.V0;
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x00002E8Au);
        c.V1 = mem.ReadU16(c.A0 + 0x00000014u);
        // The halfword at entity +0x14 mirrors the box. When it is nonzero the offset at +0x10 is
        // added to the x offset; when it is zero that offset is subtracted. The vertical offset at
        // +0x12 is always subtracted.
        if (c.V1 == 0u) {
            c.A1 = c.V0 - c.S0;
        } else {
            c.A1 = c.V0 - c.S0;
            c.V0 = mem.ReadU16(c.A0 + 0x00000010u);
            c.S0 = c.V0 + c.A1;
            goto L_801BE54C;
        }
        c.V0 = mem.ReadU16(c.A0 + 0x00000010u);
        c.S0 = c.A1 - c.V0;
        L_801BE54C:
        c.V0 = mem.ReadU16(c.A0 + 0x00000012u);
        c.S1 = c.T0 - c.V0;
        // The function pointer stored at 0x8003C764 fills the buffer at SP+0x10. Its halfwords at
        // SP+0x24 and SP+0x28 are then added to A1 and A2 to form the combined half-sizes.
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x0000389Cu);
        c.A0 = c.SP + 0x00000010u;
        c.RA = 0x801BF088u;
        Dispatcher.Call(c, m, c.V0);
        // T2 records which side the block lies on: bit 0 when the 16-bit x offset is positive, bit
        // 1 when the 16-bit y offset is positive. These bits choose the push direction later.
        c.V0 = c.S0 << 0x10;
        c.A0 = (0 < (int)c.V0) ? 1u : 0u;
        c.T2 = c.A0;
        c.V0 = mem.ReadU16(c.SP + 0x00000024u);
        c.V1 = mem.ReadU16(c.SP + 0x00000028u);
        c.A1 = c.S5 + c.V0;
        c.V0 = c.S1 << 0x10;
        if ((int)c.V0 <= 0) {            c.A2 = c.S3 + c.V1;
        } else {
            c.A2 = c.S3 + c.V1;
            c.T2 = c.A0 | 0x00000002u;
        }
        // S0 and T0 become offset plus half, and S5 and S3 become twice the half, so overlap on an
        // axis means 0 <= offset+half <= 2*half, checked as one unsigned 16-bit compare. For
        // example, offset -5 with half 10 gives 5 against 20, an overlap; offset 12 gives 22
        // against 20, no overlap, so 0 is returned.
        c.T1 = c.S0 + c.A1;
        c.S0 = c.T1;
        c.A3 = c.S1 + c.A2;
        c.T0 = c.A3;
        c.S5 = c.A1 << 0x01;
        c.V0 = c.S0 & 0x0000FFFFu;
        c.A0 = c.S5 & 0x0000FFFFu;
        c.V0 = c.A0 < c.V0 ? 1u : 0u;
        if (c.V0 != 0u) {            c.S3 = c.A2 << 0x01;
        } else {
            c.S3 = c.A2 << 0x01;
            c.V1 = c.T0 & 0x0000FFFFu;
            c.V0 = c.S3 & 0x0000FFFFu;
            c.V0 = c.V0 < c.V1 ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = 0x00000000u;
                goto L_801BE9CC;
            }
            c.V0 = 0x00000000u;
            // A horizontal sum of exactly 0, or exactly 2*half, skips both vertical pushes and
            // goes straight to L_801BE8A0.
            c.V0 = c.T1 << 0x10;
            c.V0 = (uint)((int)c.V0 >> 0x10);
            if (c.V0 != 0u) {
                if (c.V0 == c.A0) {
                    c.V0 = c.S2 & 0x00000004u;
                } else {
                    // Flag 4 allows a push that subtracts the vertical sum from the block's +6. It
                    // is skipped when T2 equals 2, when the block's +0xC is negative, or when that
                    // sum is 8 or more.
                    c.V0 = c.S2 & 0x00000004u;
                    if (c.V0 == 0u) {
                        c.V1 = c.T2 & 0x0000FFFFu;
                    } else {
                        c.V1 = c.T2 & 0x0000FFFFu;
                        c.V0 = 0x00000002u;
                        if (c.V1 == c.V0) {
                            c.V0 = c.S2 & 0x00000002u;
                            goto L_801BE7DC;
                        }
                        c.V0 = c.S2 & 0x00000002u;
                        c.V0 = mem.ReadU32(c.S4 + 0x0000000Cu);
                        if ((int)c.V0 < 0) {
                            c.V0 = c.A3 << 0x10;
                        } else {
                            c.V0 = c.A3 << 0x10;
                            c.V0 = (uint)((int)c.V0 >> 0x10);
                            c.V0 = (int)c.V0 < 8 ? 1u : 0u;
                            if (c.V0 == 0u) {
                                c.V0 = c.S6 & 0x00000003u;
                            } else {
                                // V0 becomes 4 when the low two bits of S6 are 0, and 0 otherwise.
                                // The amount A3 is taken from block +6 and from the halfword at
                                // 0x80096F3E, and 0x41 is ORed into the word at 0x800729D4; the
                                // stores themselves happen at L_801BE8F8.
                                c.V0 = c.S6 & 0x00000003u;
                                c.V0 = c.V0 < 1u ? 1u : 0u;
                                c.V0 = c.V0 << 0x02;
                                c.A1 = 0x80090000u;
                                c.A1 = c.A1 + 0x00006F3Eu;
                                c.V1 = mem.ReadU16(c.S4 + 0x00000006u);
                                c.A2 = 0x80070000u;
                                c.A2 = c.A2 + 0x000029D4u;
                                c.V1 = c.V1 - c.A3;
                                mem.WriteU16(c.S4 + 0x00000006u, (ushort)c.V1);
                                c.V1 = mem.ReadU16(c.A1);
                                c.A0 = mem.ReadU32(c.A2);
                                c.V1 = c.V1 - c.A3;
                                c.A0 = c.A0 | 0x00000041u;
                                goto L_801BE8F8;
                            }
                        }
                    }
                    c.V0 = c.S2 & 0x00000002u;
                    // Flag 2 allows the opposite vertical push, only when T2 bit 1 is set; while
                    // block +0xC is positive it also needs flag 0x10. The depth used is 2*half
                    // minus (offset+half).
                    L_801BE7DC:
                    if (c.V0 == 0u) {
                        c.V0 = c.T2 & 0x00000002u;
                    } else {
                        c.V0 = c.T2 & 0x00000002u;
                        if (c.V0 == 0u) {
                            c.V0 = c.T0 << 0x10;
                            goto L_801BE8A0;
                        }
                        c.V0 = c.T0 << 0x10;
                        c.V0 = mem.ReadU32(c.S4 + 0x0000000Cu);
                        if ((int)c.V0 <= 0) {
                            c.A3 = c.S3 - c.T0;
                        } else {
                            c.A3 = c.S3 - c.T0;
                            c.V0 = c.S2 & 0x00000010u;
                            if (c.V0 == 0u) {
                                c.V0 = c.T0 << 0x10;
                                goto L_801BE8A0;
                            }
                            c.V0 = c.T0 << 0x10;
                        }
                        // A depth of 16 or more is not pushed, and T0 takes that depth before the
                        // horizontal test. Below 16, the depth is added to block +6 and to
                        // 0x80096F3E, 0x42 is ORed into 0x800729D4, and V0 is 2 when S6's low bits
                        // are 0, else 0.
                        c.V0 = c.A3 << 0x10;
                        c.V0 = (uint)((int)c.V0 >> 0x10);
                        c.V0 = (int)c.V0 < 16 ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.T0 = c.A3;
                        } else {
                            c.T0 = c.A3;
                            c.V0 = c.S6 & 0x00000003u;
                            c.V0 = c.V0 < 1u ? 1u : 0u;
                            c.V0 = c.V0 << 0x01;
                            c.A1 = 0x80090000u;
                            c.A1 = c.A1 + 0x00006F3Eu;
                            c.V1 = mem.ReadU16(c.S4 + 0x00000006u);
                            c.A2 = 0x80070000u;
                            c.A2 = c.A2 + 0x000029D4u;
                            c.V1 = c.A3 + c.V1;
                            mem.WriteU16(c.S4 + 0x00000006u, (ushort)c.V1);
                            c.V1 = mem.ReadU16(c.A1);
                            c.A0 = mem.ReadU32(c.A2);
                            c.V1 = c.A3 + c.V1;
                            c.A0 = c.A0 | 0x00000042u;
                            goto L_801BE8F8;
                        }
                    }
                }
            }
            c.V0 = c.T0 << 0x10;
            // The horizontal push needs flag 1. It is refused, returning 0, when the 16-bit
            // vertical value in T0 is 0 or equals 2*half.
            L_801BE8A0:
            c.V1 = (uint)((int)c.V0 >> 0x10);
            if (c.V1 == 0u) {
                c.V0 = c.S3 & 0x0000FFFFu;
                goto L_801BE9AC;
            }
            c.V0 = c.S3 & 0x0000FFFFu;
            if (c.V1 == c.V0) {
                c.V0 = c.S2 & 0x00000001u;
                goto L_801BE9AC;
            }
            c.V0 = c.S2 & 0x00000001u;
            if (c.V0 == 0u) {
                c.V0 = c.T2 & 0x00000001u;
                goto L_801BE9AC;
            }
            // With T2 bit 0 set, the depth is 2*half minus (offset+half) and is added to block +2.
            // Otherwise the depth is offset+half and is subtracted. Either way 0x80096F3A changes
            // the same way, 0x48 or 0x44 is ORed into 0x800729D4, and 1 is returned.
            c.V0 = c.T2 & 0x00000001u;
            if (c.V0 == 0u) {
                c.A1 = c.S5 - c.S0;
            } else {
                c.A1 = c.S5 - c.S0;
                // Flag 8 caps the step: a depth of 3 or more becomes 2, so a depth of 7 moves the
                // block by only 2, while depths below 3 are applied whole.
                c.V0 = c.S2 & 0x00000008u;
                if (c.V0 == 0u) {
                    c.S0 = c.A1;
                } else {
                    c.S0 = c.A1;
                    c.V0 = c.A1 << 0x10;
                    c.V0 = (uint)((int)c.V0 >> 0x10);
                    c.V0 = (int)c.V0 < 3 ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.V0 = 0x00000001u;
                        goto L_801BE928;
                    }
                    c.V0 = 0x00000001u;
                    c.S0 = 0x00000002u;
                }
                c.V0 = 0x00000001u;
                L_801BE928:
                c.A1 = 0x80090000u;
                c.A1 = c.A1 + 0x00006F3Au;
                c.V1 = mem.ReadU16(c.S4 + 0x00000002u);
                c.A2 = 0x80070000u;
                c.A2 = c.A2 + 0x000029D4u;
                c.V1 = c.S0 + c.V1;
                mem.WriteU16(c.S4 + 0x00000002u, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.A1);
                c.A0 = mem.ReadU32(c.A2);
                c.V1 = c.S0 + c.V1;
                c.A0 = c.A0 | 0x00000048u;
                goto L_801BE8F8;
            }
            c.V0 = c.S2 & 0x00000008u;
            if (c.V0 == 0u) {
                c.V0 = c.S0 << 0x10;
            } else {
                c.V0 = c.S0 << 0x10;
                c.V0 = (uint)((int)c.V0 >> 0x10);
                c.V0 = (int)c.V0 < 3 ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = 0x00000001u;
                    goto L_801BE8D4;
                }
                c.V0 = 0x00000001u;
                c.S0 = 0x00000002u;
            }
            c.V0 = 0x00000001u;
            L_801BE8D4:
            c.A1 = 0x80090000u;
            c.A1 = c.A1 + 0x00006F3Au;
            c.V1 = mem.ReadU16(c.S4 + 0x00000002u);
            c.A2 = 0x80070000u;
            c.A2 = c.A2 + 0x000029D4u;
            c.V1 = c.V1 - c.S0;
            mem.WriteU16(c.S4 + 0x00000002u, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.A1);
            c.A0 = mem.ReadU32(c.A2);
            c.V1 = c.V1 - c.S0;
            c.A0 = c.A0 | 0x00000044u;
            // Shared tail of every push: A1 addresses the halfword to update, A2 the word at
            // 0x800729D4, and V0 already holds the result.
            L_801BE8F8:
            mem.WriteU16(c.A1, (ushort)c.V1);
            mem.WriteU32(c.A2, c.A0);
            goto L_801BE9CC;
        }
    }    L_801BE9AC:
    c.V0 = 0x00000000u;
    // Restores the saved registers and frees the frame; V0 carries the result back.
    L_801BE9CC:
    c.RA = mem.ReadU32(c.SP + 0x00000054u);
    c.S6 = mem.ReadU32(c.SP + 0x00000050u);
    c.S5 = mem.ReadU32(c.SP + 0x0000004Cu);
    c.S4 = mem.ReadU32(c.SP + 0x00000048u);
    c.S3 = mem.ReadU32(c.SP + 0x00000044u);
    c.S2 = mem.ReadU32(c.SP + 0x00000040u);
    c.S1 = mem.ReadU32(c.SP + 0x0000003Cu);
    c.S0 = mem.ReadU32(c.SP + 0x00000038u);
    c.SP = c.SP + 0x58u;
}
/// <summary>
/// Calls TE3_PreventEntityFromRespawning on the entity in A0. If bit 2 of the byte at 0x8009741A is
/// clear, the entity is destroyed; otherwise it is rewritten in place, with the low 12 bits of
/// +0x30 choosing between two setups.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE3_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m){
    PSMemory mem = (PSMemory)m;
    c.SP -= 0x18u;
    mem.WriteU32(c.SP + 0x00000010u, c.S0);
    mem.WriteU32(c.SP + 0x00000014u, c.RA);
    c.S0 = c.A0;
    c.RA = 0x801BF310u;
    TE3_PreventEntityFromRespawning(c, m);
    c.V0 = 0x80090000u;
    c.V0 = mem.ReadU8(c.V0 + 0x0000741Au);
    c.V0 = c.V0 & 0x00000002u;
    if (c.V0 == 0u) {
        c.A0 = c.S0;
        c.RA = 0x801BF330u;
        TE3_DestroyEntity(c, m);
    } else {
        // The top four bits of +0x30 are dropped. Values below 128 are kept, set +0x26 to 3, store
        // one address at +0x28 and clear +0x50 and +0x52. Values of 128 and up lose 128, set +0x26
        // to 10 and store another address. For example, 0x1085 masks to 133 and is stored as 5
        // with +0x26 = 10.
        c.V0 = mem.ReadU16(c.S0 + 0x00000030u);
        c.A0 = c.V0 & 0x00000FFFu;
        c.V0 = c.A0;
        c.V1 = c.V0;
        c.V0 = c.V1 < 128 ? 1u : 0u;
        if (c.V0 == 0u) {
            mem.WriteU16(c.S0 + 0x00000030u, (ushort)(c.V1 & 0xFFFFu));
        } else {
            mem.WriteU16(c.S0 + 0x00000030u, (ushort)(c.V1 & 0xFFFFu));
            c.V0 = 0x00000003u;
            mem.WriteU16(c.S0 + 0x00000026u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 0x801C0000u;
            c.V0 = c.V0 - 0x000006B8u;
            mem.WriteU32(c.S0 + 0x00000028u, c.V0);
            mem.WriteU16(c.S0 + 0x00000052u, (ushort)(0x00000000u & 0xFFFFu));
            mem.WriteU16(c.S0 + 0x00000050u, (ushort)(0x00000000u & 0xFFFFu));
            goto L_801BE330;
        }
        c.V1 = c.A0 - 0x00000080u;
        c.V0 = 0x0000000Au;
        mem.WriteU16(c.S0 + 0x00000026u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = 0x801C0000u;
        c.V0 = c.V0 + 0x00000354u;
        mem.WriteU32(c.S0 + 0x00000028u, c.V0);
        // Both setups finish by writing 0x10 to +0x6D and clearing +0x2C.
        L_801BE330:
        c.V0 = 0x00000010u;
        mem.WriteU16(c.S0 + 0x00000030u, (ushort)(c.V1 & 0xFFFFu));
        mem.WriteU8(c.S0 + 0x0000006Du, (byte)(c.V0 & 0xFFu));
        mem.WriteU16(c.S0 + 0x0000002Cu, (ushort)(0x00000000u & 0xFFFFu));
    }
    c.RA = mem.ReadU32(c.SP + 0x00000014u);
    c.S0 = mem.ReadU32(c.SP + 0x00000010u);
    c.SP = c.SP + 0x18u;
}
/// <summary>
/// While the word at +0xC of the entity at 0x8006C26C is non-negative, the signed step at +0x88 is
/// added to the word at +0x84, and the sum is copied to +0x8. The step is negated when the sum
/// equals exactly 0x10000 or -0x10000; for example, 0xF000 + 0x1000 reaches 0x10000 and the step
/// becomes -0x1000.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE3_PrizeDropFall(CpuContext c, IMemory m){
    PSMemory mem = (PSMemory)m;
    c.A0 = 0x80070000u;
    c.A0 = mem.ReadU32(c.A0 - 0x00003D94u);
    c.V0 = mem.ReadU32(c.A0 + 0x0000000Cu);
    if ((int)c.V0 >= 0) {
        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0x00000088u);
        c.V1 = mem.ReadU32(c.A0 + 0x00000084u);
        c.V1 = c.V0 + c.V1;
        c.V0 = 0x00010000u;
        mem.WriteU32(c.A0 + 0x00000084u, c.V1);
        if (c.V1 == c.V0) {
            mem.WriteU32(c.A0 + 0x00000008u, c.V1);
        } else {
            mem.WriteU32(c.A0 + 0x00000008u, c.V1);
            c.V0 = 0xFFFF0000u;
            if (c.V1 != c.V0) {
                goto L_801BE460;
            }
        }
        c.V0 = mem.ReadU16(c.A0 + 0x00000088u);
        c.V0 = 0x00000000u - c.V0;
        mem.WriteU16(c.A0 + 0x00000088u, (ushort)(c.V0 & 0xFFFFu));
        L_801BE460:
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU32(c.A0 - 0x00003D94u);
    }        c.V1 = mem.ReadU32(c.A0 + 0x0000000Cu);
    // The word at +0xC grows by 0x2000 only while it is below 0x4000 (signed), because the test
    // comes before the add, so it can end as high as 0x5FFF. For example, 0x3000 becomes 0x5000
    // and then stays there.
    c.V0 = (int)c.V1 < 16384 ? 1u : 0u;
    if (c.V0 == 0u) {
        c.V0 = c.V1 + 0x00002000u;
        return;
    }
    c.V0 = c.V1 + 0x00002000u;
    mem.WriteU32(c.A0 + 0x0000000Cu, c.V0);
}
/// <summary>
/// Probes around the entity at 0x8006C26C through the pointer stored at 0x8003C6B8, passing x, a
/// shifted y and a buffer at SP+0x10, then chooses how the entity moves. The low 16 bits of A0
/// select between the TE3_FallEntity path and the TE3_PrizeDropFall path.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE3_PrizeDropFall2(CpuContext c, IMemory m){
    PSMemory mem = (PSMemory)m;
    c.V1 = 0x80070000u;
    c.V1 = mem.ReadU32(c.V1 - 0x00003D94u);
    c.SP -= 0x40u;
    mem.WriteU32(c.SP + 0x0000003Cu, c.RA);
    mem.WriteU32(c.SP + 0x00000038u, c.S0);
    c.V0 = mem.ReadU32(c.V1 + 0x00000008u);
    // Only when the word at +0x8 is negative is a first probe made at y minus 7. If its result
    // word has bit 0 or 2 set, +0xC is cleared.
    if ((int)c.V0 >= 0) {
        c.S0 = c.A0;
    } else {
        c.S0 = c.A0;
        c.A2 = c.SP + 0x00000010u;
        c.A3 = 0x00000000u;
        c.A0 = (uint)(short)mem.ReadU16(c.V1 + 0x00000002u);
        c.A1 = (uint)(short)mem.ReadU16(c.V1 + 0x00000006u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x00003948u);
        c.A1 = c.A1 - 0x00000007u;
        c.RA = 0x801BF480u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x00000010u);
        c.V0 = c.V0 & 0x00000005u;
        if (c.V0 == 0u) {
            c.A2 = c.SP + 0x00000010u;
            goto L_801BE58C;
        }
        c.A2 = c.SP + 0x00000010u;
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 0x00003D94u);
        mem.WriteU32(c.V0 + 0x0000000Cu, 0x00000000u);
    }    c.A2 = c.SP + 0x00000010u;
    // The second probe, at y plus 7, overwrites the same buffer, so the tests below see only its
    // result.
    L_801BE58C:
    c.V0 = 0x80070000u;
    c.V0 = mem.ReadU32(c.V0 - 0x00003D94u);
    c.A3 = 0x00000000u;
    c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x00000002u);
    c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x00000006u);
    c.V0 = 0x80040000u;
    c.V0 = mem.ReadU32(c.V0 - 0x00003948u);
    c.A1 = c.A1 + 0x00000007u;
    c.RA = 0x801BF4D0u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.S0 & 0x0000FFFFu;
    // With a nonzero argument and neither bit 0 nor bit 2 set, func_801BE058 then TE3_FallEntity
    // run. On a hit, +0x8 and +0xC are cleared. Bit 2 then adds 0x2000 to the word at +0x4, which
    // spans +0x6; otherwise the buffer halfword at SP+0x28 is added to +0x6.
    if (c.V0 != 0u) {
        c.V0 = mem.ReadU32(c.SP + 0x00000010u);
        c.V0 = c.V0 & 0x00000005u;
        if (c.V0 == 0u) {
            c.RA = 0x801BF4F8u;
            func_801BE058(c, m);
            c.RA = 0x801BF500u;
            TE3_FallEntity(c, m);
        } else {
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 0x00003D94u);
            mem.WriteU32(c.A0 + 0x00000008u, 0x00000000u);
            mem.WriteU32(c.A0 + 0x0000000Cu, 0x00000000u);
            c.V0 = mem.ReadU32(c.SP + 0x00000010u);
            c.V0 = c.V0 & 0x00000004u;
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU32(c.A0 + 0x00000004u);
                c.V0 = c.V0 + 0x00002000u;
                mem.WriteU32(c.A0 + 0x00000004u, c.V0);
            } else {
                c.V0 = mem.ReadU16(c.A0 + 0x00000006u);
                c.V1 = mem.ReadU16(c.SP + 0x00000028u);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.A0 + 0x00000006u, (ushort)(c.V0 & 0xFFFFu));
            }
        }
    } else {
        // With a zero argument a hit does nothing; with no hit, func_801BE058 runs and then
        // TE3_PrizeDropFall.
        c.V0 = mem.ReadU32(c.SP + 0x00000010u);
        c.V0 = c.V0 & 0x00000005u;
        if (c.V0 == 0u) {
            c.RA = 0x801BF578u;
            func_801BE058(c, m);
            c.RA = 0x801BF580u;
            TE3_PrizeDropFall(c, m);
        }
    }
    c.RA = mem.ReadU32(c.SP + 0x0000003Cu);
    c.S0 = mem.ReadU32(c.SP + 0x00000038u);
    c.SP = c.SP + 0x40u;
}
/// <summary>
/// Builds a byte table on the stack (entries 0,1 at SP+0x10 and 8,9 at SP+0x18, read as signed
/// bytes) and dispatches the pointer at 0x8003C6D8 with 0x670. It then adds the entry chosen by
/// A0's low 16 bits to the word at 0x80097654, clamped to the word at 0x80097658; for example, 48 +
/// 5 against a limit of 50 stores 50. Finally the entity at 0x8006C26C is destroyed.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE3_CollectHeart(CpuContext c, IMemory m){
    PSMemory mem = (PSMemory)m;
    c.SP -= 0x28u;
    mem.WriteU32(c.SP + 0x00000020u, c.S0);
    c.S0 = c.A0;
    mem.WriteU32(c.SP + 0x00000024u, c.RA);
    c.V0 = 0x801C0000u;
    c.V0 = (uint)(sbyte)mem.ReadU8(c.V0 - 0x00006F60u);
    c.V1 = 0x801C0000u;
    c.V1 = (uint)(sbyte)mem.ReadU8(c.V1 - 0x00006F5Fu);
    mem.WriteU8(c.SP + 0x00000010u, (byte)(c.V0 & 0xFFu));
    mem.WriteU8(c.SP + 0x00000011u, (byte)(c.V1 & 0xFFu));
    c.V0 = 0x801C0000u;
    c.V0 = (uint)(sbyte)mem.ReadU8(c.V0 - 0x00006F5Cu);
    c.V1 = 0x801C0000u;
    c.V1 = (uint)(sbyte)mem.ReadU8(c.V1 - 0x00006F5Bu);
    mem.WriteU8(c.SP + 0x00000018u, (byte)(c.V0 & 0xFFu));
    mem.WriteU8(c.SP + 0x00000019u, (byte)(c.V1 & 0xFFu));
    c.V0 = 0x80040000u;
    c.V0 = mem.ReadU32(c.V0 - 0x00003928u);
    c.A0 = 0x00000670u;
    c.RA = 0x801BF5E8u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.SP + 0x00000010u;
    c.A1 = 0x80090000u;
    c.A1 = c.A1 + 0x00007654u;
    c.S0 = c.S0 & 0x0000FFFFu;
    c.V0 = c.V0 + c.S0;
    c.V0 = (uint)(sbyte)mem.ReadU8(c.V0);
    c.V1 = mem.ReadU32(c.A1);
    c.A0 = 0x80090000u;
    c.A0 = mem.ReadU32(c.A0 + 0x00007658u);
    c.V0 = c.V0 + c.V1;
    mem.WriteU32(c.A1, c.V0);
    c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
    if (c.V0 != 0u) {
        mem.WriteU32(c.A1, c.A0);
    }
    c.A0 = 0x80070000u;
    c.A0 = mem.ReadU32(c.A0 - 0x00003D94u);
    c.RA = 0x801BF634u;
    TE3_DestroyEntity(c, m);
    c.RA = mem.ReadU32(c.SP + 0x00000024u);
    c.S0 = mem.ReadU32(c.SP + 0x00000020u);
    c.SP = c.SP + 0x28u;
}
/// <summary>
/// Dispatches 0x8003C6D8 with 0x69D, then adds the word at 0x80181474 + 4*(A0-2) to the word at
/// 0x8009769C, clamped at 999999 (0x000F0000 | 0x423F). Index 2 therefore uses the first entry. S1
/// keeps that offset for the second table at 0x8018144C.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE3_CollectGold(CpuContext c, IMemory m){
    PSMemory mem = (PSMemory)m;
    c.SP -= 0x20u;
    mem.WriteU32(c.SP + 0x00000010u, c.S0);
    c.S0 = c.A0;
    c.V0 = 0x80040000u;
    c.V0 = mem.ReadU32(c.V0 - 0x00003928u);
    c.A0 = 0x0000069Du;
    mem.WriteU32(c.SP + 0x00000018u, c.RA);
    mem.WriteU32(c.SP + 0x00000014u, c.S1);
    c.RA = 0x801BF66Cu;
    Dispatcher.Call(c, m, c.V0);
    c.S0 = c.S0 - 0x00000002u;
    c.A1 = 0x000F0000u;
    c.A0 = 0x80090000u;
    c.A0 = c.A0 + 0x0000769Cu;
    c.S0 = c.S0 & 0x0000FFFFu;
    c.S1 = c.S0 << 0x02;
    c.V0 = mem.ReadU32(c.A0);
    c.At = 0x80180000u;
    c.At = c.At + c.S1;
    c.V1 = mem.ReadU32(c.At + 0x00001474u);
    c.A1 = c.A1 | 0x0000423Fu;
    c.V0 = c.V0 + c.V1;
    mem.WriteU32(c.A0, c.V0);
    c.V0 = (int)c.A1 < (int)c.V0 ? 1u : 0u;
    if (c.V0 != 0u) {
        mem.WriteU32(c.A0, c.A1);
    }
    // A nonzero word at 0x80096EC0 makes the pointer at 0x8003C6B0 be called with the word at
    // 0x80096EC4. The word is cleared afterwards, so a second call here skips it.
    c.S0 = 0x80090000u;
    c.S0 = c.S0 + 0x00006EC0u;
    c.V0 = mem.ReadU32(c.S0);
    if (c.V0 != 0u) {
        c.A0 = 0x80090000u;
        c.A0 = mem.ReadU32(c.A0 + 0x00006EC4u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x00003950u);
        c.RA = 0x801BF6E4u;
        Dispatcher.Call(c, m, c.V0);
        mem.WriteU32(c.S0, 0x00000000u);
    }
    // The routine at 0x801BD088 is called directly, with A0 taken from the second table and A1 =
    // 1, before the entity at 0x8006C26C is destroyed.
    c.At = 0x80180000u;
    c.At = c.At + c.S1;
    c.A0 = mem.ReadU32(c.At + 0x0000144Cu);
    c.A1 = 0x00000001u;
    c.RA = 0x801BF6FCu;
    Dispatcher.Call(c, m, 0x801BD088u);
    c.A0 = 0x80070000u;
    c.A0 = mem.ReadU32(c.A0 - 0x00003D94u);
    c.RA = 0x801BF70Cu;
    TE3_DestroyEntity(c, m);
    c.RA = mem.ReadU32(c.SP + 0x00000018u);
    c.S1 = mem.ReadU32(c.SP + 0x00000014u);
    c.S0 = mem.ReadU32(c.SP + 0x00000010u);
    c.SP = c.SP + 0x20u;
}
/// <summary>
/// Returns without touching the context or memory.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801BF724(CpuContext c, IMemory m){
    return;
}
/// <summary>
/// Destroys the entity whose pointer is at 0x8006C26C; the incoming A0 is ignored.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801BF72C(CpuContext c, IMemory m){
    PSMemory mem = (PSMemory)m;
    c.A0 = 0x80070000u;
    c.A0 = mem.ReadU32(c.A0 - 0x00003D94u);
    c.SP -= 0x18u;
    mem.WriteU32(c.SP + 0x00000010u, c.RA);
    c.RA = 0x801BF744u;
    TE3_DestroyEntity(c, m);
    c.RA = mem.ReadU32(c.SP + 0x00000010u);
    c.SP = c.SP + 0x18u;
}
/// <summary>
/// After dispatching 0x8003C6D8 with 0x672, stores the entry of the halfword table at 0x80181408
/// chosen by A0 as a 32-bit word at 0x800976A8. The previous halfword there is kept in A2.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE3_CollectSubweapon(CpuContext c, IMemory m){
    PSMemory mem = (PSMemory)m;
    c.SP -= 0x18u;
    mem.WriteU32(c.SP + 0x00000010u, c.S0);
    c.S0 = c.A0;
    c.V0 = 0x80040000u;
    c.V0 = mem.ReadU32(c.V0 - 0x00003928u);
    mem.WriteU32(c.SP + 0x00000014u, c.RA);
    c.A0 = 0x00000672u;
    c.RA = 0x801BF774u;
    Dispatcher.Call(c, m, c.V0);
    c.V1 = 0x80090000u;
    c.V1 = c.V1 + 0x000076A8u;
    c.S0 = c.S0 & 0x0000FFFFu;
    c.S0 = c.S0 << 0x01;
    c.A2 = mem.ReadU16(c.V1);
    c.At = 0x80180000u;
    c.At = c.At + c.S0;
    c.V0 = mem.ReadU16(c.At + 0x00001408u);
    c.S0 = 0x80070000u;
    c.S0 = c.S0 + 0x00002E88u;
    mem.WriteU32(c.V1, c.V0);
    // If the old value equals the new one, A2 becomes 1 and +0x6D gets 0x10. Otherwise A2 is the
    // halfword at 0x80181438 + 2*old and +0x6D gets 0x60; for example, old 3 with new 5 reads the
    // entry for 3.
    c.V1 = c.A2 & 0x0000FFFFu;
    if (c.V1 != c.V0) {
        c.V0 = c.V1 << 0x01;
    } else {
        c.V0 = c.V1 << 0x01;
        c.A2 = 0x00000001u;
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 - 0x00003D94u);
        c.V0 = 0x00000010u;
        goto L_801BE840;
    }
    c.At = 0x80180000u;
    c.At = c.At + c.V0;
    c.A2 = mem.ReadU16(c.At + 0x00001438u);
    c.V1 = 0x80070000u;
    c.V1 = mem.ReadU32(c.V1 - 0x00003D94u);
    c.V0 = 0x00000060u;
    L_801BE840:
    if (c.A2 == 0u) {
        mem.WriteU8(c.V1 + 0x0000006Du, (byte)(c.V0 & 0xFFu));
    } else {
        mem.WriteU8(c.V1 + 0x0000006Du, (byte)(c.V0 & 0xFFu));
        c.A0 = 0xFFFD0000u;
        c.A1 = 0x80070000u;
        c.A1 = mem.ReadU32(c.A1 - 0x00003D94u);
        c.A0 = c.A0 | 0x00008000u;
        mem.WriteU16(c.A1 + 0x00000030u, (ushort)(c.A2 & 0xFFFFu));
        c.V1 = mem.ReadU16(c.S0 + 0x00000006u);
        c.V0 = 0x00000007u;
        mem.WriteU16(c.A1 + 0x0000002Cu, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = 0x00000005u;
        mem.WriteU16(c.A1 + 0x0000002Eu, (ushort)(0x00000000u & 0xFFFFu));
        mem.WriteU32(c.A1 + 0x0000000Cu, c.A0);
        mem.WriteU16(c.A1 + 0x00000056u, (ushort)(0x00000000u & 0xFFFFu));
        mem.WriteU16(c.A1 + 0x0000008Au, (ushort)(c.V0 & 0xFFFFu));
        c.V1 = c.V1 + 0x0000000Cu;
        mem.WriteU16(c.A1 + 0x00000006u, (ushort)(c.V1 & 0xFFFFu));
        // The block's halfword at +0x14 sets +0x8: 0x20000 when it is 1, and -0x20000 for any
        // other value. Both paths jump past the destroy call.
        c.V1 = mem.ReadU16(c.S0 + 0x00000014u);
        c.V0 = 0x00000001u;
        if (c.V1 == c.V0) {
            c.V0 = 0xFFFE0000u;
        } else {
            c.V0 = 0xFFFE0000u;
            mem.WriteU32(c.A1 + 0x00000008u, c.V0);
            goto L_801BE924;
        }
        c.V0 = 0x00020000u;
        mem.WriteU32(c.A1 + 0x00000008u, c.V0);
        goto L_801BE924;
    }
    c.A0 = 0x80070000u;
    c.A0 = mem.ReadU32(c.A0 - 0x00003D94u);
    c.RA = 0x801BF850u;
    TE3_DestroyEntity(c, m);
    L_801BE924:
    c.RA = mem.ReadU32(c.SP + 0x00000014u);
    c.S0 = mem.ReadU32(c.SP + 0x00000010u);
    c.SP = c.SP + 0x18u;
}
}
