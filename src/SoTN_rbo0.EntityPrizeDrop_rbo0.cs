/*
 * Advances one entity by one step per call, using a state machine stored in the entity's own
 * memory and working on CPU registers (CpuContext) and memory (PSMemory) rather than on C#
 * objects. The entity address arrives in A0 and stays in S0. The halfword at +44 is the state,
 * which picks a case through an eight-word address table, and the low 15 bits of the halfword at
 * +48, kept in S1, decide which variant of a case runs. Cases move on by incrementing +44, so
 * successive calls walk from setup through falling, landing and the countdowns in byte +128, and
 * then to a collection routine picked by kind or to removal. Some cases claim an indexed 52-byte
 * record from the table at 0x80086FEC and reshape it on each pass. Paths that break out of the
 * switch end in the inline 88-byte epilogue, while the later cases end through FinishItem and
 * RestoreFrame.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rbo0 {
    /// <summary>
    /// Keeps the entity address from A0 in S0 for the whole call. S1 holds the low 15 bits of the
    /// entity's halfword at +48, and most cases branch on it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityPrizeDrop_rbo0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Reserves 88 bytes and saves S0, S1 and RA at SP+72..80. SP+16 onward is scratch: its
        // address goes to the probe routine in A2, and the word at SP+16 and the halfword at SP+40
        // are read back afterwards.
        c.SP = c.SP - 88;
        mem.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 80, c.RA);
        mem.WriteU32(c.SP + 76, c.S1);
        // V0 gets the raw kind halfword (+48) and V1 gets the state (+44).
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V1 = mem.ReadU16(c.S0 + 44);
        if (c.V1 == 0) {
            // S1 is assigned on both paths. Bit 15 of the +48 halfword is dropped here, but later
            // cases test it directly on the raw field.
            c.S1 = c.V0 & 0x7FFF;
        } else {
            c.S1 = c.V0 & 0x7FFF;
            // Indexes a word table at 0x801815F8 by kind times 4. Kind 3 gives offset 12, so the
            // word at 0x80181604 goes to AnimateEntity in A0, with the entity in A1. State 0 skips
            // animation.
            c.V0 = c.S1 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU32(c.At + 0x15F8);
            c.A1 = c.S0;
            c.RA = 0x8019EEDC;
            AnimateEntity_rbo0(c, m);
        }
        // States 2, 3 and 4 are forced to 5 when byte +72 is nonzero. For state 0 or 1,
        // subtracting 2 wraps to a huge unsigned value, which fails the below-3 test. State 5 or
        // more gives 3 or more, which also fails.
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 = c.V0 - 2;
        c.V0 = (c.V0 < 3) ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU8(c.S0 + 72);
            if (c.V0 == 0) {
                // V0 is 5 on both branches, but only the nonzero-byte path stores it.
                c.V0 = 5;
            } else {
                c.V0 = 5;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        }
        // Halfword +22 is cleared on every call. It is set to 33119 only when byte +109 is at
        // least 24, bit 1 (value 2) of the global word at 0x8003C8C4 is clear, and the raw +48
        // halfword is exactly 1. A kind of 1 with bit 15 set does not match.
        c.V0 = mem.ReadU8(c.S0 + 109);
        c.V0 = (c.V0 < 24) ? 1u : 0u;
        if (c.V0 != 0) {
            mem.WriteU16(c.S0 + 22, 0);
        } else {
            mem.WriteU16(c.S0 + 22, 0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x373C);
            c.V0 = c.V0 & 2;
            if (c.V0 != 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.V1 = mem.ReadU16(c.S0 + 48);
                if (c.V1 == c.V0) {
                    c.V0 = 33119;
                } else {
                    c.V0 = 33119;
                    mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
            }
        }
        // States 8 and above skip every case and fall to the 88-byte epilogue. For states 0..7 the
        // case is chosen by the word at 0x80193720 + state*4; state 2, for example, reads
        // 0x80193728.
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = (c.V1 < 8) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x80190000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x3720);
            switch (c.V0) {
                // Sets the entity up from the descriptor at 0x80180434, clears byte +24, and
                // stores the halfword at 0x80097408 minus 20 into +36.
                case 0x8019EF74: {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x434;
                    c.RA = 0x8019EF84;
                    InitializeEntity_rbo0(c, m);
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU16(c.V0 + 0x7408);
                    mem.WriteU8(c.S0 + 24, 0);
                    c.V0 = c.V0 - 20;
                    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                    // A kind of 24 or more is reset to 0 in both S1 and +48. Example: kind 30
                    // becomes 0, fails the 14..22 test below, and later sets byte +70 to 4.
                    c.V0 = (c.S1 < 24) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = c.S1 - 14;
                    } else {
                        c.V0 = c.S1 - 14;
                        mem.WriteU16(c.S0 + 48, 0);
                        c.S1 = 0;
                        c.V0 = c.S1 - 14;
                    }
                    // Kinds 14..22 (kind minus 14 below 9, unsigned) are compared with the
                    // halfword at 0x80181594 + 2 * (word at 0x80097BFC). On a match the stored
                    // kind at +48 becomes 1 and A0 follows it.
                    c.V0 = (c.V0 < 9) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.A0 = c.S1 & 0xFFFF;
                    } else {
                        c.A0 = c.S1 & 0xFFFF;
                        c.V0 = 0x80090000;
                        c.V0 = mem.ReadU32(c.V0 + 0x7BFC);
                        c.V0 = c.V0 << 1;
                        c.At = 0x80180000;
                        c.At = c.At + c.V0;
                        c.V0 = mem.ReadU16(c.At + 0x1594);
                        if (c.S1 != c.V0) {
                            c.S1 = 0 + 1;
                        } else {
                            c.S1 = 0 + 1;
                            mem.WriteU16(c.S0 + 48, (ushort)c.S1);
                            c.A0 = c.S1 & 0xFFFF;
                        }
                    }
                    if (c.A0 == 0) {
                        c.V0 = 2;
                    } else {
                        c.V0 = 2;
                    }
                    // Byte +70 is set to 4 only when the final kind in A0 is 0 or 2. V0 is 2 on
                    // both prior branches, so this is a plain two-value test.
                    if (c.A0 == 0 || c.A0 == c.V0) {
                        c.V0 = 4;
                        mem.WriteU8(c.S0 + 70, (byte)c.V0);
                    }
                    break;
                }
                case 0x8019F008: {
                    // Calls the routine whose address is at 0x8003C7BC with the signed x at +2,
                    // the signed y at +6, A2 = SP+16 and A3 = 0. It then tests the low three bits
                    // of the word at SP+16.
                    c.A2 = c.SP + 16;
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3844);
                    c.A3 = 0;
                    c.RA = 0x8019F028;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 7;
                    // Any of those bits set destroys the entity; otherwise the state advances by
                    // one.
                    if (c.V0 != 0) {
                        c.A0 = c.S0;
                        c.RA = 0x8019F044;
                        DestroyEntity_rbo0(c, m);
                    } else {
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 148);
                        c.V0 = c.V0 + 1;
                        c.A2 = c.V1;
                        // A nonzero halfword at +148 names a 1-based bit in a byte array at
                        // 0x8003BF9C. The value n - 1 is split into byte index (n-1) >> 3, via the
                        // signed shift pair, and bit (n-1) & 7. Example: n = 10 gives 9, byte 1
                        // and mask 2, so bit 1 of 0x8003BF9D is set.
                        if (c.V1 == 0) {
                            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                        } else {
                            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                            c.A0 = c.A2 - 1;
                            c.A1 = c.A0 << 16;
                            c.A1 = (uint)((int)c.A1 >> 19);
                            c.A0 = c.A0 & 7;
                            c.V0 = 0 + 1;
                            c.At = 0x80040000;
                            c.At = c.At + c.A1;
                            c.V1 = mem.ReadU8(c.At - 0x4064);
                            c.V0 = c.V0 << (int)((int)c.A0 & 0x1F);
                            c.V1 = c.V1 | c.V0;
                            c.At = 0x80040000;
                            c.At = c.At + c.A1;
                            mem.WriteU8(c.At - 0x4064, (byte)c.V1);
                        }
                    }
                    // Only kind 0 gets word +132 set to 0xFFFF0000 and halfword +136 set to 0x800.
                    // This check runs after the destroy path as well.
                    if (c.S1 != 0) {
                        c.V0 = 0xFFFF0000;
                        break;
                    }
                    c.V0 = 0xFFFF0000;
                    mem.WriteU32(c.S0 + 132, c.V0);
                    c.V0 = 0x0800;
                    mem.WriteU16(c.S0 + 136, (ushort)c.V0);
                    break;
                }
                case 0x8019F0B0: {
                    // When word +12 is negative, probes at y - 7. If the result word has bit 0 or
                    // bit 2 set (mask 5), +12 is zeroed.
                    c.V0 = mem.ReadU32(c.S0 + 12);
                    if ((int)c.V0 >= 0) {
                        c.A2 = c.SP + 16;
                    } else {
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x3844);
                        c.A1 = c.A1 - 7;
                        c.RA = 0x8019F0E0;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 5;
                        if (c.V0 != 0) {
                            mem.WriteU32(c.S0 + 12, 0);
                        }
                    }
                    // After MoveEntity, probes at y + 7. The result is then tested differently for
                    // nonzero kinds and for kind 0.
                    c.RA = 0x8019F100;
                    MoveEntity_rbo0(c, m);
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3844);
                    c.A1 = c.A1 + 7;
                    c.RA = 0x8019F124;
                    Dispatcher.Call(c, m, c.V0);
                    // A nonzero kind lands only when the probe hits and +12 is positive. Landing
                    // zeroes +8 and +12, sets byte +128 to 240, adds the halfword at SP+40 to y
                    // and advances the state. Otherwise FallEntity runs. CheckFieldCollision runs
                    // on both paths with 0x80181658 and 2.
                    if (c.S1 != 0) {
                        bool landed = false;
                        c.V0 = mem.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 5;
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU32(c.S0 + 12);
                            if ((int)c.V0 <= 0) {
                                c.V0 = 240;
                            } else {
                                c.V0 = 240;
                                mem.WriteU32(c.S0 + 8, 0);
                                mem.WriteU32(c.S0 + 12, 0);
                                c.A0 = mem.ReadU16(c.SP + 40);
                                c.V1 = mem.ReadU16(c.S0 + 44);
                                mem.WriteU8(c.S0 + 128, (byte)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 6);
                                c.V1 = c.V1 + 1;
                                c.V0 = c.V0 + c.A0;
                                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                                landed = true;
                            }
                        }
                        if (!landed) {
                            c.RA = 0x8019F184;
                            FallEntity_rbo0(c, m);
                        }
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 0x1658;
                        c.A1 = 2;
                        c.RA = 0x8019F194;
                        CheckFieldCollision_rbo0(c, m);
                        break;
                    }
                    // Kind 0 lands on any probe hit regardless of +12, with a countdown of 96, the
                    // same y adjustment and state step, and no CheckFieldCollision. With no hit,
                    // PrizeDropFall runs instead.
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 5;
                    if (c.V0 == 0) {
                        c.V0 = 96;
                    } else {
                        c.V0 = 96;
                        c.A0 = mem.ReadU16(c.SP + 40);
                        c.V1 = mem.ReadU16(c.S0 + 44);
                        mem.WriteU8(c.S0 + 128, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                        break;
                    }
                    c.RA = 0x8019F1DC;
                    PrizeDropFall_rbo0(c, m);
                    break;
                }
                case 0x8019F1E4: {
                    // Passes the 16-bit kind to the routine at 0x8019E9B0 first. If bit 15 of +48
                    // is set afterwards, the countdown is held.
                    c.S1 = c.S1 & 0xFFFF;
                    c.A0 = c.S1;
                    c.RA = 0x8019F1F8;
                    Dispatcher.Call(c, m, 0x8019E9B0);
                    c.V0 = mem.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 & 0x8000;
                    if (c.V0 != 0) {
                        break;
                    }
                    // Byte +128 counts down by one per pass, and the byte store wraps 0 to 255. At
                    // 0 it is reloaded with 80 for nonzero kinds or 64 for kind 0, and the state
                    // advances. Example: after a 240 landing, this case runs 240 times before
                    // advancing.
                    c.V0 = mem.ReadU8(c.S0 + 128);
                    c.V0 = c.V0 - 1;
                    mem.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = c.V0 & 0xFF;
                    if (c.V0 != 0) {
                        break;
                    }
                    if (c.S1 != 0) {
                        c.V0 = 80;
                    } else {
                        c.V0 = 80;
                        // 80 is loaded on both paths and is overwritten by 64 only for kind 0.
                        c.V0 = 64;
                    }
                    mem.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                }
                case 0x8019F244: {
                    c.A0 = c.S1;
                    c.RA = 0x8019F24C;
                    Dispatcher.Call(c, m, 0x8019E9B0);
                    // Adding 0xFF and keeping the low byte subtracts 1: 80 gives 0x14F, stored as
                    // 79. A result of 0 destroys the entity.
                    c.V0 = mem.ReadU8(c.S0 + 128);
                    c.V1 = c.V0 + 0xFF;
                    c.V0 = c.V1;
                    mem.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = c.V0 & 0xFF;
                    if (c.V0 == 0) {
                        c.V0 = c.V1 & 2;
                        c.A0 = c.S0;
                        c.RA = 0x8019F31C;
                        DestroyEntity_rbo0(c, m);
                        break;
                    }
                    // Bit 1 of the full sum equals bit 1 of the new counter, so +86 is cleared on
                    // two passes out of every four. Counters 79 and 78 clear it; 77 and 76 do not.
                    c.V0 = c.V1 & 2;
                    if (c.V0 == 0) {
                        break;
                    }
                    mem.WriteU16(c.S0 + 86, 0);
                    break;
                }
                case 0x8019F27C: {
                    // Chooses by kind: 0-1 go to CollectHeart, 2-11 to CollectGold, 12 to the
                    // routine at 0x8019ED80, 13 to CollectDummy, 14-22 to CollectSubweapon and 23
                    // to CollectLifeVessel. Kind 24 or more destroys the entity. Each test relies
                    // on the ones before it, so reordering them changes which range reaches which
                    // routine.
                    c.A0 = c.S1 & 0xFFFF;
                    c.V0 = (c.A0 < 2) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = (c.A0 < 12) ? 1u : 0u;
                    } else {
                        c.V0 = (c.A0 < 12) ? 1u : 0u;
                        c.RA = 0x8019F294;
                        CollectHeart_rbo0(c, m);
                        break;
                    }
                    if (c.V0 == 0) {
                        c.V0 = 12;
                    } else {
                        c.V0 = 12;
                        c.RA = 0x8019F2AC;
                        CollectGold_rbo0(c, m);
                        break;
                    }
                    if (c.A0 != c.V0) {
                        c.V0 = (c.A0 < 14) ? 1u : 0u;
                    } else {
                        c.V0 = (c.A0 < 14) ? 1u : 0u;
                        c.RA = 0x8019F2C4;
                        Dispatcher.Call(c, m, 0x8019ED80);
                        break;
                    }
                    if (c.V0 == 0) {
                        c.V0 = (c.A0 < 23) ? 1u : 0u;
                    } else {
                        c.V0 = (c.A0 < 23) ? 1u : 0u;
                        c.RA = 0x8019F2DC;
                        CollectDummy_rbo0(c, m);
                        break;
                    }
                    if (c.V0 == 0) {
                        c.V0 = 23;
                    } else {
                        c.V0 = 23;
                        c.RA = 0x8019F2F4;
                        CollectSubweapon_rbo0(c, m);
                        break;
                    }
                    if (c.A0 == c.V0) {
                        c.RA = 0x8019F30C;
                        CollectLifeVessel_rbo0(c, m);
                        break;
                    }
                    c.A0 = c.S0;
                    c.RA = 0x8019F31C;
                    DestroyEntity_rbo0(c, m);
                    break;
                }
                case 0x8019F324: {
                    // Runs a sub-state machine on halfword +46: value 1 is handled first, then 0,
                    // then 2, and other values do nothing.
                    c.V1 = mem.ReadU16(c.S0 + 46);
                    c.V0 = 0x0001;
                    if (c.V1 == c.V0) {
                        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                        c.RA = 0x8019F494;
                        MoveEntity_rbo0(c, m);
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x3844);
                        c.A1 = c.A1 + 7;
                        c.RA = 0x8019F4B8;
                        Dispatcher.Call(c, m, c.V0);
                        // Landing here works like the earlier landing case, except it advances +46
                        // instead of +44 and leaves +128 alone.
                        bool landed = false;
                        c.V0 = mem.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 5;
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU32(c.S0 + 12);
                            if ((int)c.V0 > 0) {
                                c.V0 = mem.ReadU16(c.S0 + 6);
                                c.V1 = mem.ReadU16(c.S0 + 46);
                                mem.WriteU32(c.S0 + 8, 0);
                                mem.WriteU32(c.S0 + 12, 0);
                                c.A0 = mem.ReadU16(c.SP + 40);
                                c.V1 = c.V1 + 1;
                                c.V0 = c.V0 + c.A0;
                                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 46, (ushort)c.V1);
                                landed = true;
                            }
                        }
                        if (!landed) {
                            c.RA = 0x8019F50C;
                            FallEntity_rbo0(c, m);
                        }
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 0x1658;
                        c.A1 = 2;
                        c.RA = 0x8019F51C;
                        CheckFieldCollision_rbo0(c, m);
                        // Halfword +138 is a wait counter: while nonzero it is decremented and the
                        // pass ends, and at 0 the record is refreshed. +86 is cleared either way.
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 138);
                        mem.WriteU16(c.S0 + 86, 0);
                        if (c.V0 == 0) {
                            c.V1 = c.V0;
                        } else {
                            c.V1 = c.V0;
                            c.V0 = c.V1 - 1;
                            mem.WriteU16(c.S0 + 138, (ushort)c.V0);
                            break;
                        }
                        // The record address is 0x80086FEC + index * 52, with the multiply built
                        // as ((i*3)*4 + i)*4; index 2 gives 0x80087054. The halfword pairs at
                        // 8/10, 20/22, 32/34 and 44/46 get x±1 and y±1, and halfword 50 gets 55.
                        c.V1 = mem.ReadU32(c.S0 + 100);
                        c.A0 = 0x80080000;
                        c.A0 = c.A0 + 0x6FEC;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = mem.ReadU16(c.S0 + 2);
                        c.A1 = c.V0 + c.A0;
                        c.V1 = c.V1 - 1;
                        mem.WriteU16(c.A1 + 32, (ushort)c.V1);
                        mem.WriteU16(c.A1 + 8, (ushort)c.V1);
                        c.V0 = mem.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.A1 + 44, (ushort)c.V0);
                        mem.WriteU16(c.A1 + 20, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V0 = c.V0 - 1;
                        mem.WriteU16(c.A1 + 22, (ushort)c.V0);
                        mem.WriteU16(c.A1 + 10, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 = 55;
                        mem.WriteU16(c.A1 + 50, (ushort)c.V1);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.A1 + 46, (ushort)c.V0);
                        mem.WriteU16(c.A1 + 34, (ushort)c.V0);
                        break;
                    }
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0) {
                        if (c.V1 != 0) {
                            c.V0 = c.S1 - 14;
                            break;
                        }
                        // Sub-state 0 clears +86 and applies the same 14..22 kind match as the
                        // setup case, writing 1 to +48 on a match.
                        c.V0 = c.S1 - 14;
                        c.V0 = (c.V0 < 9) ? 1u : 0u;
                        if (c.V0 == 0) {
                            mem.WriteU16(c.S0 + 86, 0);
                            c.A0 = 0x0004;
                        } else {
                            mem.WriteU16(c.S0 + 86, 0);
                            c.V0 = 0x80090000;
                            c.V0 = mem.ReadU32(c.V0 + 0x7BFC);
                            c.V0 = c.V0 << 1;
                            c.At = 0x80180000;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU16(c.At + 0x1594);
                            c.A0 = 0x0004;
                            if (c.S1 == c.V0) {
                                c.S1 = 0 + 1;
                                mem.WriteU16(c.S0 + 48, (ushort)c.S1);
                            }
                        }
                        // Requests a record by calling the routine at 0x8003C7B8 with A0 = 4 and
                        // A1 = 1. The low 16 bits of V0 are sign-extended, and -1 means no record.
                        // That ends the pass with +46 unchanged, so the request repeats on the
                        // next call.
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x3848);
                        c.A1 = 0 + 1;
                        c.RA = 0x8019F3B4;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = uint.MaxValue;
                        if (c.A0 == c.V0) {
                            c.V0 = c.A0 << 1;
                            break;
                        }
                        // On success the index goes to +100, bit 0x00800000 is set in word +52,
                        // and the record gets fixed fields. Halfword 26 = 26, halfword 14 = 368,
                        // four bytes get 32, twelve bytes get 128, four bytes get 0, halfword 50 =
                        // 8, and halfword 38 = entity +36 plus 1. Then +46 moves to 1.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 0x6FEC;
                        c.A1 = c.V0 + c.V1;
                        c.V0 = mem.ReadU32(c.S0 + 52);
                        c.V1 = 0x00800000;
                        mem.WriteU32(c.S0 + 100, c.A0);
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.S0 + 52, c.V0);
                        c.V0 = 26;
                        mem.WriteU16(c.A1 + 26, (ushort)c.V0);
                        c.V0 = 368;
                        mem.WriteU16(c.A1 + 14, (ushort)c.V0);
                        c.V0 = 32;
                        mem.WriteU8(c.A1 + 49, (byte)c.V0);
                        mem.WriteU8(c.A1 + 37, (byte)c.V0);
                        mem.WriteU8(c.A1 + 48, (byte)c.V0);
                        mem.WriteU8(c.A1 + 24, (byte)c.V0);
                        c.V0 = 128;
                        mem.WriteU8(c.A1 + 42, (byte)c.V0);
                        mem.WriteU8(c.A1 + 30, (byte)c.V0);
                        mem.WriteU8(c.A1 + 18, (byte)c.V0);
                        mem.WriteU8(c.A1 + 6, (byte)c.V0);
                        mem.WriteU8(c.A1 + 41, (byte)c.V0);
                        mem.WriteU8(c.A1 + 29, (byte)c.V0);
                        mem.WriteU8(c.A1 + 17, (byte)c.V0);
                        mem.WriteU8(c.A1 + 5, (byte)c.V0);
                        mem.WriteU8(c.A1 + 40, (byte)c.V0);
                        mem.WriteU8(c.A1 + 28, (byte)c.V0);
                        mem.WriteU8(c.A1 + 16, (byte)c.V0);
                        mem.WriteU8(c.A1 + 4, (byte)c.V0);
                        c.V0 = 8;
                        mem.WriteU8(c.A1 + 25, 0);
                        mem.WriteU8(c.A1 + 13, 0);
                        mem.WriteU8(c.A1 + 36, 0);
                        mem.WriteU8(c.A1 + 12, 0);
                        mem.WriteU16(c.A1 + 50, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 36);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.A1 + 38, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 46);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                        break;
                    }
                    c.V0 = 0x0002;
                    if (c.V1 != c.V0) {
                        break;
                    }
                    // Sub-state 2 calls the routine at 0x8019E9B0 with the kind, then counts +138
                    // up by one per pass.
                    c.A0 = c.S1;
                    c.RA = 0x8019F5B8;
                    Dispatcher.Call(c, m, 0x8019E9B0);
                    c.V1 = mem.ReadU32(c.S0 + 100);
                    c.A0 = mem.ReadU16(c.S0 + 138);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A1 = c.V0 + c.V1;
                    c.A0 = c.A0 + 1;
                    c.V1 = c.A0;
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // For counts 1..16 the half-size equals the count, and +86 is cleared. From 17
                    // on, the half-size is 32 minus the count, and the bytes at 40-42 each drop by
                    // 8 and are copied to 4-6, 16-18 and 28-30. Example: count 20 gives half-size
                    // 12. Starting from 128, sixteen drops reach 0 at count 32.
                    c.V0 = ((int)c.V0 < 17) ? 1u : 0u;
                    if (c.V0 == 0) {
                        mem.WriteU16(c.S0 + 138, (ushort)c.V1);
                        c.V1 = 32;
                        c.A2 = c.V1 - c.A0;
                        c.V0 = mem.ReadU8(c.A1 + 40);
                        c.V1 = mem.ReadU8(c.A1 + 41);
                        c.A0 = mem.ReadU8(c.A1 + 42);
                        c.V0 = c.V0 - 8;
                        c.V1 = c.V1 - 8;
                        c.A0 = c.A0 - 8;
                        mem.WriteU8(c.A1 + 40, (byte)c.V0);
                        mem.WriteU8(c.A1 + 28, (byte)c.V0);
                        mem.WriteU8(c.A1 + 16, (byte)c.V0);
                        mem.WriteU8(c.A1 + 4, (byte)c.V0);
                        mem.WriteU8(c.A1 + 41, (byte)c.V1);
                        mem.WriteU8(c.A1 + 29, (byte)c.V1);
                        mem.WriteU8(c.A1 + 17, (byte)c.V1);
                        mem.WriteU8(c.A1 + 5, (byte)c.V1);
                        mem.WriteU8(c.A1 + 42, (byte)c.A0);
                        mem.WriteU8(c.A1 + 30, (byte)c.A0);
                        mem.WriteU8(c.A1 + 18, (byte)c.A0);
                        mem.WriteU8(c.A1 + 6, (byte)c.A0);
                    } else {
                        mem.WriteU16(c.S0 + 138, (ushort)c.V1);
                        c.A2 = c.V1;
                        mem.WriteU16(c.S0 + 86, 0);
                    }
                    // The four pairs are set to x±half and y±half, so the square grows to 16 and
                    // shrinks back to 0.
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 - c.A2;
                    mem.WriteU16(c.A1 + 32, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 8, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    c.V0 = c.A2 + c.V0;
                    mem.WriteU16(c.A1 + 44, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 20, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 - c.A2;
                    mem.WriteU16(c.A1 + 22, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 10, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V0 = c.A2 + c.V0;
                    mem.WriteU16(c.A1 + 46, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 34, (ushort)c.V0);
                    // At count 32 the record index in +100 goes to the routine at 0x8003C7B4. Byte
                    // +128 becomes 208, the state becomes 3, +46 becomes 0, and mask 0xFF7FFFFF
                    // clears bit 0x00800000 of +52.
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 138);
                    c.V0 = 32;
                    if (c.V1 == c.V0) {
                        c.A0 = mem.ReadU32(c.S0 + 100);
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x384C);
                        c.RA = 0x8019F6D0;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = 0xFF7F0000;
                        c.A0 = c.A0 | 0xFFFF;
                        c.V1 = mem.ReadU32(c.S0 + 52);
                        c.V0 = 208;
                        mem.WriteU8(c.S0 + 128, (byte)c.V0);
                        c.V0 = 0x0003;
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 46, 0);
                        c.V1 = c.V1 & c.A0;
                        mem.WriteU32(c.S0 + 52, c.V1);
                    }
                    break;
                }
                case 0x8019F930: {
                    // When the word at 0x8003C9A0 is nonzero: word +40 becomes 0x8019EE9C, +48
                    // becomes 0, +38 becomes 3, and SetStep runs with A0 = 0. This method then
                    // runs again on the same entity before RestoreFrame.
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3660);
                    if (c.V0 == 0) {
                        c.A0 = 0;
                    } else {
                        c.A0 = 0;
                        c.V0 = 0x801A0000;
                        c.V0 = c.V0 - 0x1164;
                        mem.WriteU32(c.S0 + 40, c.V0);
                        c.V0 = 0x0003;
                        mem.WriteU16(c.S0 + 48, 0);
                        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                        c.RA = 0x8019F960;
                        SetStep_rbo0(c, m);
                        c.A0 = c.S0;
                        c.RA = 0x8019F968;
                        EntityPrizeDrop_rbo0(c, m);
                        RestoreFrame(c, mem);
                        return;
                    }
                    // Otherwise the entity is set up from 0x80180434, +124 is cleared, and
                    // FinishItem ends the call.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x434;
                    c.RA = 0x8019F980;
                    InitializeEntity_rbo0(c, m);
                    mem.WriteU16(c.S0 + 124, 0);
                    FinishItem(c, m, mem);
                    return;
                }
                case 0x8019F988: {
                    // Same position probe as the earlier case: a hit in the low three bits
                    // destroys the entity and ends through FinishItem.
                    c.A2 = c.SP + 16;
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3844);
                    c.A3 = 0;
                    c.RA = 0x8019F9A8;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 7;
                    if (c.V0 != 0) {
                        c.S1 = 0;
                        c.A0 = c.S0;
                        c.RA = 0x8019FE30;
                        DestroyEntity_rbo0(c, m);
                        FinishItem(c, m, mem);
                        return;
                    }
                    // Scans up to 32 halfwords at 0x801A749C for the first zero, and S1 ends as
                    // that slot index, or 32 if none is free. The shift pair on S1 << 16 turns the
                    // index into a signed byte offset of index * 2. Interrupts.Poll runs once per
                    // iteration. Example: entries 0 and 1 are in use and entry 2 is zero, so S1 =
                    // 2.
                    c.S1 = 0;
                    c.S5 = 0x801A0000;
                    c.S5 = c.S5 + 0x749C;
                    c.V0 = c.S1 << 16;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.V0 = c.V0 + c.S5;
                        c.V0 = mem.ReadU16(c.V0);
                        if (c.V0 == 0) {
                            c.V0 = c.S1 + 1;
                            break;
                        }
                        c.V0 = c.S1 + 1;
                        c.S1 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
                        if (c.V0 == 0) {
                            break;
                        }
                        c.V0 = c.S1 << 16;
                    }
                    // S4 keeps the slot. With a free slot, the +148 bit is marked as before and a
                    // record is requested with 4 and 1. A full table or a -1 result destroys the
                    // entity and pops through RestoreFrame without FinishItem.
                    c.V0 = c.S1 << 16;
                    c.S4 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.S4 < 32) ? 1u : 0u;
                    bool allocated = false;
                    if (c.V0 != 0) {
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 148);
                        if (c.V0 == 0) {
                            c.A0 = c.V0;
                        } else {
                            c.A0 = c.V0;
                            c.A0 = c.A0 - 1;
                            c.A1 = c.A0 << 16;
                            c.A1 = (uint)((int)c.A1 >> 19);
                            c.A0 = c.A0 & 7;
                            c.V0 = 1;
                            c.At = 0x80040000;
                            c.At = c.At + c.A1;
                            c.V1 = mem.ReadU8(c.At - 0x4064);
                            c.V0 = c.V0 << (int)((int)c.A0 & 0x1F);
                            c.V1 = c.V1 | c.V0;
                            c.At = 0x80040000;
                            c.At = c.At + c.A1;
                            mem.WriteU8(c.At - 0x4064, (byte)c.V1);
                        }
                        c.A0 = 4;
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x3848);
                        c.A1 = 0 + 1;
                        c.RA = 0x8019FA68;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.S3 = (uint)((int)c.V0 >> 16);
                        c.V0 = uint.MaxValue;
                        allocated = c.S3 != c.V0;
                        c.V1 = 0x00800000;
                    }
                    if (!allocated) {
                        c.A0 = c.S0;
                        c.RA = 0x8019FA84;
                        DestroyEntity_rbo0(c, m);
                        RestoreFrame(c, mem);
                        return;
                    }
                    // Stores the record index in +100, sets bit 0x00800000 in +52, and marks the
                    // slot used with 0x1E0. +140 keeps the slot for later cases.
                    c.V0 = mem.ReadU32(c.S0 + 52);
                    mem.WriteU32(c.S0 + 100, c.S3);
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = c.S4 << 1;
                    c.V0 = c.V0 + c.S5;
                    c.V1 = 0x01E0;
                    mem.WriteU16(c.V0, (ushort)c.V1);
                    // The low 16 bits of S2 pick a table entry. Below 169, it is entry S2 of the
                    // 52-byte entries at the pointer in 0x8003C830, halfwords 44 and 46. Otherwise
                    // it is entry S2 - 169 of the 32-byte entries at the pointer in 0x8003C834,
                    // halfwords 24 and 26. Example: S2 = 171 uses entry 2, at offset 64.
                    c.V1 = c.S2 & 0xFFFF;
                    c.V0 = (c.V1 < 169) ? 1u : 0u;
                    if (c.V0 == 0) {
                        mem.WriteU16(c.S0 + 140, (ushort)c.S1);
                        c.S2 = c.S2 - 169;
                        c.V0 = c.S2 & 0xFFFF;
                        c.V1 = 0x80040000;
                        c.V1 = mem.ReadU32(c.V1 - 0x37CC);
                        c.V0 = c.V0 << 5;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = mem.ReadU16(c.V0 + 24);
                        c.A1 = mem.ReadU16(c.V0 + 26);
                    } else {
                        mem.WriteU16(c.S0 + 140, (ushort)c.S1);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V1 = 0x80040000;
                        c.V1 = mem.ReadU32(c.V1 - 0x37D0);
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = mem.ReadU16(c.V0 + 44);
                        c.A1 = mem.ReadU16(c.V0 + 46);
                    }
                    // Those two halfwords go, with the slot in A2, to the routine whose address is
                    // at 0x8003C82C.
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x37D4);
                    c.A2 = c.S4;
                    c.RA = 0x8019FB20;
                    Dispatcher.Call(c, m, c.V0);
                    // The record fields are derived from the slot. With slot 9, slot & 7 = 1 gives
                    // bytes 17 and 31, slot & 24 = 8 gives bytes 145 and 159, and halfword 14 =
                    // 464 + 9 = 473. Halfwords 26, 38 and 50 get 26, 128 and 6, entity +124 gets
                    // 128, and the state advances.
                    c.V0 = c.S3 << 1;
                    c.V0 = c.V0 + c.S3;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S3;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A3 = c.V0 + c.V1;
                    c.V1 = c.S1;
                    c.A0 = c.V1 & 7;
                    c.A0 = c.A0 << 4;
                    c.A1 = c.A0 | 1;
                    c.A0 = c.A0 | 15;
                    c.V1 = c.V1 & 24;
                    c.V1 = c.V1 << 1;
                    c.A2 = c.V1 | 129;
                    c.V1 = c.V1 | 143;
                    c.V0 = 0x001A;
                    mem.WriteU16(c.A3 + 26, (ushort)c.V0);
                    c.V0 = 464 + c.S1;
                    mem.WriteU8(c.A3 + 49, (byte)c.V1);
                    mem.WriteU8(c.A3 + 37, (byte)c.V1);
                    c.V1 = 128;
                    mem.WriteU16(c.A3 + 14, (ushort)c.V0);
                    c.V0 = 0x0006;
                    mem.WriteU8(c.A3 + 36, (byte)c.A1);
                    mem.WriteU8(c.A3 + 12, (byte)c.A1);
                    mem.WriteU8(c.A3 + 48, (byte)c.A0);
                    mem.WriteU8(c.A3 + 24, (byte)c.A0);
                    mem.WriteU8(c.A3 + 25, (byte)c.A2);
                    mem.WriteU8(c.A3 + 13, (byte)c.A2);
                    mem.WriteU16(c.A3 + 38, (ushort)c.V1);
                    mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    mem.WriteU16(c.S0 + 124, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    FinishItem(c, m, mem);
                    return;
                }
                case 0x8019FBB0: {
                    // Same rise probe, MoveEntity, landing test and fall as the nonzero-kind path
                    // of the earlier landing case, with a 240 countdown on landing, but it always
                    // ends through FinishItem.
                    c.V0 = mem.ReadU32(c.S0 + 12);
                    if ((int)c.V0 >= 0) {
                        c.A2 = c.SP + 16;
                    } else {
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x3844);
                        c.A1 = c.A1 - 7;
                        c.RA = 0x8019FBE0;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 5;
                        if (c.V0 != 0) {
                            mem.WriteU32(c.S0 + 12, 0);
                        }
                    }
                    c.RA = 0x8019FC00;
                    MoveEntity_rbo0(c, m);
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3844);
                    c.A1 = c.A1 + 7;
                    c.RA = 0x8019FC24;
                    Dispatcher.Call(c, m, c.V0);
                    bool landed = false;
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 5;
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU32(c.S0 + 12);
                        if ((int)c.V0 <= 0) {
                            c.V0 = 240;
                        } else {
                            c.V0 = 240;
                            mem.WriteU32(c.S0 + 8, 0);
                            mem.WriteU32(c.S0 + 12, 0);
                            c.A0 = mem.ReadU16(c.SP + 40);
                            c.V1 = mem.ReadU16(c.S0 + 44);
                            mem.WriteU8(c.S0 + 128, (byte)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 6);
                            c.V1 = c.V1 + 1;
                            c.V0 = c.V0 + c.A0;
                            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                            landed = true;
                        }
                    }
                    if (!landed) {
                        c.RA = 0x8019FC7C;
                        FallEntity_rbo0(c, m);
                    }
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x1658;
                    c.A1 = 2;
                    c.RA = 0x8019FC8C;
                    CheckFieldCollision_rbo0(c, m);
                    FinishItem(c, m, mem);
                    return;
                }
                case 0x8019FC94: {
                    // Calls 0x8019E9B0 with A0 = 1. If bit 15 of +48 is set, the slot recorded in
                    // +140 gets 16 in the 0x801A749C table and the countdown is skipped. Otherwise
                    // byte +128 counts down, and at 0 it is reloaded with 80 as the state
                    // advances.
                    c.A0 = 1;
                    c.RA = 0x8019FC9C;
                    Dispatcher.Call(c, m, 0x8019E9B0);
                    c.V0 = mem.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 & 0x8000;
                    if (c.V0 != 0) {
                        c.V1 = 16;
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 140);
                        c.V0 = c.V0 << 1;
                        c.At = 0x801A0000;
                        c.At = c.At + c.V0;
                        mem.WriteU16(c.At + 0x749C, (ushort)c.V1);
                        FinishItem(c, m, mem);
                        return;
                    }
                    c.V1 = 16;
                    c.V0 = mem.ReadU8(c.S0 + 128);
                    c.V0 = c.V0 - 1;
                    mem.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = c.V0 & 0xFF;
                    if (c.V0 != 0) {
                        c.V1 = 80;
                        FinishItem(c, m, mem);
                        return;
                    }
                    c.V1 = 80;
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    mem.WriteU8(c.S0 + 128, (byte)c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    FinishItem(c, m, mem);
                    return;
                }
                case 0x8019FD00: {
                    // Counts byte +128 down with the same add-0xFF step and destroys the entity at
                    // 0. Otherwise halfword 50 of the entity's record becomes 8 when bit 1 of the
                    // counter is set and 2 when it is clear, switching every two passes.
                    c.A0 = 1;
                    c.RA = 0x8019FD08;
                    Dispatcher.Call(c, m, 0x8019E9B0);
                    c.V0 = mem.ReadU8(c.S0 + 128);
                    c.A0 = c.V0 + 0xFF;
                    c.V0 = c.A0;
                    mem.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = c.V0 & 0xFF;
                    if (c.V0 == 0) {
                        c.A0 = c.S0;
                        c.RA = 0x8019FE30;
                        DestroyEntity_rbo0(c, m);
                        FinishItem(c, m, mem);
                        return;
                    }
                    c.V1 = mem.ReadU32(c.S0 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A3 = c.V0 + c.V1;
                    c.V0 = c.A0 & 2;
                    if (c.V0 == 0) {
                        c.V0 = 8;
                    } else {
                        c.V0 = 8;
                        mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                        FinishItem(c, m, mem);
                        return;
                    }
                    c.V0 = 0x0002;
                    mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                    FinishItem(c, m, mem);
                    return;
                }
                case 0x8019FD70: {
                    // If the word at 0x80097410 is nonzero, the word at 0x80097414 is passed to
                    // the routine at 0x8003C7B4 and 0x80097410 is zeroed. That call therefore runs
                    // at most once per nonzero value.
                    c.S1 = 0x80090000;
                    c.S1 = c.S1 + 0x7410;
                    c.V0 = mem.ReadU32(c.S1);
                    if (c.V0 != 0) {
                        c.A0 = 0x80090000;
                        c.A0 = mem.ReadU32(c.A0 + 0x7414);
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x384C);
                        c.RA = 0x8019FDA4;
                        Dispatcher.Call(c, m, c.V0);
                        mem.WriteU32(c.S1, 0);
                    }
                    // Calls the routine whose address is at 0x8003C7DC with A0 = 0x67C.
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x067C;
                    c.RA = 0x8019FDBC;
                    Dispatcher.Call(c, m, c.V0);
                    // The same split at 169 picks a 52-byte or a 32-byte entry, with A1 set to 0
                    // or 2 respectively. The entry's first word is kept in S1 across the call to
                    // the routine at 0x8003C84C. BottomCornerText then gets that word and 1, and
                    // the entity is destroyed.
                    c.A0 = c.S2 & 0xFFFF;
                    c.V0 = (c.A0 < 169) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = c.A0 << 1;
                        c.S2 = c.S2 - 169;
                        c.A0 = c.S2 & 0xFFFF;
                        c.A1 = 0x0002;
                        c.V1 = 0x80040000;
                        c.V1 = mem.ReadU32(c.V1 - 0x37CC);
                        c.V0 = c.A0 << 5;
                    } else {
                        c.V0 = c.A0 << 1;
                        c.A1 = 0;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V1 = 0x80040000;
                        c.V1 = mem.ReadU32(c.V1 - 0x37D0);
                        c.V0 = c.V0 << 2;
                    }
                    c.V0 = c.V0 + c.V1;
                    c.V1 = 0x80040000;
                    c.V1 = mem.ReadU32(c.V1 - 0x37B4);
                    c.S1 = mem.ReadU32(c.V0);
                    c.RA = 0x8019FE1C;
                    Dispatcher.Call(c, m, c.V1);
                    c.A0 = c.S1;
                    c.A1 = 0 + 1;
                    c.RA = 0x8019FE28;
                    BottomCornerText_rbo0(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x8019FE30;
                    DestroyEntity_rbo0(c, m);
                    FinishItem(c, m, mem);
                    return;
                }
                default:
                    // A table target that no case lists is called through Dispatcher, and the
                    // method returns right after, skipping both restore paths.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        // Break paths and states 8 and above reach here: RA, S1 and S0 are reloaded from the slots
        // the prologue used, and the 88 bytes are released.
        c.RA = mem.ReadU32(c.SP + 80);
        c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;

        // Shared tail for the later cases. For states 2 and above, a nonzero +124 is decremented
        // once per call, stopping at 0, and the entity and the new +124 value go to the routine at
        // 0x8019F80C; states 0 and 1 skip this. It always ends with RestoreFrame. Example: +124 =
        // 128 from the slot case reaches 0 after 128 calls.
        static void FinishItem(CpuContext c, IMemory m, PSMemory mem) {
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = (c.V0 < 2) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16(c.S0 + 124);
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                }
                c.A1 = mem.ReadU16(c.S0 + 124);
                c.A0 = c.S0;
                c.RA = 0x8019FE70;
                Dispatcher.Call(c, m, 0x8019F80C);
            }
            RestoreFrame(c, mem);
        }

        // Reloads RA and S0 through S5 from SP+64..SP+88 and pops 96 bytes. It is used by
        // FinishItem and by the two paths that return directly after it, not by the 88-byte
        // epilogue.
        static void RestoreFrame(CpuContext c, PSMemory mem) {
            c.RA = mem.ReadU32(c.SP + 88);
            c.S5 = mem.ReadU32(c.SP + 84);
            c.S4 = mem.ReadU32(c.SP + 80);
            c.S3 = mem.ReadU32(c.SP + 76);
            c.S2 = mem.ReadU32(c.SP + 72);
            c.S1 = mem.ReadU32(c.SP + 68);
            c.S0 = mem.ReadU32(c.SP + 64);
            c.SP = c.SP + 96;
        }
    }
}
