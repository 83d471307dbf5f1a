#pragma warning disable CS0162

namespace Recompiled {
    public static partial class SoTN_rnz1 {
#if false // Left out of the build (see README): needs RNZ1_CollectHeart, which nothing defines
        /// <summary>
        /// Per-frame update for one dropped item. The entity is passed in A0 and kept in S0. The
        /// halfword at +44 is the step and +46 is a sub-step. The low 15 bits of +48 give the item
        /// kind, held in S1. Bit 15 of +48 is tested on its own by the waiting steps.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static void RNZ1_EntityPrizeDrop(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            {
                // This reserves 88 bytes and saves S0, S1 and RA at 72–80. L14 restores exactly
                // these.
                c.SP = c.SP - 88;
                mem.WriteU32(c.SP + 72, c.S0);
                c.S0 = c.A0;
                mem.WriteU32(c.SP + 80, c.RA);
                mem.WriteU32(c.SP + 76, c.S1);
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V1 = mem.ReadU16(c.S0 + 44);
                // Step 0 has no animation. From step 1 on, the kind indexes the animation pointer
                // table at 0x80181B14, 4 bytes per kind.
                if (c.V1 == 0) {
                    c.S1 = c.V0 & 32767;
                } else {
                    c.S1 = c.V0 & 32767;
                    c.V0 = c.S1 << 2;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.A0 = mem.ReadU32(c.At + 6932);
                    c.A1 = c.S0;
                    c.RA = 0x801B1D18;
                    RNZ1_AnimateEntity(c, m);
                }
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V0 = c.V0 - 2;
                // This compare is unsigned, so step - 2 < 3 holds only for steps 2, 3 and 4; steps
                // 0 and 1 wrap to large values. In those steps a nonzero byte at +72 moves the
                // item straight to step 5.
                c.V0 = c.V0 < 3 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU8(c.S0 + 72);
                    if (c.V0 == 0) {
                        c.V0 = 5;
                    } else {
                        c.V0 = 5;
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }
                }
                // The halfword at +22 is cleared every frame. It is set to 0x815F only when all
                // three hold: the byte at +109 is at least 24, bit 1 of the word at 0x8003C8C4 is
                // clear, and the raw +48 value is not 1.
                c.V0 = mem.ReadU8(c.S0 + 109);
                c.V0 = c.V0 < 24 ? 1u : 0u;
                if (c.V0 != 0) {
                    mem.WriteU16(c.S0 + 22, 0);
                } else {
                    mem.WriteU16(c.S0 + 22, 0);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x373C);
                    c.V0 = c.V0 & 0x2;
                    if (c.V0 != 0) {
                        c.V0 = 1;
                    } else {
                        c.V0 = 1;
                        c.V1 = mem.ReadU16(c.S0 + 48);
                        if (c.V1 == c.V0) {
                            c.V0 = 0x815F;
                        } else {
                            c.V0 = 0x815F;
                            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                        }
                    }
                }
                c.V1 = mem.ReadU16(c.S0 + 44);
                // Only steps 0–7 are dispatched, through the address table at 0x801A6130 (4 bytes
                // per step). Steps 8 and above go straight to the exit.
                c.V0 = c.V1 < 8 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                } else {
                    c.V0 = c.V1 << 2;
                    c.At = 0x801A0000;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU32(c.At + 0x6130);
                    switch (c.V0) {
                        case 0x801B1DB0:
                            goto L0;
                        case 0x801B1E44:
                            goto L1;
                        case 0x801B1EEC:
                            goto L2;
                        case 0x801B2020:
                            goto L4;
                        case 0x801B2080:
                            goto L5;
                        case 0x801B20B8:
                            goto L6;
                        case 0x801B2160:
                            goto L8;
                        case 0x801B276C:
                            goto L15;
                        case 0x801B27C4:
                            goto L16;
                        case 0x801B29EC:
                            goto L20;
                        case 0x801B2AD0:
                            goto L22;
                        case 0x801B2B3C:
                            goto L25;
                        case 0x801B2BAC:
                            goto L26;
                        // Any other table entry goes to the general dispatcher, and this method
                        // returns right after it.
                        default: {
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            return;
                        }
                    }
// Spawn step: initializes from the descriptor at 0x80180B1C and sets +36 to 20 below the halfword
// at 0x80097408.
L0:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0xB1C;
                    c.RA = 0x801B1DC0;
                    RNZ1_InitializeEntity(c, m);
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU16(c.V0 + 0x7408);
                    mem.WriteU8(c.S0 + 24, 0);
                    c.V0 = c.V0 - 20;
                    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                    // Kinds of 24 and above are rewritten to 0 in both +48 and S1.
                    c.V0 = c.S1 < 24 ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = c.S1 - 14;
                    } else {
                        c.V0 = c.S1 - 14;
                        mem.WriteU16(c.S0 + 48, 0);
                        c.S1 = 0;
                        c.V0 = c.S1 - 14;
                    }
                    // The unsigned test (kind - 14) < 9 covers exactly kinds 14–22. For these, the
                    // kind is compared with the halfword taken from the table at 0x80181AB0,
                    // indexed by the word at 0x80097BFC (2 bytes per entry). On a match, +48
                    // becomes 1.
                    c.V0 = c.V0 < 9 ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.A0 = c.S1 & 0xFFFF;
                    } else {
                        c.A0 = c.S1 & 0xFFFF;
                        c.V0 = 0x80090000;
                        c.V0 = mem.ReadU32(c.V0 + 0x7BFC);
                        c.V0 = c.V0 << 1;
                        c.At = 0x80180000;
                        c.At = c.At + c.V0;
                        c.V0 = mem.ReadU16(c.At + 0x1AB0);
                        if (c.S1 != c.V0) {
                            c.S1 = 1;
                        } else {
                            c.S1 = 1;
                            mem.WriteU16(c.S0 + 48, (ushort)c.S1);
                            c.A0 = c.S1 & 0xFFFF;
                        }
                    }
                    // A0 holds the kind, or 1 after the rewrite above. Only 0 and 2 get 4 written
                    // to the byte at +70.
                    if (c.A0 == 0) {
                        c.V0 = 2;
                    } else {
                        c.V0 = 2;
                        if (c.A0 != c.V0) {
                            goto L14;
                        }
                    }
                    c.V0 = 4;
                    mem.WriteU8(c.S0 + 70, (byte)c.V0);
                    goto L14;
