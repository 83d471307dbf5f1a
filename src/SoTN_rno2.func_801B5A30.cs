/*
 * Runs one per-frame step of two linked behaviours, chosen by the 16-bit value at offset 44 of the
 * structure passed in A0. Values below 17 index a table of 32-bit entries at a fixed address, and
 * each fetched entry is matched against sixteen constants to pick a label; entries that match none
 * are handed to Dispatcher.Call. The first group of labels works on the passed structure (S0) and
 * on a second one 188 bytes after it (S1), adjusting positions, timers and sub-states through
 * RNO2_AnimateEntity, func_801BAD48 and func_801BAD68. The later group works on S1 alone: it
 * drives a linked list of records found through S1's index at offset 100, turns them by the angle
 * at offset 132 using rcos and rsin, and writes several global words. Most of those paths end at
 * L_Update, which recomputes record edges and colours and writes four 16-bit values into a grid
 * addressed from globals; offsets 44, 86 and 132 carry state from one call to the next.
 */
namespace Recompiled {
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;
    using System.Runtime.CompilerServices;

    public static partial class SoTN_rno2 {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void func_801B5A30(CpuContext c, IMemory m) {
            // The memory interface is cast to PSMemory for its typed 8-, 16- and 32-bit reads and
            // writes; any other IMemory implementation makes this cast throw InvalidCastException
            // before anything is changed.
            PSMemory a = (PSMemory)m;
            // Reserves a 32-byte frame and saves S0, S1 and RA at SP+16, +20 and +24. L_801B5ECC
            // reads them back from the same slots, so these offsets must stay paired.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            // S0 holds the passed structure for the whole first group. S1 is set 188 bytes past it
            // on both branches below, so the later labels, which are reached only by goto from the
            // dispatch, always find S1 already pointing at the second structure.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 44u);
            // This is an unsigned compare, so only values 0 to 16 go through the table. A value of
            // 17 or more skips every case and returns through L_801B5ECC with nothing changed.
            c.V0 = (uint)(c.V1 < 17u ? 1 : 0);
            if(c.V0 == 0u) {
                c.S1 = c.S0 + 188u;
            } else {
                c.S1 = c.S0 + 188u;
                // Each table entry is 4 bytes wide, so a value of 5 at offset 44 reads the word 20
                // bytes into the table, which itself starts 7328 bytes past the constant loaded
                // into At.
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = (uint)(c.At + c.V0);
                c.V0 = a.ReadU32(c.At + 7328u);
                {
                    // This is a binary search over the sixteen known entries, and each equality
                    // picks one label. A new table target needs its own compare here; otherwise it
                    // falls through to Dispatcher.Call.
                    uint _b = c.V0;
                    if(_b <= 2149277204u) {
                        if(_b <= 2149276692u) {
                            if(_b <= 2149276440u) {
                                if(_b == 2149276276u) goto L_801B5A74;
                                if(_b == 2149276440u) goto L_801B5B18;
                            } else {
                                if(_b == 2149276628u) goto L_801B5BD4;
                                if(_b == 2149276692u) goto L_801B5C14;
                            }
                        } else {
                            if(_b <= 2149277088u) {
                                if(_b == 2149276812u) goto L_801B5C8C;
                                if(_b == 2149277088u) goto L_801B5DA0;
                            } else {
                                if(_b == 2149277172u) goto L_801B5DF4;
                                if(_b == 2149277204u) goto L_801B5E14;
                            }
                        }
                    } else {
                        if(_b <= 2149278568u) {
                            if(_b <= 2149277388u) {
                                if(_b == 2149277224u) goto L_801B5E28;
                                if(_b == 2149277388u) goto L_801B5ECC;
                            } else {
                                if(_b == 2149277624u) goto L_801B5FB8;
                                if(_b == 2149278568u) goto L_801B6368;
                            }
                        } else {
                            if(_b <= 2149279156u) {
                                if(_b == 2149278980u) goto L_801B6504;
                                if(_b == 2149279156u) goto L_801B65B4;
                            } else {
                                if(_b == 2149279232u) goto L_801B6600;
                                if(_b == 2149279324u) goto L_801B665C;
                            }
                        }
                    }
                }
                // An entry that matches none of the constants is run as a call to that address,
                // and the method returns right after the call.
                Dispatcher.Call(c, m, c.V0);
                return;
L_801B5A74:
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 2248u);
                c.RA = 2149276292u;
                RNO2_InitializeEntity(c, m);
                c.V0 = a.ReadU16(c.S0 + 48u);
                c.V1 = 30u;
                a.WriteU16(c.S0 + 86u, (ushort)0);
                c.V0 = c.V0 & 1u;
                if(c.V0 == 0u) {
                    a.WriteU16(c.S0 + 36u, (ushort)c.V1);
                } else {
                    a.WriteU16(c.S0 + 36u, (ushort)c.V1);
                    c.V0 = a.ReadU16(c.S0 + 22u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
                // Bit 4 (value 16) of the word at 48 picks the branch. When the bit is clear,
                // RNO2_CreateEntityFromEntity is called with A0=37, A1=S0 and A2=S0+188, the same
                // slot S1 points at. After that this structure's offset 44 becomes 1, and the new
                // structure's word at 48 becomes this one's plus 16; for example, 2 becomes 18.
                c.V0 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 & 16u;
                if(c.V0 != 0u) {
                    c.V0 = 80u;
                } else {
                    c.V0 = 80u;
                    c.A0 = 37u;
                    c.A1 = c.S0;
                    c.A2 = c.S0 + 188u;
                    c.RA = 2149276368u;
                    RNO2_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16(c.S0 + 48u);
                    c.V1 = 1u;
                    a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    c.V0 = c.V0 + 16u;
                    a.WriteU16(c.S0 + 236u, (ushort)c.V0);
                    goto L_801B5ECC;
                }
                // On the bit-4 path, byte 24 becomes 80, byte 108 becomes 128 and offset 44
                // becomes 8. Bit 3 is also set in byte 25, and offset 36 goes from 30 to 31.
                a.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V0 = 128u;
                a.WriteU8(c.S0 + 108u, (byte)c.V0);
                c.V0 = 8u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S0 + 25u);
                c.V1 = a.ReadU16(c.S0 + 36u);
                c.V0 = c.V0 | 8u;
                c.V1 = c.V1 + 1u;
                a.WriteU8(c.S0 + 25u, (byte)c.V0);
                a.WriteU16(c.S0 + 36u, (ushort)c.V1);
                goto L_801B5ECC;
L_801B5B18:
                c.RA = 2149276448u;
                // This case acts only while RNO2_GetDistanceToPlayerX returns less than 64 as a
                // signed value; otherwise both timers at 86 are simply cleared. A random draw then
                // chooses between setting offset 44 to 6 and taking a sideways step.
                RNO2_GetDistanceToPlayerX(c, m);
                c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                if(c.V0 != 0u) {
                    // Byte 128 records that a step was already taken. Before it is set, the draw
                    // is Random&1, which is zero half the time; after it is set, the draw is
                    // Random&15, which is zero one time in sixteen. Only a zero draw takes the
                    // step.
                    c.V0 = a.ReadU8(c.S0 + 128u);
                    if(c.V0 != 0u) {
                        c.RA = 2149276484u;
                        Random_rno2(c, m);
                        c.V0 = c.V0 & 15u;
                    } else {
                        c.RA = 2149276500u;
                        Random_rno2(c, m);
                        c.V0 = c.V0 & 1u;
                    }
                    if(c.V0 != 0u) {
                        c.V0 = 6u;
                    } else {
                        c.V0 = 6u;
                        c.V0 = a.ReadU8(c.S0 + 128u);
                        c.V0 = c.V0 | 1u;
                        a.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.RA = 2149276532u;
                        Random_rno2(c, m);
                        c.V0 = c.V0 & 3u;
                        // This multiplies Random&3 by 7 using a shift and a subtract: a draw of 3
                        // gives 24-3 = 21, so the step is 0, 7, 14 or 21. The result is stored at
                        // 132 and negated on a further odd draw, so 21 becomes 0xFFEB, which is
                        // -21.
                        c.V1 = c.V0 << 3;
                        c.V1 = (uint)(c.V1 - c.V0);
                        a.WriteU16(c.S0 + 132u, (ushort)c.V1);
                        c.RA = 2149276552u;
                        Random_rno2(c, m);
                        c.V0 = c.V0 & 1u;
                        if(c.V0 != 0u) {
                            c.V0 = a.ReadU16(c.S0 + 132u);
                            c.V0 = 0u - c.V0;
                            a.WriteU16(c.S0 + 132u, (ushort)c.V0);
                        }
                        // The step is added to the 16-bit value at offset 2, and offset 44
                        // advances by one. L_801B5DA0 later subtracts the value at 132, so that
                        // offset must keep the same amount in between or the position drifts.
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        c.V1 = a.ReadU16(c.S0 + 44u);
                        c.A0 = a.ReadU16(c.S0 + 132u);
                        c.V1 = c.V1 + 1u;
                        c.V0 = c.V0 + c.A0;
                        a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                        goto L_ClearTimers;
                    }
                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
// Shared exit. It clears this structure's timer at 86 and, from L_ClearChildTimer on, the timer of
// the structure 188 bytes on, then returns through L_801B5ECC.
L_ClearTimers:
                a.WriteU16(c.S0 + 86u, (ushort)0);
L_ClearChildTimer:
                Interrupts.Poll(c, m);
                a.WriteU16(c.S1 + 86u, (ushort)0);
                goto L_801B5ECC;
L_801B5BD4:
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 3668u);
                c.A1 = c.S0;
                c.RA = 2149276644u;
                RNO2_AnimateEntity(c, m);
                c.V0 = a.ReadU8(c.S1 + 108u);
                c.V1 = a.ReadU16(c.S0 + 86u);
                c.V0 = c.V0 + 255u;
                a.WriteU8(c.S1 + 108u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 108u);
                if(c.V0 != 0u) {
                    a.WriteU16(c.S1 + 86u, (ushort)c.V1);
                    goto L_801B5ECC;
                }
                a.WriteU16(c.S1 + 86u, (ushort)c.V1);
                // func_801BAD48 is called with A0=3 only when the count has just reached zero.
                c.A0 = 3u;
                c.RA = 2149276684u;
                func_801BAD48(c, m);
                goto L_801B5ECC;
L_801B5C14:
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 3688u);
                c.A1 = c.S0;
                c.RA = 2149276708u;
                RNO2_AnimateEntity(c, m);
                if(c.V0 == 0u) {
                    c.A0 = 1984u;
                    c.RA = 2149276724u;
                    RNO2_PlaySfxPositional(c, m);
                }
                c.V0 = a.ReadU16(c.S0 + 86u);
                c.V1 = 106u;
                a.WriteU16(c.S1 + 36u, (ushort)c.V1);
                a.WriteU8(c.S1 + 24u, (byte)0);
                a.WriteU8(c.S1 + 25u, (byte)0);
                c.V0 = c.V0 + 2u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.RA = 2149276756u;
                // At a signed distance of 65 or more, the second structure gets byte 24 = 80 and
                // bit 3 in byte 25, which now makes that byte exactly 8. Its offset 36 becomes
                // this structure's 36 plus 1, and func_801BAD48 is called with A0=4. Below 65,
                // nothing more happens this call.
                RNO2_GetDistanceToPlayerX(c, m);
                c.V0 = (uint)((int)c.V0 < 65 ? 1 : 0);
                if(c.V0 != 0u) {
                    c.V1 = 80u;
                    goto L_801B5ECC;
                }
                c.V1 = 80u;
                c.V0 = a.ReadU8(c.S1 + 25u);
                a.WriteU8(c.S1 + 24u, (byte)c.V1);
                c.V0 = c.V0 | 8u;
                a.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = a.ReadU16(c.S0 + 36u);
                c.A0 = 4u;
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.RA = 2149276804u;
                func_801BAD48(c, m);
                goto L_801B5ECC;
L_801B5C8C:
                c.V1 = a.ReadU16(c.S0 + 46u);
                c.V0 = 1u;
                if(c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if(c.V0 != 0u) {
                        if(c.V1 == 0u) goto L_AnimStep0;
                        a.WriteU16(c.S1 + 86u, (ushort)0);
                        goto L_801B5ECC;
                    }
                    c.V0 = 2u;
                    if(c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L_AnimStep2;
                    }
                    c.V0 = 3u;
                    if(c.V1 == c.V0) goto L_AnimStep3;
                    a.WriteU16(c.S1 + 86u, (ushort)0);
                    goto L_801B5ECC;
L_AnimStep0:
                    c.A0 = 2149056512u;
                    c.A0 = (uint)(c.A0 + 3704u);
                    c.A1 = c.S0;
                    c.RA = 2149276896u;
                    RNO2_AnimateEntity(c, m);
                    if(c.V0 != 0u) goto L_ClearChildTimer;
                    c.RA = 2149276912u;
                    Random_rno2(c, m);
                    c.V0 = c.V0 & 1u;
                    if(c.V0 != 0u) {
                        c.A0 = 5u;
                        goto L_SetSubState;
                    }
                    c.A0 = 5u;
                    c.A0 = 1u;
                    c.RA = 2149276932u;
                    func_801BAD68(c, m);
                    a.WriteU16(c.S1 + 86u, (ushort)0);
                    goto L_801B5ECC;
                }
                // Sub-case 1 waits for the animation at data offset 3724 to return zero. Then, if
                // RNO2_GetDistanceToPlayerX is below 64, func_801BAD68 is called with 2; otherwise
                // it is called with 3. The second timer is cleared on every path.
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 3724u);
                c.A1 = c.S0;
                c.RA = 2149276956u;
                RNO2_AnimateEntity(c, m);
                if(c.V0 != 0u) goto L_ClearChildTimer;
                c.RA = 2149276972u;
                RNO2_GetDistanceToPlayerX(c, m);
                c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                if(c.V0 != 0u) {
                    c.A0 = 2u;
                    c.RA = 2149276992u;
                    func_801BAD68(c, m);
                    a.WriteU16(c.S1 + 86u, (ushort)0);
                    goto L_801B5ECC;
                }
                c.A0 = 3u;
                c.RA = 2149277008u;
                func_801BAD68(c, m);
                a.WriteU16(c.S1 + 86u, (ushort)0);
                goto L_801B5ECC;
L_AnimStep2:
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 3740u);
                c.A1 = c.S0;
                c.RA = 2149277032u;
                RNO2_AnimateEntity(c, m);
                if(c.V0 != 0u) {
                    c.A0 = 3u;
                    goto L_ClearChildTimer;
                }
                c.A0 = 3u;
                goto L_SetSubState;
L_AnimStep3:
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 3732u);
                c.A1 = c.S0;
                c.RA = 2149277064u;
                RNO2_AnimateEntity(c, m);
                if(c.V0 != 0u) {
                    c.A0 = 5u;
                    goto L_ClearChildTimer;
                }
                c.A0 = 5u;
