/*
 * Runs one frame of a state machine for the entity whose address arrives in A0. The halfword at
 * +0x2c is the step number. For steps 0 to 7 it indexes a jump table, and the fetched target is
 * matched against known handler addresses. The low 15 bits of +0x30 (kept in S1) select a variant
 * inside several handlers. One group of handlers reserves a 0x34-byte record in the array at
 * 0x80086fec and keeps its index at +0x64, and exits through case_14_break. The other group also
 * claims an entry in a 32-halfword table at 0x801b4004 and exits through case_24_break, which
 * counts +0x7c down and calls RBO6_BlinkItem. Several handlers probe the surroundings through the
 * function pointer at 0x8003c7bc with a result buffer at SP+0x10, then advance +0x2c once a probe
 * bit is seen.
 */
namespace Recompiled {
    public static partial class SoTN_rbo6 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO6_EntityPrizeDrop(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory ps = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Reserves a 0x58-byte frame; S0, S1 and RA are spilled at +0x48, +0x4c and +0x50 and
            // reloaded at case_14_break.
            c.SP = c.SP - 0x58;
            ps.WriteU32(c.SP + 0x48, c.S0);
            // S0 keeps the entity address for the whole method, so every "+offset" below is
            // relative to that entity.
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 0x50, c.RA);
            ps.WriteU32(c.SP + 0x4c, c.S1);
            // The selector halfword (+0x30) and the step (+0x2c) are read before any handler runs,
            // so the selector is masked into S1 on both branches below.
            c.V0 = ps.ReadU16(c.S0 + 0x30);
            c.V1 = ps.ReadU16(c.S0 + 0x2c);
            // RBO6_AnimateEntity runs only when the step is nonzero. Its A0 is the word at
            // 0x8018110c + selector*4 and its A1 is the entity; for selector 3 the word at
            // 0x80181118 is passed.
            if (c.V1 == 0) {
                c.S1 = c.V0 & 0x7fff;
            } else
            {
                c.S1 = c.V0 & 0x7fff;
                c.V0 = c.S1 << 2;
                c.At = c.V0 + 0x80180000;
                c.A0 = ps.ReadU32(c.At + 0x110c);
                c.A1 = c.S0;
                c.RA = 0x801aa334;
                RBO6_AnimateEntity(c, m);
            }
            // Subtracting 2 and comparing unsigned against 3 accepts only steps 2, 3 and 4. Step 1
            // becomes 0xffffffff and fails. In that range, a nonzero byte at +0x48 jumps the
            // entity straight to step 5.
            c.V0 = ps.ReadU16(c.S0 + 0x2c);
            c.V0 = c.V0 - 0x2;
            c.V0 = (c.V0 < 0x3) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = ps.ReadU8(c.S0 + 0x48);
                if (c.V0 == 0) {
                    c.V0 = 0x5;
                } else
                {
                    c.V0 = 0x5;
                    ps.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
                }
            }
            // +0x16 is cleared every frame. It receives 0x815f only when the byte at +0x6d is at
            // least 0x18, bit 1 of the word at 0x8003c8c4 is clear, and the selector at +0x30 is
            // not 1.
            c.V0 = ps.ReadU8(c.S0 + 0x6d);
            c.V0 = (c.V0 < 0x18) ? 1u : 0u;
            if (c.V0 != 0) {
                ps.WriteU16(c.S0 + 0x16, 0);
            } else
            {
                ps.WriteU16(c.S0 + 0x16, 0);
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x373c);
                c.V0 = c.V0 & 0x2;
                if (c.V0 != 0) {
                    c.V0 = 1;
                } else
                {
                    c.V0 = 1;
                    c.V1 = ps.ReadU16(c.S0 + 0x30);
                    if (c.V1 == c.V0) {
                        c.V0 = 0x815f;
                    } else
                    {
                        c.V0 = 0x815f;
                        ps.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                    }
                }
            }
            // Steps 8 and above select no handler and fall through to case_14_break with nothing
            // else done.
            c.V1 = ps.ReadU16(c.S0 + 0x2c);
            c.V0 = (c.V1 < 0x8) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else
            {
                c.V0 = c.V1 << 2;
                // The table base works out to 0x8019cff4, with one word per step, so step 3 reads
                // the word at 0x8019d000.
                c.At = c.V0 + 0x801a0000;
                c.V0 = ps.ReadU32(c.At - 0x300c);
                uint switchVar1 = c.V0;
                // The fetched target is narrowed by range and then matched exactly. Each
                // recognised address jumps to a handler label in this method.
                if (switchVar1 <= 0x801aa6d4u) {
                    if (switchVar1 <= 0x801aa508u) {
                        if (switchVar1 == 0x801aa3ccu) {
                            goto case_0;
                        }
                        if (switchVar1 == 0x801aa460u) {
                            goto case_1;
                        }
                        if (switchVar1 == 0x801aa508u) {
                            goto case_2;
                        }
                    } else
                    {
                        if (switchVar1 == 0x801aa63cu) {
                            goto case_4;
                        }
                        if (switchVar1 == 0x801aa69cu) {
                            goto case_5;
                        }
                        if (switchVar1 == 0x801aa6d4u) {
                            goto case_6;
                        }
                    }
                } else if (switchVar1 <= 0x801aade0u) {
                    if (switchVar1 == 0x801aa77cu) {
                        goto case_8;
                    }
                    if (switchVar1 == 0x801aad88u) {
                        goto case_15;
                    }
                    if (switchVar1 == 0x801aade0u) {
                        goto case_16;
                    }
                } else if (switchVar1 <= 0x801ab0ecu)
                {
                    if (switchVar1 == 0x801ab008u) {
                        goto case_20;
                    }
                    if (switchVar1 == 0x801ab0ecu) {
                        goto case_22;
                    }
                } else
                {
                    if (switchVar1 == 0x801ab158u) {
                        goto case_25;
                    }
                    if (switchVar1 == 0x801ab1c8u) {
                        goto case_26;
                    }
                }
                // A table word that matches none of the listed addresses is invoked through
                // Dispatcher.Call, and this method returns straight after it.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                // case_0 passes the data at 0x801804d4 to RBO6_InitializeEntity, then sets +0x24
                // to the halfword at 0x80097408 minus 0x14; 0x100 would give 0xec.
                case_0:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x4d4;
                c.RA = 0x801aa3dc;
                RBO6_InitializeEntity(c, m);
                c.V0 = 0x80090000;
                c.V0 = ps.ReadU16(c.V0 + 0x7408);
                ps.WriteU8(c.S0 + 0x18, 0);
                c.V0 = c.V0 - 0x14;
                ps.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                // Selectors of 0x18 or more are reset to 0, both in S1 and in +0x30, so the later
                // range tests see 0.
                c.V0 = (c.S1 < 0x18) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = c.S1 - 0xe;
                } else
                {
                    c.V0 = c.S1 - 0xe;
                    ps.WriteU16(c.S0 + 0x30, 0);
                    c.S1 = 0;
                    c.V0 = c.S1 - 0xe;
                }
                // The unsigned form of S1-0xe below 9 accepts selectors 14 to 22 only. A reset
                // selector of 0 wraps to a large value and skips the lookup.
                c.V0 = (c.V0 < 0x9) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A0 = c.S1 & 0xffff;
                } else
                {
                    c.A0 = c.S1 & 0xffff;
                    // The word at 0x80097bfc, doubled, indexes the halfword table at 0x801810a8; a
                    // word of 3 reads 0x801810ae. If that halfword equals the selector, the
                    // selector becomes 1 in S1 and in +0x30.
                    c.V0 = 0x80090000;
                    c.V0 = ps.ReadU32(c.V0 + 0x7bfc);
                    c.V0 = c.V0 << 1;
                    c.At = c.V0 + 0x80180000;
                    c.V0 = ps.ReadU16(c.At + 0x10a8);
                    if (c.S1 != c.V0) {
                        c.S1 = 1;
                    } else
                    {
                        c.S1 = 1;
                        ps.WriteU16(c.S0 + 0x30, (ushort)c.S1);
                        c.A0 = c.S1 & 0xffff;
                    }
                }
                // Only final selectors 0 and 2 store the byte 4 at +0x46. Every other value goes
                // straight to the exit.
                if (c.A0 == 0) {
                    c.V0 = 0x2;
                } else
                {
                    c.V0 = 0x2;
                    if (c.A0 != c.V0) {
                        goto case_14_break;
                    }
                }
                c.V0 = 0x4;
                ps.WriteU8(c.S0 + 0x46, (byte)c.V0);
                goto case_14_break;
                // case_1 calls the probe at 0x8003c7bc with the sign-extended halfwords at +0x2
                // and +0x6 and A3 = 0. The probe fills the buffer at SP+0x10.
                case_1:
                c.A2 = c.SP + 0x10;
                c.A0 = (uint)(short)ps.ReadU16(c.S0 + 0x2);
                c.A1 = (uint)(short)ps.ReadU16(c.S0 + 0x6);
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3844);
                c.A3 = 0;
                c.RA = 0x801aa480;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // If any of the low three bits of the probe's first result word are set, the
                // entity is passed to DestroyEntity_rbo6. The selector test at the end of this
                // handler still runs afterwards.
                c.V0 = ps.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x7;
                if (c.V0 != 0) {
                    c.A0 = c.S0;
                    c.RA = 0x801aa49c;
                    DestroyEntity_rbo6(c, m);
                } else
                {
                    // Otherwise the step advances by one. A nonzero signed +0x94 also sets a bit
                    // in the flag bytes at 0x8003bf9c.
                    c.V0 = ps.ReadU16(c.S0 + 0x2c);
                    c.V1 = (uint)(short)ps.ReadU16(c.S0 + 0x94);
                    c.V0 = c.V0 + 0x1;
                    c.A2 = c.V1;
                    if (c.V1 == 0) {
                        ps.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
                    } else
                    {
                        ps.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
                        // The bit number is +0x94 minus 1. Bits 3 and up of that value
                        // (sign-extended) pick the byte and the low three bits pick the bit. For
                        // +0x94 = 10, n = 9, so bit 1 (mask 0x02) of the byte at 0x8003bf9d is
                        // set.
                        c.A0 = c.A2 - 0x1;
                        c.A1 = c.A0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 19);
                        c.A0 = c.A0 & 0x7;
                        c.V0 = 0x1;
                        c.At = 0x80040000;
                        c.At = c.At + c.A1;
                        c.V1 = ps.ReadU8(c.At - 0x4064);
                        c.V0 = c.V0 << ((int)c.A0 & 0x1f);
                        c.V1 = c.V1 | c.V0;
                        c.At = 0x80040000;
                        c.At = c.At + c.A1;
                        ps.WriteU8(c.At - 0x4064, (byte)c.V1);
                    }
                }
                // Only selector 0 writes 0xffff0000 to the word at +0x84 and 0x800 to the halfword
                // at +0x88; other selectors leave them alone.
                if (c.S1 != 0) {
                    c.V0 = 0xffff0000;
                    goto case_14_break;
                }
                c.V0 = 0xffff0000;
                ps.WriteU32(c.S0 + 0x84, c.V0);
                c.V0 = 0x800;
                ps.WriteU16(c.S0 + 0x88, (ushort)c.V0);
                goto case_14_break;
                // case_2 tests the signed word at +0xc first. While it is negative, a probe 7
                // below the +0x6 value runs, and any hit on mask 5 zeroes +0xc.
                case_2:
                c.V0 = ps.ReadU32(c.S0 + 0xc);
                if ((int)c.V0 >= 0) {
                    c.A2 = c.SP + 0x10;
                } else
                {
                    c.A2 = c.SP + 0x10;
                    c.A3 = 0;
                    c.A0 = (uint)(short)ps.ReadU16(c.S0 + 0x2);
                    c.A1 = (uint)(short)ps.ReadU16(c.S0 + 0x6);
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3844);
                    c.A1 = c.A1 - 0x7;
                    c.RA = 0x801aa538;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU32(c.SP + 0x10);
                    c.V0 = c.V0 & 0x5;
                    if (c.V0 != 0) {
                        ps.WriteU32(c.S0 + 0xc, 0);
                    }
                }
                // func_801A8C88 runs next, and then a second probe 7 above the +0x6 value decides
                // whether this step ends.
                c.RA = 0x801aa558;
                func_801A8C88(c, m);
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.A0 = (uint)(short)ps.ReadU16(c.S0 + 0x2);
                c.A1 = (uint)(short)ps.ReadU16(c.S0 + 0x6);
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 + 0x7;
                c.RA = 0x801aa57c;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // Nonzero selectors need both a probe hit on mask 5 and a positive +0xc to end the
                // step. Otherwise the routine at 0x801a8cb8 runs instead.
                if (c.S1 != 0) {
                    c.V0 = ps.ReadU32(c.SP + 0x10);
                    c.V0 = c.V0 & 0x5;
                    if (c.V0 != 0) {
                        c.V0 = ps.ReadU32(c.S0 + 0xc);
                        if ((int)c.V0 <= 0) {
                            c.V0 = 0xf0;
                        } else
                        {
                            c.V0 = 0xf0;
                            // On the ending frame, +0x8 and +0xc are zeroed, the countdown byte
                            // +0x80 is set to 0xf0, and +0x6 gains the halfword at SP+0x28 (offset
                            // 0x18 of the probe buffer). The step then advances.
                            ps.WriteU32(c.S0 + 0x8, 0);
                            ps.WriteU32(c.S0 + 0xc, 0);
                            c.A0 = ps.ReadU16(c.SP + 0x28);
                            c.V1 = ps.ReadU16(c.S0 + 0x2c);
                            ps.WriteU8(c.S0 + 0x80, (byte)c.V0);
                            c.V0 = ps.ReadU16(c.S0 + 0x6);
                            c.V1 = c.V1 + 0x1;
                            c.V0 = c.V0 + c.A0;
                            ps.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                            ps.WriteU16(c.S0 + 0x2c, (ushort)c.V1);
                            goto skip_0;
                        }
                    }
                    c.RA = 0x801aa5dc;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801a8cb8);
                    skip_0:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x116c;
                    c.A1 = 0x2;
                    c.RA = 0x801aa5ec;
                    RBO6_CheckFieldCollision(c, m);
                    goto case_14_break;
                }
                // Selector 0 ends the step on a mask-5 probe hit alone: no +0xc test and no
                // zeroing of +0x8/+0xc. Its countdown starts at 0x60 rather than 0xf0.
                c.V0 = ps.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x5;
                if (c.V0 == 0) {
                    c.V0 = 0x60;
                } else
                {
                    c.V0 = 0x60;
                    c.A0 = ps.ReadU16(c.SP + 0x28);
                    c.V1 = ps.ReadU16(c.S0 + 0x2c);
                    ps.WriteU8(c.S0 + 0x80, (byte)c.V0);
                    c.V0 = ps.ReadU16(c.S0 + 0x6);
                    c.V1 = c.V1 + 0x1;
                    c.V0 = c.V0 + c.A0;
                    ps.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 0x2c, (ushort)c.V1);
                    goto case_14_break;
                }
                // Without a hit, selector 0 calls 0x801a9d84 instead. It skips the collision call
                // used by other selectors.
                c.RA = 0x801aa634;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801a9d84);
                goto case_14_break;
                // case_4 keeps only the low 16 bits of S1 and passes it to RBO6_PrizeDropFall2.
                case_4:
                c.S1 = c.S1 & 0xffff;
                c.A0 = c.S1;
                c.RA = 0x801aa648;
                RBO6_PrizeDropFall2(c, m);
                // Bit 15 of +0x30 is read fresh from memory, because S1 had that bit masked off.
                // While the bit is set, the countdown is frozen.
                c.V0 = ps.ReadU16(c.S0 + 0x30);
                c.V0 = c.V0 & 0x8000;
                if (c.V0 != 0) {
                    goto case_14_break;
                }
                // +0x80 is a byte countdown, so the step holds until the decremented value reaches
                // 0.
                c.V0 = ps.ReadU8(c.S0 + 0x80);
                c.V0 = c.V0 - 0x1;
                ps.WriteU8(c.S0 + 0x80, (byte)c.V0);
                c.V0 = c.V0 & 0xff;
                if (c.V0 != 0) {
                    goto case_14_break;
                }
                // When the count expires, the countdown reloads to 0x50 for nonzero selectors and
                // to 0x40 for selector 0. The step then advances.
                if (c.S1 != 0) {
                    c.V0 = 0x50;
                } else
                {
                    c.V0 = 0x50;
                    c.V0 = 0x40;
                }
                ps.WriteU8(c.S0 + 0x80, (byte)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 0x2c);
                c.V0 = c.V0 + 0x1;
                ps.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
                goto case_14_break;
                // case_5 calls RBO6_PrizeDropFall2 with the selector and then decrements the
                // countdown byte at +0x80.
                case_5:
                c.A0 = c.S1;
                c.RA = 0x801aa6a4;
                RBO6_PrizeDropFall2(c, m);
                c.V0 = ps.ReadU8(c.S0 + 0x80);
                // Adding 0xff equals subtracting 1 in the low byte, and bit 1 of the sum matches
                // bit 1 of the new count. Going from 7 to 6 clears +0x56, while 5 to 4 leaves it,
                // so +0x56 is cleared two frames in every four.
                c.V1 = c.V0 + 0xff;
                c.V0 = c.V1;
                ps.WriteU8(c.S0 + 0x80, (byte)c.V0);
                c.V0 = c.V0 & 0xff;
                // A count of zero sends the entity to case_7, where it is destroyed.
                if (c.V0 == 0) {
                    c.V0 = c.V1 & 0x2;
                    goto case_7;
                }
                c.V0 = c.V1 & 0x2;
                if (c.V0 == 0) {
                    goto case_14_break;
                }
                ps.WriteU16(c.S0 + 0x56, 0);
                goto case_14_break;
                // case_6 picks a handler by selector range: 0–1 RBO6_CollectHeart, 2–11
                // RBO6_CollectGold, 12 RBO6_CollectHeartVessel, 13 the routine at 0x801aa2cc,
                // 14–22 RBO6_CollectSubweapon, 23 RBO6_CollectLifeVessel.
                case_6:
                c.A0 = c.S1 & 0xffff;
                c.V0 = (c.A0 < 0x2) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = (c.A0 < 0xc) ? 1u : 0u;
                } else
                {
                    c.V0 = (c.A0 < 0xc) ? 1u : 0u;
                    c.RA = 0x801aa6ec;
                    RBO6_CollectHeart(c, m);
                    goto case_14_break;
                }
                if (c.V0 == 0) {
                    c.V0 = 0xc;
                } else
                {
                    c.V0 = 0xc;
                    c.RA = 0x801aa704;
                    RBO6_CollectGold(c, m);
                    goto case_14_break;
                }
                if (c.A0 != c.V0) {
                    c.V0 = (c.A0 < 0xe) ? 1u : 0u;
                } else
                {
                    c.V0 = (c.A0 < 0xe) ? 1u : 0u;
                    c.RA = 0x801aa71c;
                    RBO6_CollectHeartVessel(c, m);
                    goto case_14_break;
                }
                if (c.V0 == 0) {
                    c.V0 = (c.A0 < 0x17) ? 1u : 0u;
                } else
                {
                    c.V0 = (c.A0 < 0x17) ? 1u : 0u;
                    c.RA = 0x801aa734;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801aa2cc);
                    goto case_14_break;
                }
                if (c.V0 == 0) {
                    c.V0 = 0x17;
                } else
                {
                    c.V0 = 0x17;
                    c.RA = 0x801aa74c;
                    RBO6_CollectSubweapon(c, m);
                    goto case_14_break;
                }
                // Selectors of 24 or more match none of the ranges and fall into case_7.
                if (c.A0 == c.V0) {
                    c.RA = 0x801aa764;
                    RBO6_CollectLifeVessel(c, m);
                    goto case_14_break;
                }
                // case_7 is also reached from case_5 when its countdown expires. It passes the
                // entity to DestroyEntity_rbo6.
                case_7:
                c.A0 = c.S0;
                c.RA = 0x801aa774;
                DestroyEntity_rbo6(c, m);
                goto case_14_break;
                // case_8 runs three sub-steps kept in +0x2e. Value 0 reaches skip_2, value 1 jumps
                // to the probe code after this block, value 2 goes to case_12, and anything else
                // exits.
                case_8:
                c.V1 = ps.ReadU16(c.S0 + 0x2e);
                c.V0 = 0x1;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
                } else
                {
                    c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            c.V0 = c.S1 - 0xe;
                            goto skip_2;
                        }
                        c.V0 = c.S1 - 0xe;
                        goto case_14_break;
                    }
                    c.V0 = 0x2;
                    if (c.V1 != c.V0) {
                        goto case_14_break;
                    }
                    goto case_12;
                    // Sub-step 0 clears +0x56 and repeats the selector 14–22 lookup from case_0,
                    // which can turn the selector into 1.
                    skip_2:
                    c.V0 = (c.V0 < 0x9) ? 1u : 0u;
                    if (c.V0 == 0) {
                        ps.WriteU16(c.S0 + 0x56, 0);
                    } else
                    {
                        ps.WriteU16(c.S0 + 0x56, 0);
                        c.V0 = 0x80090000;
                        c.V0 = ps.ReadU32(c.V0 + 0x7bfc);
                        c.V0 = c.V0 << 1;
                        c.At = c.V0 + 0x80180000;
                        c.V0 = ps.ReadU16(c.At + 0x10a8);
                        if (c.S1 != c.V0) {
                            c.A0 = 0x4;
                            goto case_10;
                        }
                        c.A0 = 0x4;
                        c.S1 = 0x1;
                        ps.WriteU16(c.S0 + 0x30, (ushort)c.S1);
                    }
                    c.A0 = 0x4;
                    // The allocator at 0x8003c7b8 is called with 4 and 1, and its low 16 bits are
                    // sign-extended. A result of -1 exits without touching +0x2e, so the
                    // allocation is tried again next frame.
                    case_10:
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3848);
                    c.A1 = 0x1;
                    c.RA = 0x801aa80c;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xffffffff;
                    if (c.A0 == c.V0) {
                        c.V0 = c.A0 << 1;
                        goto case_14_break;
                    }
                    // The record address is 0x80086fec + index*0x34, built as ((index*3)*4 +
                    // index)*4. Index 3 gives 0x80087088.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6fec;
                    c.A1 = c.V0 + c.V1;
                    // The index is kept at +0x64 and bit 0x800000 of +0x34 is set. case_12 clears
                    // that bit again when it releases the record.
                    c.V0 = ps.ReadU32(c.S0 + 0x34);
                    c.V1 = 0x800000;
                    ps.WriteU32(c.S0 + 0x64, c.A0);
                    c.V0 = c.V0 | c.V1;
                    ps.WriteU32(c.S0 + 0x34, c.V0);
                    // The record is filled with fixed values. Twelve bytes get 0x80, which case_12
                    // later lowers by 8 per frame, and +0x32 starts at 8.
                    c.V0 = 0x1a;
                    ps.WriteU16(c.A1 + 0x1a, (ushort)c.V0);
                    c.V0 = 0x170;
                    ps.WriteU16(c.A1 + 0xe, (ushort)c.V0);
                    c.V0 = 0x20;
                    ps.WriteU8(c.A1 + 0x31, (byte)c.V0);
                    ps.WriteU8(c.A1 + 0x25, (byte)c.V0);
                    ps.WriteU8(c.A1 + 0x30, (byte)c.V0);
                    ps.WriteU8(c.A1 + 0x18, (byte)c.V0);
                    c.V0 = 0x80;
                    ps.WriteU8(c.A1 + 0x2a, (byte)c.V0);
                    ps.WriteU8(c.A1 + 0x1e, (byte)c.V0);
                    ps.WriteU8(c.A1 + 0x12, (byte)c.V0);
                    ps.WriteU8(c.A1 + 0x6, (byte)c.V0);
                    ps.WriteU8(c.A1 + 0x29, (byte)c.V0);
                    ps.WriteU8(c.A1 + 0x1d, (byte)c.V0);
                    ps.WriteU8(c.A1 + 0x11, (byte)c.V0);
                    ps.WriteU8(c.A1 + 0x5, (byte)c.V0);
                    ps.WriteU8(c.A1 + 0x28, (byte)c.V0);
                    ps.WriteU8(c.A1 + 0x1c, (byte)c.V0);
                    ps.WriteU8(c.A1 + 0x10, (byte)c.V0);
                    ps.WriteU8(c.A1 + 0x4, (byte)c.V0);
                    c.V0 = 0x8;
                    ps.WriteU8(c.A1 + 0x19, 0);
                    ps.WriteU8(c.A1 + 0xd, 0);
                    ps.WriteU8(c.A1 + 0x24, 0);
                    ps.WriteU8(c.A1 + 0xc, 0);
                    ps.WriteU16(c.A1 + 0x32, (ushort)c.V0);
                    // The record's +0x26 becomes the entity's +0x24 plus one. The sub-step then
                    // advances to 1.
                    c.V0 = ps.ReadU16(c.S0 + 0x24);
                    c.V0 = c.V0 + 0x1;
                    ps.WriteU16(c.A1 + 0x26, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S0 + 0x2e);
                    c.V0 = c.V0 + 0x1;
                    ps.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
                    goto case_14_break;
                }
                // Sub-step 1 repeats the lower probe from case_2. On a mask-5 hit with +0xc
                // positive it zeroes +0x8/+0xc, adds the buffer halfword to +0x6 and advances
                // +0x2e, without touching +0x80.
                c.RA = 0x801aa8ec;
                func_801A8C88(c, m);
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.A0 = (uint)(short)ps.ReadU16(c.S0 + 0x2);
                c.A1 = (uint)(short)ps.ReadU16(c.S0 + 0x6);
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 + 0x7;
                c.RA = 0x801aa910;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x5;
                if (c.V0 != 0) {
                    c.V0 = ps.ReadU32(c.S0 + 0xc);
                    if ((int)c.V0 > 0) {
                        c.V0 = ps.ReadU16(c.S0 + 0x6);
                        c.V1 = ps.ReadU16(c.S0 + 0x2e);
                        ps.WriteU32(c.S0 + 0x8, 0);
                        ps.WriteU32(c.S0 + 0xc, 0);
                        c.A0 = ps.ReadU16(c.SP + 0x28);
                        c.V1 = c.V1 + 0x1;
                        c.V0 = c.V0 + c.A0;
                        ps.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 0x2e, (ushort)c.V1);
                        goto skip_3;
                    }
                }
                c.RA = 0x801aa964;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801a8cb8);
                skip_3:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x116c;
                c.A1 = 0x2;
                c.RA = 0x801aa974;
                RBO6_CheckFieldCollision(c, m);
                // The signed halfword at +0x8a acts as a delay. While nonzero it is decremented
                // and the method exits before the record is updated.
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 0x8a);
                ps.WriteU16(c.S0 + 0x56, 0);
                if (c.V0 == 0) { c.V1 = c.V0; } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 0x1;
                ps.WriteU16(c.S0 + 0x8a, (ushort)c.V0);
                goto case_14_break; }
                // With the delay at zero, the record's corner fields are set one unit either side
                // of the +0x2 and +0x6 values, and +0x32 becomes 0x37.
                c.V1 = ps.ReadU32(c.S0 + 0x64);
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 0x6fec;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = ps.ReadU16(c.S0 + 0x2);
                c.A1 = c.V0 + c.A0;
                c.V1 = c.V1 - 0x1;
                ps.WriteU16(c.A1 + 0x20, (ushort)c.V1);
                ps.WriteU16(c.A1 + 0x8, (ushort)c.V1);
                c.V0 = ps.ReadU16(c.S0 + 0x2);
                c.V0 = c.V0 + 0x1;
                ps.WriteU16(c.A1 + 0x2c, (ushort)c.V0);
                ps.WriteU16(c.A1 + 0x14, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 0x6);
                c.V0 = c.V0 - 0x1;
                ps.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                ps.WriteU16(c.A1 + 0xa, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 0x6);
                c.V1 = 0x37;
                ps.WriteU16(c.A1 + 0x32, (ushort)c.V1);
                c.V0 = c.V0 + 0x1;
                ps.WriteU16(c.A1 + 0x2e, (ushort)c.V0);
                ps.WriteU16(c.A1 + 0x22, (ushort)c.V0);
                goto case_14_break;
                // case_12 calls RBO6_PrizeDropFall2 and then raises the counter at +0x8a by one.
                // The counter sets the half-size of the record's box.
                case_12:
                c.A0 = c.S1;
                c.RA = 0x801aaa10;
                RBO6_PrizeDropFall2(c, m);
                c.V1 = ps.ReadU32(c.S0 + 0x64);
                c.A0 = ps.ReadU16(c.S0 + 0x8a);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6fec;
                c.A1 = c.V0 + c.V1;
                c.A0 = c.A0 + 0x1;
                c.V1 = c.A0;
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // While the new count is 16 or less, the half-size equals the count, so the box
                // grows, and +0x56 is cleared.
                c.V0 = ((int)c.V0 < 0x11) ? 1u : 0u;
                if (c.V0 == 0) {
                    ps.WriteU16(c.S0 + 0x8a, (ushort)c.V1);
                } else
                {
                    ps.WriteU16(c.S0 + 0x8a, (ushort)c.V1);
                    c.A2 = c.V1;
                    ps.WriteU16(c.S0 + 0x56, 0);
                    goto skip_4;
                }
                // From 17 on, the half-size is 0x20 minus the count, and three bytes drop by 8 and
                // are copied to their three mirrors. At count 0x11 the half-size is 0xf and 0x80
                // becomes 0x78; sixteen frames later those bytes reach 0.
                c.V1 = 0x20;
                c.A2 = c.V1 - c.A0;
                c.V0 = ps.ReadU8(c.A1 + 0x28);
                c.V1 = ps.ReadU8(c.A1 + 0x29);
                c.A0 = ps.ReadU8(c.A1 + 0x2a);
                c.V0 = c.V0 - 0x8;
                c.V1 = c.V1 - 0x8;
                c.A0 = c.A0 - 0x8;
                ps.WriteU8(c.A1 + 0x28, (byte)c.V0);
                ps.WriteU8(c.A1 + 0x1c, (byte)c.V0);
                ps.WriteU8(c.A1 + 0x10, (byte)c.V0);
                ps.WriteU8(c.A1 + 0x4, (byte)c.V0);
                ps.WriteU8(c.A1 + 0x29, (byte)c.V1);
                ps.WriteU8(c.A1 + 0x1d, (byte)c.V1);
                ps.WriteU8(c.A1 + 0x11, (byte)c.V1);
                ps.WriteU8(c.A1 + 0x5, (byte)c.V1);
                ps.WriteU8(c.A1 + 0x2a, (byte)c.A0);
                ps.WriteU8(c.A1 + 0x1e, (byte)c.A0);
                ps.WriteU8(c.A1 + 0x12, (byte)c.A0);
                ps.WriteU8(c.A1 + 0x6, (byte)c.A0);
                // Each pair of corner fields is written as the +0x2 or +0x6 value plus or minus
                // the half-size.
                skip_4:
                c.V0 = ps.ReadU16(c.S0 + 0x2);
                c.V0 = c.V0 - c.A2;
                ps.WriteU16(c.A1 + 0x20, (ushort)c.V0);
                ps.WriteU16(c.A1 + 0x8, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 0x2);
                c.V0 = c.A2 + c.V0;
                ps.WriteU16(c.A1 + 0x2c, (ushort)c.V0);
                ps.WriteU16(c.A1 + 0x14, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 0x6);
                c.V0 = c.V0 - c.A2;
                ps.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                ps.WriteU16(c.A1 + 0xa, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 0x6);
                c.V0 = c.A2 + c.V0;
                ps.WriteU16(c.A1 + 0x2e, (ushort)c.V0);
                ps.WriteU16(c.A1 + 0x22, (ushort)c.V0);
                // At count 0x20 the record index goes to the routine at 0x8003c7b4. The countdown
                // becomes 0xd0, the step is set to 3, the sub-step to 0, and bit 0x800000 of +0x34
                // is cleared.
                c.V1 = (uint)(short)ps.ReadU16(c.S0 + 0x8a);
                c.V0 = 0x20;
                if (c.V1 == c.V0) {
                    c.A0 = ps.ReadU32(c.S0 + 0x64);
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x384c);
                    c.RA = 0x801aab28;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // 0xff7f0000 | 0xffff forms 0xff7fffff, a mask that clears only bit 23
                    // (0x800000).
                    c.A0 = 0xff7f0000;
                    c.A0 = c.A0 | 0xffff;
                    c.V1 = ps.ReadU32(c.S0 + 0x34);
                    c.V0 = 0xd0;
                    ps.WriteU8(c.S0 + 0x80, (byte)c.V0);
                    c.V0 = 0x3;
                    ps.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 0x2e, 0);
                    c.V1 = c.V1 & c.A0;
                    ps.WriteU32(c.S0 + 0x34, c.V1);
                }
            }
            // Shared exit for the first group of handlers: it reloads RA, S1 and S0 from the entry
            // frame and releases it.
            case_14_break:
            c.RA = ps.ReadU32(c.SP + 0x50);
            c.S1 = ps.ReadU32(c.SP + 0x4c);
            c.S0 = ps.ReadU32(c.SP + 0x48);
            c.SP = c.SP + 0x58;
            return;
            // case_15 checks the word at 0x8003c9a0. When it is zero, the entity is initialised
            // with the data at 0x801804d4, +0x7c is cleared, and the method leaves through
            // case_24_break.
            case_15:
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3660);
            if (c.V0 == 0) {
                c.A0 = 0;
            } else
            {
                c.A0 = 0;
                // When that word is nonzero, a fixed address goes into +0x28, +0x30 is cleared and
                // +0x26 set to 3. The routine at 0x801a9514 runs next. This method is then
                // re-entered once on the same entity before leaving through skip_6.
                c.V0 = 0x801b0000;
                c.V0 = c.V0 - 0x5d0c;
                ps.WriteU32(c.S0 + 0x28, c.V0);
                c.V0 = 0x3;
                ps.WriteU16(c.S0 + 0x30, 0);
                ps.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.RA = 0x801aadb8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801a9514);
                c.A0 = c.S0;
                c.RA = 0x801aadc0;
                RBO6_EntityPrizeDrop(c, m);
                goto skip_6;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x4d4;
            c.RA = 0x801aadd8;
            RBO6_InitializeEntity(c, m);
            ps.WriteU16(c.S0 + 0x7c, 0);
            goto case_24_break;
            // case_16 probes at the +0x2/+0x6 values. Any hit in the low three bits destroys the
            // entity through case_27.
            case_16:
            c.A2 = c.SP + 0x10;
            c.A0 = (uint)(short)ps.ReadU16(c.S0 + 0x2);
            c.A1 = (uint)(short)ps.ReadU16(c.S0 + 0x6);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3844);
            c.A3 = 0;
            c.RA = 0x801aae00;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x7;
            if (c.V0 != 0) {
                c.S1 = 0;
                goto case_27;
            }
            // The scan looks for the first zero halfword among the 32 entries at 0x801b4004,
            // starting at index 0. S5 keeps the table base for later use.
            c.S1 = 0;
            c.S5 = 0x801b0000;
            c.S5 = c.S5 + 0x4004;
            c.V0 = c.S1 << 16;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Shifting the index left 16 and then arithmetically right 15 doubles it. Index 5
                // reads the entry at 0x801b400e.
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = ps.ReadU16(c.V0);
                if (c.V0 == 0) {
                    c.V0 = c.S1 + 0x1;
                    goto case_17;
                }
                c.V0 = c.S1 + 0x1;
                c.S1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // If all 32 entries are nonzero, the loop ends with S1 = 0x20, and the check at
                // case_17 rejects it.
                c.V0 = ((int)c.V0 < 0x20) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.S1 << 16;
            }
            c.V0 = c.S1 << 16;
            // case_17 copies the free index into S4. Only an index below 0x20 goes on to set the
            // +0x94 flag bit and reserve a record.
            case_17:
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.S4 < 0x20) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 0x94);
                if (c.V0 == 0) {
                    c.A0 = c.V0;
                } else
                {
                    c.A0 = c.V0;
                    c.A0 = c.A0 - 0x1;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 0x7;
                    c.V0 = 0x1;
                    c.At = 0x80040000;
                    c.At = c.At + c.A1;
                    c.V1 = ps.ReadU8(c.At - 0x4064);
                    c.V0 = c.V0 << ((int)c.A0 & 0x1f);
                    c.V1 = c.V1 | c.V0;
                    c.At = 0x80040000;
                    c.At = c.At + c.A1;
                    ps.WriteU8(c.At - 0x4064, (byte)c.V1);
                }
                // The record is requested from the same allocator as case_8. Its index goes into
                // S3, and -1 counts as a failure.
                c.A0 = 0x4;
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x1;
                c.RA = 0x801aaec0;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xffffffff;
                if (c.S3 != c.V0) {
                    c.V1 = 0x800000;
                    goto case_18;
                }
                c.V1 = 0x800000;
            }
            // Reached when the table is full or no record is free. The entity is destroyed and the
            // method leaves through skip_6 without blinking.
            c.A0 = c.S0;
            c.RA = 0x801aaedc;
            DestroyEntity_rbo6(c, m);
            goto skip_6;
            // case_18 stores the record index at +0x64, sets bit 0x800000 in +0x34, and writes
            // 0x1e0 into the claimed table entry so later scans skip it.
            case_18:
            c.V0 = ps.ReadU32(c.S0 + 0x34);
            ps.WriteU32(c.S0 + 0x64, c.S3);
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 0x1e0;
            ps.WriteU16(c.V0, (ushort)c.V1);
            // The low 16 bits of S2 choose the source. Values below 0xa9 index 0x34-byte entries
            // of the array whose address is at 0x8003c830 and read their +0x2c/+0x2e halfwords.
            // The table index is stored at +0x8c on both paths.
            c.V1 = c.S2 & 0xffff;
            c.V0 = (c.V1 < 0xa9) ? 1u : 0u;
            if (c.V0 == 0) {
                ps.WriteU16(c.S0 + 0x8c, (ushort)c.S1);
            } else
            {
                ps.WriteU16(c.S0 + 0x8c, (ushort)c.S1);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 0x80040000;
                c.V1 = ps.ReadU32(c.V1 - 0x37d0);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = ps.ReadU16(c.V0 + 0x2c);
                c.A1 = ps.ReadU16(c.V0 + 0x2e);
                goto case_19;
            }
            // Values of 0xa9 and up are rebased to zero and index 0x20-byte entries of the array
            // whose address is at 0x8003c834, reading +0x18/+0x1a. S2 = 0xab selects the entry
            // 0x40 bytes in.
            c.S2 = c.S2 - 0xa9;
            c.V0 = c.S2 & 0xffff;
            c.V1 = 0x80040000;
            c.V1 = ps.ReadU32(c.V1 - 0x37cc);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = ps.ReadU16(c.V0 + 0x18);
            c.A1 = ps.ReadU16(c.V0 + 0x1a);
            // The routine at 0x8003c82c receives the two halfwords and the table index.
            case_19:
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x37d4);
            c.A2 = c.S4;
            c.RA = 0x801aaf78;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6fec;
            c.A3 = c.V0 + c.V1;
            // The table index picks cell bytes: bits 0–2 give a column step of 0x10 and bits 3–4 a
            // row step of 0x10. Index 11 yields 0x31/0x3f and 0x91/0x9f.
            c.V1 = c.S1;
            c.A0 = c.V1 & 0x7;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 0x1;
            c.A0 = c.A0 | 0xf;
            c.V1 = c.V1 & 0x18;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 0x81;
            c.V1 = c.V1 | 0x8f;
            c.V0 = 0x1a;
            ps.WriteU16(c.A3 + 0x1a, (ushort)c.V0);
            // The record's +0xe becomes 0x1d0 plus the table index, +0x26 becomes 0x80 and +0x32
            // becomes 6. +0x7c is set to 0x80 before the step advances through case_23.
            c.V0 = c.S1 + 0x1d0;
            ps.WriteU8(c.A3 + 0x31, (byte)c.V1);
            ps.WriteU8(c.A3 + 0x25, (byte)c.V1);
            c.V1 = 0x80;
            ps.WriteU16(c.A3 + 0xe, (ushort)c.V0);
            c.V0 = 0x6;
            ps.WriteU8(c.A3 + 0x24, (byte)c.A1);
            ps.WriteU8(c.A3 + 0xc, (byte)c.A1);
            ps.WriteU8(c.A3 + 0x30, (byte)c.A0);
            ps.WriteU8(c.A3 + 0x18, (byte)c.A0);
            ps.WriteU8(c.A3 + 0x19, (byte)c.A2);
            ps.WriteU8(c.A3 + 0xd, (byte)c.A2);
            ps.WriteU16(c.A3 + 0x26, (ushort)c.V1);
            ps.WriteU16(c.A3 + 0x32, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 0x2c);
            ps.WriteU16(c.S0 + 0x7c, (ushort)c.V1);
            goto case_23;
            // case_20 repeats the probe sequence of case_2 for a nonzero selector, but ends
            // through case_24_break so the blink bookkeeping runs.
            case_20:
            c.V0 = ps.ReadU32(c.S0 + 0xc);
            if ((int)c.V0 >= 0) {
                c.A2 = c.SP + 0x10;
            } else
            {
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.A0 = (uint)(short)ps.ReadU16(c.S0 + 0x2);
                c.A1 = (uint)(short)ps.ReadU16(c.S0 + 0x6);
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 - 0x7;
                c.RA = 0x801ab038;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x5;
                if (c.V0 != 0) {
                    ps.WriteU32(c.S0 + 0xc, 0);
                }
            }
            c.RA = 0x801ab058;
            func_801A8C88(c, m);
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.A0 = (uint)(short)ps.ReadU16(c.S0 + 0x2);
            c.A1 = (uint)(short)ps.ReadU16(c.S0 + 0x6);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3844);
            c.A1 = c.A1 + 0x7;
            c.RA = 0x801ab07c;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x5;
            if (c.V0 != 0) {
                c.V0 = ps.ReadU32(c.S0 + 0xc);
                if ((int)c.V0 <= 0) {
                    c.V0 = 0xf0;
                } else
                {
                    c.V0 = 0xf0;
                    ps.WriteU32(c.S0 + 0x8, 0);
                    ps.WriteU32(c.S0 + 0xc, 0);
                    c.A0 = ps.ReadU16(c.SP + 0x28);
                    c.V1 = ps.ReadU16(c.S0 + 0x2c);
                    ps.WriteU8(c.S0 + 0x80, (byte)c.V0);
                    c.V0 = ps.ReadU16(c.S0 + 0x6);
                    c.V1 = c.V1 + 0x1;
                    c.V0 = c.V0 + c.A0;
                    ps.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 0x2c, (ushort)c.V1);
                    goto skip_7;
                }
            }
            c.RA = 0x801ab0d4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801a8cb8);
            skip_7:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x116c;
            c.A1 = 0x2;
            c.RA = 0x801ab0e4;
            RBO6_CheckFieldCollision(c, m);
            goto case_24_break;
            // case_22 calls RBO6_PrizeDropFall2 with 1. If bit 15 of +0x30 is set, it writes 0x10
            // into this entity's table entry and skips the countdown.
            case_22:
            c.A0 = 0x1;
            c.RA = 0x801ab0f4;
            RBO6_PrizeDropFall2(c, m);
            c.V0 = ps.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 & 0x8000;
            if (c.V0 != 0) {
                c.V1 = 0x10;
                goto case_24;
            }
            c.V1 = 0x10;
            // Otherwise the countdown at +0x80 is decremented. At zero it reloads to 0x50 and the
            // step advances.
            c.V0 = ps.ReadU8(c.S0 + 0x80);
            c.V0 = c.V0 - 0x1;
            ps.WriteU8(c.S0 + 0x80, (byte)c.V0);
            c.V0 = c.V0 & 0xff;
            if (c.V0 != 0) {
                c.V1 = 0x50;
                goto case_24_break;
            }
            c.V1 = 0x50;
            c.V0 = ps.ReadU16(c.S0 + 0x2c);
            ps.WriteU8(c.S0 + 0x80, (byte)c.V1);
            // case_23 is shared by case_18 and case_22. It adds one to the step value already in
            // V0.
            case_23:
            c.V0 = c.V0 + 0x1;
            ps.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
            goto case_24_break;
            // case_24 writes V1 into the table entry whose index was saved at +0x8c.
            case_24:
            c.V0 = (uint)(short)ps.ReadU16(c.S0 + 0x8c);
            c.V0 = c.V0 << 1;
            c.At = 0x801b0000;
            c.At = c.At + c.V0;
            ps.WriteU16(c.At + 0x4004, (ushort)c.V1);
            goto case_24_break;
            // case_25 calls RBO6_PrizeDropFall2 with 1 and counts +0x80 down. At zero the entity
            // is destroyed through case_27.
            case_25:
            c.A0 = 0x1;
            c.RA = 0x801ab160;
            RBO6_PrizeDropFall2(c, m);
            c.V0 = ps.ReadU8(c.S0 + 0x80);
            c.A0 = c.V0 + 0xff;
            c.V0 = c.A0;
            ps.WriteU8(c.S0 + 0x80, (byte)c.V0);
            c.V0 = c.V0 & 0xff;
            if (c.V0 == 0) {
                goto case_27;
            }
            c.V1 = ps.ReadU32(c.S0 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6fec;
            c.A3 = c.V0 + c.V1;
            // Bit 1 of the new count picks the record's +0x32: 8 when set, 2 when clear. A count
            // going from 7 to 6 writes 8, and 5 to 4 writes 2.
            c.V0 = c.A0 & 0x2;
            if (c.V0 == 0) {
                c.V0 = 0x8;
            } else
            {
                c.V0 = 0x8;
                ps.WriteU16(c.A3 + 0x32, (ushort)c.V0);
                goto case_24_break;
            }
            c.V0 = 0x2;
            ps.WriteU16(c.A3 + 0x32, (ushort)c.V0);
            goto case_24_break;
            // case_26 checks the pending word at 0x80097410. If it is nonzero, the word at
            // 0x80097414 is passed to the routine at 0x8003c7b4 and the pending word is then
            // cleared.
            case_26:
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 0x7410;
            c.V0 = ps.ReadU32(c.S1);
            if (c.V0 != 0) {
                c.A0 = 0x80090000;
                c.A0 = ps.ReadU32(c.A0 + 0x7414);
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x384c);
                c.RA = 0x801ab1fc;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                ps.WriteU32(c.S1, 0);
            }
            // The routine at 0x8003c7dc is then called with the fixed value 0x67c.
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x67c;
            c.RA = 0x801ab214;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // S2 is split at 0xa9 as in case_18, using the same two arrays. A1 is 0 for the first
            // array and 2 for the second.
            c.A0 = c.S2 & 0xffff;
            c.V0 = (c.A0 < 0xa9) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.A0 << 1;
            } else
            {
                c.V0 = c.A0 << 1;
                c.A1 = 0;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = 0x80040000;
                c.V1 = ps.ReadU32(c.V1 - 0x37d0);
                c.V0 = c.V0 << 2;
                goto case_28;
            }
            c.S2 = c.S2 - 0xa9;
            c.A0 = c.S2 & 0xffff;
            c.A1 = 0x2;
            c.V1 = 0x80040000;
            c.V1 = ps.ReadU32(c.V1 - 0x37cc);
            c.V0 = c.A0 << 5;
            // The first word of the chosen entry is kept in S1. After the routine at 0x8003c84c
            // runs, that word goes to RBO6_BottomCornerText with 1.
            case_28:
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000;
            c.V1 = ps.ReadU32(c.V1 - 0x37b4);
            c.S1 = ps.ReadU32(c.V0);
            c.RA = 0x801ab274;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 0x1;
            c.RA = 0x801ab280;
            RBO6_BottomCornerText(c, m);
            // case_27 destroys the entity. It is reached from case_16, case_25 and the end of
            // case_26.
            case_27:
            c.A0 = c.S0;
            c.RA = 0x801ab288;
            DestroyEntity_rbo6(c, m);
            // From step 2 on, the halfword at +0x7c is counted down toward zero and passed with
            // the entity to RBO6_BlinkItem. Steps 0 and 1 skip this.
            case_24_break:
            c.V0 = ps.ReadU16(c.S0 + 0x2c);
            c.V0 = (c.V0 < 0x2) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = ps.ReadU16(c.S0 + 0x7c);
                if (c.V0 != 0) {
                    c.V0 = ps.ReadU16(c.S0 + 0x7c);
                    c.V0 = c.V0 - 0x1;
                    ps.WriteU16(c.S0 + 0x7c, (ushort)c.V0);
                }
                c.A1 = ps.ReadU16(c.S0 + 0x7c);
                c.A0 = c.S0;
                c.RA = 0x801ab2c8;
                RBO6_BlinkItem(c, m);
            }
            // Reloads S0–S5 and RA from the stack and releases the frame before returning.
            skip_6:
            c.RA = ps.ReadU32(c.SP + 0x58);
            c.S5 = ps.ReadU32(c.SP + 0x54);
            c.S4 = ps.ReadU32(c.SP + 0x50);
            c.S3 = ps.ReadU32(c.SP + 0x4c);
            c.S2 = ps.ReadU32(c.SP + 0x48);
            c.S1 = ps.ReadU32(c.SP + 0x44);
            c.S0 = ps.ReadU32(c.SP + 0x40);
            c.SP = c.SP + 0x60;
        }
    }
}