// The function at 0x8003C7BC probes at the item's position and fills a result block at SP+16. If
// any of the low three bits of its first word is set, the item is removed at once.
L1:
                    c.A2 = c.SP + 16;
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3844);
                    c.A3 = 0;
                    c.RA = 0x801B1E64;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 0x7;
                    if (c.V0 != 0) {
                        c.A0 = c.S0;
                        c.RA = 0x801B1E80;
                        DestroyEntity_rnz1(c, m);
                    } else {
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        // A nonzero signed id n at +148 sets bit (n-1) in the byte array at
                        // 0x8003BF9C. The byte is (n-1) >> 3 and the bit is (n-1) & 7. For n = 10
                        // that is byte 1, mask 0x02.
                        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 148);
                        c.V0 = c.V0 + 1;
                        c.A2 = c.V1;
                        if (c.V1 == 0) {
                            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                        } else {
                            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                            c.A0 = c.A2 - 1;
                            c.A1 = c.A0 << 16;
                            c.A1 = (uint)((int)c.A1 >> 19);
                            c.A0 = c.A0 & 0x7;
                            c.V0 = 1;
                            c.At = 0x80040000;
                            c.At = c.At + c.A1;
                            c.V1 = mem.ReadU8(c.At - 0x4064);
                            c.V0 = c.V0 << ((int)c.A0 & 31);
                            c.V1 = c.V1 | c.V0;
                            c.At = 0x80040000;
                            c.At = c.At + c.A1;
                            mem.WriteU8(c.At - 0x4064, (byte)c.V1);
                        }
                    }
                    // Kind 0 also gets +132 = 0xFFFF0000 and +136 = 0x800. This runs even when the
                    // item was destroyed just above.
                    if (c.S1 != 0) {
                        c.V0 = 0xFFFF0000;
                        goto L14;
                    }
                    c.V0 = 0xFFFF0000;
                    mem.WriteU32(c.S0 + 132, c.V0);
                    c.V0 = 0x800;
                    mem.WriteU16(c.S0 + 136, (ushort)c.V0);
                    goto L14;