L_SetSubState:
                c.RA = 2149277080u;
                func_801BAD48(c, m);
                a.WriteU16(c.S1 + 86u, (ushort)0);
                goto L_801B5ECC;
L_801B5DA0:
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 3748u);
                c.A1 = c.S0;
                c.RA = 2149277104u;
                RNO2_AnimateEntity(c, m);
                c.V0 = a.ReadU8(c.S1 + 108u);
                c.V1 = a.ReadU16(c.S0 + 86u);
                c.V0 = c.V0 + 1u;
                a.WriteU8(c.S1 + 108u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 108u);
                c.V0 = (uint)(c.V0 < 129u ? 1 : 0);
                if(c.V0 != 0u) {
                    a.WriteU16(c.S1 + 86u, (ushort)c.V1);
                    goto L_801B5ECC;
                }
                a.WriteU16(c.S1 + 86u, (ushort)c.V1);
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V1 = a.ReadU16(c.S0 + 132u);
                c.A0 = 1u;
                c.V0 = (uint)(c.V0 - c.V1);
                a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.RA = 2149277164u;
                func_801BAD48(c, m);
                goto L_801B5ECC;
L_801B5DF4:
                a.WriteU16(c.S0 + 86u, (ushort)0);
                a.WriteU16(c.S1 + 86u, (ushort)0);
                c.RA = 2149277184u;
                RNO2_GetDistanceToPlayerX(c, m);
                c.V0 = (uint)((int)c.V0 < 65 ? 1 : 0);
                if(c.V0 != 0u) {
                    c.V0 = 1u;
                    goto L_801B5ECC;
                }
                c.V0 = 1u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L_801B5ECC;
