/*
 * Runs one update of a collectible drop entity whose pointer arrives in A0, reading and writing
 * its fields as fixed offsets through PSMemory. A shared preamble animates the entity by its prize
 * index, can move states 2 to 4 straight to state 5, and sets the u16 at +22. The state at +44
 * then picks a handler address from an eight-entry table, and a switch turns that address into a
 * jump to a labelled block. The prize blocks advance +44 themselves, keep timers at +128, +138 and
 * +46, and leave through L_end. The item_ blocks take a graphics slot and a primitive, pass a
 * record's first word to RDAI_BottomCornerText on collection, and leave through their own
 * epilogue. Several blocks share one probe call whose results land in the stack buffer at SP+16.
 */
namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

public static partial class SoTN_rdai {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_EntityPrizeDrop(CpuContext c, IMemory m) {
        // The memory interface is cast to PSMemory for the typed reads and writes below. Every
        // field access is an offset either from the entity pointer kept in S0 or from a fixed
        // global address.
        PSMemory ps = (PSMemory)m;

        // Prologue
        c.SP = c.SP - 88u;
        // The 88-byte frame keeps S0, S1 and RA at SP+72 to SP+80. The area from SP+16 up stays
        // free as the result buffer that the probe calls below fill, and they later read SP+40
        // from it.
        ps.WriteU32(c.SP + 72u, c.S0);      // store S0
        c.S0 = c.A0;                         // S0 = entity
        ps.WriteU32(c.SP + 80u, c.RA);       // store RA
        ps.WriteU32(c.SP + 76u, c.S1);       // store S1

        // S1 ends up holding the low 15 bits of +48 on both branches, and every state block below
        // reads it as the prize index. Bit 15 of +48 is tested separately in the waiting states.
        c.V0 = ps.ReadU16(c.S0 + 48u);
        c.V1 = ps.ReadU16(c.S0 + 44u);
        // No animation runs while the state at +44 is still 0. From state 1 on, the prize index
        // selects a 4-byte entry at 0x80180000+5472; for example, index 3 reads the word at +5484,
        // which is passed with the entity to RDAI_AnimateEntity.
        if (c.V1 == 0u) {
            // prize type index (strip flag bit 15)
            c.S1 = c.V0 & 0x00007FFFu;
        } else {
            c.S1 = c.V0 & 0x00007FFFu;
            c.V0 = c.S1 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A0 = ps.ReadU32(c.At + 5472u);
            c.A1 = c.S0;
            c.RA = 0x801B94A4u;
            RDAI_AnimateEntity(c, m);
        }

        // States 2, 3 and 4 jump straight to state 5 when the byte at +72 is nonzero. Subtracting
        // 2 and comparing unsigned below 3 makes states 0 and 1 wrap to huge values and fail;
        // state 1, for example, gives 0xFFFFFFFF.
        c.V0 = ps.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 - 2u;
        c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = ps.ReadU8(c.S0 + 72u);
            if (c.V0 == 0u) {
                c.V0 = 5u;
            } else {
                c.V0 = 5u;
                ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
        }

        // +22 is cleared on every call. It gets 0x815F instead only when the byte at +109 is 24 or
        // more, bit 1 of the global word at 0x80040000-14140 is clear, and +48 is not exactly 1.
        c.V0 = ps.ReadU8(c.S0 + 109u);
        c.V0 = (uint)(c.V0 < 24u ? 1 : 0);
        if (c.V0 != 0u) {
            ps.WriteU16(c.S0 + 22u, (ushort)0);
        } else {
            ps.WriteU16(c.S0 + 22u, (ushort)0);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14140u);
            c.V0 = c.V0 & 2u;
            if (c.V0 != 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                c.V1 = ps.ReadU16(c.S0 + 48u);
                if (c.V1 == c.V0) {
                    c.V0 = 0x815Fu;
                } else {
                    c.V0 = 0x815Fu;
                    ps.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
            }
        }

        // state dispatch through the jump table (entity + 44)
        c.V1 = ps.ReadU16(c.S0 + 44u);
        // States 8 and up skip the table and fall straight through to the epilogue. A state s
        // below 8 reads its handler address from 0x801B0000+4384+4*s; state 5, for example, reads
        // offset 4404.
        c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At + 4384u);
            uint dispatchTarget = c.V0;
            // The table holds addresses, so each known address becomes a jump to the matching
            // labelled block. The item_ labels sit after the epilogue and have their own exit
            // path.
            switch (dispatchTarget) {
                case 0x801B953Cu:
                    goto state_init;
                case 0x801B95D0u:
                    goto state_spawn_check;
                case 0x801B9678u:
                    goto state_fall;
                case 0x801B97ACu:
                    goto state_wait;
                case 0x801B980Cu:
                    goto state_flicker;
                case 0x801B9844u:
                    goto state_collect;
                case 0x801B98ECu:
                    goto state_glow;
                case 0x801B9EF8u:
                    goto item_init;
                case 0x801B9F50u:
                    goto item_alloc;
                case 0x801BA178u:
                    goto item_fall;
                case 0x801BA25Cu:
                    goto item_wait;
                case 0x801BA2C8u:
                    goto item_blink;
                case 0x801BA338u:
                    goto item_collect;
                default:
                    // Any address without a label is handed to the runtime dispatcher, and the
                    // method returns from here without passing through L_end.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
            }