// While the vertical velocity at +12 is negative, the probe is placed 7 above the position. A hit
// (mask 5) stops the upward motion by zeroing +12.
L2:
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
                        c.RA = 0x801B1F1C;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 0x5;
                        if (c.V0 != 0) {
                            mem.WriteU32(c.S0 + 12, 0);
                        }
                    }
                    c.RA = 0x801B1F3C;
                    func_801B066C(c, m);
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3844);
                    // The second probe is 7 below the position.
                    c.A1 = c.A1 + 7;
                    c.RA = 0x801B1F60;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // Kinds other than 0 land only when moving down (+12 > 0). Landing clears both
                    // velocity words, shifts y by the halfword at SP+40 from the probe result,
                    // sets the timer at +128 to 240 and advances the step. Otherwise they fall and
                    // then run the field collision check.
                    if (c.S1 != 0) {
                        c.V0 = mem.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 0x5;
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU32(c.S0 + 12);
                            if ((int)c.V0 <= 0) {
                                c.V0 = 0xF0;
                            } else {
                                c.V0 = 0xF0;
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
                                goto L3;
                            }
                        }
                        c.RA = 0x801B1FC0;
                        RNZ1_FallEntity(c, m);
L3:
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 0x1B74;
                        c.A1 = 2;
                        c.RA = 0x801B1FD0;
                        RNZ1_CheckFieldCollision(c, m);
                        goto L14;
                    }
                    // Kind 0 lands on any hit, whatever its velocity, and gets a 96-frame timer.
                    // It has its own fall routine.
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 0x5;
                    if (c.V0 == 0) {
                        c.V0 = 0x60;
                    } else {
                        c.V0 = 0x60;
                        c.A0 = mem.ReadU16(c.SP + 40);
                        c.V1 = mem.ReadU16(c.S0 + 44);
                        mem.WriteU8(c.S0 + 128, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                        goto L14;
                    }
                    c.RA = 0x801B2018;
                    RNZ1_PrizeDropFall(c, m);
                    goto L14;
// This counts down the timer at +128, except while bit 15 of +48 is set, which holds the item in
// this step. When the timer reaches 0, the next timer is 80 frames for kinds other than 0 and 64
// for kind 0.
L4:
                    c.S1 = c.S1 & 0xFFFF;
                    c.A0 = c.S1;
                    c.RA = 0x801B202C;
                    RNZ1_PrizeDropFall2(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 & 0x8000;
                    if (c.V0 != 0) {
                        goto L14;
                    }
                    c.V0 = mem.ReadU8(c.S0 + 128);
                    c.V0 = c.V0 - 1;
                    mem.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = c.V0 & 0xFF;
                    if (c.V0 != 0) {
                        goto L14;
                    }
                    if (c.S1 != 0) {
                        c.V0 = 0x50;
                    } else {
                        c.V0 = 0x50;
                        c.V0 = 0x40;
                    }
                    mem.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    goto L14;
// Adding 0xFF to the byte decrements it by 1, and at 0 the item is destroyed. Before that, +86 is
// cleared on frames where bit 1 of the count is set, which gives runs of two frames on and two
// off. Bit 1 of the unmasked sum matches bit 1 of the byte.
L5:
                    c.A0 = c.S1;
                    c.RA = 0x801B2088;
                    RNZ1_PrizeDropFall2(c, m);
                    c.V0 = mem.ReadU8(c.S0 + 128);
                    c.V1 = c.V0 + 0xFF;
                    c.V0 = c.V1;
                    mem.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = c.V0 & 0xFF;
                    if (c.V0 == 0) {
                        c.V0 = c.V1 & 0x2;
                        goto L7;
                    }
                    c.V0 = c.V1 & 0x2;
                    if (c.V0 == 0) {
                        goto L14;
                    }
                    mem.WriteU16(c.S0 + 86, 0);
                    goto L14;
// Pickup is chosen by kind: 0–1 heart, 2–11 gold, 12 heart vessel, 13 func_801B1CB0, 14–22
// subweapon, 23 the routine at 0x801B1C60. Any other kind is just destroyed. Each bound assumes
// the lower tests have already failed, so they must stay in ascending order.
L6:
                    c.A0 = c.S1 & 0xFFFF;
                    c.V0 = c.A0 < 2 ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = c.A0 < 12 ? 1u : 0u;
                    } else {
                        c.V0 = c.A0 < 12 ? 1u : 0u;
                        c.RA = 0x801B20D0;
                        RNZ1_CollectHeart(c, m);
                        goto L14;
                    }
                    if (c.V0 == 0) {
                        c.V0 = 0xC;
                    } else {
                        c.V0 = 0xC;
                        c.RA = 0x801B20E8;
                        RNZ1_CollectGold(c, m);
                        goto L14;
                    }
                    if (c.A0 != c.V0) {
                        c.V0 = c.A0 < 14 ? 1u : 0u;
                    } else {
                        c.V0 = c.A0 < 14 ? 1u : 0u;
                        c.RA = 0x801B2100;
                        RNZ1_CollectHeartVessel(c, m);
                        goto L14;
                    }
                    if (c.V0 == 0) {
                        c.V0 = c.A0 < 23 ? 1u : 0u;
                    } else {
                        c.V0 = c.A0 < 23 ? 1u : 0u;
                        c.RA = 0x801B2118;
                        func_801B1CB0(c, m);
                        goto L14;
                    }
                    if (c.V0 == 0) {
                        c.V0 = 23;
                    } else {
                        c.V0 = 23;
                        c.RA = 0x801B2130;
                        RNZ1_CollectSubweapon(c, m);
                        goto L14;
                    }
                    if (c.A0 == c.V0) {
                        c.RA = 0x801B2148;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B1C60);
                        goto L14;
                    }
