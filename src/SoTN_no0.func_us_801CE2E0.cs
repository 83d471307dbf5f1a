/*
 * Updates the entity at A0 (kept in S0) on each call. When +44 is 0 it initialises the entity.
 * Otherwise it animates and moves the entity, calls GetPlayerCollisionWith_no0, and uses the
 * returned flags to run two countdowns, at +128 and +138. The same flags decide when to shift the
 * +2 and +6 halfwords of the block S1 points to by this entity's movement. Both paths end by
 * storing +2 and +6 plus two global halfwords in +132 and +134, which the next call subtracts to
 * measure that movement.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;
using Recompiled;

namespace Recompiled {
    public static partial class SoTN_no0 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801CE2E0(CpuContext c, IMemory m){
            PSMemory pm = (PSMemory)m;
            // The 56-byte frame saves S0, S1 and RA at +40, +44 and +48, and holds a copied table
            // at SP+16..SP+31.
            c.SP = c.SP - 56u;
            pm.WriteU32(c.SP + 40u, c.S0);
            c.S0 = c.A0;
            pm.WriteU32(c.SP + 48u, c.RA);
            pm.WriteU32(c.SP + 44u, c.S1);
            // Copies 16 bytes from 0x801C14A8 to SP+16 using left/right word pairs, which work
            // even when the addresses are not 4-byte aligned. The bytes form eight halfwords, used
            // below as table[n-1], where n is the low nibble of +128.
            c.A1 = 2149318656u;
            c.A1 = c.A1 + 5288u;
            c.V0 = pm.ReadWordLeft(c.V0, c.A1 + 3u);
            c.V0 = pm.ReadWordRight(c.V0, c.A1);
            c.V1 = pm.ReadWordLeft(c.V1, c.A1 + 7u);
            c.V1 = pm.ReadWordRight(c.V1, c.A1 + 4u);
            c.A0 = pm.ReadWordLeft(c.A0, c.A1 + 11u);
            c.A0 = pm.ReadWordRight(c.A0, c.A1 + 8u);
            pm.WriteWordLeft(c.SP + 19u, c.V0);
            pm.WriteWordRight(c.SP + 16u, c.V0);
            pm.WriteWordLeft(c.SP + 23u, c.V1);
            pm.WriteWordRight(c.SP + 20u, c.V1);
            pm.WriteWordLeft(c.SP + 27u, c.A0);
            pm.WriteWordRight(c.SP + 24u, c.A0);
            c.V0 = pm.ReadWordLeft(c.V0, c.A1 + 15u);
            c.V0 = pm.ReadWordRight(c.V0, c.A1 + 12u);
            pm.WriteWordLeft(c.SP + 31u, c.V0);
            pm.WriteWordRight(c.SP + 28u, c.V0);
            c.V0 = pm.ReadU16(c.S0 + 44u);
            // A zero at +44 sends the call to the initialisation at the end; any other value runs
            // the update.
            if (c.V0 == 0u) {
                c.A1 = c.S0;
            } else {
                c.A1 = c.S0;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 7328u;
                c.A2 = 5u;
                c.RA = 0x801CE360u;
                UnkAnimFunc_no0(c, m);
                // +30 grows by 128 per call as a 16-bit value, so it wraps every 512 calls.
                c.V0 = pm.ReadU16(c.S0 + 30u);
                c.V0 = c.V0 + 128u;
                pm.WriteU16(c.S0 + 30u, (ushort)c.V0);
                // Bit 6 of the counter at +136 picks the word stored at +12: 0x8000 for counts
                // 0..63 and -0x8000 for 64..127, so the sign flips every 64 calls. +8 is zeroed
                // and the counter is bumped before MoveEntity_no0.
                c.V0 = pm.ReadU16(c.S0 + 136u);
                // S1 points to the block at 0x800733D8, whose +2 and +6 are shifted along with
                // this entity below.
                c.S1 = 2147942400u;
                c.S1 = c.S1 + 13272u;
                c.V0 = c.V0 & 64u;
                if (c.V0 != 0u) {
                    c.V0 = 4294934528u;
                } else {
                    c.V0 = 4294934528u;
                    c.V0 = 32768u;
                }
                pm.WriteU32(c.S0 + 12u, c.V0);
                c.V0 = pm.ReadU16(c.S0 + 136u);
                pm.WriteU32(c.S0 + 8u, 0u);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S0 + 136u, (ushort)c.V0);
                c.RA = 0x801CE3A4u;
                MoveEntity_no0(c, m);
                // This runs when the flags saved last call at +124 have bit 2 set. The delta is +6
                // plus the global halfword at 0x80073092, minus +134, read as signed 16-bit, and
                // it is added to S1's +6. Positive deltas always carry, negative ones only when
                // bit 1 of the word at 0x80072F20 is clear, and zero never does.
                c.V0 = pm.ReadU8(c.S0 + 124u);
                c.V0 = c.V0 & 4u;
                if (c.V0 != 0u) {
                    c.V0 = pm.ReadU16(c.S0 + 6u);
                    c.V1 = 2147942400u;
                    c.V1 = pm.ReadU16(c.V1 + 12434u);
                    c.A0 = pm.ReadU16(c.S0 + 134u);
                    c.V0 = c.V0 + c.V1;
                    c.V1 = c.V0 - c.A0;
                    c.V0 = c.V1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if ((int)c.V0 <= 0) {
                        if ((int)c.V0 >= 0) {
                            goto L_AfterCarry;
                        }
                        c.V0 = 2147942400u;
                        c.V0 = pm.ReadU32(c.V0 + 12064u);
                        c.V0 = c.V0 ^ 2u;
                        c.V0 = c.V0 & 2u;
                        if (c.V0 == 0u) {
                            goto L_AfterCarry;
                        }
                    }
                    c.V0 = pm.ReadU16(c.S1 + 6u);
                    c.V0 = c.V1 + c.V0;
                    pm.WriteU16(c.S1 + 6u, (ushort)c.V0);
                }
                L_AfterCarry: ;
                // While the signed count at +138 is nonzero, it is decremented and the mask drops
                // from 15 to 11, removing bit 2 from the collision test.
                c.V0 = (uint)(short)pm.ReadU16(c.S0 + 138u);
                c.A3 = 15u;
                if (c.V0 == 0u) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1u;
                    pm.WriteU16(c.S0 + 138u, (ushort)c.V0);
                    c.A3 = 11u;
                }
                // Bit 4 joins the mask only while +128 has both a nonzero low nibble and a nonzero
                // high nibble.
                c.V1 = pm.ReadU16(c.S0 + 128u);
                c.V0 = c.V1 & 15u;
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                } else {
                    c.A0 = c.S0;
                    c.V0 = c.V1 & 240u;
                    if (c.V0 == 0u) {
                        c.A1 = 24u;
                        goto L_CheckCollision;
                    }
                    c.A1 = 24u;
                    c.A3 = c.A3 | 16u;
                }
                c.A1 = 24u;
                L_CheckCollision: ;
                c.A2 = 8u;
                c.A3 = c.A3 & 65535u;
                c.RA = 0x801CE464u;
                // The returned flags stay in A2 for the rest of the call and are stored at +124 at
                // the end.
                GetPlayerCollisionWith_no0(c, m);
                // While n, the low nibble of +128, is nonzero, +6 moves by table[n-1], negated if
                // the high nibble is set. S1's +6 moves too when flag bit 2 is set, and +128 drops
                // by one. Example: 24 steps through 24..17 (n is 8..1) with negated entries and
                // stops at 16, while 8 counts down to 0 with unnegated entries.
                c.V1 = pm.ReadU16(c.S0 + 128u);
                c.A0 = c.V1 & 15u;
                if (c.A0 == 0u) {
                    c.A2 = c.V0;
                } else {
                    c.A2 = c.V0;
                    c.V0 = c.V1 & 240u;
                    if (c.V0 == 0u) {
                        c.V0 = c.A0 << 1;
                    } else {
                        c.V0 = c.A0 << 1;
                        c.V0 = c.SP + c.V0;
                        c.V0 = pm.ReadU16(c.V0 + 14u);
                        c.A0 = 0u - c.V0;
                        goto L_ApplyOffset;
                    }
                    c.V0 = c.V1 << 16;
                    // Shifting left 16, then arithmetically right 15, yields twice +128, which
                    // with the +14 addresses SP+16+2(n-1).
                    c.V0 = (uint)((int)c.V0 >> 15);
                    c.V0 = c.SP + c.V0;
                    c.A0 = pm.ReadU16(c.V0 + 14u);
                    L_ApplyOffset: ;
                    c.V0 = pm.ReadU16(c.S0 + 6u);
                    c.V0 = c.A0 + c.V0;
                    pm.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V0 = c.A2 & 4u;
                    if (c.V0 != 0u) {
                        c.V0 = pm.ReadU16(c.S1 + 6u);
                        c.V0 = c.A0 + c.V0;
                        pm.WriteU16(c.S1 + 6u, (ushort)c.V0);
                    }
                    c.V0 = pm.ReadU16(c.S0 + 128u);
                    c.V0 = c.V0 - 1u;
                    pm.WriteU16(c.S0 + 128u, (ushort)c.V0);
                }
                // If flag bit 2 is set, the saved flags are not exactly 4, +128's low nibble is 0
                // and S1's signed +14 is positive, then the 8-count sequence starts.
                c.V0 = c.A2 & 4u;
                if (c.V0 == 0u) {
                    c.V0 = 4u;
                } else {
                    c.V0 = 4u;
                    c.V1 = pm.ReadU8(c.S0 + 124u);
                    if (c.V1 != c.V0) {
                        c.V0 = pm.ReadU16(c.S0 + 128u);
                        c.V0 = c.V0 & 15u;
                        if (c.V0 == 0u) {
                            c.V0 = (uint)(short)pm.ReadU16(c.S1 + 14u);
                            if ((int)c.V0 <= 0) {
                                c.V0 = 8u;
                            } else {
                                c.V0 = 8u;
                                pm.WriteU16(c.S0 + 128u, (ushort)c.V0);
                            }
                        }
                    }
                    // Same idea for +2, using the global at 0x8007308E and +132. Positive deltas
                    // carry into S1's +2 unless the word at 0x80072F20 equals 4, negative ones
                    // unless it equals 8, and zero never does.
                    c.V0 = pm.ReadU16(c.S0 + 2u);
                    c.V1 = 2147942400u;
                    c.V1 = pm.ReadU16(c.V1 + 12430u);
                    c.A0 = pm.ReadU16(c.S0 + 132u);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 - c.A0;
                    c.A0 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.A1 = (uint)((int)c.V0 >> 16);
                    if ((int)c.A1 <= 0) {
                        c.V0 = 4u;
                    } else {
                        c.V0 = 4u;
                        c.V1 = 2147942400u;
                        c.V1 = pm.ReadU32(c.V1 + 12064u);
                        if (c.V1 != c.V0) {
                            goto L_CarryVertical;
                        }
                    }
                    if ((int)c.A1 >= 0) {
                        c.V0 = c.A2 & 2u;
                        goto L_CheckSide;
                    }
                    c.V0 = c.A2 & 2u;
                    c.V1 = 2147942400u;
                    c.V1 = pm.ReadU32(c.V1 + 12064u);
                    c.V0 = 8u;
                    if (c.V1 == c.V0) {
                        c.V0 = c.A2 & 2u;
                        goto L_CheckSide;
                    }
                    c.V0 = c.A2 & 2u;
                    L_CarryVertical: ;
                    c.V0 = pm.ReadU16(c.S1 + 2u);
                    c.V0 = c.A0 + c.V0;
                    pm.WriteU16(c.S1 + 2u, (ushort)c.V0);
                    goto L_AfterTop;
                }
                // If bit 2 is clear now but was set last call, +138 becomes 8, which keeps bit 2
                // out of the next eight collision masks.
                c.V0 = pm.ReadU8(c.S0 + 124u);
                c.V0 = c.V0 & 4u;
                if (c.V0 == 0u) {
                    c.V0 = 8u;
                } else {
                    c.V0 = 8u;
                    pm.WriteU16(c.S0 + 138u, (ushort)c.V0);
                }
                L_AfterTop: ;
                c.V0 = c.A2 & 2u;
                L_CheckSide: ;
                // Flag bit 1, while +128's low nibble is 0, starts the negated 24 sequence.
                if (c.V0 != 0u) {
                    c.V0 = pm.ReadU16(c.S0 + 128u);
                    c.V0 = c.V0 & 15u;
                    if (c.V0 != 0u) {
                        c.V0 = 24u;
                    } else {
                        c.V0 = 24u;
                        pm.WriteU16(c.S0 + 128u, (ushort)c.V0);
                    }
                }
                pm.WriteU8(c.S0 + 124u, (byte)c.A2);
                goto L_StorePosition;
            }
            // Initialisation passes 0x80190AAC and the entity (A1 set above) to
            // InitializeEntity_no0, writes fixed values to +86, +70, +71 and +60, and clears the
            // counter at +136.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2732u;
            c.RA = 0x801CE5E8u;
            InitializeEntity_no0(c, m);
            c.V0 = 1u;
            pm.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = 24u;
            pm.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.V0 = 8u;
            pm.WriteU8(c.S0 + 71u, (byte)c.V0);
            c.V0 = 2u;
            pm.WriteU16(c.S0 + 60u, (ushort)c.V0);
            pm.WriteU16(c.S0 + 136u, (ushort)0);

            L_StorePosition:
            c.V0 = pm.ReadU16(c.S0 + 2u);
            c.V1 = 2147942400u;
            c.V1 = pm.ReadU16(c.V1 + 12430u);
            c.V0 = c.V0 + c.V1;
            pm.WriteU16(c.S0 + 132u, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S0 + 6u);
            c.V1 = 2147942400u;
            c.V1 = pm.ReadU16(c.V1 + 12434u);
            c.V0 = c.V0 + c.V1;
            pm.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.RA = pm.ReadU32(c.SP + 48u);
            c.S1 = pm.ReadU32(c.SP + 44u);
            c.S0 = pm.ReadU32(c.SP + 40u);
            c.SP = c.SP + 56u;
        }
    }
}