L_801B5E14:
                c.V0 = a.ReadU16(c.S0 - 186u);
                c.V1 = a.ReadU16(c.S0 - 182u);
                a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                a.WriteU16(c.S0 + 6u, (ushort)c.V1);
                goto L_801B5ECC;
L_801B5E28:
                c.A1 = (uint)(short)a.ReadU16(c.S0 + 86u);
                c.A0 = 2149253120u;
                c.A0 = (uint)(c.A0 + 7312u);
                c.RA = 2149277244u;
                SoTN_main.FntPrint(c, m);
                c.V0 = 2148073472u;
                c.V0 = a.ReadU16(c.V0 + 29848u);
                c.V0 = c.V0 & 128u;
                if(c.V0 != 0u) {
                    // If bit 128 is held while its latch is already set, the code jumps straight
                    // to L_801B5ECC, so the bit-32 check below is skipped on those calls. For
                    // example, holding bit 128 for three calls moves 86 from 0 to 1, and only on
                    // the first call.
                    c.V0 = a.ReadU16(c.S0 + 48u);
                    if(c.V0 != 0u) goto L_801B5ECC;
                    c.V0 = a.ReadU16(c.S0 + 86u);
                    c.V1 = a.ReadU16(c.S0 + 48u);
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 | 1u;
                    a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 48u, (ushort)c.V1);
                } else {
                    // A clear bit resets its latch, which arms the next edge.
                    a.WriteU16(c.S0 + 48u, (ushort)0);
                }
                c.V0 = 2148073472u;
                c.V0 = a.ReadU16(c.V0 + 29848u);
                c.V0 = c.V0 & 32u;
                if(c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S0 + 46u);
                    if(c.V0 == 0u) {
                        c.V0 = a.ReadU16(c.S0 + 86u);
                        c.V1 = a.ReadU16(c.S0 + 46u);
                        c.V0 = c.V0 - 1u;
                        c.V1 = c.V1 | 1u;
                        a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                        a.WriteU16(c.S0 + 46u, (ushort)c.V1);
                    }
                } else {
                    a.WriteU16(c.S0 + 46u, (ushort)0);
                }
            }
L_801B5ECC:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
L_801B5FB8:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 2212u);
            c.RA = 2149277640u;
            RNO2_InitializeEntity(c, m);
            c.V0 = 7u;
            a.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.V1 = 1u;
            c.V0 = c.V0 & 4096u;
            if(c.V0 == 0u) {
                a.WriteU16(c.S1 + 86u, (ushort)c.V1);
            } else {
                a.WriteU16(c.S1 + 86u, (ushort)c.V1);
                a.WriteU16(c.S1 + 84u, (ushort)0);
            }
            // Offset 36 becomes global 13308 minus 32, and the value at 6 grows by 31; for
            // example, 100 becomes 131.
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 13308u);
            c.V1 = a.ReadU16(c.S1 + 48u);
            a.WriteU16(c.S1 + 20u, (ushort)0);
            c.V0 = (uint)(c.V0 - 32u);
            a.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 6u);
            // Bit 8 (256) of the word at 48 selects the sign used throughout this group. The
            // offset stored at 134 is -4 when the bit is set and 4 when it is clear, and it is
            // added to the value at 2, so 100 becomes 96 or 104.
            c.V1 = c.V1 & 256u;
            c.V0 = c.V0 + 31u;
            if(c.V1 == 0u) {
                a.WriteU16(c.S1 + 6u, (ushort)c.V0);
            } else {
                a.WriteU16(c.S1 + 6u, (ushort)c.V0);
                c.V0 = 4294967292u;
                goto L_StoreOffset;
            }
            c.V0 = 4u;