L7:
                    c.A0 = c.S0;
                    c.RA = 0x801B2158;
                    DestroyEntity_rnz1(c, m);
                    goto L14;
// +46 is a sub-step machine. Sub-step 0 obtains a 52-byte record, 1 falls, and 2 runs the
// grow-and-shrink effect. Any other value does nothing.
L8:
                    c.V1 = mem.ReadU16(c.S0 + 46);
                    c.V0 = 1;
                    if (c.V1 == c.V0) {
                        c.V0 = c.V1 < 2 ? 1u : 0u;
                    } else {
                        c.V0 = c.V1 < 2 ? 1u : 0u;
                        if (c.V0 != 0) {
                            if (c.V1 == 0) {
                                c.V0 = c.S1 - 14;
                                goto L9;
                            }
                            c.V0 = c.S1 - 14;
                            goto L14;
                        }
                        c.V0 = 2;
                        if (c.V1 != c.V0) {
                            goto L14;
                        }
                        goto L12;
L9:
                        c.V0 = c.V0 < 9 ? 1u : 0u;
                        if (c.V0 == 0) {
                            mem.WriteU16(c.S0 + 86, 0);
                        } else {
                            mem.WriteU16(c.S0 + 86, 0);
                            c.V0 = 0x80090000;
                            c.V0 = mem.ReadU32(c.V0 + 0x7BFC);
                            c.V0 = c.V0 << 1;
                            c.At = 0x80180000;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU16(c.At + 0x1AB0);
                            if (c.S1 != c.V0) {
                                c.A0 = 4;
                                goto L10;
                            }
                            c.A0 = 4;
                            c.S1 = 1;
                            mem.WriteU16(c.S0 + 48, (ushort)c.S1);
                        }
                        c.A0 = 4;
// A record is requested from the function at 0x8003C7B8 with arguments (4, 1). A sign-extended
// result of -1 means none was given. The sub-step then stays 0 and the request repeats next frame.
L10:
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x3848);
                        c.A1 = 1;
                        c.RA = 0x801B21F0;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFF;
                        if (c.A0 == c.V0) {
                            c.V0 = c.A0 << 1;
                            goto L14;
                        }
                        // Records are 52 bytes long and start at 0x80086FEC. The offset is
                        // ((n*3)*4 + n)*4 = 52n, so index 3 starts at 156.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 0x6FEC;
                        c.A1 = c.V0 + c.V1;
                        c.V0 = mem.ReadU32(c.S0 + 52);
                        c.V1 = 0x800000;
                        // The record index is kept at +100, and bit 0x800000 of +52 is set
                        // alongside it. Both are cleared when sub-step 2 ends.
                        mem.WriteU32(c.S0 + 100, c.A0);
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.S0 + 52, c.V0);
                        c.V0 = 0x1A;
                        mem.WriteU16(c.A1 + 26, (ushort)c.V0);
                        c.V0 = 0x170;
                        mem.WriteU16(c.A1 + 14, (ushort)c.V0);
                        c.V0 = 0x20;
                        mem.WriteU8(c.A1 + 49, (byte)c.V0);
                        mem.WriteU8(c.A1 + 37, (byte)c.V0);
                        mem.WriteU8(c.A1 + 48, (byte)c.V0);
                        mem.WriteU8(c.A1 + 24, (byte)c.V0);
                        c.V0 = 0x80;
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
                        // The record's +38 is set one above the entity's +36 value.
                        mem.WriteU16(c.A1 + 38, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 46);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                        goto L14;
                    }
                    // Sub-step 1 repeats the downward probe. Landing needs both a hit and positive
                    // velocity; it shifts y and advances to sub-step 2.
                    c.RA = 0x801B22D0;
                    func_801B066C(c, m);
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3844);
                    c.A1 = c.A1 + 7;
                    c.RA = 0x801B22F4;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 0x5;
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
                            goto L11;
                        }
                    }
                    c.RA = 0x801B2348;
                    RNZ1_FallEntity(c, m);