        // The entity is initialized from the descriptor at 0x80180000+2036. The u16 at
        // 0x80090000+29704 minus 20 is stored at +36, which glow_init later copies, plus 1, into
        // the glow primitive.
        state_init:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 2036u;
            c.RA = 0x801B954Cu;
            RDAI_InitializeEntity(c, m);
            c.V0 = 0x80090000u;
            c.V0 = ps.ReadU16(c.V0 + 29704u);
            ps.WriteU8(c.S0 + 24u, (byte)0);
            c.V0 = c.V0 - 20u;
            ps.WriteU16(c.S0 + 36u, (ushort)c.V0);
            // Prize indices of 24 or more are reset to 0, both in S1 and in +48, so the range
            // tests that follow only ever see 0 to 23.
            c.V0 = (uint)(c.S1 < 24u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.S1 - 14u;
            } else {
                c.V0 = c.S1 - 14u;
                ps.WriteU16(c.S0 + 48u, (ushort)0);
                c.S1 = 0u;
                c.V0 = c.S1 - 14u;
            }
            // Indices 14 to 22 are compared with a u16 from 0x80180000+5372, picked by the global
            // word at 0x80090000+31740. On a match the prize becomes index 1; for example, index
            // 16 against a table value of 16 turns into 1, both here and in +48.
            c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
            if (c.V0 == 0u) {
                c.A0 = c.S1 & 65535u;
            } else {
                c.A0 = c.S1 & 65535u;
                c.V0 = 0x80090000u;
                c.V0 = ps.ReadU32(c.V0 + 31740u);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU16(c.At + 5372u);
                if (c.S1 != c.V0) {
                    c.S1 = 1u;
                } else {
                    c.S1 = 1u;
                    ps.WriteU16(c.S0 + 48u, (ushort)c.S1);
                    c.A0 = c.S1 & 65535u;
                }
            }
            // After the checks above, only indices 0 and 2 set the byte at +70 to 4. An index of
            // 30, for example, was reset to 0 and so takes this path.
            if (c.A0 == 0u) {
                c.V0 = 2u;
            } else {
                c.V0 = 2u;
                if (c.A0 != c.V0) {
                    goto L_end;
                }
            }
            c.V0 = 4u;
            ps.WriteU8(c.S0 + 70u, (byte)c.V0);
            goto L_end;