L_StoreOffset:
            a.WriteU16(c.S1 + 134u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 2u);
            c.V1 = a.ReadU16(c.S1 + 134u);
            c.A0 = 4u;
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S1 + 2u, (ushort)c.V0);
            // Calls the function whose address is stored at a fixed global, with A0=4 and A1=3.
            // The low 16 bits of its result, sign-extended, become the record index at 100. A
            // result of 0xFFFF is -1, which destroys the structure through DestroyEntity_rno2 and
            // leaves through L_RestoreFrame.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149277772u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295u;
            if(c.V0 != c.V1) {
                a.WriteU32(c.S1 + 100u, c.V0);
            } else {
                a.WriteU32(c.S1 + 100u, c.V0);
                c.A0 = c.S1;
                c.RA = 2149277800u;
                DestroyEntity_rno2(c, m);
                goto L_RestoreFrame;
            }
            // T0 points at a table of 8-byte entries, starting 24 bytes further on when bit 12
            // (4096) of 48 is set. Bit 23 (0x800000) is also set in the word at 52.
            c.T0 = 2149056512u;
            c.T0 = (uint)(c.T0 + 3768u);
            c.V0 = 8388608u;
            c.V1 = a.ReadU32(c.S1 + 52u);
            c.A0 = a.ReadU16(c.S1 + 48u);
            c.V1 = c.V1 | c.V0;
            c.A0 = c.A0 & 4096u;
            if(c.A0 == 0u) {
                a.WriteU32(c.S1 + 52u, c.V1);
            } else {
                a.WriteU32(c.S1 + 52u, c.V1);
                c.T0 = (uint)(c.T0 + 24u);
            }
            // These shifts compute the index times 52: ((i*3)*4 + i)*4 = 52i, so index 3 lands 156
            // bytes past the list base. Each record's first word links to the next record, and a
            // link of 0 ends the walk. The same address computation recurs in each case below.
            c.S2 = 0u;
            c.V0 = a.ReadU32(c.S1 + 100u);
            c.A0 = a.ReadU16(c.S1 + 6u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            if(c.S0 == 0u) {
                c.A3 = c.A0 - 31u;
            } else {
                c.A3 = c.A0 - 31u;
                c.A2 = c.A0 + 31u;
                c.A1 = 127u;
                c.A0 = c.T0 + 7u;
                // For each record, eight table bytes are copied to offsets 12, 24, 36, 48, 13, 25,
                // 37 and 49. A0 runs 7 bytes ahead of T0 and both advance by 8, so each record
                // takes the next table entry. Offsets 26 and 14 become 31 and 408, or 18 and 512
                // when bit 12 is set.
                while(true) {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU8(c.T0);
                    a.WriteU8(c.S0 + 12u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0 - 6u);
                    a.WriteU8(c.S0 + 24u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0 - 5u);
                    a.WriteU8(c.S0 + 36u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0 - 4u);
                    a.WriteU8(c.S0 + 48u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0 - 3u);
                    a.WriteU8(c.S0 + 13u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0 - 2u);
                    a.WriteU8(c.S0 + 25u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A0 - 1u);
                    a.WriteU8(c.S0 + 37u, (byte)c.V0);
                    c.V1 = a.ReadU8(c.A0);
                    c.V0 = 31u;
                    a.WriteU16(c.S0 + 26u, (ushort)c.V0);
                    c.V0 = 408u;
                    a.WriteU16(c.S0 + 14u, (ushort)c.V0);
                    a.WriteU8(c.S0 + 49u, (byte)c.V1);
                    c.V0 = a.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 & 4096u;
                    if(c.V0 == 0u) {
                        c.V0 = 18u;
                    } else {
                        c.V0 = 18u;
                        a.WriteU16(c.S0 + 26u, (ushort)c.V0);
                        c.V0 = 512u;
                        a.WriteU16(c.S0 + 14u, (ushort)c.V0);
                    }
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU16(c.V0 + 13308u);
                    // Offsets 10 and 22 get the value at 6 minus 31, and offsets 34 and 46 get
                    // that value plus 31. Offset 38 gets global 13308 minus 32, offset 50 becomes
                    // 6, and the twelve bytes at 4-6, 16-18, 28-30 and 40-42 all become 127.
                    a.WriteU16(c.S0 + 22u, (ushort)c.A3);
                    a.WriteU16(c.S0 + 10u, (ushort)c.A3);
                    a.WriteU16(c.S0 + 46u, (ushort)c.A2);
                    a.WriteU16(c.S0 + 34u, (ushort)c.A2);
                    c.V0 = (uint)(c.V0 - 32u);
                    if(c.S2 != 0u) {
                        a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    } else {
                        a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                        a.WriteU16(c.S0 + 22u, (ushort)c.A3);
                        a.WriteU16(c.S0 + 10u, (ushort)c.A3);
                        a.WriteU16(c.S0 + 46u, (ushort)c.A2);
                        a.WriteU16(c.S0 + 34u, (ushort)c.A2);
                    }
                    c.V0 = 6u;
                    a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.V0 = 2u;
                    a.WriteU8(c.S0 + 5u, (byte)c.A1);
                    a.WriteU8(c.S0 + 6u, (byte)c.A1);
                    a.WriteU8(c.S0 + 4u, (byte)c.A1);
                    a.WriteU8(c.S0 + 17u, (byte)c.A1);
                    a.WriteU8(c.S0 + 18u, (byte)c.A1);
                    a.WriteU8(c.S0 + 16u, (byte)c.A1);
                    a.WriteU8(c.S0 + 29u, (byte)c.A1);
                    a.WriteU8(c.S0 + 30u, (byte)c.A1);
                    a.WriteU8(c.S0 + 28u, (byte)c.A1);
                    a.WriteU8(c.S0 + 41u, (byte)c.A1);
                    a.WriteU8(c.S0 + 42u, (byte)c.A1);
                    // S2 counts records from 0. Bit 3 of offset 50 marks a record that L_Update
                    // skips. Record 2 is marked when bit 8 of 48 is clear, and record 1 when it is
                    // set, so which of the two stays hidden depends on the sign.
                    if(c.S2 != c.V0) {
                        a.WriteU8(c.S0 + 40u, (byte)c.A1);
                    } else {
                        a.WriteU8(c.S0 + 40u, (byte)c.A1);
                        c.V0 = a.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if(c.V0 != 0u) {
                            c.V0 = 1u;
                            goto L_CheckSecond;
                        }
                        c.V0 = 1u;
                        c.V0 = a.ReadU16(c.S0 + 50u);
                        c.V0 = c.V0 | 8u;
                        a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    }
                    c.V0 = 1u;
L_CheckSecond:
                    if(c.S2 != c.V0) {
                        c.A0 = c.A0 + 8u;
                    } else {
                        c.A0 = c.A0 + 8u;
                        c.V0 = a.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if(c.V0 != 0u) {
                            c.V0 = a.ReadU16(c.S0 + 50u);
                            c.V0 = c.V0 | 8u;
                            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                    }
                    c.S2 = c.S2 + 1u;
                    c.S0 = a.ReadU32(c.S0);
                    if(c.S0 == 0u) break;
                    c.T0 = c.T0 + 8u;
                }
                c.T0 = c.T0 + 8u;
            }
            // func_801B5EE4 is called with the second structure. On zero, the angle at 132 starts
            // at 3072 and up to three records are marked hidden, except record 0 when bit 12 of 48
            // is set. On nonzero, the function at another global is called with A0=1602, A1=96 and
            // A2 of -6 or 6 depending on bit 8. The angle then starts at 4096 or 2048, and offset
            // 44 becomes 4.
            c.A0 = c.S1;
            c.RA = 2149278280u;
            func_801B5EE4(c, m);
            if(c.V0 == 0u) {
                c.V0 = 3072u;
            } else {
                c.V0 = 3072u;
                c.V0 = a.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                if(c.V0 != 0u) {
                    c.A0 = 1602u;
                } else {
                    c.A0 = 1602u;
                    c.A1 = 96u;
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14248u);
                    c.A2 = 4294967290u;
                    c.RA = 2149278332u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU16(c.S1 + 48u);
                    c.V1 = 4096u;
                    c.V0 = c.V0 & 256u;
                    if(c.V0 == 0u) {
                        a.WriteU16(c.S1 + 132u, (ushort)c.V1);
                        goto L_StartOpen;
                    }
                    a.WriteU16(c.S1 + 132u, (ushort)c.V1);
                    c.A0 = 1602u;
                }
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14248u);
                c.A2 = 6u;
                c.RA = 2149278380u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2048u;
                a.WriteU16(c.S1 + 132u, (ushort)c.V0);
L_StartOpen:
                c.V0 = 4u;
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                c.V0 = 24u;
                a.WriteU16(c.S1 + 86u, (ushort)0);
                c.At = 2147942400u;
                a.WriteU32(c.At + 13284u, 0u);
                c.At = 2147942400u;
                a.WriteU32(c.At + 12020u, 0u);
                c.At = 2147942400u;
                a.WriteU32(c.At + 12028u, c.V0);
                goto L_Update;
            }
            c.V1 = a.ReadU32(c.S1 + 100u);
            a.WriteU16(c.S1 + 132u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            if(c.S0 == 0u) {
                c.S2 = 0u;
                goto L_Update;
            }
            c.S2 = 0u;
            // V1 = 3 caps the walk, so at most three records are visited; a 0 link ends it
            // earlier.
            c.V1 = 3u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 4096u;
                if(c.V0 == 0u || c.S2 != 0u) {
                    c.V0 = a.ReadU16(c.S0 + 50u);
                    c.V0 = c.V0 | 8u;
                    a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                }
                c.S2 = c.S2 + 1u;
                if(c.S2 == c.V1) goto L_Update;
                c.S0 = a.ReadU32(c.S0);
            } while(c.S0 != 0u);
            goto L_Update;