L11:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x1B74;
                    c.A1 = 2;
                    c.RA = 0x801B2358;
                    RNZ1_CheckFieldCollision(c, m);
                    // While the countdown at +138 is nonzero, only the decrement happens. At 0,
                    // the record's four corners are placed one unit around x (+2) and y (+6).
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 138);
                    mem.WriteU16(c.S0 + 86, 0);
                    if (c.V0 == 0) {
                        c.V1 = c.V0;
                    } else {
                        c.V1 = c.V0;
                        c.V0 = c.V1 - 1;
                        mem.WriteU16(c.S0 + 138, (ushort)c.V0);
                        goto L14;
                    }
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
                    goto L14;
// Sub-step 2 counts +138 up by one each frame. Up to 16 the half-size equals the count. From 17 on
// it is 32 minus the count, and every colour byte (4–6, 16–18, 28–30, 40–42) drops by 8. Starting
// from 0x80, counts 17 to 32 make 16 drops of 8, so the bytes reach 0 exactly at count 32. A count
// of 10 gives a square 20 wide, and a count of 20 gives one 24 wide.
L12:
                    c.A0 = c.S1;
                    c.RA = 0x801B23F4;
                    RNZ1_PrizeDropFall2(c, m);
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
                    c.V0 = (int)c.V0 < 17 ? 1u : 0u;
                    if (c.V0 == 0) {
                        mem.WriteU16(c.S0 + 138, (ushort)c.V1);
                    } else {
                        mem.WriteU16(c.S0 + 138, (ushort)c.V1);
                        c.A2 = c.V1;
                        mem.WriteU16(c.S0 + 86, 0);
                        goto L13;
                    }
                    c.V1 = 0x20;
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
// This sets the record's corner coordinates to x ± A2 and y ± A2.
L13:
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
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 138);
                    c.V0 = 0x20;
                    // At count 32 the record is released through the function at 0x8003C7B4. The
                    // ownership bit is then cleared with mask 0xFF7FFFFF and the timer is set to
                    // 208. The item returns to step 3 with sub-step 0.
                    if (c.V1 == c.V0) {
                        c.A0 = mem.ReadU32(c.S0 + 100);
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x384C);
                        c.RA = 0x801B250C;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.A0 = 0xFF7F0000;
                        c.A0 = c.A0 | 0xFFFF;
                        c.V1 = mem.ReadU32(c.S0 + 52);
                        c.V0 = 0xD0;
                        mem.WriteU8(c.S0 + 128, (byte)c.V0);
                        c.V0 = 3;
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 46, 0);
                        c.V1 = c.V1 & c.A0;
                        mem.WriteU32(c.S0 + 52, c.V1);
                    }
                }
