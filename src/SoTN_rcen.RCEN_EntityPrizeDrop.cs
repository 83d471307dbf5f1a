/*
 * Runs one frame of a dropped pickup entity whose address arrives in A0 and stays in S0
 * throughout. The word at +44 is a step number; steps below 8 select a handler by looking up a
 * code address in a table and matching it against the known entry addresses. Handlers share S0,
 * the low 15 bits of the word at +48 held in S1, the countdown byte at +128, and a scratch buffer
 * at SP+16 filled by ground probes. Prize handlers pick their effect from S1. Equipment handlers
 * also reserve one of 32 16-bit slots and a 52-byte record, keep the slot at +140 and the record
 * index at +100, and leave through RestoreEquipDropFrame.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;


public static partial class SoTN_rcen
{
    /// <summary>
    /// Entry point for one frame of the entity. It reserves 0x58 bytes of stack and saves S0, S1
    /// and RA at SP+72, +80 and +76. Those three are read back at the end only when no equipment
    /// case was taken, because the equipment cases return early.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_EntityPrizeDrop(CpuContext c, IMemory m) {
        PSMemory mem = m as PSMemory;
        c.SP -= 0x58u;
        mem.WriteU32(c.SP + 72u, c.S0);
        // S0 keeps the entity address for every handler below, so A0 can be reused for call
        // arguments.
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 80u, c.RA);
        mem.WriteU32(c.SP + 76u, c.S1);
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        // S1 is bit-cleared to 15 bits. Bit 15 of the same word is tested separately by the wait
        // handlers, so it must not reach the kind checks.
        c.S1 = c.V0 & 32767u;
        // Animation only runs once the step is nonzero. Its first argument is a pointer taken from
        // a 4-byte table indexed by kind, and the entity is the second argument.
        if (c.V1 != 0u) {
            c.V0 = c.S1 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU32(c.At + 4692u);
            c.A1 = c.S0;
            c.RA = 2149208804u;
            RCEN_AnimateEntity(c,m);
        }
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 -= 2u;
        // Unsigned wrap makes this a single range test for steps 2 to 4. Step 3 gives 1 < 3, which
        // is true. Step 1 gives 0xFFFFFFFF, which fails.
        c.V0 = c.V0 < 3u ? 1u : 0u;
        if (c.V0 != 0u) {
            // When the byte at +72 is nonzero, the step is forced to 5 and the dispatch below uses
            // the new value. Otherwise the step is left alone.
            c.V0 = mem.ReadU8(c.S0 + 72u);
            if (c.V0 == 0u) {
                c.V0 = 5u;
            } else {
                c.V0 = 5u;
                mem.WriteU16(c.S0 + 44u, (UInt16)(c.V0));
            }
        }
        // The word at +22 is cleared on every frame. It gets the constant 33119 only when the byte
        // at +109 is 24 or more, bit 1 of a global word is clear, and the word at +48 is not 1.
        c.V0 = mem.ReadU8(c.S0 + 109u);
        c.V0 = c.V0 < 24u ? 1u : 0u;
        mem.WriteU16(c.S0 + 22u, (UInt16)(0));
        if (c.V0 == 0u) {
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14140u);
            c.V0 = c.V0 & 2u;
            if (c.V0 != 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                c.V1 = mem.ReadU16(c.S0 + 48u);
                if (c.V1 == c.V0) {
                    c.V0 = 33119u;
                } else {
                    c.V0 = 33119u;
                    mem.WriteU16(c.S0 + 22u, (UInt16)(c.V0));
                }
            }
        }
        // The step is read again here because the block above may have rewritten it to 5.
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V1 < 8u ? 1u : 0u;
        if (c.V0 != 0u) {
            // The table entry address is base + step*4 - 24084. For example, step 3 reads the word
            // 12 bytes past the step 0 entry.
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 24084u);
            // Each known address runs the matching handler. Any other address goes through
            // Dispatcher.Call with the same CPU state.
            switch (c.V0) {
                case 0x801A537Cu: PrizeDropInit(c, m, mem); break;
                case 0x801A5410u: PrizeDropCheckGround(c, m, mem); break;
                case 0x801A54B8u: PrizeDropFall(c, m, mem); break;
                case 0x801A55ECu: PrizeDropWait(c, m, mem); break;
                case 0x801A564Cu: PrizeDropBlinkOut(c, m, mem); break;
                case 0x801A5684u: PrizeDropCollect(c, m, mem); break;
                case 0x801A572Cu: PrizeDropFlash(c, m, mem); break;
                case 0x801A5D38u:
                    // A false result means EquipDropInit has already re-run this whole routine on
                    // the entity, so blinking is skipped for that frame.
                    if (EquipDropInit(c, m, mem)) EquipDropBlink(c, m, mem);
                    // The equipment cases restore RA and S0 to S5 from a 0x60-byte layout and
                    // return straight away, skipping the 0x58-byte epilogue at the end.
                    RestoreEquipDropFrame(c, mem);
                    return;
                case 0x801A5D90u:
                    if (EquipDropCheckGround(c, m, mem)) EquipDropBlink(c, m, mem);
                    RestoreEquipDropFrame(c, mem);
                    return;
                case 0x801A5FB8u:
                    EquipDropFall(c, m, mem);
                    EquipDropBlink(c, m, mem);
                    RestoreEquipDropFrame(c, mem);
                    return;
                case 0x801A609Cu:
                    EquipDropWait(c, m, mem);
                    EquipDropBlink(c, m, mem);
                    RestoreEquipDropFrame(c, mem);
                    return;
                case 0x801A6108u:
                    EquipDropBlinkOut(c, m, mem);
                    EquipDropBlink(c, m, mem);
                    RestoreEquipDropFrame(c, mem);
                    return;
                case 0x801A6178u:
                    EquipDropCollect(c, m, mem);
                    EquipDropBlink(c, m, mem);
                    RestoreEquipDropFrame(c, mem);
                    return;
                default: Dispatcher.Call(c, m, c.V0);return;
            }
        } else {
            // Steps of 8 or more run no handler and go straight to the epilogue.
            c.V0 = c.V1 << 2;
        }
        // The epilogue reloads the three registers saved in the prologue and releases the frame.
        // It is reached by the prize handlers and the default call.
        c.RA = mem.ReadU32(c.SP + 80u);
        c.S1 = mem.ReadU32(c.SP + 76u);
        c.S0 = mem.ReadU32(c.SP + 72u);
        c.SP += 0x58u;
    }

    /// <summary>
    /// Sets up a fresh prize drop. It calls a fixed routine with a fixed table address, resets the
    /// byte at +24, stores a global 16-bit value minus 20 in +36, and normalises the kind. Kinds of
    /// 24 or more become 0, and both S1 and +48 are cleared.
    /// </summary>
    private static void PrizeDropInit(CpuContext c, IMemory m, PSMemory mem) {
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1284u;
        c.RA = 2149208972u;
        Dispatcher.Call(c, m, 2149205396u);
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU16(c.V0 + 29704u);
        mem.WriteU8(c.S0 + 24u, (Byte)(0));
        c.V0 -= 20u;
        mem.WriteU16(c.S0 + 36u, (UInt16)(c.V0));
        c.V0 = c.S1 < 24u ? 1u : 0u;
        if (c.V0 == 0u) {
            mem.WriteU16(c.S0 + 48u, (UInt16)(0));
            c.S1 = 0u;
        }
        // The test (S1 - 14) < 9 catches only kinds 14 to 22. A match against the table entry
        // chosen by a global word at double the index turns the kind into 1, written to +48.
        c.V0 = c.S1 - 14u;
        c.V0 = c.V0 < 9u ? 1u : 0u;
        // A0 keeps the kind for the final test. On a table match it is updated to 1.
        c.A0 = c.S1 & 65535u;
        if (c.V0 != 0u) {
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU32(c.V0 + 31740u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 4592u);
            if (c.S1 != c.V0) {
                c.S1 = 1u;
            } else {
                c.S1 = 1u;
                mem.WriteU16(c.S0 + 48u, (UInt16)(c.S1));
                c.A0 = c.S1 & 65535u;
            }
        }
        c.V0 = 2u;
        // Kinds 0 and 2 get the byte value 4 at +70. No other kind changes that byte.
        if (c.A0 == 0u || c.A0 == c.V0) {
            c.V0 = 4u;
            mem.WriteU8(c.S0 + 70u, (Byte)(c.V0));
        }
    }

    /// <summary>
    /// Probes at the entity's signed x (+2) and y (+6) through a function pointer held in a global
    /// word, with the result written to SP+16.
    /// </summary>
    private static void PrizeDropCheckGround(CpuContext c, IMemory m, PSMemory mem) {
        c.A2 = c.SP + 16u;
        c.A0 = (UInt32)((Int16)mem.ReadU16(c.S0 + 2u));
        c.A1 = (UInt32)((Int16)mem.ReadU16(c.S0 + 6u));
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14404u);
        c.A3 = 0u;
        c.RA = 2149209136u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 7u;
        // If any of the low three result bits is set, the drop is destroyed. The entity fields at
        // +132 and +136 below may still be written afterwards.
        if (c.V0 != 0u) {
            c.A0 = c.S0;
            c.RA = 2149209164u;
            DestroyEntity_rcen(c,m);
        } else {
            // When nothing is hit, the step advances. A nonzero word at +148 also marks a bit in a
            // global byte array.
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V1 = (UInt32)((Int16)mem.ReadU16(c.S0 + 148u));
            c.V0 = c.V0 + 1u;
            c.A2 = c.V1;
            mem.WriteU16(c.S0 + 44u, (UInt16)(c.V0));
            if (c.V1 != 0u) {
                // The marked bit is number n-1 of the array. Its byte is (n-1)>>3 after sign
                // extension and its bit is (n-1)&7. For example, n=10 gives 9, which is byte 1
                // with mask 2, OR-ed in without clearing other bits.
                c.A0 = c.A2 - 1u;
                c.A1 = c.A0 << 16;
                c.A1 = (UInt32)((Int32)c.A1 >> 19);
                c.A0 = c.A0 & 7u;
                c.V0 = 1u;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU8(c.At - 16484u);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V1 = c.V1 | c.V0;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                mem.WriteU8(c.At - 16484u, (Byte)(c.V1));
            }
        }
        c.V0 = 0xffff0000u;
        // Kind 0 alone gets the word 0xFFFF0000 at +132 and 2048 at +136. This happens whether or
        // not the entity was just destroyed.
        if (c.S1 == 0u) {
            mem.WriteU32(c.S0 + 132u, c.V0);
            c.V0 = 2048u;
            mem.WriteU16(c.S0 + 136u, (UInt16)(c.V0));
        }
    }

    /// <summary>
    /// Moves a prize drop each frame. While the word at +12 is negative, a probe 7 units above the
    /// entity that hits bit 0 or bit 2 zeroes that word.
    /// </summary>
    private static void PrizeDropFall(CpuContext c, IMemory m, PSMemory mem) {
        c.V0 = mem.ReadU32(c.S0 + 12u);
        c.A2 = c.SP + 16u;
        if ((Int32)c.V0 < 0) {
            c.A3 = 0u;
            c.A0 = (UInt32)((Int16)mem.ReadU16(c.S0 + 2u));
            c.A1 = (UInt32)((Int16)mem.ReadU16(c.S0 + 6u));
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 - 7u;
            c.RA = 2149209320u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 != 0u) {
                mem.WriteU32(c.S0 + 12u, 0u);
            }
        }
        c.RA = 2149209352u;
        // A second probe 7 units below the entity decides whether the drop lands. Its result and
        // the adjustment word at SP+40 come from the shared buffer.
        func_801A3C38(c,m);
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = (UInt32)((Int16)mem.ReadU16(c.S0 + 2u));
        c.A1 = (UInt32)((Int16)mem.ReadU16(c.S0 + 6u));
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14404u);
        c.A1 = c.A1 + 7u;
        c.RA = 2149209388u;
        Dispatcher.Call(c, m, c.V0);
        // Nonzero kinds land only when the probe hits and +12 is positive. Landing zeroes both
        // words at +8 and +12, sets the timer to 240, moves y by the probe's adjustment and
        // advances the step.
        if (c.S1 != 0u) {
            bool landed = false;
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU32(c.S0 + 12u);
                if ((Int32)c.V0 <= 0) {
                    c.V0 = 240u;
                } else {
                    c.V0 = 240u;
                    mem.WriteU32(c.S0 + 8u, 0u);
                    mem.WriteU32(c.S0 + 12u, 0u);
                    c.A0 = mem.ReadU16(c.SP + 40u);
                    c.V1 = mem.ReadU16(c.S0 + 44u);
                    mem.WriteU8(c.S0 + 128u, (Byte)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    c.V1 = c.V1 + 1u;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S0 + 6u, (UInt16)(c.V0));
                    mem.WriteU16(c.S0 + 44u, (UInt16)(c.V1));
                    landed = true;
                }
            }
            // If the drop does not land, RCEN_FallEntity runs. RCEN_CheckFieldCollision then runs
            // either way, with a fixed table address and 2.
            if (!landed) {
                c.RA = 2149209484u;
                RCEN_FallEntity(c,m);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4788u;
            c.A1 = 2u;
            c.RA = 2149209500u;
            RCEN_CheckFieldCollision(c,m);
            return;
        }
        // Kind 0 lands on any bit-0-or-2 hit, without checking the sign of +12 or clearing the
        // words at +8 and +12. It uses a timer of 96, and otherwise calls RCEN_PrizeDropFall.
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 == 0u) {
            c.V0 = 96u;
            c.RA = 2149209572u;
            RCEN_PrizeDropFall(c,m);
        } else {
            c.V0 = 96u;
            c.A0 = mem.ReadU16(c.SP + 40u);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            mem.WriteU8(c.S0 + 128u, (Byte)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S0 + 6u, (UInt16)(c.V0));
            mem.WriteU16(c.S0 + 44u, (UInt16)(c.V1));
        }
    }

    /// <summary>
    /// Counts down the landed drop. RCEN_PrizeDropFall2 runs first with the kind in A0, and a set
    /// bit 15 at +48 freezes the timer for that frame.
    /// </summary>
    private static void PrizeDropWait(CpuContext c, IMemory m, PSMemory mem) {
        c.S1 = c.S1 & 65535u;
        c.A0 = c.S1;
        c.RA = 2149209592u;
        RCEN_PrizeDropFall2(c,m);
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 & 32768u;
        if (c.V0 != 0u) return;
        c.V0 = mem.ReadU8(c.S0 + 128u);
        // The timer is a byte, so a value of 0 wraps to 255 rather than finishing. A value of 1
        // reaches 0 and moves on.
        c.V0 = c.V0 - 1u;
        mem.WriteU8(c.S0 + 128u, (Byte)(c.V0));
        c.V0 = c.V0 & 255u;
        if (c.V0 != 0u) return;
        // Once the timer reaches zero, it is reloaded with 80, or 64 for kind 0, and the step
        // advances.
        c.V0 = 80u;
        if (c.S1 == 0u) {
            c.V0 = 64u;
        }
        mem.WriteU8(c.S0 + 128u, (Byte)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 44u, (UInt16)(c.V0));
    }

    /// <summary>
    /// Final countdown before removal. Adding 255 to the byte subtracts 1 modulo 256, and reaching
    /// 0 destroys the entity.
    /// </summary>
    private static void PrizeDropBlinkOut(CpuContext c, IMemory m, PSMemory mem) {
        c.A0 = c.S1;
        c.RA = 2149209684u;
        RCEN_PrizeDropFall2(c,m);
        c.V0 = mem.ReadU8(c.S0 + 128u);
        c.V1 = c.V0 + 255u;
        c.V0 = c.V1;
        mem.WriteU8(c.S0 + 128u, (Byte)(c.V0));
        c.V0 = c.V0 & 255u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 & 2u;
            DestroyPrizeDrop(c, m);
            return;
        }
        // Bit 1 of the new count clears the word at +86 in alternating pairs of frames. Counts 6
        // and 7 clear it, while 4 and 5 leave it.
        c.V0 = c.V1 & 2u;
        if (c.V0 != 0u) {
            mem.WriteU16(c.S0 + 86u, (UInt16)(0));
        }
    }

    /// <summary>
    /// Chooses the collection effect by kind. Kinds 0-1 use a fixed routine, 2-11 RCEN_CollectGold,
    /// 12 RCEN_CollectHeartVessel, 13 another fixed routine, 14-22 RCEN_CollectSubweapon, and 23
    /// RCEN_CollectLifeVessel.
    /// </summary>
    private static void PrizeDropCollect(CpuContext c, IMemory m, PSMemory mem) {
        c.A0 = c.S1 & 65535u;
        c.V0 = c.A0 < 2u ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = c.A0 < 12u ? 1u : 0u;
            c.RA = 2149209756u;
            Dispatcher.Call(c, m, 2149207828u);
            return;
        }
        c.V0 = c.A0 < 12u ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = 12u;
            c.RA = 2149209780u;
            RCEN_CollectGold(c,m);
            return;
        }
        c.V0 = 12u;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 < 14u ? 1u : 0u;
            c.RA = 2149209804u;
            RCEN_CollectHeartVessel(c,m);
            return;
        }
        c.V0 = c.A0 < 14u ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = c.A0 < 23u ? 1u : 0u;
            c.RA = 2149209828u;
            Dispatcher.Call(c, m, 2149208700u);
            return;
        }
        c.V0 = c.A0 < 23u ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = 23u;
            c.RA = 2149209852u;
            RCEN_CollectSubweapon(c,m);
            return;
        }
        c.V0 = 23u;
        if (c.A0 == c.V0) {
            c.RA = 2149209876u;
            RCEN_CollectLifeVessel(c,m);
            return;
        }
        // Only kinds of 24 or more reach this point. They are destroyed directly, because every
        // other branch returned after its collect call.
        DestroyPrizeDrop(c, m);
    }

    /// <summary>
    /// Destroys the entity whose address is in S0.
    /// </summary>
    private static void DestroyPrizeDrop(CpuContext c, IMemory m) {
        c.A0 = c.S0;
        c.RA = 2149209892u;
        DestroyEntity_rcen(c,m);
    }

    /// <summary>
    /// Uses the word at +46 as a sub-step. Value 0 starts the effect, 1 descends and 2 grows. The
    /// word is read unsigned, so any value of 3 or more does nothing.
    /// </summary>
    private static void PrizeDropFlash(CpuContext c, IMemory m, PSMemory mem) {
        c.V1 = mem.ReadU16(c.S0 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (UInt32)((Int32)c.V1 < 2 ? 1 : 0);
            PrizeDropFlashDescend(c, m, mem);
            return;
        }
        c.V0 = (UInt32)((Int32)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u) {
            // S1 - 14 is computed here because PrizeDropFlashStart begins by range-checking it.
            c.V0 = c.S1 - 14u;
            if (c.V1 == 0u) {
                PrizeDropFlashStart(c, m, mem);
            }
            return;
        }
        c.V0 = 2u;
        if (c.V1 == c.V0) {
            PrizeDropFlashGrow(c, m, mem);
        }
    }

    /// <summary>
    /// Reserves a 52-byte record by calling a global function pointer with 4 and 1. A result of -1
    /// in the low 16 bits leaves the sub-step unchanged, so the attempt repeats next frame.
    /// </summary>
    private static void PrizeDropFlashStart(CpuContext c, IMemory m, PSMemory mem) {
        // Uses the same test for kinds 14 to 22 as PrizeDropInit. On a table match the kind
        // becomes 1 in both S1 and +48.
        c.V0 = c.V0 < 9u ? 1u : 0u;
        mem.WriteU16(c.S0 + 86u, (UInt16)(0));
        if (c.V0 != 0u) {
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU32(c.V0 + 31740u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 4592u);
            if (c.S1 == c.V0) {
                c.S1 = 1u;
                mem.WriteU16(c.S0 + 48u, (UInt16)(c.S1));
            }
        }
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = 1u;
        c.RA = 2149210044u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (UInt32)((Int32)c.V0 >> 16);
        c.V0 = 4294967295u;
        c.V0 = c.A0 == c.V0 ? c.A0 << 1 : c.V0;
        if (c.A0 == 4294967295u) return;
        // These steps compute index*52, as ((i*3)*4 + i)*4. For example, index 2 gives 6, then 24,
        // then 26, then 104, so the record sits 104 bytes past the base.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        // The record index is kept at +100 so later sub-steps and the release call can find the
        // record. Bit 23 (0x800000) is set in the flags word at +52.
        mem.WriteU32(c.S0 + 100u, (UInt32)(c.A0));
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S0 + 52u, (UInt32)(c.V0));
        c.V0 = 26u;
        mem.WriteU16(c.A1 + 26u, (UInt16)(c.V0));
        c.V0 = 368u;
        mem.WriteU16(c.A1 + 14u, (UInt16)(c.V0));
        c.V0 = 32u;
        mem.WriteU8(c.A1 + 49u, (Byte)(c.V0));
        mem.WriteU8(c.A1 + 37u, (Byte)(c.V0));
        mem.WriteU8(c.A1 + 48u, (Byte)(c.V0));
        mem.WriteU8(c.A1 + 24u, (Byte)(c.V0));
        // Three bytes per corner, at +4, +16, +28 and +40, start at 128. PrizeDropFlashGrow later
        // lowers them in steps of 8.
        c.V0 = 128u;
        mem.WriteU8(c.A1 + 42u, (Byte)(c.V0));
        mem.WriteU8(c.A1 + 30u, (Byte)(c.V0));
        mem.WriteU8(c.A1 + 18u, (Byte)(c.V0));
        mem.WriteU8(c.A1 + 6u, (Byte)(c.V0));
        mem.WriteU8(c.A1 + 41u, (Byte)(c.V0));
        mem.WriteU8(c.A1 + 29u, (Byte)(c.V0));
        mem.WriteU8(c.A1 + 17u, (Byte)(c.V0));
        mem.WriteU8(c.A1 + 5u, (Byte)(c.V0));
        mem.WriteU8(c.A1 + 40u, (Byte)(c.V0));
        mem.WriteU8(c.A1 + 28u, (Byte)(c.V0));
        mem.WriteU8(c.A1 + 16u, (Byte)(c.V0));
        mem.WriteU8(c.A1 + 4u, (Byte)(c.V0));
        c.V0 = 8u;
        mem.WriteU8(c.A1 + 25u, (Byte)(0));
        mem.WriteU8(c.A1 + 13u, (Byte)(0));
        mem.WriteU8(c.A1 + 36u, (Byte)(0));
        mem.WriteU8(c.A1 + 12u, (Byte)(0));
        mem.WriteU16(c.A1 + 50u, (UInt16)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 36u);
        c.V0 = c.V0 + 1u;
        // The record's word at +38 becomes the entity's +36 value plus 1, and the sub-step moves
        // to 1.
        mem.WriteU16(c.A1 + 38u, (UInt16)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 46u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 46u, (UInt16)(c.V0));
    }

    /// <summary>
    /// Performs the same probe and landing test as the nonzero-kind fall, except that landing
    /// advances the sub-step at +46 instead of the step. No timer is set on landing.
    /// </summary>
    private static void PrizeDropFlashDescend(CpuContext c, IMemory m, PSMemory mem) {
        c.RA = 2149210268u;
        func_801A3C38(c,m);
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = (UInt32)((Int16)mem.ReadU16(c.S0 + 2u));
        c.A1 = (UInt32)((Int16)mem.ReadU16(c.S0 + 6u));
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14404u);
        c.A1 = c.A1 + 7u;
        c.RA = 2149210304u;
        Dispatcher.Call(c, m, c.V0);
        bool landed = false;
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU32(c.S0 + 12u);
            if ((Int32)c.V0 > 0) {
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.V1 = mem.ReadU16(c.S0 + 46u);
                mem.WriteU32(c.S0 + 8u, 0u);
                mem.WriteU32(c.S0 + 12u, 0u);
                c.A0 = mem.ReadU16(c.SP + 40u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 6u, (UInt16)(c.V0));
                mem.WriteU16(c.S0 + 46u, (UInt16)(c.V1));
                landed = true;
            }
        }
        if (!landed) {
            c.RA = 2149210388u;
            RCEN_FallEntity(c,m);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 4788u;
        c.A1 = 2u;
        c.RA = 2149210404u;
        RCEN_CheckFieldCollision(c,m);
        // While the signed counter at +138 is nonzero, it is only decremented. When it reaches
        // zero, the record is fitted tightly around the entity.
        c.V0 = (UInt32)((Int32)((Int16)mem.ReadU16(c.S0 + 138u)));
        mem.WriteU16(c.S0 + 86u, (UInt16)(0));
        c.V1 = c.V0;
        if (c.V0 != 0u) {
            c.V0 = c.V1 - 1u;
            mem.WriteU16(c.S0 + 138u, (UInt16)(c.V0));
            return;
        }
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28652u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = mem.ReadU16(c.S0 + 2u);
        // The corners are written as pairs: (+8,+10) at x-1,y-1, (+20,+22) at x+1,y-1, (+32,+34)
        // at x-1,y+1 and (+44,+46) at x+1,y+1. The record's word at +50 becomes 55.
        c.A1 = c.V0 + c.A0;
        c.V1 = c.V1 - 1u;
        mem.WriteU16(c.A1 + 32u, (UInt16)(c.V1));
        mem.WriteU16(c.A1 + 8u, (UInt16)(c.V1));
        c.V0 = mem.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.A1 + 44u, (UInt16)(c.V0));
        mem.WriteU16(c.A1 + 20u, (UInt16)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.A1 + 22u, (UInt16)(c.V0));
        mem.WriteU16(c.A1 + 10u, (UInt16)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.V1 = 55u;
        mem.WriteU16(c.A1 + 50u, (UInt16)(c.V1));
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.A1 + 46u, (UInt16)(c.V0));
        mem.WriteU16(c.A1 + 34u, (UInt16)(c.V0));
    }

    /// <summary>
    /// Increments the counter at +138 every frame and uses it as the half-size of the square around
    /// the entity. Up to 16 the size equals the counter and +86 is cleared.
    /// </summary>
    private static void PrizeDropFlashGrow(CpuContext c, IMemory m, PSMemory mem) {
        c.A0 = c.S1;
        c.RA = 2149210560u;
        RCEN_PrizeDropFall2(c,m);
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.A0 = mem.ReadU16(c.S0 + 138u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        c.A0 = c.A0 + 1u;
        c.V1 = c.A0;
        c.V0 = c.A0 << 16;
        c.V0 = (UInt32)((Int32)c.V0 >> 16);
        c.V0 = (UInt32)((Int32)c.V0 < 17 ? 1 : 0);
        mem.WriteU16(c.S0 + 138u, (UInt16)(c.V1));
        if (c.V0 != 0u) {
            c.A2 = c.V1;
            mem.WriteU16(c.S0 + 86u, (UInt16)(0));
        } else {
            c.V1 = 32u;
            c.A2 = c.V1 - c.A0;
            c.V0 = mem.ReadU8(c.A1 + 40u);
            c.V1 = mem.ReadU8(c.A1 + 41u);
            c.A0 = mem.ReadU8(c.A1 + 42u);
            c.V0 = c.V0 - 8u;
            c.V1 = c.V1 - 8u;
            c.A0 = c.A0 - 8u;
            mem.WriteU8(c.A1 + 40u, (Byte)(c.V0));
            mem.WriteU8(c.A1 + 28u, (Byte)(c.V0));
            mem.WriteU8(c.A1 + 16u, (Byte)(c.V0));
            mem.WriteU8(c.A1 + 4u, (Byte)(c.V0));
            mem.WriteU8(c.A1 + 41u, (Byte)(c.V1));
            mem.WriteU8(c.A1 + 29u, (Byte)(c.V1));
            mem.WriteU8(c.A1 + 17u, (Byte)(c.V1));
            mem.WriteU8(c.A1 + 5u, (Byte)(c.V1));
            mem.WriteU8(c.A1 + 42u, (Byte)(c.A0));
            mem.WriteU8(c.A1 + 30u, (Byte)(c.A0));
            mem.WriteU8(c.A1 + 18u, (Byte)(c.A0));
            mem.WriteU8(c.A1 + 6u, (Byte)(c.A0));
        }
        c.V0 = mem.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 - c.A2;
        mem.WriteU16(c.A1 + 32u, (UInt16)(c.V0));
        mem.WriteU16(c.A1 + 8u, (UInt16)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 2u);
        c.V0 = c.A2 + c.V0;
        mem.WriteU16(c.A1 + 44u, (UInt16)(c.V0));
        mem.WriteU16(c.A1 + 20u, (UInt16)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.V0 = c.V0 - c.A2;
        mem.WriteU16(c.A1 + 22u, (UInt16)(c.V0));
        mem.WriteU16(c.A1 + 10u, (UInt16)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.V0 = c.A2 + c.V0;
        mem.WriteU16(c.A1 + 46u, (UInt16)(c.V0));
        mem.WriteU16(c.A1 + 34u, (UInt16)(c.V0));
        c.V1 = (UInt32)((Int16)mem.ReadU16(c.S0 + 138u));
        c.V0 = 32u;
        // At a counter of exactly 32, the record is released through a global function pointer.
        // The timer becomes 208, the step 3 and the sub-step 0, and the mask 0xFF7FFFFF clears bit
        // 23 of the flags.
        if (c.V1 == c.V0) {
            c.A0 = mem.ReadU32(c.S0 + 100u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14412u);
            c.RA = 2149210840u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 4286513152u;
            c.A0 = c.A0 | 65535u;
            c.V1 = mem.ReadU32(c.S0 + 52u);
            c.V0 = 208u;
            mem.WriteU8(c.S0 + 128u, (Byte)(c.V0));
            c.V0 = 3u;
            mem.WriteU16(c.S0 + 44u, (UInt16)(c.V0));
            mem.WriteU16(c.S0 + 46u, (UInt16)(0));
            c.V1 = c.V1 & c.A0;
            mem.WriteU32(c.S0 + 52u, c.V1);
        }
    }

    /// <summary>
    /// Sets up an equipment drop. A nonzero global word instead rewrites +40, +48 and +38, calls
    /// func_801A44C4, and runs RCEN_EntityPrizeDrop again on the same entity before returning
    /// false.
    /// </summary>
    private static bool EquipDropInit(CpuContext c, IMemory m, PSMemory mem) {
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 13920u);
        c.A0 = 0u;
        if (c.V0 != 0u) {
            c.V0 = 2149187584u;
            c.V0 = c.V0 + 21156u;
            mem.WriteU32(c.S0 + 40u, c.V0);
            c.V0 = 3u;
            mem.WriteU16(c.S0 + 48u, (UInt16)(0));
            mem.WriteU16(c.S0 + 38u, (UInt16)(c.V0));
            c.RA = 2149211496u;
            func_801A44C4(c,m);
            c.A0 = c.S0;
            c.RA = 2149211504u;
            RCEN_EntityPrizeDrop(c,m);
            return false;
        }
        // Otherwise it runs the same fixed routine and argument as PrizeDropInit, clears the blink
        // counter at +124 and returns true.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1284u;
        c.RA = 2149211528u;
        Dispatcher.Call(c, m, 2149205396u);
        mem.WriteU16(c.S0 + 124u, (UInt16)(0));
        return true;
    }

    /// <summary>
    /// After the usual ground probe, a hit destroys the drop. Otherwise it looks for the first zero
    /// entry in a table of 32 16-bit slots based at S5.
    /// </summary>
    private static bool EquipDropCheckGround(CpuContext c, IMemory m, PSMemory mem) {
        c.A2 = c.SP + 16u;
        c.A0 = (UInt32)((Int16)mem.ReadU16(c.S0 + 2u));
        c.A1 = (UInt32)((Int16)mem.ReadU16(c.S0 + 6u));
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14404u);
        c.A3 = 0u;
        c.RA = 2149211568u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 7u;
        c.S1 = 0u;
        if (c.V0 != 0u) {
            DestroyEquipDrop(c, m);
            return true;
        }
        c.S5 = 2149253120u;
        c.S5 = c.S5 - 11372u;
        // Shifting left by 16 and then arithmetically right by 15 turns the slot number into a
        // byte offset of slot*2. Interrupts are polled on each pass of the loop.
        c.V0 = c.S1 << 16;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = (UInt32)((Int32)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = mem.ReadU16(c.V0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 + 1u;
                break;
            }
            c.V0 = c.S1 + 1u;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (UInt32)((Int32)c.V0 >> 16);
            c.V0 = (UInt32)((Int32)c.V0 < 32 ? 1 : 0);
            if (c.V0 == 0u) break;
            c.V0 = c.S1 << 16;
        }
        // S1 ends as the index of the first free slot, or 32 if every slot is taken. The value 32
        // skips to destroying the entity.
        c.V0 = c.S1 << 16;
        c.S4 = (UInt32)((Int32)c.V0 >> 16);
        c.V0 = (UInt32)((Int32)c.S4 < 32 ? 1 : 0);
        if (c.V0 != 0u) {
            // This uses the same global bit marking from the word at +148 as PrizeDropCheckGround.
            // It happens before a record is requested, so the bit stays set even if the request
            // fails.
            c.V0 = (UInt32)((Int16)mem.ReadU16(c.S0 + 148u));
            c.A0 = c.V0;
            if (c.V0 != 0u) {
                c.A0 = c.A0 - 1u;
                c.A1 = c.A0 << 16;
                c.A1 = (UInt32)((Int32)c.A1 >> 19);
                c.A0 = c.A0 & 7u;
                c.V0 = 1u;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU8(c.At - 16484u);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V1 = c.V1 | c.V0;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                mem.WriteU8(c.At - 16484u, (Byte)(c.V1));
            }
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149211760u;
            Dispatcher.Call(c, m, c.V0);
            // S3 holds the signed record index, and V1 carries the flag 0x800000 into
            // EquipDropSpawnIcon. A result of -1 destroys the entity and returns false.
            c.V0 = c.V0 << 16;
            c.S3 = (UInt32)((Int32)c.V0 >> 16);
            c.V0 = 4294967295u;
            c.V1 = 8388608u;
            if (c.S3 != c.V0) {
                EquipDropSpawnIcon(c, m, mem);
                return true;
            }
        }
        c.A0 = c.S0;
        c.RA = 2149211788u;
        DestroyEntity_rcen(c,m);
        return false;
    }

    /// <summary>
    /// Claims the free slot S4 by writing 480 into it and stores the slot number at +140. It reads
    /// two words from one of two tables chosen by S2, taken as 16 bits.
    /// </summary>
    private static void EquipDropSpawnIcon(CpuContext c, IMemory m, PSMemory mem) {
        c.V0 = mem.ReadU32(c.S0 + 52u);
        mem.WriteU32(c.S0 + 100u, c.S3);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S0 + 52u, c.V0);
        c.V0 = c.S4 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 480u;
        mem.WriteU16(c.V0, (UInt16)(c.V1));
        c.V1 = c.S2 & 65535u;
        c.V0 = c.V1 < 169u ? 1u : 0u;
        mem.WriteU16(c.S0 + 140u, (UInt16)(c.S1));
        // Values below 169 use a 52-byte entry from a table whose address is held in a global,
        // reading its words at +44 and +46. Larger values subtract 169 and use a 32-byte entry
        // from another table, reading its words at +24 and +26.
        if (c.V0 != 0u) {
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14288u);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 44u);
            c.A1 = mem.ReadU16(c.V0 + 46u);
        } else {
            c.S2 = c.S2 - 169u;
            c.V0 = c.S2 & 65535u;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14284u);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 24u);
            c.A1 = mem.ReadU16(c.V0 + 26u);
        }
        c.V0 = 2147745792u;
        // The two words and the slot number are passed to a global function pointer before the
        // record is filled in.
        c.V0 = mem.ReadU32(c.V0 - 14292u);
        c.A2 = c.S4;
        c.RA = 2149211944u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A3 = c.V0 + c.V1;
        // Each slot picks a 16-unit cell in an 8-column grid, with column slot&7 and row slot>>3,
        // because (slot&24)<<1 equals (slot>>3)*16. For slot 10, the bytes become 33 and 47 across
        // and 145 and 159 down.
        c.V1 = c.S1;
        c.A0 = c.V1 & 7u;
        c.A0 = c.A0 << 4;
        c.A1 = c.A0 | 1u;
        c.A0 = c.A0 | 15u;
        c.V1 = c.V1 & 24u;
        c.V1 = c.V1 << 1;
        c.A2 = c.V1 | 129u;
        c.V1 = c.V1 | 143u;
        c.V0 = 26u;
        mem.WriteU16(c.A3 + 26u, (UInt16)(c.V0));
        c.V0 = c.S1 + 464u;
        mem.WriteU8(c.A3 + 49u, (Byte)(c.V1));
        mem.WriteU8(c.A3 + 37u, (Byte)(c.V1));
        c.V1 = 128u;
        mem.WriteU16(c.A3 + 14u, (UInt16)(c.V0));
        c.V0 = 6u;
        mem.WriteU8(c.A3 + 36u, (Byte)(c.A1));
        mem.WriteU8(c.A3 + 12u, (Byte)(c.A1));
        mem.WriteU8(c.A3 + 48u, (Byte)(c.A0));
        mem.WriteU8(c.A3 + 24u, (Byte)(c.A0));
        mem.WriteU8(c.A3 + 25u, (Byte)(c.A2));
        mem.WriteU8(c.A3 + 13u, (Byte)(c.A2));
        mem.WriteU16(c.A3 + 38u, (UInt16)(c.V1));
        mem.WriteU16(c.A3 + 50u, (UInt16)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 44u);
        // The blink counter at +124 starts at 128 and the step advances.
        mem.WriteU16(c.S0 + 124u, (UInt16)(c.V1));
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 44u, (UInt16)(c.V0));
    }

    /// <summary>
    /// Applies the same ceiling probe, ground probe and landing rule as the nonzero-kind branch of
    /// PrizeDropFall. Landing sets the timer to 240.
    /// </summary>
    private static void EquipDropFall(CpuContext c, IMemory m, PSMemory mem) {
        c.V0 = mem.ReadU32(c.S0 + 12u);
        c.A2 = c.SP + 16u;
        if ((Int32)c.V0 < 0) {
            c.A3 = 0u;
            c.A0 = (UInt32)((Int16)mem.ReadU16(c.S0 + 2u));
            c.A1 = (UInt32)((Int16)mem.ReadU16(c.S0 + 6u));
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 - 7u;
            c.RA = 2149212136u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 != 0u) {
                mem.WriteU32(c.S0 + 12u, 0u);
            }
        }
        c.RA = 2149212168u;
        func_801A3C38(c,m);
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = (UInt32)((Int16)mem.ReadU16(c.S0 + 2u));
        c.A1 = (UInt32)((Int16)mem.ReadU16(c.S0 + 6u));
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14404u);
        c.A1 = c.A1 + 7u;
        c.RA = 2149212204u;
        Dispatcher.Call(c, m, c.V0);
        bool landed = false;
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU32(c.S0 + 12u);
            if ((Int32)c.V0 <= 0) {
                c.V0 = 240u;
            } else {
                c.V0 = 240u;
                mem.WriteU32(c.S0 + 8u, 0u);
                mem.WriteU32(c.S0 + 12u, 0u);
                c.A0 = mem.ReadU16(c.SP + 40u);
                c.V1 = mem.ReadU16(c.S0 + 44u);
                mem.WriteU8(c.S0 + 128u, (Byte)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 6u, (UInt16)(c.V0));
                mem.WriteU16(c.S0 + 44u, (UInt16)(c.V1));
                landed = true;
            }
        }
        if (!landed) {
            c.RA = 2149212292u;
            RCEN_FallEntity(c,m);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 4788u;
        c.A1 = 2u;
        c.RA = 2149212308u;
        RCEN_CheckFieldCollision(c,m);
    }

    /// <summary>
    /// Counts down like PrizeDropWait with A0 fixed at 1. While bit 15 of +48 is set, the timer
    /// holds and the entity's slot entry is overwritten with 16.
    /// </summary>
    private static void EquipDropWait(CpuContext c, IMemory m, PSMemory mem) {
        c.A0 = 1u;
        c.RA = 2149212324u;
        RCEN_PrizeDropFall2(c,m);
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 & 32768u;
        c.V1 = 16u;
        if (c.V0 != 0u) {
            c.V0 = (UInt32)((Int16)mem.ReadU16(c.S0 + 140u));
            c.V0 = c.V0 << 1;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At - 11372u, (UInt16)(c.V1));
            return;
        }
        c.V0 = mem.ReadU8(c.S0 + 128u);
        c.V0 = c.V0 - 1u;
        mem.WriteU8(c.S0 + 128u, (Byte)(c.V0));
        c.V0 = c.V0 & 255u;
        // A reload value of 80 is used whatever the kind. The step advances only on the frame the
        // timer reaches zero.
        c.V1 = 80u;
        if (c.V0 != 0u) return;
        c.V0 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU8(c.S0 + 128u, (Byte)(c.V1));
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 44u, (UInt16)(c.V0));
    }

    /// <summary>
    /// Decrements the byte timer and destroys the entity at zero. Otherwise the record's word at
    /// +50 alternates between 8 and 2 on bit 1 of the new count.
    /// </summary>
    private static void EquipDropBlinkOut(CpuContext c, IMemory m, PSMemory mem) {
        c.A0 = 1u;
        c.RA = 2149212432u;
        RCEN_PrizeDropFall2(c,m);
        c.V0 = mem.ReadU8(c.S0 + 128u);
        c.A0 = c.V0 + 255u;
        c.V0 = c.A0;
        mem.WriteU8(c.S0 + 128u, (Byte)(c.V0));
        c.V0 = c.V0 & 255u;
        if (c.V0 == 0u) {
            DestroyEquipDrop(c, m);
            return;
        }
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A3 = c.V0 + c.V1;
        // A0 is not masked, but adding 255 leaves the low bits equal to those of count-1. For
        // example, a timer of 7 gives 6, so the word is set to 8.
        c.V0 = c.A0 & 2u;
        if (c.V0 != 0u) {
            c.V0 = 8u;
        } else {
            c.V0 = 2u;
        }
        mem.WriteU16(c.A3 + 50u, (UInt16)(c.V0));
    }

    /// <summary>
    /// If the global word at this fixed address is nonzero, the record index stored 4 bytes after
    /// it is released and the word is cleared. A global routine is then called with 1660.
    /// </summary>
    private static void EquipDropCollect(CpuContext c, IMemory m, PSMemory mem) {
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29712u;
        c.V0 = mem.ReadU32(c.S1);
        if (c.V0 != 0u) {
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU32(c.A0 + 29716u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14412u);
            c.RA = 2149212588u;
            Dispatcher.Call(c, m, c.V0);
            mem.WriteU32(c.S1, 0u);
        }
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1660u;
        c.RA = 2149212612u;
        Dispatcher.Call(c, m, c.V0);
        // Selects the entry the same way as EquipDropSpawnIcon, passing A1 as 0 for the 52-byte
        // table and 2 for the 32-byte one. The index goes in A0 to another global function
        // pointer.
        c.A0 = c.S2 & 65535u;
        c.V0 = c.A0 < 169u ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = c.A0 << 1;
            c.A1 = 0u;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14288u);
            c.V0 = c.V0 << 2;
        } else {
            c.S2 = c.S2 - 169u;
            c.A0 = c.S2 & 65535u;
            c.A1 = 2u;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14284u);
            c.V0 = c.A0 << 5;
        }
        c.V0 = c.V0 + c.V1;
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14260u);
        // The first word of the chosen entry is loaded into S1 before the call and passed to
        // RCEN_BottomCornerText with 1. The drop is then destroyed.
        c.S1 = mem.ReadU32(c.V0);
        c.RA = 2149212708u;
        Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 1u;
        c.RA = 2149212720u;
        RCEN_BottomCornerText(c,m);
        DestroyEquipDrop(c, m);
    }

    private static void DestroyEquipDrop(CpuContext c, IMemory m) {
        c.A0 = c.S0;
        c.RA = 2149212728u;
        DestroyEntity_rcen(c,m);
    }

    /// <summary>
    /// Does nothing while the step is below 2. Otherwise it counts +124 down, stopping at zero, and
    /// passes the new value to RCEN_BlinkItem. The 128 set by EquipDropSpawnIcon gives 127 on the
    /// first call.
    /// </summary>
    private static void EquipDropBlink(CpuContext c, IMemory m, PSMemory mem) {
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 < 2u ? 1u : 0u;
        if (c.V0 != 0u) return;
        c.V0 = mem.ReadU16(c.S0 + 124u);
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S0 + 124u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S0 + 124u, (UInt16)(c.V0));
        }
        c.A1 = mem.ReadU16(c.S0 + 124u);
        c.A0 = c.S0;
        c.RA = 2149212792u;
        RCEN_BlinkItem(c,m);
    }

    /// <summary>
    /// Reloads RA and S0 to S5 from SP+64 through SP+88 and releases 0x60 bytes of stack. This ends
    /// every equipment case.
    /// </summary>
    private static void RestoreEquipDropFrame(CpuContext c, PSMemory mem) {
        c.RA = mem.ReadU32(c.SP + 88u);
        c.S5 = mem.ReadU32(c.SP + 84u);
        c.S4 = mem.ReadU32(c.SP + 80u);
        c.S3 = mem.ReadU32(c.SP + 76u);
        c.S2 = mem.ReadU32(c.SP + 72u);
        c.S1 = mem.ReadU32(c.SP + 68u);
        c.S0 = mem.ReadU32(c.SP + 64u);
        c.SP += 0x60u;
    }
}