L_801B6368:
            c.S0 = 2147942400u;
            c.S0 = a.ReadU16(c.S0 + 13292u);
            c.RA = 2149278584u;
            RNO2_GetSideToPlayer(c, m);
            if(c.S0 == c.V0) {
                c.V0 = 25u;
                goto L_Update;
            }
            c.V0 = 25u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 13316u);
            if(c.V1 != c.V0) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 13920u);
                if(c.V0 != 0u) {
                    c.V0 = 1u;
                    goto L_Trigger;
                }
                c.V0 = 1u;
            }
            if(c.V1 != c.V0) goto L_Update;
L_Trigger:
            c.A0 = c.S1;
            c.RA = 2149278648u;
            func_801B5EE4(c, m);
            if(c.V0 == 0u) goto L_Update;
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if(c.V0 != 0u) {
                c.A0 = 1602u;
            } else {
                c.A0 = 1602u;
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14248u);
                c.A2 = 4294967290u;
                c.RA = 2149278700u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                if(c.V0 == 0u) {
                    c.A0 = 1602u;
                    goto L_ShowPrims;
                }
                c.A0 = 1602u;
            }
            c.A1 = 96u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14248u);
            c.A2 = 6u;
            c.RA = 2149278744u;
            Dispatcher.Call(c, m, c.V0);
L_ShowPrims:
            c.V0 = a.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            if(c.S0 == 0u) {
                c.S2 = 0u;
            } else {
                c.S2 = 0u;
                c.A0 = 1u;
                c.V1 = 2u;
                while(true) {
                    Interrupts.Poll(c, m);
                    if(c.S2 == c.A0) {
                        c.V0 = a.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if(c.V0 == 0u) {
                            c.V0 = a.ReadU16(c.S0 + 50u);
                            c.V0 = c.V0 & 65527u;
                            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                    }
                    if(c.S2 == c.V1) {
                        c.V0 = a.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if(c.V0 != 0u) {
                            c.V0 = a.ReadU16(c.S0 + 50u);
                            c.V0 = c.V0 & 65527u;
                            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        }
                    }
                    if(c.S2 == 0u) {
                        c.V0 = a.ReadU16(c.S0 + 50u);
                        c.V0 = c.V0 & 65527u;
                        a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    }
                    c.S0 = a.ReadU32(c.S0);
                    if(c.S0 == 0u) break;
                    c.S2 = c.S2 + 1u;
                }
                c.S2 = c.S2 + 1u;
            }
            // Then clears offset 86, writes 0 and 2 to globals 12020 and 12028, calls the function
            // at another global with A0=1602, and advances offset 44 by one.
            a.WriteU16(c.S1 + 86u, (ushort)0);
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14372u);
            c.V0 = 2u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12020u, 0u);
            c.At = 2147942400u;
            a.WriteU32(c.At + 12028u, c.V0);
            c.A0 = 1602u;
            c.RA = 2149278968u;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_StoreState;
L_801B6504:
            c.V0 = 24u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12020u, 0u);
            c.At = 2147942400u;
            a.WriteU32(c.At + 12028u, c.V0);
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if(c.V0 == 0u) {
                c.V0 = a.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 + 32u;
                a.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 4096 ? 1 : 0);
                if(c.V0 != 0u) {
                    c.V0 = 4096u;
                } else {
                    c.V0 = 4096u;
                    a.WriteU16(c.S1 + 132u, (ushort)c.V0);
                }
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 132u);
                c.V0 = 4096u;
                if(c.V1 != c.V0) goto L_Update;
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                goto L_StoreState;
            }
            c.V0 = a.ReadU16(c.S1 + 132u);
            c.V0 = c.V0 - 32u;
            a.WriteU16(c.S1 + 132u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
            if(c.V0 == 0u) {
                c.V0 = 2048u;
            } else {
                c.V0 = 2048u;
                a.WriteU16(c.S1 + 132u, (ushort)c.V0);
            }
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 132u);
            c.V0 = 2048u;
            if(c.V1 != c.V0) goto L_Update;
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_StoreState;
L_801B65B4:
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12028u);
            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            if(c.V0 == 0u) goto L_RestoreFrame;
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if(c.V0 != 0u) {
                c.V0 = 8192u;
            } else {
                c.V0 = 8192u;
                c.V0 = 32768u;
            }
            c.At = 2147942400u;
            a.WriteU32(c.At + 12020u, c.V0);
            c.V0 = 3u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12028u, c.V0);
            goto L_Update;