L14:
                c.RA = mem.ReadU32(c.SP + 80);
                c.S1 = mem.ReadU32(c.SP + 76);
                c.S0 = mem.ReadU32(c.SP + 72);
                c.SP = c.SP + 88;
                return;
// If the word at 0x8003C9A0 is nonzero, the entity is repointed to 0x801B1CD8, with +48 cleared
// and +38 set to 3. func_801B0EF8 then runs, and this method is entered again on the same entity.
// Otherwise the entity gets normal initialization, with the blink counter at +124 cleared.
L15:
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3660);
                if (c.V0 == 0) {
                    c.A0 = 0;
                } else {
                    c.A0 = 0;
                    c.V0 = 0x801B0000;
                    c.V0 = c.V0 + 0x1CD8;
                    mem.WriteU32(c.S0 + 40, c.V0);
                    c.V0 = 3;
                    mem.WriteU16(c.S0 + 48, 0);
                    mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.RA = 0x801B279C;
                    func_801B0EF8(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801B27A4;
                    RNZ1_EntityPrizeDrop(c, m);
                    goto L30;
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xB1C;
                c.RA = 0x801B27BC;
                RNZ1_InitializeEntity(c, m);
                mem.WriteU16(c.S0 + 124, 0);
                goto L29;
// This scans the 32-halfword table at 0x801BFB20 for an entry equal to 0. S1 ends at the first
// free index, or at 32 if there is none. Interrupts are polled on every pass.
L16:
                c.A2 = c.SP + 16;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3844);
                c.A3 = 0;
                c.RA = 0x801B27E4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 0x7;
                if (c.V0 != 0) {
                    c.S1 = 0;
                    goto L28;
                }
                c.S1 = 0;
                c.S5 = 0x801C0000;
                c.S5 = c.S5 - 0x4E0;
                c.V0 = c.S1 << 16;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.V0 >> 15);
                    c.V0 = c.V0 + c.S5;
                    c.V0 = mem.ReadU16(c.V0);
                    if (c.V0 == 0) {
                        c.V0 = c.S1 + 1;
                        goto L17;
                    }
                    c.V0 = c.S1 + 1;
                    c.S1 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 32 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = c.S1 << 16;
                }
                c.V0 = c.S1 << 16;
L17:
                c.V0 = c.S1 << 16;
                c.S4 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.S4 < 32 ? 1u : 0u;
                // The entity is destroyed when no entry is free, or when 0x8003C7B8 returns -1.
                if (c.V0 != 0) {
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 148);
                    if (c.V0 == 0) {
                        c.A0 = c.V0;
                    } else {
                        c.A0 = c.V0;
                        c.A0 = c.A0 - 1;
                        c.A1 = c.A0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 19);
                        c.A0 = c.A0 & 0x7;
                        c.V0 = 1;
                        c.At = 0x80040000;
                        c.At = c.At + c.A1;
                        c.V1 = mem.ReadU8(c.At - 0x4064);
                        c.V0 = c.V0 << ((int)c.A0 & 31);
                        c.V1 = c.V1 | c.V0;
                        c.At = 0x80040000;
                        c.At = c.At + c.A1;
                        mem.WriteU8(c.At - 0x4064, (byte)c.V1);
                    }
                    c.A0 = 4;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3848);
                    c.A1 = 1;
                    c.RA = 0x801B28A4;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.S3 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    if (c.S3 != c.V0) {
                        c.V1 = 0x800000;
                        goto L18;
                    }
                    c.V1 = 0x800000;
                }
                c.A0 = c.S0;
                c.RA = 0x801B28C0;
                DestroyEntity_rnz1(c, m);
                goto L30;
