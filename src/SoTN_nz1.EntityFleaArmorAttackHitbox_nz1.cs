/*
 * Per-frame handlers for several entities plus two helpers, all working on CpuContext registers
 * and PSMemory. The entity address arrives in A0, and saved registers and RA are spilled to a
 * stack frame at SP and restored before returning. Three handlers run InitializeEntity_nz1 when
 * the halfword at +44 is zero, and most read fixed tables near 0x80180000.
 * CheckFieldCollisionY_nz1 and UpdateFacingDirection_nz1 share the pointer word at 0x8006c3b8,
 * while EntityFleaMan_nz1 and EntityMedusaHeadBlue_nz1 both read the halfword at 0x800733ec. Calls
 * to addresses without a named method go through Dispatcher.Call, with RA set first to the return
 * address.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;
using ZalriVel.Runtime.Dispatch;
using static Recompiled.SoTN_main;
namespace Recompiled;

public static partial class SoTN_nz1 {
    /// <summary>
    /// Fills the entity at A0 from two sources: a 4-byte-row table chosen by a byte of the entity
    /// 188 bytes below it, and four halfwords copied straight from that lower entity. It destroys
    /// itself when the lower entity's halfword at +0x26 is not 73.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFleaArmorAttackHitbox_nz1(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // The 24-byte frame holds the caller's S0 and RA, and S0 keeps the entity address because
        // A0 is reused below as argument and scratch.
        c.SP -= 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20u, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        // Setup runs only on a zero halfword at +44 and does not return early, so the copying
        // below also runs on that first call.
        if (c.V0 == 0) {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xc84u;
            c.RA = 0x801bfc90u;
            InitializeEntity_nz1(c, m);
        }
        // S0-102 is offset 86 of the entity at S0-188. A value of 9 gives index 9-8 = 1, and any
        // other value gives 0.
        c.A0 = mem.ReadU8(c.S0 - 102u);
        c.V0 = 9u;
        c.V1 = (uint)((byte)c.A0);
        if (c.V1 == c.V0) {
            c.A1 = c.S0 - 188u;
            c.A0 = c.A0 - 8;
        } else {
            c.A1 = c.S0 - 188u;
            c.A0 = 0u;
        }
        // Rows are 4 bytes, so index 1 reads halfwords at 0x8018225c and 0x8018225e and bytes at
        // 0x80182264 and 0x80182266, which go into +16, +18, +70 and +71.
        c.V1 = (uint)((byte)c.A0);
        c.V1 = c.V1 << 2;
        c.At = 0x80180000u;
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU16(c.At + 0x2258u);
        mem.WriteU16(c.S0 + 16u, (ushort)c.V0);
        c.At = 0x80180000u;
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU16(c.At + 0x225au);
        mem.WriteU16(c.S0 + 18u, (ushort)c.V0);
        c.At = 0x80180000u;
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU8(c.At + 0x2260u);
        mem.WriteU8(c.S0 + 70u, unchecked((byte)c.V0));
        c.At = 0x80180000u;
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU8(c.At + 0x2262u);
        mem.WriteU8(c.S0 + 71u, unchecked((byte)c.V0));
        // Offsets 0x14, 0x3c, 0x2 and 0x6 of the lower entity are copied to the same offsets here
        // on every call, so the two stay in step.
        c.V0 = mem.ReadU16(c.A1 + 0x14);
        mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A1 + 0x3c);
        mem.WriteU16(c.S0 + 60u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A1 + 0x2);
        mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A1 + 0x6);
        mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
        // The test runs after all the copies, so an entity being destroyed has still been written
        // this frame.
        c.V1 = mem.ReadU16(c.A1 + 0x26);
        c.V0 = 73u;
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 0x801bfd50u;
            DestroyEntity_nz1(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 24;
    }

    /// <summary>
    /// Probes positions built from signed halfword offset pairs at A0, starting from the halfwords
    /// at +2 and +6 of the structure whose address is stored at 0x8006c3b8. A1, taken as signed 16
    /// bits, is the number of pairs. Nothing happens unless the signed word at +12 of that
    /// structure is negative. On the first probe whose result has bit 0 set, the buffer halfword at
    /// offset 32 is added to +6 and the walk stops.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckFieldCollisionY_nz1(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = c.A1;
        // 0x80070000 - 0x3c48 is 0x8006c3b8, and the word stored there serves as the base address.
        c.A1 = 0x80070000u;
        c.A1 = mem.ReadU32(c.A1 - 0x3c48u);
        c.SP -= 80u;
        mem.WriteU32(c.SP + 76u, c.RA);
        mem.WriteU32(c.SP + 72u, c.S4);
        mem.WriteU32(c.SP + 68u, c.S3);
        mem.WriteU32(c.SP + 64u, c.S2);
        mem.WriteU32(c.SP + 60u, c.S1);
        mem.WriteU32(c.SP + 56u, c.S0);
        // Only a negative word at +12 enters the loop; zero or positive returns at once.
        c.V0 = mem.ReadU32(c.A1 + 12u);
        if ((int)c.V0 >= 0) {
            c.S0 = c.A0;
        } else {
            c.S0 = c.A0;
            // The count is sign-extended from 16 bits, so zero, or any value with bit 15 set,
            // skips the loop.
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // S1 and S2 are running coordinates. Each pair is added to the previous probe, not to
            // the start: from (100, 50) with pairs (0, 8) and (4, 0), the probes are (100, 58) and
            // then (104, 58).
            c.S1 = mem.ReadU16(c.A1 + 2u);
            c.S2 = mem.ReadU16(c.A1 + 6u);
            if ((int)c.V0 <= 0) {
                c.S3 = 0u;
            } else {
                c.S3 = 0u;
                c.S4 = c.V0;
                do {
                    Poll(c, m);
                    c.A0 = mem.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    // The callee fills a buffer at SP+16 inside this frame, below the saved
                    // registers at SP+56. Its first word and its halfword at SP+48 are read back,
                    // and A3 is zero for every probe.
                    c.A2 = c.SP + 16;
                    c.A3 = 0u;
                    c.A1 = mem.ReadU16(c.S0);
                    // The callee is whatever address is stored at 0x8003c7bc, and it is read
                    // afresh on each pass.
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3844u);
                    c.A0 = c.S1 + c.A0;
                    c.S1 = c.A0;
                    c.A1 = c.S2 + c.A1;
                    c.S2 = c.A1;
                    // Both sums are cut to signed 16 bits before the call, so a running value of
                    // 0x8000 is passed as -32768.
                    c.A0 = c.A0 << 16;
                    c.A1 = c.A1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x801bfdf8u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0) goto L1;
                    // On a hit S0 steps past the pair's second halfword too. The base pointer is
                    // then re-read from 0x8006c3b8 and its +6 halfword is shifted by the buffer
                    // value.
                    c.S0 = c.S0 + 2;
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3c48u);
                    c.A0 = mem.ReadU16(c.SP + 48u);
                    c.V1 = mem.ReadU16(c.V0 + 6u);
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16(c.V0 + 6u, (ushort)c.V1);
                    break;
                    L1:
                    c.V0 = c.S3 + 1;
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < (int)c.S4 ? 1 : 0);
                    c.S0 = c.S0 + 2;
                } while (c.V0 != 0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 76u);
        c.S4 = mem.ReadU32(c.SP + 72u);
        c.S3 = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP += 80;
    }

    /// <summary>
    /// Calls the routine at 0x801afe8c and writes the inverse of bit 0 of its V0 result to the
    /// halfword at +0x14 of the structure addressed from 0x8006c3b8. A result with bit 0 set writes
    /// 0, one with bit 0 clear writes 1, and all higher bits are dropped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateFacingDirection_nz1(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 24u;
        mem.WriteU32(c.SP + 16u, c.RA);
        c.RA = 0x801bfe7cu;
        Dispatcher.Call(c, m, 0x801afe8cu);
        c.V0 = c.V0 & 1u;
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 - 0x3c48u);
        c.V0 = c.V0 ^ 1u;
        mem.WriteU16(c.V1 + 0x14u, (ushort)c.V0);
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP += 24;
    }

    /// <summary>
    /// Handler for the entity at A0. When bit 0x100 of its +52 word is set, it only passes 0x691 to
    /// PlaySfxPositional_nz1 and calls EntityExplosionSpawn_nz1 with (1, 0). Otherwise it runs a
    /// countdown at +124 that sets +60, then dispatches on the halfword at +44 through five 4-byte
    /// addresses at 0x801c5cf8; values of 5 and above do only the countdown.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFleaMan_nz1(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 40u;
        mem.WriteU32(c.SP + 24u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 32u, c.RA);
        mem.WriteU32(c.SP + 28u, c.S1);
        c.V0 = mem.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0) {
            c.A0 = 0x691u;
            c.RA = 0x801bfed0u;
            PlaySfxPositional_nz1(c, m);
            c.A0 = 1u;
            c.A1 = 0u;
            c.RA = 0x801bfedcu;
            EntityExplosionSpawn_nz1(c, m);
        } else {
            // Only a nonzero value is decremented, and +60 is 0 while counting and 19 once the
            // count reads zero.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 124u);
            if (c.V0 != 0) {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1u;
                mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 60u, (ushort)0);
            } else {
                c.V1 = c.V0;
                c.V0 = 19u;
                mem.WriteU16(c.S0 + 60u, (ushort)c.V0);
            }
            c.V1 = mem.ReadU16(c.S0 + 44u);
            // The compare is unsigned, so the states 0 to 4 index the table and negative-looking
            // halfwords do not.
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.V1 << 2;
                c.At = 0x801c0000u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 0x5cf8u);
                // An address that matches one of the five labelled blocks jumps there. Any other
                // address is called through Dispatcher.Call, and the method returns straight
                // after.
                switch (c.V0) {
                    case 0x801bff38u: goto L1;
                    case 0x801bff90u: goto L3;
                    case 0x801bffd8u: goto L5;
                    case 0x801bffe8u: goto L6;
                    case 0x801c0140u: goto L12;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                L1:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0xc90u;
                c.RA = 0x801bff48u;
                InitializeEntity_nz1(c, m);
                c.V0 = mem.ReadU16(c.S0 + 48u);
                c.V1 = 16u;
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0) {
                    mem.WriteU16(c.S0 + 86u, (ushort)c.V1);
                    c.V0 = 1u;
                } else {
                    mem.WriteU16(c.S0 + 86u, (ushort)c.V1);
                    c.V0 = 1u;
                    mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = 0x140u;
                    mem.WriteU32(c.S0 + 8u, c.V0);
                    c.V0 = 0xa0u;
                    mem.WriteU32(c.S0 + 12u, c.V0);
                    c.V0 = 2u;
                }
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                // The countdown, already decremented this call, is checked at the shared test
                // below: a nonzero value replaces the state just chosen with 3.
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 124u);
                goto L4;
                L3:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2290u;
                c.A1 = c.S0;
                c.RA = 0x801bffa0u;
                AnimateEntity_nz1(c, m);
                c.RA = 0x801bffa8u;
                Dispatcher.Call(c, m, 0x801bfe6cu);
                c.RA = 0x801bffb0u;
                GetDistanceToPlayerX_nz1(c, m);
                c.V0 = (uint)((int)c.V0 < 0x60 ? 1 : 0);
                if (c.V0 == 0) goto L13;
                c.RA = 0x801bffc4u;
                GetDistanceToPlayerY_nz1(c, m);
                c.V0 = (uint)((int)c.V0 < 0x40 ? 1 : 0);
                L4:
                if (c.V0 == 0) {
                    c.V0 = 3u;
                    goto L13;
                }
                c.V0 = 3u;
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L13;
                L5:
                mem.WriteU16(c.S0 + 36u, (ushort)0);
                c.RA = 0x801bffe0u;
                MoveEntity_nz1(c, m);
                goto L13;
                L6:
                c.RA = 0x801bfff0u;
                Dispatcher.Call(c, m, 0x801bfe6cu);
                c.V0 = mem.ReadU16(c.S0 + 68u);
                if (c.V0 == 0) {
                    c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                    goto L8;
                }
                c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                if (c.V0 == 0) goto L8;
                L7:
                Poll(c, m);
                c.A0 = 2u;
                goto L9;
                L8:
                c.RA = 0x801c0018u;
                Dispatcher.Call(c, m, 0x801ac6e0u);
                c.S1 = c.V0 & 7u;
                c.RA = 0x801c0020u;
                GetDistanceToPlayerX_nz1(c, m);
                c.A1 = c.V0;
                // The compare is unsigned, so a negative distance counts as far and ends at index
                // 4.
                c.V0 = (uint)(c.A1 < 0x50u ? 1 : 0);
                if (c.V0 != 0) {
                    c.V1 = c.S1 & 255u;
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                        goto L7;
                    }
                    c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = 3u;
                        if (c.V1 == c.V0) {
                            c.A0 = 1u;
                            goto L9;
                        }
                        c.A0 = 1u;
                        c.A0 = 0u;
                        goto L9;
                    }
                    c.V0 = 3u;
                    if ((int)c.V1 < 0) {
                        c.A0 = 0u;
                        goto L9;
                    }
                    c.A0 = 0u;
                    c.A0 = 3u;
                    goto L9;
                }
                c.V1 = c.S1 & 255u;
                // From 0x50 to 0x7f, r = 0 gives 3, r = 1 gives 2 and r = 2 gives 0. For r of 3 to
                // 7 the index is 1 when +20 equals the halfword at 0x800733ec, otherwise 0. At
                // 0x80 and above the index is 4.
                c.V0 = (uint)(c.A1 < 0x80u ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 1u;
                    if (c.V1 == c.V0) {
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        goto L7;
                    }
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.A0 = 3u;
                        if (c.V1 == 0) goto L9;
                    } else {
                        c.V0 = 2u;
                        c.A0 = 0u;
                        if (c.V1 == c.V0) goto L9;
                    }
                    c.V0 = mem.ReadU16(c.S0 + 20u);
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU16(c.V1 + 0x33ecu);
                    c.V0 = c.V0 ^ c.V1;
                    c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                    c.A0 = c.V0;
                    goto L9;
                }
                c.V0 = 1u;
                c.A0 = 4u;
                L9:
                c.V0 = c.A0 << 2;
                c.V1 = mem.ReadU16(c.S0 + 20u);
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.A1 = mem.ReadU32(c.At + 0x2268u);
                if (c.V1 != 0) {
                    c.V0 = 0u - c.A1;
                    mem.WriteU32(c.S0 + 8u, c.V0);
                } else {
                    c.V0 = 0u - c.A1;
                    mem.WriteU32(c.S0 + 8u, c.A1);
                }
                c.V1 = c.A0 & 255;
                c.V0 = c.V1 << 2;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 0x227cu);
                mem.WriteU32(c.S0 + 12u, c.V0);
                // Indices 0 and 2 pass 0x6c1 and index 1 passes 0x6c0 to PlaySfxPositional_nz1,
                // while 3 and 4 skip the call. Every index then advances +44 by one.
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.A0 = 0x6c0u;
                } else {
                    c.A0 = 0x6c0u;
                    if (c.V1 != 0) {
                        c.A0 = 0x6c1u;
                        c.V0 = 2u;
                        if (c.V1 != c.V0) {
                            goto L11;
                        }
                    } else {
                        c.A0 = 0x6c1u;
                    }
                }
                c.RA = 0x801c012cu;
                PlaySfxPositional_nz1(c, m);
                L11:
                c.V0 = mem.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L13;
                L12:
                c.V1 = mem.ReadU32(c.S0 + 12u);
                c.V0 = c.V1 + 0x3fffu;
                c.V0 = (uint)(c.V0 < 0x7fffu ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 = 19u;
                } else if ((int)c.V1 >= 0) {
                    c.A0 = 18u;
                } else {
                    c.A0 = 18u;
                    c.A0 = 20u;
                }
                mem.WriteU16(c.S0 + 86u, (ushort)c.A0);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x229cu;
                c.RA = 0x801c0180u;
                // Bit 0 of the result with 0x8018229c sets state 3. The two calls after it run
                // either way, with (0x801822ac, 3) and (0x801822b8, 2).
                UnkCollisionFunc3_nz1(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0) {
                    c.V0 = 3u;
                } else {
                    c.V0 = 3u;
                    mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x22acu;
                c.A1 = 3u;
                c.RA = 0x801c01a0u;
                Dispatcher.Call(c, m, 0x801bfd64u);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x22b8u;
                c.A1 = 2u;
                c.RA = 0x801c01b0u;
                CheckFieldCollision_nz1(c, m);
            } else {
                c.V0 = c.V1 << 2;
            }
        }
        L13:
        c.RA = mem.ReadU32(c.SP + 32u);
        c.S1 = mem.ReadU32(c.SP + 28u);
        c.S0 = mem.ReadU32(c.SP + 24u);
        c.SP += 40;
    }

    /// <summary>
    /// Handler for the spawner entity at A0, driven by a 12-byte record at 0x801822c4. It prints on
    /// every call and destroys itself when bit 0x100 of +52 is set. When two global halfwords fall
    /// inside the record's ranges, it counts +124 down and at zero asks 0x801b038c for an entity.
    /// On success it fills that entity's +36, +38 and +40 and reloads +124 from record +4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMedusaHeadSpawner_nz1(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = 0x80180000u;
        c.S2 = c.S2 + 0x22c4u;
        c.A0 = 0x801c0000u;
        c.A0 = c.A0 + 0x5d0cu;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 0x80070000u;
        c.S0 = c.S0 + 0x3092u;
        mem.WriteU32(c.SP + 28u, c.RA);
        c.V0 = mem.ReadU8(c.S1 + 48u);
        c.A1 = mem.ReadU16(c.S0 + 0);
        // (V0×2 + V0) << 2 is 12×V0, so a byte value of 2 at +48 selects 0x801822dc.
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.S2 = c.V1 + c.S2;
        c.A1 = (uint)((short)c.A1);
        c.RA = 0x801c0214u;
        // FntPrint receives 0x801c5d0c and the signed halfword at 0x80073092 before the destroy
        // test, so it runs even on the destroying call.
        FntPrint(c, m);
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0) {
            c.A0 = c.S1;
            c.RA = 0x801c0230u;
            DestroyEntity_nz1(c, m);
            goto L2;
        }
        c.V0 = mem.ReadU16(c.S1 + 44u);
        if (c.V0 != 0) goto L1;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0xb4cu;
        c.RA = 0x801c0258u;
        InitializeEntity_nz1(c, m);
        // After setup, only bit 0x2000 of +52 is cleared and the other bits are kept.
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V1 = 0xffffdfffu;
        c.V0 = c.V0 & c.V1;
        mem.WriteU32(c.S1 + 52u, c.V0);
        L1:
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0);
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0);
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0) goto L2;
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0) goto L2;
        c.A0 = 0x80070000u;
        c.A0 = c.A0 + 0x33deu;
        c.V1 = (uint)(short)mem.ReadU16(c.A0);
        // The signed halfword at 0x800733de must lie between 0x20 and 0xc0 inclusive, or nothing
        // more happens.
        c.V0 = (uint)((int)c.V1 < 0x20 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = (uint)((int)c.V1 < 0xc1 ? 1 : 0);
            goto L2;
        }
        c.V0 = (uint)((int)c.V1 < 0xc1 ? 1 : 0);
        if (c.V0 == 0) goto L2;
        // A nonzero +124 is only decremented, so spawning waits until it is zero on entry.
        c.V0 = mem.ReadU16(c.S1 + 124u);
        if (c.V0 != 0) {
            c.A0 = c.A0 + 0x5dfau;
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
            goto L2;
        }
        c.A0 = c.A0 + 0x5dfau;
        // A1 = 0x800791d8 + 188×v, where v is record halfword +6, built as ((3v << 4) - v) << 2.
        // For example, v = 2 gives 0x80079350, and A0 holds 0x800791d8.
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6);
        c.A1 = c.V0 << 1;
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 4;
        c.A1 = c.A1 - c.V0;
        c.A1 = c.A1 << 2;
        c.A1 = c.A1 + c.A0;
        c.RA = 0x801c02f8u;
        Dispatcher.Call(c, m, 0x801b038cu);
        // A zero V0 sets +124 to 1; the next call decrements it back to 0, so the attempt repeats
        // one call later.
        c.S0 = c.V0;
        if (c.S0 != 0) {
            c.A0 = c.S0;
            c.RA = 0x801c030cu;
            DestroyEntity_nz1(c, m);
            // The new entity goes through DestroyEntity_nz1 before its fields are set. rand & 15
            // is then compared signed with record +8: below it selects 88 and 0x801c0394,
            // otherwise 87 and 0x801c03b8. With a record value of 4, results 0 to 3 select the
            // first.
            c.RA = 0x801c0314u;
            rand(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 8);
            c.V0 = c.V0 & 15u;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 88u;
                mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 0x801c0000u;
                c.V0 = c.V0 + 0x394u;
                mem.WriteU32(c.S0 + 40u, c.V0);
            } else {
                c.V0 = 88u;
                c.V0 = 87u;
                mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 0x801c0000u;
                c.V0 = c.V0 + 0x3b8u;
                mem.WriteU32(c.S0 + 40u, c.V0);
            }
            c.V0 = mem.ReadU16(c.S2 + 10);
            mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 4);
            mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
        } else {
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
        }
        L2:
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 32;
    }

    /// <summary>
    /// Writes 1 to the halfword at +48 of the entity at A0, then calls 0x801c03b8 with A0
    /// unchanged, so that routine always sees +48 as 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMedusaHeadYellow_nz1(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 24u;
        c.V0 = 1u;
        mem.WriteU32(c.SP + 16u, c.RA);
        mem.WriteU16(c.A0 + 48u, (ushort)c.V0);
        c.RA = 0x801c03a8u;
        Dispatcher.Call(c, m, 0x801c03b8u);
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP += 24;
    }

    /// <summary>
    /// Handler for the entity at A0. When bit 0x100 of +52 is set, it only calls
    /// EntityExplosionSpawn_nz1 with (0, 0). A zero at +44 runs setup, choosing 0x80180cd8 when +48
    /// is zero and 0x80180ce4 otherwise, then filling position, record fields, +12 and +128. Later
    /// calls animate, add +128 to +12, reverse +128 past a limit, and move the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMedusaHeadBlue_nz1(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP -= 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        c.V0 = mem.ReadU32(c.S0 + 52u);
        // S1 = 0x800733d8 is a base for the globals at +2 (0x800733da), +6 (0x800733de) and +20
        // (0x800733ec).
        c.S1 = 0x80070000u;
        c.S1 = c.S1 + 0x33d8u;
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0) {
            c.A0 = 0u;
            c.A1 = 0u;
            c.RA = 0x801c03ecu;
            EntityExplosionSpawn_nz1(c, m);
        } else {
            c.A0 = 0u;
            c.V0 = mem.ReadU16(c.S0 + 44u);
            if (c.V0 != 0) {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2324u;
                c.A1 = c.S0;
                c.RA = 0x801c0414u;
                AnimateEntity_nz1(c, m);
                c.V0 = mem.ReadU32(c.S0 + 12u);
                // +86 rises by 2 only while +12 is positive, tested before this call's step is
                // added.
                if ((int)c.V0 > 0) {
                    c.V0 = mem.ReadU16(c.S0 + 86u);
                    c.V0 = c.V0 + 2u;
                    mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
                }
                // The signed sum is stored as is, and only its absolute value is compared with
                // 0x27fff.
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 128u);
                c.V1 = mem.ReadU32(c.S0 + 12u);
                c.V0 = c.V0 + c.V1;
                c.V1 = c.V0;
                if ((int)c.V1 >= 0) {
                    mem.WriteU32(c.S0 + 12u, c.V1);
                } else {
                    mem.WriteU32(c.S0 + 12u, c.V1);
                    c.V1 = 0u - c.V1;
                }
                // With +12 = 0x27000 and +128 = 0x2800, the sum 0x29800 exceeds 0x27fff. +128
                // becomes -0x2800, so +12 shrinks from the next call on.
                c.V0 = 0x20000u;
                c.V0 = c.V0 | 0x7fffu;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU16(c.S0 + 128u);
                    c.V0 = 0u - c.V0;
                    mem.WriteU16(c.S0 + 128u, (ushort)c.V0);
                }
                c.RA = 0x801c0480u;
                MoveEntity_nz1(c, m);
            } else {
                c.V0 = mem.ReadU16(c.S0 + 48u);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0xce4u;
                if (c.V0 == 0) {
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0xcd8u;
                }
                c.RA = 0x801c04acu;
                InitializeEntity_nz1(c, m);
                c.V0 = mem.ReadU16(c.S1 + 6);
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                // The halfword at 0x800733da is compared signed: below 0x50 the row is 1 and at
                // 0xb1 or above it is 0. In between, rand & 3 = 0 uses the halfword at 0x800733ec
                // unmasked as the row; otherwise the row is (that halfword + 1) & 1.
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x2);
                c.V0 = (uint)((int)c.A0 < 0x50 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V1 = 0u;
                    c.V1 = 1u;
                    c.V1 = c.V1 << 3;
                } else {
                    c.V1 = 0u;
                    c.V0 = (uint)((int)c.A0 < 0xb1 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V1 = c.V1 << 3;
                    } else {
                        c.V1 = c.V1 << 3;
                        c.RA = 0x801c04e8u;
                        rand(c, m);
                        c.V0 = c.V0 & 3u;
                        if (c.V0 == 0) {
                            c.V1 = mem.ReadU16(c.S1 + 20u);
                            c.V1 = c.V1 << 3;
                        } else {
                            c.V0 = mem.ReadU16(c.S1 + 20u);
                            c.V0 = c.V0 + 1u;
                            c.V1 = c.V0 & 1u;
                            c.V1 = c.V1 << 3;
                        }
                    }
                }
                // Rows are 8 bytes at 0x8018232c: word +0 goes to +8, halfword +4 to +2 and
                // halfword +6 to +20.
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU16(c.At + 0x2330u);
                mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU32(c.At + 0x232cu);
                mem.WriteU32(c.S0 + 8u, c.V0);
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU16(c.At + 0x2332u);
                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.RA = 0x801c0550u;
                // r = result & 15 times 0x5000 is taken off 0x28000, so +12 ranges from 0x28000 at
                // r = 0 to -0x23000 at r = 15. A positive start sets +128 to 0xd800 (-0x2800);
                // zero or negative sets 0x2800, as with r = 8, which gives 0.
                Dispatcher.Call(c, m, 0x801ac6e0u);
                c.A0 = 0x20000u;
                c.A0 = c.A0 | 0x8000u;
                c.V0 = c.V0 & 15u;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 12;
                c.A0 = c.A0 - c.V1;
                if ((int)c.A0 > 0) {
                    mem.WriteU32(c.S0 + 12u, c.A0);
                    c.V0 = 0xffffd800u;
                } else {
                    mem.WriteU32(c.S0 + 12u, c.A0);
                    c.V0 = 0x2800u;
                }
                mem.WriteU16(c.S0 + 128u, (ushort)c.V0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 32;
    }
}