L_801B6600:
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if(c.V0 != 0u) {
                c.V0 = 32768u;
            } else {
                c.V0 = 32768u;
                c.V0 = 8192u;
            }
            c.At = 2147942400u;
            a.WriteU32(c.At + 12020u, c.V0);
            c.V0 = 4u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12028u, c.V0);
            c.A0 = c.S1;
            c.RA = 2149279284u;
            func_801B5EE4(c, m);
            if(c.V0 != 0u) goto L_Update;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1602u;
            c.RA = 2149279312u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_StoreState;
L_801B665C:
            c.V0 = 4u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12020u, 0u);
            c.At = 2147942400u;
            a.WriteU32(c.At + 12028u, c.V0);
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if(c.V0 == 0u) {
                c.V0 = a.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 - 32u;
                a.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 3073 ? 1 : 0);
                if(c.V0 == 0u) {
                    c.V0 = 3072u;
                    goto L_CheckAngle;
                }
                c.V0 = 3072u;
            } else {
                c.V0 = a.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 + 32u;
                a.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 3072 ? 1 : 0);
                if(c.V0 != 0u) {
                    c.V0 = 3072u;
                    goto L_CheckAngle;
                }
                c.V0 = 3072u;
            }
            a.WriteU16(c.S1 + 132u, (ushort)c.V0);
L_CheckAngle:
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 132u);
            c.V0 = 3072u;
            if(c.V1 != c.V0) goto L_Update;
            // At 3072, every record is marked hidden again, except record 0 when bit 12 of 48 is
            // set. The function at the fixed global is called with A0=1615 and A2 of -6 or 6, and
            // then offsets 86 and 44 are both set to 1.
            c.V0 = a.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            if(c.S0 == 0u) {
                c.S2 = 0u;
            } else {
                c.S2 = 0u;
                while(true) {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 & 4096u;
                    if(c.V0 == 0u || c.S2 != 0u) {
                        c.V0 = a.ReadU16(c.S0 + 50u);
                        c.V0 = c.V0 | 8u;
                        a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    }
                    c.S0 = a.ReadU32(c.S0);
                    if(c.S0 == 0u) break;
                    c.S2 = c.S2 + 1u;
                }
                c.S2 = c.S2 + 1u;
            }
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if(c.V0 != 0u) {
                c.A0 = 1615u;
            } else {
                c.A0 = 1615u;
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14248u);
                c.A2 = 4294967290u;
                c.RA = 2149279616u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                if(c.V0 == 0u) {
                    c.A0 = 1615u;
                    goto L_SetTimer;
                }
                c.A0 = 1615u;
            }
            c.A1 = 96u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14248u);
            c.A2 = 6u;
            c.RA = 2149279660u;
            Dispatcher.Call(c, m, c.V0);
L_SetTimer:
            c.V0 = 1u;
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
L_StoreState:
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
L_Update:
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            if(c.V1 == c.V0) {
                c.A0 = 1u;
            } else {
                c.A0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14304u);
                c.A1 = 32u;
                c.RA = 2149279708u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14300u);
                c.A1 = 1u;
                c.RA = 2149279732u;
                Dispatcher.Call(c, m, c.V0);
            }
            // S4 is the pivot x: the value at 2 minus the value at 134, plus 1 when bit 8 is clear
            // or minus 1 when it is set. With 100 at offset 2 and 4 at 134, this gives 97; with -4
            // at 134, it gives 103.
            c.A0 = a.ReadU16(c.S1 + 2u);
            c.V1 = a.ReadU16(c.S1 + 134u);
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if(c.V0 == 0u) {
                c.A0 = (uint)(c.A0 - c.V1);
            } else {
                c.A0 = (uint)(c.A0 - c.V1);
                c.S4 = (uint)(c.A0 - 1u);
                goto L_BaseX;
            }
            c.S4 = (uint)(c.A0 + 1u);