// This claims the table entry by writing 0x1E0 and stores its index at +140.
L18:
                c.V0 = mem.ReadU32(c.S0 + 52);
                mem.WriteU32(c.S0 + 100, c.S3);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S0 + 52, c.V0);
                c.V0 = c.S4 << 1;
                c.V0 = c.V0 + c.S5;
                c.V1 = 0x1E0;
                mem.WriteU16(c.V0, (ushort)c.V1);
                // The low 16 bits of S2 are an item id. Below 169, the id indexes the table whose
                // pointer is stored at 0x8003C830, with 52-byte entries (id 10 gives offset 520).
                // Otherwise, id - 169 indexes the table at 0x8003C834, with 32-byte entries (id
                // 170 gives offset 32).
                c.V1 = c.S2 & 0xFFFF;
                c.V0 = c.V1 < 169 ? 1u : 0u;
                if (c.V0 == 0) {
                    mem.WriteU16(c.S0 + 140, (ushort)c.S1);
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
                    goto L19;
                }
                c.S2 = c.S2 - 169;
                c.V0 = c.S2 & 0xFFFF;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32(c.V1 - 0x37CC);
                c.V0 = c.V0 << 5;
                c.V0 = c.V0 + c.V1;
                c.A0 = mem.ReadU16(c.V0 + 24);
                c.A1 = mem.ReadU16(c.V0 + 26);
L19:
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37D4);
                c.A2 = c.S4;
                c.RA = 0x801B295C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.S3 << 1;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.A3 = c.V0 + c.V1;
                // The coordinate bytes come from the entry index i. The column is (i & 7) * 16 and
                // the row is 0x80 + (i >> 3) * 16, each spanning +1 to +15. For i = 10 the bytes
                // are 0x21/0x2F and 0x91/0x9F.
                c.V1 = c.S1;
                c.A0 = c.V1 & 0x7;
                c.A0 = c.A0 << 4;
                c.A1 = c.A0 | 1;
                c.A0 = c.A0 | 0xF;
                c.V1 = c.V1 & 0x18;
                c.V1 = c.V1 << 1;
                c.A2 = c.V1 | 0x81;
                c.V1 = c.V1 | 0x8F;
                c.V0 = 0x1A;
                mem.WriteU16(c.A3 + 26, (ushort)c.V0);
                c.V0 = c.S1 + 0x1D0;
                mem.WriteU8(c.A3 + 49, (byte)c.V1);
                mem.WriteU8(c.A3 + 37, (byte)c.V1);
                c.V1 = 0x80;
                mem.WriteU16(c.A3 + 14, (ushort)c.V0);
                c.V0 = 6;
                mem.WriteU8(c.A3 + 36, (byte)c.A1);
                mem.WriteU8(c.A3 + 12, (byte)c.A1);
                mem.WriteU8(c.A3 + 48, (byte)c.A0);
                mem.WriteU8(c.A3 + 24, (byte)c.A0);
                mem.WriteU8(c.A3 + 25, (byte)c.A2);
                mem.WriteU8(c.A3 + 13, (byte)c.A2);
                mem.WriteU16(c.A3 + 38, (ushort)c.V1);
                mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 44);
                // +124 starts at 0x80 and counts down in L29, where it feeds BlinkItem.
                mem.WriteU16(c.S0 + 124, (ushort)c.V1);
                goto L23;
L20:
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
                    c.RA = 0x801B2A1C;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 0x5;
                    if (c.V0 != 0) {
                        mem.WriteU32(c.S0 + 12, 0);
                    }
                }
                c.RA = 0x801B2A3C;
                func_801B066C(c, m);
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 + 7;
                c.RA = 0x801B2A60;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 0x5;
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU32(c.S0 + 12);
                    if ((int)c.V0 <= 0) {
                        c.V0 = 0xF0;
                    } else {
                        c.V0 = 0xF0;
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
                        goto L21;
                    }
                }
                c.RA = 0x801B2AB8;
                RNZ1_FallEntity(c, m);
L21:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1B74;
                c.A1 = 2;
                c.RA = 0x801B2AC8;
                RNZ1_CheckFieldCollision(c, m);
                goto L29;
