/*
 * Updates one pickup entity, passed in A0 and kept in S0, each time it is called, using the
 * emulated register file in c and the memory m. The halfword at +0x2C is a step counter. Steps 0
 * to 7 pick a handler address from an eight-entry table, and the method jumps to the label with
 * the same address. Handlers share state in several places: entity fields such as the timer byte
 * at +0x80, the substep at +0x2E and the primitive index at +0x64; 52-byte records based at
 * 0x80086FEC; a bit array at 0x8003BF9C; and 32 halfword slots at 0x801B34F0. Each handler probes
 * collision, falls, counts down a timer, collects or destroys the entity, and moves the step on as
 * it finishes.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo3 {
  /// <summary>
  /// Each exit path restores saved registers and SP itself. The table-miss path at the dispatch
  /// block instead returns right after Dispatcher.Call.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void BO3_EntityPrizeDrop(CpuContext c, IMemory m) {
    // Both mem and m refer to the same memory object. Reads and writes go through mem, while
    // callees receive m.
    var mem = (PSMemory)m;
    uint b;
    // Reserves 0x58 bytes of stack for this call. The saved S0, S1 and RA live at +0x48, +0x4C and
    // +0x50. The buffer at SP+0x10 receives collision probe results, and the handlers read a
    // halfword from SP+0x28 inside it.
    c.SP += 0xFFFFFFA8u;
    mem.WriteU32(c.SP + 0x48u, c.S0);
    c.S0 = c.A0;
    mem.WriteU32(c.SP + 0x50u, c.RA);
    mem.WriteU32(c.SP + 0x4Cu, c.S1);
    // S1 keeps the low 15 bits of the field at +0x30 for the whole call. Bit 0x8000 is tested
    // separately in two fall handlers.
    c.V0 = mem.ReadU16(c.S0 + 0x30u);
    c.V1 = mem.ReadU16(c.S0 + 0x2Cu);
    // No animation is played at step 0. At any other step, the word at 0x801818C0 + S1*4 is passed
    // to BO3_AnimateEntity along with the entity. For example, S1 = 3 reads 0x801818CC.
    if (c.V1 == 0) {
        c.S1 = c.V0 & 0x00007FFFu;
    } else {
        c.S1 = c.V0 & 0x00007FFFu;
        c.V0 = c.S1 << 2;
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.A0 = mem.ReadU32(c.At + 0x18C0u);
        c.A1 = c.S0;
        c.RA = 0x801AB57Cu;
        BO3_AnimateEntity(c, m);
    }
    // Subtracting 2 before an unsigned compare against 3 selects only steps 2, 3 and 4. Steps 0
    // and 1 wrap to huge values and fail the test. In those three steps, a nonzero byte at +0x48
    // forces the step to 5.
    c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
    c.V0 = c.V0 - 0x2u;
    c.V0 = c.V0 < 0x3u ? 1u : 0u;
    if (c.V0 != 0) {
        c.V0 = mem.ReadU8(c.S0 + 0x48u);
        if (c.V0 == 0) {
        c.V0 = 0x5u;
        } else {
            c.V0 = 0x5u;
            mem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
        }
    }
    // The halfword at +0x16 is always cleared first. It is set to 0x815F only when three things
    // hold: byte +0x6D is at least 0x18, bit 1 of the word at 0x8003C8C4 is clear, and the field
    // at +0x30 is not 1.
    c.V0 = mem.ReadU8(c.S0 + 0x6Du);
    c.V0 = c.V0 < 0x18u ? 1u : 0u;
    if (c.V0 != 0) {
        mem.WriteU16(c.S0 + 0x16u, (ushort)(0x0 & 0xFFFFu));
    } else {
        mem.WriteU16(c.S0 + 0x16u, (ushort)(0x0 & 0xFFFFu));
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x373Cu);
        c.V0 = c.V0 & 0x2u;
        if (c.V0 != 0) {
        c.V0 = 0x1u;
        } else {
            c.V0 = 0x1u;
            c.V1 = mem.ReadU16(c.S0 + 0x30u);
            if (c.V1 == c.V0) {
                c.V0 = 0x815Fu;
            } else {
                c.V0 = 0x815Fu;
                mem.WriteU16(c.S0 + 0x16u, (ushort)(c.V0 & 0xFFFFu));
            }
        }
    }
    // Steps of 8 or more skip all handlers and go straight to L_Return.
    c.V1 = mem.ReadU16(c.S0 + 0x2Cu);
    c.V0 = c.V1 < 0x8u ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = c.V1 << 2;
    } else {
        c.V0 = c.V1 << 2;
        c.At = 0x801A0000u;
        c.At = c.At + c.V0;
        // The step value selects one of eight words from the table at 0x8019CB8C. For example,
        // step 2 reads 0x8019CB94. The word read is a code address, not an index.
        c.V0 = mem.ReadU32(c.At - 0x3474u);
        b = c.V0;
        // A binary search over the known handler addresses turns the table word into a goto.
        // Thirteen addresses are recognised here.
        if (b <= 0x801AB91Cu) {
            if (b <= 0x801AB750u) {
            if (b == 0x801AB614u) {
                goto L_801AB614;
            }
            if (b == 0x801AB6A8u) {
                goto L_801AB6A8;
            }
            if (b == 0x801AB750u) {
                goto L_801AB750;
            }
            } else {
            if (b == 0x801AB884u) {
                goto L_801AB884;
            }
            if (b == 0x801AB8E4u) {
                goto L_801AB8E4;
            }
            if (b == 0x801AB91Cu) {
                goto L_801AB91C;
            }
            }
        } else if (b <= 0x801AC028u) {
            if (b == 0x801AB9C4u) {
            goto L_801AB9C4;
            }
            if (b == 0x801ABFD0u) {
            goto L_801ABFD0;
            }
            if (b == 0x801AC028u) {
            goto L_801AC028;
            }
        } else if (b <= 0x801AC334u) {
            if (b == 0x801AC250u) {
            goto L_801AC250;
            }
            if (b == 0x801AC334u) {
            goto L_801AC334;
            }
        } else {
            if (b == 0x801AC3A0u) {
            goto L_801AC3A0;
            }
            if (b == 0x801AC410u) {
            goto L_801AC410;
            }
        }
        // An address not in the list is called through Dispatcher.Call. This path returns at once
        // without the register restore done at L_Return.
        Dispatcher.Call(c, m, c.V0);
        return;
        // Initial step. It initialises the entity from the descriptor at 0x80180540 and clears
        // byte +0x18. It then stores the halfword at 0x80097408 minus 0x14 into +0x24.
        L_801AB614:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x540u;
        c.RA = 0x801AB624u;
        BO3_InitializeEntity(c, m);
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU16(c.V0 + 0x7408u);
        mem.WriteU8(c.S0 + 0x18u, (byte)(0x0 & 0xFFu));
        c.V0 = c.V0 - 0x14u;
        mem.WriteU16(c.S0 + 0x24u, (ushort)(c.V0 & 0xFFFFu));
        // An S1 of 0x18 or more is out of range. It is reset to 0, both in the register and in
        // field +0x30.
        c.V0 = c.S1 < 0x18u ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = c.S1 - 0xEu;
        } else {
            c.V0 = c.S1 - 0xEu;
            mem.WriteU16(c.S0 + 0x30u, (ushort)(0x0 & 0xFFFFu));
            c.S1 = 0;
            c.V0 = c.S1 - 0xEu;
        }
        // The unsigned compare accepts S1 from 0xE to 0x16 only. In that range, S1 is compared
        // with the halfword at 0x8018185C + 2 * (word at 0x80097BFC). On a match, S1 and field
        // +0x30 both become 1.
        c.V0 = c.V0 < 0x9u ? 1u : 0u;
        if (c.V0 == 0) {
            c.A0 = c.S1 & 0x0000FFFFu;
        } else {
            c.A0 = c.S1 & 0x0000FFFFu;
            // A0 keeps the S1 value from before this block. S1 itself is set to 1 on both sides of
            // the compare, so only the match path also changes A0 to 1.
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU32(c.V0 + 0x7BFCu);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 0x185Cu);
            if (c.S1 != c.V0) {
                c.S1 = 1;
            } else {
                c.S1 = 1;
                mem.WriteU16(c.S0 + 0x30u, (ushort)(c.S1 & 0xFFFFu));
                c.A0 = c.S1 & 0x0000FFFFu;
            }
        }
        // Byte +0x46 is set to 4 only when A0 is 0 or 2. For example, an incoming S1 of 0x20
        // resets to 0, fails the range test, and ends with +0x46 = 4.
        if (c.A0 == 0) {
            c.V0 = 0x2u;
        } else {
            c.V0 = 0x2u;
            if (c.A0 != c.V0) {
            goto L_Return;
            }
        }
        c.V0 = 0x4u;
        mem.WriteU8(c.S0 + 0x46u, (byte)(c.V0 & 0xFFu));
        goto L_Return;
        // Calls the routine stored at 0x8003C7BC with A0 and A1 set to the sign-extended x (+0x2)
        // and y (+0x6), A2 pointing at the stack buffer and A3 = 0. The routine fills the buffer,
        // and its first word is tested afterwards.
        L_801AB6A8:
        c.A2 = c.SP + 0x10u;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x2u);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x6u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3844u);
        c.A3 = 0x0u;
        c.RA = 0x801AB6C8u;
        Dispatcher.Call(c, m, c.V0);
        // If any of the low three bits of the probe result are set, the entity is destroyed. The
        // code after the destroy still runs.
        c.V0 = mem.ReadU32(c.SP + 0x10u);
        c.V0 = c.V0 & 0x7u;
        if (c.V0 != 0) {
            c.A0 = c.S0;
            c.RA = 0x801AB6E4u;
            DestroyEntity_bo3(c, m);
        } else {
            // The step always advances here. A nonzero signed +0x94 then sets one bit in the byte
            // array at 0x8003BF9C. The bit number is value-1, so value 10 gives bit 9, which is
            // byte 1, mask 0x02.
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x94u);
            c.V0 = c.V0 + 0x1u;
            c.A2 = c.V1;
            if (c.V1 == 0) {
                mem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
            } else {
                mem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
                // The shift left by 16 and arithmetic shift right by 19 divides the low halfword
                // by 8 as a signed number to get the byte offset. The value masked by 7 chooses
                // the bit within that byte.
                c.A0 = c.A2 - 0x1u;
                c.A1 = c.A0 << 16;
                c.A1 = (uint)((int)c.A1 >> 19);
                c.A0 = c.A0 & 0x7u;
                c.V0 = 0x1u;
                c.At = 0x80040000u;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU8(c.At - 0x4064u);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V1 = c.V1 | c.V0;
                c.At = 0x80040000u;
                c.At = c.At + c.A1;
                mem.WriteU8(c.At - 0x4064u, (byte)(c.V1 & 0xFFu));
            }
        }
        // Only when S1 is 0 are the word 0xFFFF0000 and the halfword 0x800 stored at +0x84 and
        // +0x88.
        if (c.S1 != 0) {
            c.V0 = 0xFFFF0000u;
            goto L_Return;
        }
        c.V0 = 0xFFFF0000u;
        mem.WriteU32(c.S0 + 0x84u, c.V0);
        c.V0 = 0x800u;
        mem.WriteU16(c.S0 + 0x88u, (ushort)(c.V0 & 0xFFFFu));
        goto L_Return;
        // If the signed word at +0xC is negative, a probe is made 7 units above y. A hit in mask 5
        // clears that word before the main probe.
        L_801AB750:
        c.V0 = mem.ReadU32(c.S0 + 0xCu);
        if ((int)c.V0 >= 0) {
            c.A2 = c.SP + 0x10u;
        } else {
            c.A2 = c.SP + 0x10u;
            c.A3 = 0x0u;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x2u);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x6u);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3844u);
            c.A1 = c.A1 - 0x7u;
            c.RA = 0x801AB780u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10u);
            c.V0 = c.V0 & 0x5u;
            if (c.V0 != 0) {
                mem.WriteU32(c.S0 + 0xCu, (uint)(0x0 & 0xFFFFFFFFu));
            }
        }
        // After func_801A9ED0 runs, the probe 7 units below y decides whether the entity has
        // reached a surface this call.
        c.RA = 0x801AB7A0u;
        func_801A9ED0(c, m);
        c.A2 = c.SP + 0x10u;
        c.A3 = 0x0u;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x2u);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x6u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3844u);
        c.A1 = c.A1 + 0x7u;
        c.RA = 0x801AB7C4u;
        Dispatcher.Call(c, m, c.V0);
        // When S1 is nonzero, landing needs a probe hit and a positive word at +0xC. Landing
        // clears +0x8 and +0xC, adds the halfword from SP+0x28 to y, sets timer +0x80 to 0xF0 and
        // advances the step. Without a landing, BO3_FallEntity runs.
        if (c.S1 != 0) {
            c.V0 = mem.ReadU32(c.SP + 0x10u);
            c.V0 = c.V0 & 0x5u;
            if (c.V0 != 0) {
            c.V0 = mem.ReadU32(c.S0 + 0xCu);
            if ((int)c.V0 <= 0) {
                c.V0 = 0xF0u;
            } else {
                c.V0 = 0xF0u;
                mem.WriteU32(c.S0 + 0x8u, (uint)(0x0 & 0xFFFFFFFFu));
                mem.WriteU32(c.S0 + 0xCu, (uint)(0x0 & 0xFFFFFFFFu));
                c.A0 = mem.ReadU16(c.SP + 0x28u);
                c.V1 = mem.ReadU16(c.S0 + 0x2Cu);
                mem.WriteU8(c.S0 + 0x80u, (byte)(c.V0 & 0xFFu));
                c.V0 = mem.ReadU16(c.S0 + 0x6u);
                c.V1 = c.V1 + 0x1u;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 0x6u, (ushort)(c.V0 & 0xFFFFu));
                mem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V1 & 0xFFFFu));
                goto L_Landed;
            }
            }
            c.RA = 0x801AB824u;
            BO3_FallEntity(c, m);
            // Runs on both the landed and the falling path. It calls 0x801AAA78 with A0 =
            // 0x80181920 and A1 = 2.
            L_Landed:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1920u;
            c.A1 = 0x2u;
            c.RA = 0x801AB834u;
            Dispatcher.Call(c, m, 0x801AAA78u);
            goto L_Return;
        }
        // When S1 is 0, any hit in mask 5 lands the entity. This ignores the sign of +0xC. The
        // timer becomes 0x60, and y and the step are adjusted as in the other landing. Without a
        // hit, the call goes to BO3_PrizeDropFall.
        c.V0 = mem.ReadU32(c.SP + 0x10u);
        c.V0 = c.V0 & 0x5u;
        if (c.V0 == 0) {
            c.V0 = 0x60u;
        } else {
            c.V0 = 0x60u;
            c.A0 = mem.ReadU16(c.SP + 0x28u);
            c.V1 = mem.ReadU16(c.S0 + 0x2Cu);
            mem.WriteU8(c.S0 + 0x80u, (byte)(c.V0 & 0xFFu));
            c.V0 = mem.ReadU16(c.S0 + 0x6u);
            c.V1 = c.V1 + 0x1u;
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S0 + 0x6u, (ushort)(c.V0 & 0xFFFFu));
            mem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V1 & 0xFFFFu));
            goto L_Return;
        }
        // BO3_PrizeDropFall is used only on this S1 == 0 path. The S1 != 0 path uses
        // BO3_FallEntity.
        c.RA = 0x801AB87Cu;
        BO3_PrizeDropFall(c, m);
        goto L_Return;
        // BO3_PrizeDropFall2 receives the 16-bit S1 in A0. When bit 0x8000 of +0x30 is set, the
        // timer is left untouched and the entity stays in this step.
        L_801AB884:
        c.S1 = c.S1 & 0x0000FFFFu;
        c.A0 = c.S1;
        c.RA = 0x801AB890u;
        BO3_PrizeDropFall2(c, m);
        c.V0 = mem.ReadU16(c.S0 + 0x30u);
        c.V0 = c.V0 & 0x8000u;
        if (c.V0 != 0) {
            goto L_Return;
        }
        // Counts the byte timer at +0x80 down by one. The byte wraps from 0 to 0xFF, and the step
        // is left only when the stored byte reaches 0.
        c.V0 = mem.ReadU8(c.S0 + 0x80u);
        c.V0 = c.V0 - 0x1u;
        mem.WriteU8(c.S0 + 0x80u, (byte)(c.V0 & 0xFFu));
        c.V0 = c.V0 & 0xFFu;
        if (c.V0 != 0) {
            goto L_Return;
        }
        // On expiry the timer reloads with 0x50 if S1 is nonzero, otherwise with 0x40, and the
        // step advances by one.
        if (c.S1 != 0) {
            c.V0 = 0x50u;
        } else {
            c.V0 = 0x50u;
            c.V0 = 0x40u;
        }
        mem.WriteU8(c.S0 + 0x80u, (byte)(c.V0 & 0xFFu));
        c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
        c.V0 = c.V0 + 0x1u;
        mem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
        goto L_Return;
        // Same fall call as the previous handler. The timer decrement is done as +0xFF, so the low
        // byte matches value-1 and bit 1 of V1 matches bit 1 of the new count.
        L_801AB8E4:
        c.A0 = c.S1;
        c.RA = 0x801AB8ECu;
        BO3_PrizeDropFall2(c, m);
        c.V0 = mem.ReadU8(c.S0 + 0x80u);
        c.V1 = c.V0 + 0xFFu;
        c.V0 = c.V1;
        mem.WriteU8(c.S0 + 0x80u, (byte)(c.V0 & 0xFFu));
        c.V0 = c.V0 & 0xFFu;
        // When the timer reaches zero, the entity is destroyed.
        if (c.V0 == 0) {
            c.V0 = c.V1 & 0x2u;
            goto L_DestroySelf;
        }
        // While the count still runs, +0x56 is cleared only on counts whose bit 1 is set. For
        // example, a new count of 3 clears it, and a count of 4 does not.
        c.V0 = c.V1 & 0x2u;
        if (c.V0 == 0) {
            goto L_Return;
        }
        mem.WriteU16(c.S0 + 0x56u, (ushort)(0x0 & 0xFFFFu));
        goto L_Return;
        // Collection handler. The 16-bit S1 selects a routine by range. Values 0 and 1 go to
        // BO3_CollectHeart. Values 2 to 0xB go to BO3_CollectGold. 0xC goes to
        // BO3_CollectHeartVessel, and 0xD to func_801AB514. Values 0xE to 0x16 go to 0x801AB308,
        // and 0x17 to BO3_CollectLifeVessel.
        L_801AB91C:
        c.A0 = c.S1 & 0x0000FFFFu;
        c.V0 = c.A0 < 0x2u ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.A0 < 0xCu ? 1u : 0u;
        } else {
            c.V0 = c.A0 < 0xCu ? 1u : 0u;
            c.RA = 0x801AB934u;
            BO3_CollectHeart(c, m);
            goto L_Return;
        }
        if (c.V0 == 0) {
            c.V0 = 0xCu;
        } else {
            c.V0 = 0xCu;
            c.RA = 0x801AB94Cu;
            BO3_CollectGold(c, m);
            goto L_Return;
        }
        if (c.A0 != c.V0) {
            c.V0 = c.A0 < 0xEu ? 1u : 0u;
        } else {
            c.V0 = c.A0 < 0xEu ? 1u : 0u;
            c.RA = 0x801AB964u;
            BO3_CollectHeartVessel(c, m);
            goto L_Return;
        }
        if (c.V0 == 0) {
            c.V0 = c.A0 < 0x17u ? 1u : 0u;
        } else {
            c.V0 = c.A0 < 0x17u ? 1u : 0u;
            c.RA = 0x801AB97Cu;
            func_801AB514(c, m);
            goto L_Return;
        }
        if (c.V0 == 0) {
            c.V0 = 0x17u;
        } else {
            c.V0 = 0x17u;
            c.RA = 0x801AB994u;
            Dispatcher.Call(c, m, 0x801AB308u);
            goto L_Return;
        }
        // Any value above 0x17 falls through to L_DestroySelf instead of calling a collect
        // routine.
        if (c.A0 == c.V0) {
            c.RA = 0x801AB9ACu;
            BO3_CollectLifeVessel(c, m);
            goto L_Return;
        }
        // Shared with the timer expiry in the previous handler. Both destroy the entity held in
        // S0.
        L_DestroySelf:
        c.A0 = c.S0;
        c.RA = 0x801AB9BCu;
        DestroyEntity_bo3(c, m);
        goto L_Return;
        // The substep at +0x2E drives this handler. 0 allocates a primitive, 1 falls and updates
        // it, 2 grows and then fades it, and any other value returns at once.
        L_801AB9C4:
        c.V1 = mem.ReadU16(c.S0 + 0x2Eu);
        c.V0 = 0x1u;
        // Substep 1 skips the whole else block and continues at the fall code that follows it.
        if (c.V1 == c.V0) {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        } else {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.V0 = c.S1 - 0xEu;
                    goto L_Step0;
                }
                c.V0 = c.S1 - 0xEu;
                goto L_Return;
            }
            c.V0 = 0x2u;
            if (c.V1 != c.V0) {
                goto L_Return;
            }
            goto L_Step2;
            // Clears +0x56, then applies the same 0xE to 0x16 table match used at the initial
            // step. A match sets S1 and +0x30 to 1.
            L_Step0:
            c.V0 = c.V0 < 0x9u ? 1u : 0u;
            if (c.V0 == 0) {
                mem.WriteU16(c.S0 + 0x56u, (ushort)(0x0 & 0xFFFFu));
            } else {
                mem.WriteU16(c.S0 + 0x56u, (ushort)(0x0 & 0xFFFFu));
                c.V0 = 0x80090000u;
                c.V0 = mem.ReadU32(c.V0 + 0x7BFCu);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 0x185Cu);
                if (c.S1 != c.V0) {
                c.A0 = 0x4u;
                goto L_AllocPrim;
                }
                c.A0 = 0x4u;
                c.S1 = 0x1u;
                mem.WriteU16(c.S0 + 0x30u, (ushort)(c.S1 & 0xFFFFu));
            }
            c.A0 = 0x4u;
            // Asks the routine at 0x8003C7B8 for one record, passing A0 = 4 and A1 = 1. The result
            // is sign-extended from 16 bits, and -1 means nothing was allocated. In that case the
            // method returns and retries on the next call, because the substep stays at 0.
            L_AllocPrim:
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x1u;
            c.RA = 0x801ABA54u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto L_Return;
            }
            // Computes record index times 52 using only shifts and adds: ((i*2+i)*4+i)*4 = 52i.
            // For example, index 3 gives 0x80086FEC + 0x9C = 0x80087088.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A1 = c.V0 + c.V1;
            // The record index is kept at +0x64, and bit 0x800000 of the flags at +0x34 is set.
            // Later substeps and step handlers recompute the record address from +0x64.
            c.V0 = mem.ReadU32(c.S0 + 0x34u);
            c.V1 = 0x800000u;
            mem.WriteU32(c.S0 + 0x64u, (uint)(c.A0 & 0xFFFFFFFFu));
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 0x34u, (uint)(c.V0 & 0xFFFFFFFFu));
            // Fills the record. The four color triplets at +0x4, +0x10, +0x1C and +0x28 are set to
            // 0x80, and the byte pairs at +0xC, +0x18, +0x24 and +0x30 get 0 or 0x20. Fixed
            // halfwords 0x1A, 0x170 and 8 go to +0x1A, +0xE and +0x32.
            c.V0 = 0x1Au;
            mem.WriteU16(c.A1 + 0x1Au, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 0x170u;
            mem.WriteU16(c.A1 + 0xEu, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 0x20u;
            mem.WriteU8(c.A1 + 0x31u, (byte)(c.V0 & 0xFFu));
            mem.WriteU8(c.A1 + 0x25u, (byte)(c.V0 & 0xFFu));
            mem.WriteU8(c.A1 + 0x30u, (byte)(c.V0 & 0xFFu));
            mem.WriteU8(c.A1 + 0x18u, (byte)(c.V0 & 0xFFu));
            c.V0 = 0x80u;
            mem.WriteU8(c.A1 + 0x2Au, (byte)(c.V0 & 0xFFu));
            mem.WriteU8(c.A1 + 0x1Eu, (byte)(c.V0 & 0xFFu));
            mem.WriteU8(c.A1 + 0x12u, (byte)(c.V0 & 0xFFu));
            mem.WriteU8(c.A1 + 0x6u, (byte)(c.V0 & 0xFFu));
            mem.WriteU8(c.A1 + 0x29u, (byte)(c.V0 & 0xFFu));
            mem.WriteU8(c.A1 + 0x1Du, (byte)(c.V0 & 0xFFu));
            mem.WriteU8(c.A1 + 0x11u, (byte)(c.V0 & 0xFFu));
            mem.WriteU8(c.A1 + 0x5u, (byte)(c.V0 & 0xFFu));
            mem.WriteU8(c.A1 + 0x28u, (byte)(c.V0 & 0xFFu));
            mem.WriteU8(c.A1 + 0x1Cu, (byte)(c.V0 & 0xFFu));
            mem.WriteU8(c.A1 + 0x10u, (byte)(c.V0 & 0xFFu));
            mem.WriteU8(c.A1 + 0x4u, (byte)(c.V0 & 0xFFu));
            c.V0 = 0x8u;
            mem.WriteU8(c.A1 + 0x19u, (byte)(0x0 & 0xFFu));
            mem.WriteU8(c.A1 + 0xDu, (byte)(0x0 & 0xFFu));
            mem.WriteU8(c.A1 + 0x24u, (byte)(0x0 & 0xFFu));
            mem.WriteU8(c.A1 + 0xCu, (byte)(0x0 & 0xFFu));
            mem.WriteU16(c.A1 + 0x32u, (ushort)(c.V0 & 0xFFFFu));
            // The record's +0x26 is the entity's +0x24 plus one. Advancing the substep sends the
            // next call to the fall code.
            c.V0 = mem.ReadU16(c.S0 + 0x24u);
            c.V0 = c.V0 + 0x1u;
            mem.WriteU16(c.A1 + 0x26u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = mem.ReadU16(c.S0 + 0x2Eu);
            c.V0 = c.V0 + 0x1u;
            mem.WriteU16(c.S0 + 0x2Eu, (ushort)(c.V0 & 0xFFFFu));
            goto L_Return;
        }
        // Same fall-and-land logic as the S1 != 0 path of step 2. Here a landing advances the
        // substep instead of the step, and the timer byte is not set.
        c.RA = 0x801ABB34u;
        func_801A9ED0(c, m);
        c.A2 = c.SP + 0x10u;
        c.A3 = 0x0u;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x2u);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x6u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3844u);
        c.A1 = c.A1 + 0x7u;
        c.RA = 0x801ABB58u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x10u);
        c.V0 = c.V0 & 0x5u;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU32(c.S0 + 0xCu);
            if ((int)c.V0 > 0) {
            c.V0 = mem.ReadU16(c.S0 + 0x6u);
            c.V1 = mem.ReadU16(c.S0 + 0x2Eu);
            mem.WriteU32(c.S0 + 0x8u, (uint)(0x0 & 0xFFFFFFFFu));
            mem.WriteU32(c.S0 + 0xCu, (uint)(0x0 & 0xFFFFFFFFu));
            c.A0 = mem.ReadU16(c.SP + 0x28u);
            c.V1 = c.V1 + 0x1u;
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S0 + 0x6u, (ushort)(c.V0 & 0xFFFFu));
            mem.WriteU16(c.S0 + 0x2Eu, (ushort)(c.V1 & 0xFFFFu));
            goto L_Step1Landed;
            }
        }
        c.RA = 0x801ABBACu;
        BO3_FallEntity(c, m);
        L_Step1Landed:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x1920u;
        c.A1 = 0x2u;
        c.RA = 0x801ABBBCu;
        Dispatcher.Call(c, m, 0x801AAA78u);
        // Clears +0x56. While the signed counter at +0x8A is nonzero, it is decremented and the
        // method returns.
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x8Au);
        mem.WriteU16(c.S0 + 0x56u, (ushort)(0x0 & 0xFFFFu));
        if (c.V0 == 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = c.V1 - 0x1u;
            mem.WriteU16(c.S0 + 0x8Au, (ushort)(c.V0 & 0xFFFFu));
            goto L_Return;
        }
        // Once the counter is zero, the record's four points are placed at x±1 and y±1 around the
        // entity, and +0x32 is set to 0x37.
        c.V1 = mem.ReadU32(c.S0 + 0x64u);
        c.A0 = 0x80080000u;
        c.A0 = c.A0 + 0x6FECu;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = mem.ReadU16(c.S0 + 0x2u);
        c.A1 = c.V0 + c.A0;
        c.V1 = c.V1 - 0x1u;
        mem.WriteU16(c.A1 + 0x20u, (ushort)(c.V1 & 0xFFFFu));
        mem.WriteU16(c.A1 + 0x8u, (ushort)(c.V1 & 0xFFFFu));
        c.V0 = mem.ReadU16(c.S0 + 0x2u);
        c.V0 = c.V0 + 0x1u;
        mem.WriteU16(c.A1 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
        mem.WriteU16(c.A1 + 0x14u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = mem.ReadU16(c.S0 + 0x6u);
        c.V0 = c.V0 - 0x1u;
        mem.WriteU16(c.A1 + 0x16u, (ushort)(c.V0 & 0xFFFFu));
        mem.WriteU16(c.A1 + 0xAu, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = mem.ReadU16(c.S0 + 0x6u);
        c.V1 = 0x37u;
        mem.WriteU16(c.A1 + 0x32u, (ushort)(c.V1 & 0xFFFFu));
        c.V0 = c.V0 + 0x1u;
        mem.WriteU16(c.A1 + 0x2Eu, (ushort)(c.V0 & 0xFFFFu));
        mem.WriteU16(c.A1 + 0x22u, (ushort)(c.V0 & 0xFFFFu));
        goto L_Return;
        // Substep 2. It runs the fall routine with S1, then increments the counter at +0x8A and
        // uses it as the half-size of the box.
        L_Step2:
        c.A0 = c.S1;
        c.RA = 0x801ABC58u;
        BO3_PrizeDropFall2(c, m);
        c.V1 = mem.ReadU32(c.S0 + 0x64u);
        c.A0 = mem.ReadU16(c.S0 + 0x8Au);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.A1 = c.V0 + c.V1;
        // Counter values up to 16 are used directly as the half-size. This path also clears +0x56.
        c.A0 = c.A0 + 0x1u;
        c.V1 = c.A0;
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 17 ? 1u : 0u;
        if (c.V0 == 0) {
            mem.WriteU16(c.S0 + 0x8Au, (ushort)(c.V1 & 0xFFFFu));
        } else {
            mem.WriteU16(c.S0 + 0x8Au, (ushort)(c.V1 & 0xFFFFu));
            c.A2 = c.V1;
            mem.WriteU16(c.S0 + 0x56u, (ushort)(0x0 & 0xFFFFu));
            goto L_Step2Quad;
        }
        // Above 16, the half-size is 0x20 minus the counter, and each color channel of the last
        // point drops by 8, then is copied to all four points. For example, counter 20 gives
        // half-size 12.
        c.V1 = 0x20u;
        c.A2 = c.V1 - c.A0;
        c.V0 = mem.ReadU8(c.A1 + 0x28u);
        c.V1 = mem.ReadU8(c.A1 + 0x29u);
        c.A0 = mem.ReadU8(c.A1 + 0x2Au);
        c.V0 = c.V0 - 0x8u;
        c.V1 = c.V1 - 0x8u;
        c.A0 = c.A0 - 0x8u;
        mem.WriteU8(c.A1 + 0x28u, (byte)(c.V0 & 0xFFu));
        mem.WriteU8(c.A1 + 0x1Cu, (byte)(c.V0 & 0xFFu));
        mem.WriteU8(c.A1 + 0x10u, (byte)(c.V0 & 0xFFu));
        mem.WriteU8(c.A1 + 0x4u, (byte)(c.V0 & 0xFFu));
        mem.WriteU8(c.A1 + 0x29u, (byte)(c.V1 & 0xFFu));
        mem.WriteU8(c.A1 + 0x1Du, (byte)(c.V1 & 0xFFu));
        mem.WriteU8(c.A1 + 0x11u, (byte)(c.V1 & 0xFFu));
        mem.WriteU8(c.A1 + 0x5u, (byte)(c.V1 & 0xFFu));
        mem.WriteU8(c.A1 + 0x2Au, (byte)(c.A0 & 0xFFu));
        mem.WriteU8(c.A1 + 0x1Eu, (byte)(c.A0 & 0xFFu));
        mem.WriteU8(c.A1 + 0x12u, (byte)(c.A0 & 0xFFu));
        mem.WriteU8(c.A1 + 0x6u, (byte)(c.A0 & 0xFFu));
        // Writes the four points at x±A2 and y±A2, in the same order as the one-unit box in
        // substep 1.
        L_Step2Quad:
        c.V0 = mem.ReadU16(c.S0 + 0x2u);
        c.V0 = c.V0 - c.A2;
        mem.WriteU16(c.A1 + 0x20u, (ushort)(c.V0 & 0xFFFFu));
        mem.WriteU16(c.A1 + 0x8u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = mem.ReadU16(c.S0 + 0x2u);
        c.V0 = c.A2 + c.V0;
        mem.WriteU16(c.A1 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
        mem.WriteU16(c.A1 + 0x14u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = mem.ReadU16(c.S0 + 0x6u);
        c.V0 = c.V0 - c.A2;
        mem.WriteU16(c.A1 + 0x16u, (ushort)(c.V0 & 0xFFFFu));
        mem.WriteU16(c.A1 + 0xAu, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = mem.ReadU16(c.S0 + 0x6u);
        c.V0 = c.A2 + c.V0;
        mem.WriteU16(c.A1 + 0x2Eu, (ushort)(c.V0 & 0xFFFFu));
        mem.WriteU16(c.A1 + 0x22u, (ushort)(c.V0 & 0xFFFFu));
        // When the counter reaches 0x20 and the box has shrunk to zero, the record is passed to
        // the routine at 0x8003C7B4. The timer becomes 0xD0, the step becomes 3 and the substep is
        // reset. Bit 0x800000 is then cleared from +0x34 using the mask 0xFF7FFFFF.
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x8Au);
        c.V0 = 0x20u;
        if (c.V1 == c.V0) {
            c.A0 = mem.ReadU32(c.S0 + 0x64u);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x384Cu);
            c.RA = 0x801ABD70u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0xFF7F0000u;
            c.A0 = c.A0 | 0xFFFFu;
            c.V1 = mem.ReadU32(c.S0 + 0x34u);
            c.V0 = 0xD0u;
            mem.WriteU8(c.S0 + 0x80u, (byte)(c.V0 & 0xFFu));
            c.V0 = 0x3u;
            mem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
            mem.WriteU16(c.S0 + 0x2Eu, (ushort)(0x0 & 0xFFFFu));
            c.V1 = c.V1 & c.A0;
            mem.WriteU32(c.S0 + 0x34u, (uint)(c.V1 & 0xFFFFFFFFu));
        }
    }
    // Common exit for the handlers above. It reloads the three registers saved at entry and
    // releases the 88-byte frame.
    L_Return:
    c.RA = mem.ReadU32(c.SP + 0x50u);
    c.S1 = mem.ReadU32(c.SP + 0x4Cu);
    c.S0 = mem.ReadU32(c.SP + 0x48u);
    c.SP = c.SP + 88;
    return;
    // A nonzero word at 0x8003C9A0 reconfigures the entity. It stores 0x801AB53C at +0x28, clears
    // +0x30, sets +0x26 to 3, calls func_801AA75C, and then runs this same method again on the
    // entity.
    L_801ABFD0:
    c.V0 = 0x80040000u;
    c.V0 = mem.ReadU32(c.V0 - 0x3660u);
    if (c.V0 == 0) {
        c.A0 = 0x0u;
    } else {
        c.A0 = 0x0u;
        c.V0 = 0x801B0000u;
        c.V0 = c.V0 - 0x4AC4u;
        mem.WriteU32(c.S0 + 0x28u, (uint)(c.V0 & 0xFFFFFFFFu));
        c.V0 = 0x3u;
        mem.WriteU16(c.S0 + 0x30u, (ushort)(0x0 & 0xFFFFu));
        mem.WriteU16(c.S0 + 0x26u, (ushort)(c.V0 & 0xFFFFu));
        c.RA = 0x801AC000u;
        func_801AA75C(c, m);
        c.A0 = c.S0;
        c.RA = 0x801AC008u;
        BO3_EntityPrizeDrop(c, m);
        goto L_RestoreRegs;
    }
    // Otherwise the entity is initialised from the same descriptor as the initial step. The blink
    // counter at +0x7C is cleared, and the call ends through L_Blink.
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 0x540u;
    c.RA = 0x801AC020u;
    BO3_InitializeEntity(c, m);
    mem.WriteU16(c.S0 + 0x7Cu, (ushort)(0x0 & 0xFFFFu));
    goto L_Blink;
    // Probes at the entity position. Any hit in the low three bits destroys it with S1 = 0.
    L_801AC028:
    c.A2 = c.SP + 0x10u;
    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x2u);
    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x6u);
    c.V0 = 0x80040000u;
    c.V0 = mem.ReadU32(c.V0 - 0x3844u);
    c.A3 = 0x0u;
    c.RA = 0x801AC048u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = mem.ReadU32(c.SP + 0x10u);
    c.V0 = c.V0 & 0x7u;
    if (c.V0 != 0) {
        c.S1 = 0x0u;
        goto L_Destroy;
    }
    // Scans the 32 halfword slots at 0x801B34F0 for the first zero, polling interrupts on each
    // pass. S1 stops at the free index, or at 32 when every slot is taken.
    c.S1 = 0x0u;
    c.S5 = 0x801B0000u;
    c.S5 = c.S5 + 0x34F0u;
    c.V0 = c.S1 << 16;
    while (true) {
        Interrupts.Poll(c, m);
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V0 = c.V0 + c.S5;
        c.V0 = mem.ReadU16(c.V0 + 0x0u);
        if (c.V0 == 0) {
            c.V0 = c.S1 + 0x1u;
            goto L_SlotFound;
        }
        c.V0 = c.S1 + 0x1u;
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
    L_SlotFound:
    c.V0 = c.S1 << 16;
    c.S4 = (uint)((int)c.V0 >> 16);
    // With a free slot, the same +0x94 bit-setting used in step 1 runs, and then a record is
    // requested as in substep 0.
    c.V0 = (int)c.S4 < 32 ? 1u : 0u;
    if (c.V0 != 0) {
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x94u);
        if (c.V0 == 0) {
            c.A0 = c.V0;
        } else {
            c.A0 = c.V0;
            c.A0 = c.A0 - 0x1u;
            c.A1 = c.A0 << 16;
            c.A1 = (uint)((int)c.A1 >> 19);
            c.A0 = c.A0 & 0x7u;
            c.V0 = 0x1u;
            c.At = 0x80040000u;
            c.At = c.At + c.A1;
            c.V1 = mem.ReadU8(c.At - 0x4064u);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V1 = c.V1 | c.V0;
            c.At = 0x80040000u;
            c.At = c.At + c.A1;
            mem.WriteU8(c.At - 0x4064u, (byte)(c.V1 & 0xFFu));
        }
        c.A0 = 0x4u;
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3848u);
        c.A1 = 0x1u;
        c.RA = 0x801AC108u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        // A successful allocation continues at L_SetupPrim. Having no free slot, or a result of
        // -1, both destroy the entity.
        if (c.S3 != c.V0) {
        c.V1 = 0x800000u;
        goto L_SetupPrim;
        }
        c.V1 = 0x800000u;
    }
    c.A0 = c.S0;
    c.RA = 0x801AC124u;
    DestroyEntity_bo3(c, m);
    goto L_RestoreRegs;
    // Stores the record index and sets flag 0x800000, as in substep 0. The chosen slot is marked
    // busy with 0x1E0, and the slot index is kept at +0x8C for later handlers.
    L_SetupPrim:
    c.V0 = mem.ReadU32(c.S0 + 0x34u);
    mem.WriteU32(c.S0 + 0x64u, (uint)(c.S3 & 0xFFFFFFFFu));
    c.V0 = c.V0 | c.V1;
    mem.WriteU32(c.S0 + 0x34u, (uint)(c.V0 & 0xFFFFFFFFu));
    c.V0 = c.S4 << 1;
    c.V0 = c.V0 + c.S5;
    c.V1 = 0x1E0u;
    mem.WriteU16(c.V0 + 0x0u, (ushort)(c.V1 & 0xFFFFu));
    // S2 is not assigned anywhere before this point in the method, so the value comes from the
    // register state on entry. Below 0xA9, it indexes 52-byte entries from the pointer at
    // 0x8003C830 and reads halfwords +0x2C and +0x2E.
    c.V1 = c.S2 & 0x0000FFFFu;
    c.V0 = c.V1 < 0xA9u ? 1u : 0u;
    if (c.V0 == 0) {
        mem.WriteU16(c.S0 + 0x8Cu, (ushort)(c.S1 & 0xFFFFu));
    } else {
        mem.WriteU16(c.S0 + 0x8Cu, (ushort)(c.S1 & 0xFFFFu));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32(c.V1 - 0x37D0u);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.A0 = mem.ReadU16(c.V0 + 0x2Cu);
        c.A1 = mem.ReadU16(c.V0 + 0x2Eu);
        goto L_LoadIcon;
    }
    // From 0xA9 upward, S2-0xA9 indexes 32-byte entries from the pointer at 0x8003C834 and reads
    // halfwords +0x18 and +0x1A. For example, S2 = 0xAB reads entry 2 at offset 0x40.
    c.S2 = c.S2 - 0xA9u;
    c.V0 = c.S2 & 0x0000FFFFu;
    c.V1 = 0x80040000u;
    c.V1 = mem.ReadU32(c.V1 - 0x37CCu);
    c.V0 = c.V0 << 5;
    c.V0 = c.V0 + c.V1;
    c.A0 = mem.ReadU16(c.V0 + 0x18u);
    c.A1 = mem.ReadU16(c.V0 + 0x1Au);
    // Calls the routine at 0x8003C82C with the two halfwords in A0 and A1 and the slot index in
    // A2.
    L_LoadIcon:
    c.V0 = 0x80040000u;
    c.V0 = mem.ReadU32(c.V0 - 0x37D4u);
    c.A2 = c.S4;
    c.RA = 0x801AC1C0u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.S3 << 1;
    c.V0 = c.V0 + c.S3;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.S3;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80080000u;
    c.V1 = c.V1 + 0x6FECu;
    c.A3 = c.V0 + c.V1;
    c.V1 = c.S1;
    // Derives record coordinates from the slot. The low three bits pick a column of width 0x10,
    // and bits 3 and 4 pick a row offset. Slot 13, for example, gives 0x51 and 0x5F across and
    // 0x91 and 0x9F down, and +0xE = 0x1DD.
    c.A0 = c.V1 & 0x7u;
    c.A0 = c.A0 << 4;
    c.A1 = c.A0 | 0x1u;
    c.A0 = c.A0 | 0xFu;
    c.V1 = c.V1 & 0x18u;
    c.V1 = c.V1 << 1;
    c.A2 = c.V1 | 0x81u;
    c.V1 = c.V1 | 0x8Fu;
    c.V0 = 0x1Au;
    mem.WriteU16(c.A3 + 0x1Au, (ushort)(c.V0 & 0xFFFFu));
    c.V0 = c.S1 + 0x1D0u;
    mem.WriteU8(c.A3 + 0x31u, (byte)(c.V1 & 0xFFu));
    mem.WriteU8(c.A3 + 0x25u, (byte)(c.V1 & 0xFFu));
    c.V1 = 0x80u;
    mem.WriteU16(c.A3 + 0xEu, (ushort)(c.V0 & 0xFFFFu));
    c.V0 = 0x6u;
    mem.WriteU8(c.A3 + 0x24u, (byte)(c.A1 & 0xFFu));
    mem.WriteU8(c.A3 + 0xCu, (byte)(c.A1 & 0xFFu));
    mem.WriteU8(c.A3 + 0x30u, (byte)(c.A0 & 0xFFu));
    mem.WriteU8(c.A3 + 0x18u, (byte)(c.A0 & 0xFFu));
    mem.WriteU8(c.A3 + 0x19u, (byte)(c.A2 & 0xFFu));
    mem.WriteU8(c.A3 + 0xDu, (byte)(c.A2 & 0xFFu));
    mem.WriteU16(c.A3 + 0x26u, (ushort)(c.V1 & 0xFFFFu));
    mem.WriteU16(c.A3 + 0x32u, (ushort)(c.V0 & 0xFFFFu));
    // V0 is loaded with the step for L_AdvanceStep. The blink counter +0x7C starts at 0x80.
    c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
    mem.WriteU16(c.S0 + 0x7Cu, (ushort)(c.V1 & 0xFFFFu));
    goto L_AdvanceStep;
    // Same two-probe fall logic as the S1 != 0 path of step 2, but it always continues to L_Blink.
    // A landing sets the timer to 0xF0 and advances the step.
    L_801AC250:
    c.V0 = mem.ReadU32(c.S0 + 0xCu);
    if ((int)c.V0 >= 0) {
        c.A2 = c.SP + 0x10u;
    } else {
        c.A2 = c.SP + 0x10u;
        c.A3 = 0x0u;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x2u);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x6u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3844u);
        c.A1 = c.A1 - 0x7u;
        c.RA = 0x801AC280u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x10u);
        c.V0 = c.V0 & 0x5u;
        if (c.V0 != 0) {
        mem.WriteU32(c.S0 + 0xCu, (uint)(0x0 & 0xFFFFFFFFu));
        }
    }
    c.RA = 0x801AC2A0u;
    func_801A9ED0(c, m);
    c.A2 = c.SP + 0x10u;
    c.A3 = 0x0u;
    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x2u);
    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x6u);
    c.V0 = 0x80040000u;
    c.V0 = mem.ReadU32(c.V0 - 0x3844u);
    c.A1 = c.A1 + 0x7u;
    c.RA = 0x801AC2C4u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = mem.ReadU32(c.SP + 0x10u);
    c.V0 = c.V0 & 0x5u;
    if (c.V0 != 0) {
        c.V0 = mem.ReadU32(c.S0 + 0xCu);
        if ((int)c.V0 <= 0) {
            c.V0 = 0xF0u;
        } else {
            c.V0 = 0xF0u;
            mem.WriteU32(c.S0 + 0x8u, (uint)(0x0 & 0xFFFFFFFFu));
            mem.WriteU32(c.S0 + 0xCu, (uint)(0x0 & 0xFFFFFFFFu));
            c.A0 = mem.ReadU16(c.SP + 0x28u);
            c.V1 = mem.ReadU16(c.S0 + 0x2Cu);
            mem.WriteU8(c.S0 + 0x80u, (byte)(c.V0 & 0xFFu));
            c.V0 = mem.ReadU16(c.S0 + 0x6u);
            c.V1 = c.V1 + 0x1u;
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S0 + 0x6u, (ushort)(c.V0 & 0xFFFFu));
            mem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V1 & 0xFFFFu));
            goto L_FallSettled;
        }
    }
    c.RA = 0x801AC31Cu;
    BO3_FallEntity(c, m);
    L_FallSettled:
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 0x1920u;
    c.A1 = 0x2u;
    c.RA = 0x801AC32Cu;
    Dispatcher.Call(c, m, 0x801AAA78u);
    goto L_Blink;
    // Runs the fall routine with A0 = 1. While bit 0x8000 of +0x30 is set, the timer is paused,
    // and the entity's slot entry is set to 0x10 on every call.
    L_801AC334:
    c.A0 = 0x1u;
    c.RA = 0x801AC33Cu;
    BO3_PrizeDropFall2(c, m);
    c.V0 = mem.ReadU16(c.S0 + 0x30u);
    c.V0 = c.V0 & 0x8000u;
    if (c.V0 != 0) {
        c.V1 = 0x10u;
        goto L_SetSlotTimer;
    }
    c.V1 = 0x10u;
    // Otherwise the timer counts down. At zero it reloads with 0x50 and the step advances.
    c.V0 = mem.ReadU8(c.S0 + 0x80u);
    c.V0 = c.V0 - 0x1u;
    mem.WriteU8(c.S0 + 0x80u, (byte)(c.V0 & 0xFFu));
    c.V0 = c.V0 & 0xFFu;
    if (c.V0 != 0) {
        c.V1 = 0x50u;
        goto L_Blink;
    }
    c.V1 = 0x50u;
    c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
    mem.WriteU8(c.S0 + 0x80u, (byte)(c.V1 & 0xFFu));
    // Reached with V0 holding the current step, either from the expired timer above or from
    // L_SetupPrim.
    L_AdvanceStep:
    c.V0 = c.V0 + 0x1u;
    mem.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
    goto L_Blink;
    L_SetSlotTimer:
    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x8Cu);
    c.V0 = c.V0 << 1;
    c.At = 0x801B0000u;
    c.At = c.At + c.V0;
    mem.WriteU16(c.At + 0x34F0u, (ushort)(c.V1 & 0xFFFFu));
    goto L_Blink;
    // Final countdown. Reaching zero destroys the entity. Otherwise the record's +0x32 alternates
    // by bit 1 of the new count, 8 when the bit is set and 2 when clear; a count of 6 gives 8, for
    // example.
    L_801AC3A0:
    c.A0 = 0x1u;
    c.RA = 0x801AC3A8u;
    BO3_PrizeDropFall2(c, m);
    c.V0 = mem.ReadU8(c.S0 + 0x80u);
    c.A0 = c.V0 + 0xFFu;
    c.V0 = c.A0;
    mem.WriteU8(c.S0 + 0x80u, (byte)(c.V0 & 0xFFu));
    c.V0 = c.V0 & 0xFFu;
    if (c.V0 == 0) {
        goto L_Destroy;
    }
    c.V1 = mem.ReadU32(c.S0 + 0x64u);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80080000u;
    c.V1 = c.V1 + 0x6FECu;
    c.A3 = c.V0 + c.V1;
    c.V0 = c.A0 & 0x2u;
    if (c.V0 == 0) {
        c.V0 = 0x8u;
    } else {
        c.V0 = 0x8u;
        mem.WriteU16(c.A3 + 0x32u, (ushort)(c.V0 & 0xFFFFu));
        goto L_Blink;
    }
    c.V0 = 0x2u;
    mem.WriteU16(c.A3 + 0x32u, (ushort)(c.V0 & 0xFFFFu));
    goto L_Blink;
    // Pickup handler. A nonzero word at 0x80097410 first causes the word at 0x80097414 to be
    // passed to the routine at 0x8003C7B4, and then 0x80097410 is cleared. After that, the routine
    // at 0x8003C7DC is called with 0x67C.
    L_801AC410:
    c.S1 = 0x80090000u;
    c.S1 = c.S1 + 0x7410u;
    c.V0 = mem.ReadU32(c.S1 + 0x0u);
    if (c.V0 != 0) {
        c.A0 = 0x80090000u;
        c.A0 = mem.ReadU32(c.A0 + 0x7414u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x384Cu);
        c.RA = 0x801AC444u;
        Dispatcher.Call(c, m, c.V0);
        mem.WriteU32(c.S1 + 0x0u, (uint)(0x0 & 0xFFFFFFFFu));
    }
    c.V0 = 0x80040000u;
    c.V0 = mem.ReadU32(c.V0 - 0x3824u);
    c.A0 = 0x67Cu;
    c.RA = 0x801AC45Cu;
    Dispatcher.Call(c, m, c.V0);
    // S2 chooses between the same two tables as L_SetupPrim. A1 is 0 for the 52-byte table and 2
    // for the 32-byte one, and A0 carries the index.
    c.A0 = c.S2 & 0x0000FFFFu;
    c.V0 = c.A0 < 0xA9u ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = c.A0 << 1;
    } else {
        c.V0 = c.A0 << 1;
        c.A1 = 0x0u;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32(c.V1 - 0x37D0u);
        c.V0 = c.V0 << 2;
        goto L_ShowName;
    }
    c.S2 = c.S2 - 0xA9u;
    c.A0 = c.S2 & 0x0000FFFFu;
    c.A1 = 0x2u;
    c.V1 = 0x80040000u;
    c.V1 = mem.ReadU32(c.V1 - 0x37CCu);
    c.V0 = c.A0 << 5;
    // The first word of the selected entry is saved in S1 before the call to 0x8003C84C. It is
    // then passed with A1 = 1 to BO3_BottomCornerText.
    L_ShowName:
    c.V0 = c.V0 + c.V1;
    c.V1 = 0x80040000u;
    c.V1 = mem.ReadU32(c.V1 - 0x37B4u);
    c.S1 = mem.ReadU32(c.V0 + 0x0u);
    c.RA = 0x801AC4BCu;
    Dispatcher.Call(c, m, c.V1);
    c.A0 = c.S1;
    c.A1 = 0x1u;
    c.RA = 0x801AC4C8u;
    BO3_BottomCornerText(c, m);
    // Destroys the entity, then still runs the blink update below on the same pointer.
    L_Destroy:
    c.A0 = c.S0;
    c.RA = 0x801AC4D0u;
    DestroyEntity_bo3(c, m);
    // From step 2 onward, the counter at +0x7C is decremented if nonzero and passed with the
    // entity to BO3_BlinkItem. Steps 0 and 1 skip this.
    L_Blink:
    c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
    c.V0 = c.V0 < 0x2u ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = mem.ReadU16(c.S0 + 0x7Cu);
        if (c.V0 != 0) {
            c.V0 = mem.ReadU16(c.S0 + 0x7Cu);
            c.V0 = c.V0 - 0x1u;
            mem.WriteU16(c.S0 + 0x7Cu, (ushort)(c.V0 & 0xFFFFu));
        }
        c.A1 = mem.ReadU16(c.S0 + 0x7Cu);
        c.A0 = c.S0;
        c.RA = 0x801AC510u;
        BO3_BlinkItem(c, m);
    }
    // Exit for the handlers after L_Return. It reloads RA and S0 through S5 from SP+0x40 to
    // SP+0x58 and adds 96 to SP.
    L_RestoreRegs:
    c.RA = mem.ReadU32(c.SP + 0x58u);
    c.S5 = mem.ReadU32(c.SP + 0x54u);
    c.S4 = mem.ReadU32(c.SP + 0x50u);
    c.S3 = mem.ReadU32(c.SP + 0x4Cu);
    c.S2 = mem.ReadU32(c.SP + 0x48u);
    c.S1 = mem.ReadU32(c.SP + 0x44u);
    c.S0 = mem.ReadU32(c.SP + 0x40u);
    c.SP = c.SP + 96;
    return;
  }
}