L_BaseX:
            c.V0 = a.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            c.V1 = a.ReadU16(c.S1 + 132u);
            if(c.S0 == 0u) {
                c.S2 = 0u;
            } else {
                // S3 is the signed angle. The compares against 3585, 2560 and 2561 are stored once
                // in the frame at 16, 24 and 32 and reused for every record. FP = (angle & 1023)
                // >> 4 ranges from 0 to 63; angle 3500 gives 428 >> 4 = 26, so S6 = 26 and S5 =
                // 89.
                c.S2 = 0u;
                c.V0 = c.V1 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.T1 = (uint)((int)c.S3 < 3585 ? 1 : 0);
                c.V0 = c.V1 & 1023u;
                c.FP = (uint)(c.V0 >> 4);
                c.S6 = c.FP;
                a.WriteU32(c.SP + 16u, c.T1);
                c.T1 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                a.WriteU32(c.SP + 24u, c.T1);
                c.T1 = (uint)((int)c.S3 < 2561 ? 1 : 0);
                c.S5 = c.FP + 63u;
                a.WriteU32(c.SP + 32u, c.T1);
                while(true) {
                    Interrupts.Poll(c, m);
                    // Records with bit 3 of offset 50 set are skipped entirely, and every other
                    // record is rewritten on each call.
                    c.V0 = a.ReadU16(c.S0 + 50u);
                    c.V0 = c.V0 & 8u;
                    if(c.V0 == 0u) {
                        c.V0 = a.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if(c.V0 == 0u) {
                            // Bit 8 clear, record 0: the far edge S7 is S4 plus (rcos >> 8) * 2,
                            // so a cosine result of 4096 puts it 32 to the right. The sine result
                            // is shifted right 4, multiplied by 3 and shifted right 7, then
                            // subtracted for the other edge. For example, a sine of -4096 gives
                            // -256, then -768, then -6, so that edge sits 6 further right.
                            if(c.S2 != 0u) {
                                c.V0 = 4096u;
                            } else {
                                c.V0 = 4096u;
                                c.A0 = c.S3;
                                c.RA = 2149279928u;
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                a.WriteU16(c.S0 + 32u, (ushort)c.S7);
                                a.WriteU16(c.S0 + 8u, (ushort)c.S7);
                                c.RA = 2149279960u;
                                SoTN_main.rsin(c, m);
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = a.ReadU16(c.S0 + 8u);
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 = c.V0 - c.V1;
                                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                // From angle 3969 upward, offsets 20 and 44 are forced to offset 8
                                // plus 1, so the two edges stay exactly one apart.
                                c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);
                                if(c.V0 == 0u) {
                                    c.V0 = a.ReadU16(c.S0 + 8u);
                                    c.V0 = c.V0 + 1u;
                                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                    a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                }
                                // Below 3585, the bytes at 12 and 36 get 177 and those at 24 and
                                // 48 get 183; from 3585 on, they get 178 and 182. With bit 12 of
                                // 48 set, these become 3/13 and 4/12 instead. These writes replace
                                // the table bytes copied at set-up.
                                c.T1 = a.ReadU32(c.SP + 16u);
                                if(c.T1 != 0u) {
                                    c.V0 = 177u;
                                } else {
                                    c.V0 = 177u;
                                    c.V0 = 178u;
                                    a.WriteU8(c.S0 + 36u, (byte)c.V0);
                                    a.WriteU8(c.S0 + 12u, (byte)c.V0);
                                    c.V0 = 182u;
                                    a.WriteU8(c.S0 + 48u, (byte)c.V0);
                                    a.WriteU8(c.S0 + 24u, (byte)c.V0);
                                    c.V0 = a.ReadU16(c.S1 + 48u);
                                    c.V0 = c.V0 & 4096u;
                                    if(c.V0 == 0u) {
                                        c.V0 = 4u;
                                        goto L_CheckRightEnd;
                                    }
                                    c.V0 = 4u;
                                    a.WriteU8(c.S0 + 36u, (byte)c.V0);
                                    a.WriteU8(c.S0 + 12u, (byte)c.V0);
                                    c.V0 = 12u;
                                    goto L_StoreLowerColor;
                                }
                                a.WriteU8(c.S0 + 36u, (byte)c.V0);
                                a.WriteU8(c.S0 + 12u, (byte)c.V0);
                                c.V0 = 183u;
                                a.WriteU8(c.S0 + 48u, (byte)c.V0);
                                a.WriteU8(c.S0 + 24u, (byte)c.V0);
                                c.V0 = a.ReadU16(c.S1 + 48u);
                                c.V0 = c.V0 & 4096u;
                                if(c.V0 == 0u) {
                                    c.V0 = 3u;
                                    goto L_CheckRightEnd;
                                }
                                c.V0 = 3u;
                                a.WriteU8(c.S0 + 36u, (byte)c.V0);
                                a.WriteU8(c.S0 + 12u, (byte)c.V0);
                                c.V0 = 13u;
L_StoreLowerColor:
                                a.WriteU8(c.S0 + 48u, (byte)c.V0);
                                a.WriteU8(c.S0 + 24u, (byte)c.V0);
// The shade bytes at 16-18 and 40-42 become 63 at exactly 4096, and 127 - FP otherwise; for
// example, angle 3500 gives 101.
L_CheckRightEnd:
                                c.V0 = 4096u;
                                if(c.S3 != c.V0) {
                                    c.V0 = 127u;
                                    goto L_Fade;
                                }
                                c.V0 = 127u;
                                c.V0 = 63u;
                                goto L_StoreShade;
                            }
                            // With bit 8 clear, later records span from S4 to the S7 left by
                            // record 0, so they follow the edge that record 0 computed. Their
                            // bytes at 4-6 and 28-30 get FP, or 63 at exactly 4096.
                            a.WriteU16(c.S0 + 32u, (ushort)c.S4);
                            a.WriteU16(c.S0 + 8u, (ushort)c.S4);
                            a.WriteU16(c.S0 + 44u, (ushort)c.S7);
                            if(c.S3 != c.V0) {
                                a.WriteU16(c.S0 + 20u, (ushort)c.S7);
                            } else {
                                a.WriteU16(c.S0 + 20u, (ushort)c.S7);
                                c.V0 = 63u;
                                goto L_FullShade;
                            }
                            a.WriteU8(c.S0 + 5u, (byte)c.S6);
                            a.WriteU8(c.S0 + 6u, (byte)c.S6);
                            a.WriteU8(c.S0 + 4u, (byte)c.S6);
                            a.WriteU8(c.S0 + 29u, (byte)c.S6);
                            a.WriteU8(c.S0 + 30u, (byte)c.S6);
                            a.WriteU8(c.S0 + 28u, (byte)c.S6);
                            goto L_NextPrim;
                        }
                        // With bit 8 set, the logic is mirrored. Record 0 places S7 at offsets 20
                        // and 44 and adds the sine term to get offsets 8 and 32. Below angle 2176,
                        // offsets 8 and 32 are forced to one less than offset 20.
                        if(c.S2 != 0u) {
                            c.V0 = c.S7 - 1u;
                            goto L_LeftEnd;
                        }
                        c.V0 = c.S7 - 1u;
                        c.A0 = c.S3;
                        c.RA = 2149280252u;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.S4 + c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        a.WriteU16(c.S0 + 44u, (ushort)c.S7);
                        a.WriteU16(c.S0 + 20u, (ushort)c.S7);
                        c.RA = 2149280284u;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = a.ReadU16(c.S0 + 20u);
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 = c.V0 + c.V1;
                        a.WriteU16(c.S0 + 32u, (ushort)c.V0);
                        a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);
                        if(c.V0 != 0u) {
                            c.V0 = a.ReadU16(c.S0 + 20u);
                            c.V0 = c.V0 - 1u;
                            a.WriteU16(c.S0 + 32u, (ushort)c.V0);
                            a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        }
                        // Colour bytes become 178/182 (4/12 with bit 12 set) below 2560, and
                        // 177/183 (3/13) from 2561 upward. At exactly 2560, neither set is written
                        // on this call.
                        c.T1 = a.ReadU32(c.SP + 24u);
                        if(c.T1 == 0u) {
                            c.V0 = 178u;
                        } else {
                            c.V0 = 178u;
                            a.WriteU8(c.S0 + 36u, (byte)c.V0);
                            a.WriteU8(c.S0 + 12u, (byte)c.V0);
                            c.V0 = 182u;
                            a.WriteU8(c.S0 + 48u, (byte)c.V0);
                            a.WriteU8(c.S0 + 24u, (byte)c.V0);
                            c.V0 = a.ReadU16(c.S1 + 48u);
                            c.V0 = c.V0 & 4096u;
                            if(c.V0 == 0u) {
                                c.V0 = 4u;
                            } else {
                                c.V0 = 4u;
                                a.WriteU8(c.S0 + 36u, (byte)c.V0);
                                a.WriteU8(c.S0 + 12u, (byte)c.V0);
                                c.V0 = 12u;
                                a.WriteU8(c.S0 + 48u, (byte)c.V0);
                                a.WriteU8(c.S0 + 24u, (byte)c.V0);
                            }
                        }
                        c.T1 = a.ReadU32(c.SP + 32u);
                        if(c.T1 != 0u) {
                            c.V0 = 2048u;
                        } else {
                            c.V0 = 2048u;
                            c.V0 = 177u;
                            a.WriteU8(c.S0 + 36u, (byte)c.V0);
                            a.WriteU8(c.S0 + 12u, (byte)c.V0);
                            c.V0 = 183u;
                            a.WriteU8(c.S0 + 48u, (byte)c.V0);
                            a.WriteU8(c.S0 + 24u, (byte)c.V0);
                            c.V0 = a.ReadU16(c.S1 + 48u);
                            c.V0 = c.V0 & 4096u;
                            if(c.V0 == 0u) {
                                c.V0 = 3u;
                            } else {
                                c.V0 = 3u;
                                a.WriteU8(c.S0 + 36u, (byte)c.V0);
                                a.WriteU8(c.S0 + 12u, (byte)c.V0);
                                c.V0 = 13u;
                                a.WriteU8(c.S0 + 48u, (byte)c.V0);
                                a.WriteU8(c.S0 + 24u, (byte)c.V0);
                            }
                            c.V0 = 2048u;
                        }
                        // Bytes 4-6 and 28-30 get 127 at exactly 2048, and FP + 63 otherwise; for
                        // example, angle 3500 gives 89.
                        if(c.S3 != c.V0) {
                            c.V0 = 127u;
                            goto L_PartShade;
                        }
                        c.V0 = 127u;
L_FullShade:
                        a.WriteU8(c.S0 + 5u, (byte)c.V0);
                        a.WriteU8(c.S0 + 6u, (byte)c.V0);
                        a.WriteU8(c.S0 + 4u, (byte)c.V0);
                        a.WriteU8(c.S0 + 29u, (byte)c.V0);
                        a.WriteU8(c.S0 + 30u, (byte)c.V0);
                        a.WriteU8(c.S0 + 28u, (byte)c.V0);
                        goto L_NextPrim;
L_PartShade:
                        a.WriteU8(c.S0 + 5u, (byte)c.S5);
                        a.WriteU8(c.S0 + 6u, (byte)c.S5);
                        a.WriteU8(c.S0 + 4u, (byte)c.S5);
                        a.WriteU8(c.S0 + 29u, (byte)c.S5);
                        a.WriteU8(c.S0 + 30u, (byte)c.S5);
                        a.WriteU8(c.S0 + 28u, (byte)c.S5);
                        goto L_NextPrim;
L_LeftEnd:
                        a.WriteU16(c.S0 + 32u, (ushort)c.V0);
                        a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        c.V0 = 2048u;
                        a.WriteU16(c.S0 + 44u, (ushort)c.S4);
                        if(c.S3 != c.V0) {
                            a.WriteU16(c.S0 + 20u, (ushort)c.S4);
                        } else {
                            a.WriteU16(c.S0 + 20u, (ushort)c.S4);
                            c.V0 = 63u;
                            goto L_StoreShade;
                        }
                        c.V0 = 63u;
L_Fade:
                        c.V0 = c.V0 - c.FP;
L_StoreShade:
                        a.WriteU8(c.S0 + 17u, (byte)c.V0);
                        a.WriteU8(c.S0 + 18u, (byte)c.V0);
                        a.WriteU8(c.S0 + 16u, (byte)c.V0);
                        a.WriteU8(c.S0 + 41u, (byte)c.V0);
                        a.WriteU8(c.S0 + 42u, (byte)c.V0);
                        a.WriteU8(c.S0 + 40u, (byte)c.V0);
                    }