// This waits like the earlier timer step and reloads the timer with 80. While bit 15 of +48 is
// set, it instead writes 0x10 into its table entry at the index in +140, every frame.
L22:
                c.A0 = 1;
                c.RA = 0x801B2AD8;
                RNZ1_PrizeDropFall2(c, m);
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V0 = c.V0 & 0x8000;
                if (c.V0 != 0) {
                    c.V1 = 0x10;
                    goto L24;
                }
                c.V1 = 0x10;
                c.V0 = mem.ReadU8(c.S0 + 128);
                c.V0 = c.V0 - 1;
                mem.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 = c.V0 & 0xFF;
                if (c.V0 != 0) {
                    c.V1 = 0x50;
                    goto L29;
                }
                c.V1 = 0x50;
                c.V0 = mem.ReadU16(c.S0 + 44);
                mem.WriteU8(c.S0 + 128, (byte)c.V1);
L23:
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L29;
L24:
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 140);
                c.V0 = c.V0 << 1;
                c.At = 0x801C0000;
                c.At = c.At + c.V0;
                mem.WriteU16(c.At - 0x4E0, (ushort)c.V1);
                goto L29;
// The byte is decremented through +0xFF, and the item is destroyed at 0. Until then, the record's
// +50 is 2 or 8 depending on bit 1 of the count.
L25:
                c.A0 = 1;
                c.RA = 0x801B2B44;
                RNZ1_PrizeDropFall2(c, m);
                c.V0 = mem.ReadU8(c.S0 + 128);
                c.A0 = c.V0 + 0xFF;
                c.V0 = c.A0;
                mem.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 = c.V0 & 0xFF;
                if (c.V0 == 0) {
                    goto L28;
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
                c.V0 = c.A0 & 0x2;
                if (c.V0 == 0) {
                    c.V0 = 0x8;
                } else {
                    c.V0 = 0x8;
                    mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                    goto L29;
                }
                c.V0 = 0x2;
                mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                goto L29;
// If the word at 0x80097410 is set, the record indexed by 0x80097414 is released and the word is
// cleared. After that, the function at 0x8003C7DC is called with 0x67C.
L26:
                c.S1 = 0x80090000;
                c.S1 = c.S1 + 0x7410;
                c.V0 = mem.ReadU32(c.S1);
                if (c.V0 != 0) {
                    c.A0 = 0x80090000;
                    c.A0 = mem.ReadU32(c.A0 + 0x7414);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x384C);
                    c.RA = 0x801B2BE0;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    mem.WriteU32(c.S1, 0);
                }
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x67C;
                c.RA = 0x801B2BF8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // The id is split as above. A1 is 0 for the first table and 2 for the second. The
                // first word of the entry is passed to RNZ1_BottomCornerText.
                c.A0 = c.S2 & 0xFFFF;
                c.V0 = c.A0 < 169 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = c.A0 << 1;
                } else {
                    c.V0 = c.A0 << 1;
                    c.A1 = 0;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V1 = 0x80040000;
                    c.V1 = mem.ReadU32(c.V1 - 0x37D0);
                    c.V0 = c.V0 << 2;
                    goto L27;
                }
                c.S2 = c.S2 - 169;
                c.A0 = c.S2 & 0xFFFF;
                c.A1 = 2;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32(c.V1 - 0x37CC);
                c.V0 = c.A0 << 5;
L27:
                c.V0 = c.V0 + c.V1;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32(c.V1 - 0x37B4);
                c.S1 = mem.ReadU32(c.V0);
                c.RA = 0x801B2C58;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                c.A0 = c.S1;
                c.A1 = 1;
                c.RA = 0x801B2C64;
                RNZ1_BottomCornerText(c, m);
L28:
                c.A0 = c.S0;
                c.RA = 0x801B2C6C;
                DestroyEntity_rnz1(c, m);
// From step 2 on, +124 drops by 1 per frame and stops at 0. BlinkItem receives its current value.
L29:
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V0 = c.V0 < 2 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S0 + 124);
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU16(c.S0 + 124);
                        c.V0 = c.V0 - 1;
                        mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                    }
                    c.A1 = mem.ReadU16(c.S0 + 124);
                    c.A0 = c.S0;
                    c.RA = 0x801B2CAC;
                    RNZ1_BlinkItem(c, m);
                }
L30:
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
#endif
    }

}