        // Calls the routine whose address is kept at 0x80040000-14404, passing the coordinates at
        // +2 and +6, the result buffer at SP+16 and A3 = 0. state_fall, the glow and item_alloc
        // use the same call, and bits of the first result word decide each outcome.
        state_spawn_check:
            c.A2 = c.SP + 16u;
            c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6u);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14404u);
            c.A3 = 0u;
            c.RA = 0x801B95F0u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 7u;
            // Any of the low three result bits destroys the entity; otherwise the state advances
            // by one.
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                c.RA = 0x801B960Cu;
                DestroyEntity_rdai(c, m);
            } else {
                c.V0 = ps.ReadU16(c.S0 + 44u);
                c.V1 = (uint)(short)ps.ReadU16(c.S0 + 148u);
                c.V0 = c.V0 + 1u;
                c.A2 = c.V1;
                // A nonzero s16 n at +148 sets one bit in a global bit array at 0x80040000-16484:
                // bit (n-1)&7 of byte (n-1)>>3. For example, n = 10 sets bit 1 of byte 1.
                // item_alloc repeats the same step.
                if (c.V1 == 0u) {
                    ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                } else {
                    ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    c.A0 = c.A2 - 1u;
                    c.A1 = c.A0 << 16;
                    c.A1 = ((uint)((int)c.A1 >> 19)); // ((int)A1>>16)>>3
                    c.A0 = c.A0 & 7u;
                    c.V0 = 1u;
                    c.At = 0x80040000u;
                    c.At = c.At + c.A1;
                    c.V1 = ps.ReadU8(c.At - 16484u);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.At = 0x80040000u;
                    c.At = c.At + c.A1;
                    ps.WriteU8(c.At - 16484u, (byte)c.V1);
                }
            }
            // With prize index 0, the word at +132 becomes 0xFFFF0000 and the u16 at +136 becomes
            // 0x800. These writes also run after the DestroyEntity_rdai call above.
            if (c.S1 != 0u) {
                c.V0 = 0xFFFF0000u;
                goto L_end;
            }
            c.V0 = 0xFFFF0000u;
            ps.WriteU32(c.S0 + 132u, c.V0);
            c.V0 = 0x800u;
            ps.WriteU16(c.S0 + 136u, (ushort)c.V0);
            goto L_end;

        // +12 is read as a signed 32-bit value. Only when it is negative is the point at the +6
        // coordinate minus 7 probed, and a result with bit 0 or 2 set zeroes +12.
        state_fall:
            c.V0 = ps.ReadU32(c.S0 + 12u);
            if ((int)c.V0 >= 0) {
                c.A2 = c.SP + 16u;
            } else {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6u);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 - 7u;
                c.RA = 0x801B96A8u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 != 0u) {
                    ps.WriteU32(c.S0 + 12u, 0u);
                }
            }
            // The routine at 0x801B7DF8 runs on every call of this state, before the probe at the
            // +6 coordinate plus 7.
            c.RA = 0x801B96C8u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B7DF8u);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6u);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 7u;
            c.RA = 0x801B96ECu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Prizes with a nonzero index land only while +12 is positive. Landing zeroes +8 and
            // +12, adds the u16 at SP+40 (offset 24 into the result buffer) to +6, loads 240 into
            // the countdown at +128 and advances the state.
            if (c.S1 != 0u) {
                c.V0 = ps.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 != 0u) {
                    c.V0 = ps.ReadU32(c.S0 + 12u);
                    if ((int)c.V0 <= 0) {
                        c.V0 = 240u;
                    } else {
                        c.V0 = 240u;
                        ps.WriteU32(c.S0 + 8u, 0u);
                        ps.WriteU32(c.S0 + 12u, 0u);
                        c.A0 = ps.ReadU16(c.SP + 40u);
                        c.V1 = ps.ReadU16(c.S0 + 44u);
                        ps.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = ps.ReadU16(c.S0 + 6u);
                        c.V1 = c.V1 + 1u;
                        c.V0 = c.V0 + c.A0;
                        ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 44u, (ushort)c.V1);
                        goto fall_check_collision;
                    }
                }
                // When the entity has not landed, 0x801B7E28 runs before the shared
                // field-collision check, which uses the descriptor at 0x80180000+5568 and A1 = 2.
                c.RA = 0x801B974Cu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B7E28u);
            fall_check_collision:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 5568u;
                c.A1 = 2u;
                c.RA = 0x801B975Cu;
                RDAI_CheckFieldCollision(c, m);
                goto L_end;
            }
            // Index 0 lands on any probe hit with bit 0 or 2 set, without the +12 sign test, and
            // gets a shorter countdown of 96. While it is still in the air, RDAI_PrizeDropFall
            // moves it instead.
            c.V0 = ps.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 == 0u) {
                c.V0 = 96u;
            } else {
                c.V0 = 96u;
                c.A0 = ps.ReadU16(c.SP + 40u);
                c.V1 = ps.ReadU16(c.S0 + 44u);
                ps.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 6u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 + c.A0;
                ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
                ps.WriteU16(c.S0 + 44u, (ushort)c.V1);
                goto L_end;
            }
            c.RA = 0x801B97A4u;
            RDAI_PrizeDropFall(c, m);
            goto L_end;

        // S1 is masked to 16 bits and passed to the routine at 0x801B8F78. A set bit 15 in +48
        // pauses the countdown at +128.
        state_wait:
            c.S1 = c.S1 & 65535u;
            c.A0 = c.S1;
            c.RA = 0x801B97B8u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B8F78u);
            c.V0 = ps.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 32768u;
            if (c.V0 != 0u) {
                goto L_end;
            }
            // The countdown is a byte, so a value of 240 from state_fall lasts 240 calls here. At
            // zero it is reloaded with 80 for nonzero prizes or 64 for index 0, and the state
            // advances.
            c.V0 = ps.ReadU8(c.S0 + 128u);
            c.V0 = c.V0 - 1u;
            ps.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u) {
                goto L_end;
            }
            if (c.S1 != 0u) {
                c.V0 = 80u;
            } else {
                c.V0 = 80u;
                c.V0 = 64u;
            }
            ps.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_end;

        // Adding 255 and keeping the low byte subtracts 1 from the count at +128; when the count
        // reaches zero the entity is destroyed.
        state_flicker:
            c.A0 = c.S1;
            c.RA = 0x801B9814u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B8F78u);
            c.V0 = ps.ReadU8(c.S0 + 128u);
            c.V1 = c.V0 + 255u;
            c.V0 = c.V1;
            ps.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 & 2u;
                goto state_destroy;
            }
            // Bit 1 of the new count clears +86 on two of every four calls. For example, counts 79
            // and 78 clear it, while 77 and 76 do not.
            c.V0 = c.V1 & 2u;
            if (c.V0 == 0u) {
                goto L_end;
            }
            ps.WriteU16(c.S0 + 86u, (ushort)0);
            goto L_end;

        // The prize index picks one collect routine: 0 and 1 go to RDAI_CollectHeart, 2 to 11 to
        // the routine at 0x801B9154, 12 to RDAI_CollectHeartVessel, 13 to func_801B943C, 14 to 22
        // to RDAI_CollectSubweapon, and 23 to RDAI_CollectLifeVessel. Each of these returns
        // through L_end, and only indices above 23 fall into state_destroy.
        state_collect:
            c.A0 = c.S1 & 65535u;
            c.V0 = (uint)(c.A0 < 2u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = (uint)(c.A0 < 12u ? 1 : 0);
            } else {
                c.V0 = (uint)(c.A0 < 12u ? 1 : 0);
                c.RA = 0x801B985Cu;
                RDAI_CollectHeart(c, m);
                goto L_end;
            }
            if (c.V0 == 0u) {
                c.V0 = 12u;
            } else {
                c.V0 = 12u;
                c.RA = 0x801B9874u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B9154u);
                goto L_end;
            }
            if (c.A0 != c.V0) {
                c.V0 = (uint)(c.A0 < 14u ? 1 : 0);
            } else {
                c.V0 = (uint)(c.A0 < 14u ? 1 : 0);
                c.RA = 0x801B988Cu;
                RDAI_CollectHeartVessel(c, m);
                goto L_end;
            }
            if (c.V0 == 0u) {
                c.V0 = (uint)(c.A0 < 23u ? 1 : 0);
            } else {
                c.V0 = (uint)(c.A0 < 23u ? 1 : 0);
                c.RA = 0x801B98A4u;
                func_801B943C(c, m);
                goto L_end;
            }
            if (c.V0 == 0u) {
                c.V0 = 23u;
            } else {
                c.V0 = 23u;
                c.RA = 0x801B98BCu;
                RDAI_CollectSubweapon(c, m);
                goto L_end;
            }
            if (c.A0 == c.V0) {
                c.RA = 0x801B98D4u;
                RDAI_CollectLifeVessel(c, m);
                goto L_end;
            }
        state_destroy:
            c.A0 = c.S0;
            c.RA = 0x801B98E4u;
            DestroyEntity_rdai(c, m);
            goto L_end;

        // The sub-state at +46 drives the glow. Value 0 sets up a primitive, 1 falls and draws a
        // 2-by-2 quad, and 2 grows and fades it; any other value does nothing.
        state_glow:
            c.V1 = ps.ReadU16(c.S0 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.V0 = c.S1 - 14u;
                        goto glow_init;
                    }
                    c.V0 = c.S1 - 14u;
                    goto L_end;
                }
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto L_end;
                }
                goto glow_expand;

            glow_init:
                c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
                if (c.V0 == 0u) {
                    ps.WriteU16(c.S0 + 86u, (ushort)0);
                } else {
                    ps.WriteU16(c.S0 + 86u, (ushort)0);
                    c.V0 = 0x80090000u;
                    c.V0 = ps.ReadU32(c.V0 + 31740u);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.V0 = ps.ReadU16(c.At + 5372u);
                    if (c.S1 != c.V0) {
                        c.A0 = 4u;
                        goto glow_alloc_prim;
                    }
                    c.A0 = 4u;
                    c.S1 = 1u;
                    ps.WriteU16(c.S0 + 48u, (ushort)c.S1);
                }
                c.A0 = 4u;
            glow_alloc_prim:
                c.V0 = 0x80040000u;
                // The allocator whose address is at 0x80040000-14408 is called with A0 = 4 and A1
                // = 1. Its 16-bit result is sign-extended, and -1 means none was free. That leaves
                // the sub-state at 0, so the request repeats on the next call.
                c.V0 = ps.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 0x801B997Cu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto L_end;
                }
                // index * 52 into the primitive table
                c.V0 = c.A0 << 1;
                // ((i*2+i)*4+i)*4 equals 52*i; for example, index 3 gives 156.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                // +100 keeps the primitive index, and bit 0x800000 of +52 stays set while the
                // primitive is held. glow_expand clears that bit when it releases the primitive.
                c.V0 = ps.ReadU32(c.S0 + 52u);
                c.V1 = 0x800000u;
                ps.WriteU32(c.S0 + 100u, c.A0);     // *(u32*)(entity + 100) = a0 (primitive index)
                c.V0 = c.V0 | c.V1;
                ps.WriteU32(c.S0 + 52u, c.V0);
                // Primitive fields: +26 = 26 and +14 = 368; the bytes at 24, 37, 48 and 49 = 32;
                // three bytes in each of four 12-byte-stride groups (4-6, 16-18, 28-30, 40-42) =
                // 128; bytes 12, 13, 25 and 36 = 0; +50 = 8; and +38 = the entity's +36 plus 1.
                c.V0 = 26u;
                ps.WriteU16(c.A1 + 26u, (ushort)c.V0);
                c.V0 = 368u;
                ps.WriteU16(c.A1 + 14u, (ushort)c.V0);
                c.V0 = 32u;
                ps.WriteU8(c.A1 + 49u, (byte)c.V0);
                ps.WriteU8(c.A1 + 37u, (byte)c.V0);
                ps.WriteU8(c.A1 + 48u, (byte)c.V0);
                ps.WriteU8(c.A1 + 24u, (byte)c.V0);
                c.V0 = 128u;
                ps.WriteU8(c.A1 + 42u, (byte)c.V0);
                ps.WriteU8(c.A1 + 30u, (byte)c.V0);
                ps.WriteU8(c.A1 + 18u, (byte)c.V0);
                ps.WriteU8(c.A1 + 6u, (byte)c.V0);
                ps.WriteU8(c.A1 + 41u, (byte)c.V0);
                ps.WriteU8(c.A1 + 29u, (byte)c.V0);
                ps.WriteU8(c.A1 + 17u, (byte)c.V0);
                ps.WriteU8(c.A1 + 5u, (byte)c.V0);
                ps.WriteU8(c.A1 + 40u, (byte)c.V0);
                ps.WriteU8(c.A1 + 28u, (byte)c.V0);
                ps.WriteU8(c.A1 + 16u, (byte)c.V0);
                ps.WriteU8(c.A1 + 4u, (byte)c.V0);
                c.V0 = 8u;
                ps.WriteU8(c.A1 + 25u, (byte)0);
                ps.WriteU8(c.A1 + 13u, (byte)0);
                ps.WriteU8(c.A1 + 36u, (byte)0);
                ps.WriteU8(c.A1 + 12u, (byte)0);
                ps.WriteU16(c.A1 + 50u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 36u);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.A1 + 38u, (ushort)c.V0);
                // Advancing +46 to 1 hands the next call to the falling code below.
                c.V0 = ps.ReadU16(c.S0 + 46u);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S0 + 46u, (ushort)c.V0);
                goto L_end;
            }
            // Sub-state 1 falls like the nonzero prize in state_fall, but it counts +46 instead of
            // +44 and sets no countdown.
            c.RA = 0x801B9A5Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B7DF8u);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6u);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 7u;
            c.RA = 0x801B9A80u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 != 0u) {
                c.V0 = ps.ReadU32(c.S0 + 12u);
                if ((int)c.V0 > 0) {
                    // landed: stop and snap to ground
                    c.V0 = ps.ReadU16(c.S0 + 6u);
                    c.V1 = ps.ReadU16(c.S0 + 46u);
                    ps.WriteU32(c.S0 + 8u, 0u);
                    ps.WriteU32(c.S0 + 12u, 0u);
                    c.A0 = ps.ReadU16(c.SP + 40u);
                    c.V1 = c.V1 + 1u;
                    c.V0 = c.V0 + c.A0;
                    ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 46u, (ushort)c.V1);
                    goto glow_check_collision;
                }
            }
            c.RA = 0x801B9AD4u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B7E28u);
        glow_check_collision:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 5568u;
            c.A1 = 2u;
            c.RA = 0x801B9AE4u;
            RDAI_CheckFieldCollision(c, m);
            // +138 works as a delay: while it is nonzero it is only decremented. At zero the quad
            // corners are placed one unit around the +2 and +6 coordinates and +50 becomes 55; an
            // x of 100, for example, puts the x corners at 99 and 101.
            c.V0 = (uint)(short)ps.ReadU16(c.S0 + 138u);
            ps.WriteU16(c.S0 + 86u, (ushort)0);
            if (c.V0 == 0u) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1u;
                ps.WriteU16(c.S0 + 138u, (ushort)c.V0);
                goto L_end;
            }
            c.V1 = ps.ReadU32(c.S0 + 100u);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 + 28652u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = ps.ReadU16(c.S0 + 2u);
            c.A1 = c.V0 + c.A0;
            c.V1 = c.V1 - 1u;
            ps.WriteU16(c.A1 + 32u, (ushort)c.V1);
            ps.WriteU16(c.A1 + 8u, (ushort)c.V1);
            c.V0 = ps.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.A1 + 44u, (ushort)c.V0);
            ps.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - 1u;
            ps.WriteU16(c.A1 + 22u, (ushort)c.V0);
            ps.WriteU16(c.A1 + 10u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 6u);
            c.V1 = 55u;
            ps.WriteU16(c.A1 + 50u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.A1 + 46u, (ushort)c.V0);
            ps.WriteU16(c.A1 + 34u, (ushort)c.V0);
            goto L_end;

        // Each call adds 1 to +138. Up to 16, the quad half-size equals the count. From 17 on, the
        // half-size is 32 minus the count and the three bytes in each of the four groups drop by
        // 8, so 16 steps take the 128 set in glow_init down to 0 at count 32.
        glow_expand:
            c.A0 = c.S1;
            c.RA = 0x801B9B80u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B8F78u);
            c.V1 = ps.ReadU32(c.S0 + 100u);
            c.A0 = ps.ReadU16(c.S0 + 138u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.A0 = c.A0 + 1u;
            c.V1 = c.A0;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
            if (c.V0 == 0u) {
                ps.WriteU16(c.S0 + 138u, (ushort)c.V1);
            } else {
                ps.WriteU16(c.S0 + 138u, (ushort)c.V1);
                c.A2 = c.V1;
                ps.WriteU16(c.S0 + 86u, (ushort)0);
                goto glow_set_quad;
            }
            c.V1 = 32u;
            c.A2 = c.V1 - c.A0;
            c.V0 = ps.ReadU8(c.A1 + 40u);
            c.V1 = ps.ReadU8(c.A1 + 41u);
            c.A0 = ps.ReadU8(c.A1 + 42u);
            c.V0 = c.V0 - 8u;
            c.V1 = c.V1 - 8u;
            c.A0 = c.A0 - 8u;
            ps.WriteU8(c.A1 + 40u, (byte)c.V0);
            ps.WriteU8(c.A1 + 28u, (byte)c.V0);
            ps.WriteU8(c.A1 + 16u, (byte)c.V0);
            ps.WriteU8(c.A1 + 4u, (byte)c.V0);
            ps.WriteU8(c.A1 + 41u, (byte)c.V1);
            ps.WriteU8(c.A1 + 29u, (byte)c.V1);
            ps.WriteU8(c.A1 + 17u, (byte)c.V1);
            ps.WriteU8(c.A1 + 5u, (byte)c.V1);
            ps.WriteU8(c.A1 + 42u, (byte)c.A0);
            ps.WriteU8(c.A1 + 30u, (byte)c.A0);
            ps.WriteU8(c.A1 + 18u, (byte)c.A0);
            ps.WriteU8(c.A1 + 6u, (byte)c.A0);
        // The four corners are set to the +2 and +6 coordinates plus or minus A2, so A2 = 16 gives
        // a 32-unit square.
        glow_set_quad:
            c.V0 = ps.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 - c.A2;
            ps.WriteU16(c.A1 + 32u, (ushort)c.V0);
            ps.WriteU16(c.A1 + 8u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 2u);
            c.V0 = c.A2 + c.V0;
            ps.WriteU16(c.A1 + 44u, (ushort)c.V0);
            ps.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - c.A2;
            ps.WriteU16(c.A1 + 22u, (ushort)c.V0);
            ps.WriteU16(c.A1 + 10u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 6u);
            c.V0 = c.A2 + c.V0;
            ps.WriteU16(c.A1 + 46u, (ushort)c.V0);
            ps.WriteU16(c.A1 + 34u, (ushort)c.V0);
            // At count 32 the primitive index is passed to the routine at 0x80040000-14412. Bit
            // 0x800000 of +52 is then cleared with mask 0xFF7FFFFF, +128 becomes 208, the state
            // jumps to 3 and +46 resets to 0.
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 138u);
            c.V0 = 32u;
            if (c.V1 == c.V0) {
                c.A0 = ps.ReadU32(c.S0 + 100u);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 14412u);
                c.RA = 0x801B9C98u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 0xFF7F0000u;
                c.A0 = c.A0 | 65535u;
                c.V1 = ps.ReadU32(c.S0 + 52u);
                c.V0 = 208u;
                ps.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = 3u;
                ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                ps.WriteU16(c.S0 + 46u, (ushort)0);
                c.V1 = c.V1 & c.A0;
                ps.WriteU32(c.S0 + 52u, c.V1);
            }
        }

        // ---------- epilogue ----------
        L_end: ;
        // Restores the three registers saved in the prologue. The item_ path below restores from a
        // 96-byte frame layout instead.
        c.RA = ps.ReadU32(c.SP + 80u);
        c.S1 = ps.ReadU32(c.SP + 76u);
        c.S0 = ps.ReadU32(c.SP + 72u);
        c.SP = c.SP + 88u;
        return;

    // The item path is reached only through the dispatch table. A nonzero global word at
    // 0x80040000-13920 turns the entity into a prize: +40 gets 0x801C0000-27548, +48 and +38 are
    // set to 0 and 3, 0x801B8684 runs, and this method is called again on the same entity.
    item_init:
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 13920u);
        if (c.V0 == 0u) {
            c.A0 = 0u;
        } else {
            c.A0 = 0u;
            c.V0 = 0x801C0000u;
            c.V0 = c.V0 - 27548u;
            ps.WriteU32(c.S0 + 40u, c.V0);
            c.V0 = 3u;
            ps.WriteU16(c.S0 + 48u, (ushort)0);
            ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.RA = 0x801B9F28u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B8684u);
            c.A0 = c.S0;
            c.RA = 0x801B9F30u;
            RDAI_EntityPrizeDrop(c, m);
            goto item_epilogue;
        }
        // Otherwise the entity is initialized from the same descriptor state_init uses, and the
        // counter at +124 starts at 0.
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 2036u;
        c.RA = 0x801B9F48u;
        RDAI_InitializeEntity(c, m);
        ps.WriteU16(c.S0 + 124u, (ushort)0);
        goto item_update;

    // As in state_spawn_check, a probe hit in the low three bits destroys the entity before any
    // slot or primitive is taken.
    item_alloc:
        c.A2 = c.SP + 16u;
        c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6u);
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 14404u);
        c.A3 = 0u;
        c.RA = 0x801B9F70u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 7u;
        if (c.V0 != 0u) {
            c.S1 = 0u;
            goto item_destroy;
        }
        c.S1 = 0u;
        // S5 points at a u16 table of 32 graphics slots, where a zero entry is free. S1 counts up
        // and is sign-extended through <<16 and >>15 into a byte offset, and the runtime is polled
        // for interrupts on each pass.
        c.S5 = 0x801D0000u;
        c.S5 = c.S5 - 32008u;
        c.V0 = c.S1 << 16;
        // look for a free graphics slot (at most 32)
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = ps.ReadU16(c.V0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 + 1u;
                goto item_slot_found;
            }
            c.V0 = c.S1 + 1u;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = c.S1 << 16;
        }
        c.V0 = c.S1 << 16;
    item_slot_found:
        c.V0 = c.S1 << 16;
        // S4 holds the slot number, and 32 means the scan failed, so the entity is destroyed.
        // Otherwise the +148 bit is set and a primitive is requested as in glow_init; a -1 result
        // also destroys the entity.
        c.S4 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = (uint)(short)ps.ReadU16(c.S0 + 148u);
            if (c.V0 == 0u) {
                c.A0 = c.V0;
            } else {
                c.A0 = c.V0;
                c.A0 = c.A0 - 1u;
                c.A1 = c.A0 << 16;
                c.A1 = ((uint)((int)c.A1 >> 19));
                c.A0 = c.A0 & 7u;
                c.V0 = 1u;
                c.At = 0x80040000u;
                c.At = c.At + c.A1;
                c.V1 = ps.ReadU8(c.At - 16484u);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V1 = c.V1 | c.V0;
                c.At = 0x80040000u;
                c.At = c.At + c.A1;
                ps.WriteU8(c.At - 16484u, (byte)c.V1);
            }
            c.A0 = 4u;
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 0x801BA030u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.S3 != c.V0) {
                c.V1 = 0x800000u;
                goto item_store_prim;
            }
            c.V1 = 0x800000u;
        }
        c.A0 = c.S0;
        c.RA = 0x801BA04Cu;
        DestroyEntity_rdai(c, m);
        goto item_epilogue;

    // Writing 480 into the slot entry makes it nonzero, so later scans skip it. +100 and +52
    // record the primitive as in glow_init.
    item_store_prim:
        c.V0 = ps.ReadU32(c.S0 + 52u);
        ps.WriteU32(c.S0 + 100u, c.S3);
        c.V0 = c.V0 | c.V1;
        ps.WriteU32(c.S0 + 52u, c.V0);
        c.V0 = c.S4 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 480u;
        ps.WriteU16(c.V0, (ushort)c.V1);
        // S2 is taken as an item index. Below 169 it selects a 52-byte record from the table at
        // 0x80040000-14288 and reads its u16 fields at +44 and +46. From 169 on, the index minus
        // 169 selects a 32-byte record from 0x80040000-14284 with fields at +24 and +26; 170, for
        // example, reads record 1.
        c.V1 = c.S2 & 65535u;
        c.V0 = (uint)(c.V1 < 169u ? 1 : 0);
        if (c.V0 == 0u) {
            // +140 keeps the slot number so that item_flash can write to the slot's table entry
            // later.
            ps.WriteU16(c.S0 + 140u, (ushort)c.S1);
        } else {
            ps.WriteU16(c.S0 + 140u, (ushort)c.S1);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000u;
            c.V1 = ps.ReadU32(c.V1 - 14288u);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = ps.ReadU16(c.V0 + 44u);
            c.A1 = ps.ReadU16(c.V0 + 46u);
            goto item_load_gfx;
        }
        c.S2 = c.S2 - 169u;
        c.V0 = c.S2 & 65535u;
        c.V1 = 0x80040000u;
        c.V1 = ps.ReadU32(c.V1 - 14284u);
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        c.A0 = ps.ReadU16(c.V0 + 24u);
        c.A1 = ps.ReadU16(c.V0 + 26u);

    // The routine at 0x80040000-14292 receives the two record fields in A0 and A1 and the slot in
    // A2.
    item_load_gfx:
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 14292u);
        c.A2 = c.S4;
        c.RA = 0x801BA0E8u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A3 = c.V0 + c.V1;
        // The slot s picks a cell in an 8-by-4 grid with a 16-unit step: column (s&7)*16 is ORed
        // with 1 and 15, and row ((s>>3)&3)*16 with 129 and 143. For example, slot 10 writes 33
        // and 47 to bytes 12/36 and 24/48, and 145 and 159 to bytes 13/25 and 37/49.
        c.V1 = c.S1;
        c.A0 = c.V1 & 7u;
        c.A0 = c.A0 << 4;
        c.A1 = c.A0 | 1u;
        c.A0 = c.A0 | 15u;
        c.V1 = c.V1 & 24u;
        c.V1 = c.V1 << 1;
        c.A2 = c.V1 | 129u;
        c.V1 = c.V1 | 143u;
        // +14 becomes 464 plus the slot, +26 = 26, +38 = 128 and +50 = 6. The entity's +124
        // counter starts at 128 before the state advances.
        c.V0 = 26u;
        ps.WriteU16(c.A3 + 26u, (ushort)c.V0);
        c.V0 = c.S1 + 464u;
        ps.WriteU8(c.A3 + 49u, (byte)c.V1);
        ps.WriteU8(c.A3 + 37u, (byte)c.V1);
        c.V1 = 128u;
        ps.WriteU16(c.A3 + 14u, (ushort)c.V0);
        c.V0 = 6u;
        ps.WriteU8(c.A3 + 36u, (byte)c.A1);
        ps.WriteU8(c.A3 + 12u, (byte)c.A1);
        ps.WriteU8(c.A3 + 48u, (byte)c.A0);
        ps.WriteU8(c.A3 + 24u, (byte)c.A0);
        ps.WriteU8(c.A3 + 25u, (byte)c.A2);
        ps.WriteU8(c.A3 + 13u, (byte)c.A2);
        ps.WriteU16(c.A3 + 38u, (ushort)c.V1);
        ps.WriteU16(c.A3 + 50u, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S0 + 44u);
        ps.WriteU16(c.S0 + 124u, (ushort)c.V1);
        goto item_next_state;

    // Uses the same landing logic as the nonzero-prize branch of state_fall, but ends in
    // item_update instead of L_end.
    item_fall:
        c.V0 = ps.ReadU32(c.S0 + 12u);
        if ((int)c.V0 >= 0) {
            c.A2 = c.SP + 16u;
        } else {
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6u);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 - 7u;
            c.RA = 0x801BA1A8u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 != 0u) {
                ps.WriteU32(c.S0 + 12u, 0u);
            }
        }
        c.RA = 0x801BA1C8u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B7DF8u);
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6u);
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 14404u);
        c.A1 = c.A1 + 7u;
        c.RA = 0x801BA1ECu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 != 0u) {
            c.V0 = ps.ReadU32(c.S0 + 12u);
            if ((int)c.V0 <= 0) {
                c.V0 = 240u;
            } else {
                c.V0 = 240u;
                ps.WriteU32(c.S0 + 8u, 0u);
                ps.WriteU32(c.S0 + 12u, 0u);
                c.A0 = ps.ReadU16(c.SP + 40u);
                c.V1 = ps.ReadU16(c.S0 + 44u);
                ps.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 6u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 + c.A0;
                ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
                ps.WriteU16(c.S0 + 44u, (ushort)c.V1);
                goto item_fall_check_collision;
            }
        }
        c.RA = 0x801BA244u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B7E28u);
    item_fall_check_collision:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 5568u;
        c.A1 = 2u;
        c.RA = 0x801BA254u;
        RDAI_CheckFieldCollision(c, m);
        goto item_update;

    // While bit 15 of +48 is set, the code diverts to item_flash, which writes 16 into the slot's
    // table entry, instead of counting down.
    item_wait:
        c.A0 = 1u;
        c.RA = 0x801BA264u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B8F78u);
        c.V0 = ps.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 & 32768u;
        if (c.V0 != 0u) {
            c.V1 = 16u;
            goto item_flash;
        }
        c.V1 = 16u;
        // When the byte countdown at +128 reaches zero, it is reloaded with 80 and the state
        // advances through item_next_state, which item_load_gfx also uses.
        c.V0 = ps.ReadU8(c.S0 + 128u);
        c.V0 = c.V0 - 1u;
        ps.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = c.V0 & 255u;
        if (c.V0 != 0u) {
            c.V1 = 80u;
            goto item_update;
        }
        c.V1 = 80u;
        c.V0 = ps.ReadU16(c.S0 + 44u);
        ps.WriteU8(c.S0 + 128u, (byte)c.V1);
    item_next_state:
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto item_update;

    // The s16 at +140 indexes the u16 slot table at 0x801D0000-32008, the same table item_alloc
    // scans.
    item_flash:
        c.V0 = (uint)(short)ps.ReadU16(c.S0 + 140u);
        c.V0 = c.V0 << 1;
        c.At = 0x801D0000u;
        c.At = c.At + c.V0;
        ps.WriteU16(c.At - 32008u, (ushort)c.V1);
        goto item_update;

    // Counts +128 down like state_flicker and destroys the entity at zero. Otherwise +50 of the
    // primitive alternates: 8 while bit 1 of the new count is set and 2 otherwise, so 79 and 78
    // give 8 while 77 and 76 give 2.
    item_blink:
        c.A0 = 1u;
        c.RA = 0x801BA2D0u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B8F78u);
        c.V0 = ps.ReadU8(c.S0 + 128u);
        c.A0 = c.V0 + 255u;
        c.V0 = c.A0;
        ps.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = c.V0 & 255u;
        if (c.V0 == 0u) {
            goto item_destroy;
        }
        c.V1 = ps.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A3 = c.V0 + c.V1;
        c.V0 = c.A0 & 2u;
        if (c.V0 == 0u) {
            c.V0 = 8u;
        } else {
            c.V0 = 8u;
            ps.WriteU16(c.A3 + 50u, (ushort)c.V0);
            goto item_update;
        }
        c.V0 = 2u;
        ps.WriteU16(c.A3 + 50u, (ushort)c.V0);
        goto item_update;

    // If the word at 0x80090000+29712 is nonzero, the word at +29716 is passed to the routine at
    // 0x80040000-14412, which glow_expand uses with a primitive index, and the flag word is then
    // cleared.
    item_collect:
        c.S1 = 0x80090000u;
        c.S1 = c.S1 + 29712u;
        c.V0 = ps.ReadU32(c.S1);
        if (c.V0 != 0u) {
            c.A0 = 0x80090000u;
            c.A0 = ps.ReadU32(c.A0 + 29716u);
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14412u);
            c.RA = 0x801BA36Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            ps.WriteU32(c.S1, 0u);
        }
        // The routine at 0x80040000-14372 is called with A0 = 1660.
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 14372u);
        c.A0 = 1660u;
        c.RA = 0x801BA384u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // The item index splits as in item_store_prim, with A1 = 0 for the 52-byte table or 2 for
        // the 32-byte one. The routine at 0x80040000-14260 gets that index and A1, and then the
        // first word of the chosen record goes to RDAI_BottomCornerText with A1 = 1.
        c.A0 = c.S2 & 65535u;
        c.V0 = (uint)(c.A0 < 169u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.A0 << 1;
        } else {
            c.V0 = c.A0 << 1;
            c.A1 = 0u;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = 0x80040000u;
            c.V1 = ps.ReadU32(c.V1 - 14288u);
            c.V0 = c.V0 << 2;
            goto item_show_name;
        }
        c.S2 = c.S2 - 169u;
        c.A0 = c.S2 & 65535u;
        c.A1 = 2u;
        c.V1 = 0x80040000u;
        c.V1 = ps.ReadU32(c.V1 - 14284u);
        c.V0 = c.A0 << 5;
    item_show_name:
        c.V0 = c.V0 + c.V1;
        c.V1 = 0x80040000u;
        c.V1 = ps.ReadU32(c.V1 - 14260u);
        c.S1 = ps.ReadU32(c.V0);
        c.RA = 0x801BA3E4u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 1u;
        c.RA = 0x801BA3F0u;
        RDAI_BottomCornerText(c, m);
    // Collection falls through into destruction, and destruction continues into item_update.
    item_destroy:
        c.A0 = c.S0;
        c.RA = 0x801BA3F8u;
        DestroyEntity_rdai(c, m);
    // From state 2 on, +124 is decremented toward 0, never below it, and passed with the entity to
    // the routine at 0x801B9DD4. For example, the 128 set in item_load_gfx reaches 0 after 128
    // calls.
    item_update:
        c.V0 = ps.ReadU16(c.S0 + 44u);
        c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = ps.ReadU16(c.S0 + 124u);
            if (c.V0 != 0u) {
                c.V0 = ps.ReadU16(c.S0 + 124u);
                c.V0 = c.V0 - 1u;
                ps.WriteU16(c.S0 + 124u, (ushort)c.V0);
            }
            c.A1 = ps.ReadU16(c.S0 + 124u);
            c.A0 = c.S0;
            c.RA = 0x801BA438u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B9DD4u);
        }
    // Restores RA and S0 to S5 from SP+64 through SP+88 and releases 96 bytes of stack.
    item_epilogue:
        c.RA = ps.ReadU32(c.SP + 88u);
        c.S5 = ps.ReadU32(c.SP + 84u);
        c.S4 = ps.ReadU32(c.SP + 80u);
        c.S3 = ps.ReadU32(c.SP + 76u);
        c.S2 = ps.ReadU32(c.SP + 72u);
        c.S1 = ps.ReadU32(c.SP + 68u);
        c.S0 = ps.ReadU32(c.SP + 64u);
        c.SP = c.SP + 96u;
    }
}