L_NextPrim:
                    c.S0 = a.ReadU32(c.S0);
                    if(c.S0 == 0u) break;
                    c.S2 = c.S2 + 1u;
                }
                c.S2 = c.S2 + 1u;
            }
            // Writes four 16-bit values into a grid. A2 selects a 16-byte table entry by the byte
            // at 48. The entry's first four values are used while the timer at 86 is nonzero, and
            // the four at +8 while it is zero.
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 86u);
            c.A0 = a.ReadU8(c.S1 + 48u);
            if(c.V0 == 0u) {
                c.S2 = 0u;
            } else {
                c.S2 = 0u;
                c.A3 = 2147942400u;
                c.A3 = c.A3 + 12430u;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 3816u;
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                c.A1 = 4294967272u;
                // On each pass, the row is (the value at 6 + A1 + global 12434), taken as signed
                // 16 bits and shifted right 4; the column comes the same way from the value at 2
                // and global 12430. The row times the word at 12452, times 16, plus the column,
                // doubled, is added to the base word at 12420. A1 runs -24, -8, 8, 24, so with 100
                // at offset 6 and a zero global, the rows are 4, 5, 6 and 7.
                while(true) {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S1 + 6u);
                    c.V1 = a.ReadU16(c.A3 + 4u);
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = a.ReadU32(c.A3 + 22u);
                    c.V0 = (uint)((int)c.V0 >> 20);
                    // Only the low 32 bits of the product (LO) are used below.
                    long a_0 = (long)((int)c.V0) * (long)((int)c.V1);
                    c.LO = (uint)((uint)(a_0 >> 0));
                    c.HI = (uint)(a_0 >> 32);
                    c.A0 = a.ReadU16(c.A2);
                    c.A2 = c.A2 + 2u;
                    c.S2 = c.S2 + 1u;
                    c.S4 = a.ReadU16(c.S1 + 2u);
                    c.V1 = a.ReadU16(c.A3);
                    c.V1 = c.S4 + c.V1;
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V1 + c.V0;
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU32(c.V1 + 12420u);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                    if(c.V0 == 0u) break;
                    c.A1 = c.A1 + 16u;
                }
                c.A1 = c.A1 + 16u;
                goto L_RestoreFrame;
            }
            // The same four-row loop as above runs when the timer at 86 is zero, reading each
            // value from A2 + 8.
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 12430u;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 3816u;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 4294967272u;
            while(true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S1 + 6u);
                c.V1 = a.ReadU16(c.A3 + 4u);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = a.ReadU32(c.A3 + 22u);
                c.V0 = (uint)((int)c.V0 >> 20);
                long a_1 = (long)((int)c.V0) * (long)((int)c.V1);
                c.LO = (uint)((uint)(a_1 >> 0));
                c.HI = (uint)(a_1 >> 32);
                c.A0 = a.ReadU16(c.A2 + 8u);
                c.A2 = c.A2 + 2u;
                c.S2 = c.S2 + 1u;
                c.S4 = a.ReadU16(c.S1 + 2u);
                c.V1 = a.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 + 12420u);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                if(c.V0 == 0u) break;
                c.A1 = c.A1 + 16u;
            }
            c.A1 = c.A1 + 16u;
L_RestoreFrame:
            c.RA = a.ReadU32(c.SP + 76u);
            c.FP = a.ReadU32(c.SP + 72u);
            c.S7 = a.ReadU32(c.SP + 68u);
            c.S6 = a.ReadU32(c.SP + 64u);
            c.S5 = a.ReadU32(c.SP + 60u);
            c.S4 = a.ReadU32(c.SP + 56u);
            c.S3 = a.ReadU32(c.SP + 52u);
            c.S2 = a.ReadU32(c.SP + 48u);
            c.S1 = a.ReadU32(c.SP + 44u);
            c.S0 = a.ReadU32(c.SP + 40u);
            c.SP = c.SP + 80u;
        }
    }
}
