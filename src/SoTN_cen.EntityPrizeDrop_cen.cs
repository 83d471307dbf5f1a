/*
 * Advances an item entity by one step, working on a CPU register context and emulated memory. The
 * entity pointer comes in A0 and is held in S0. The low 15 bits of its +48 halfword are held in
 * S1. The halfword at +44 is a step number that picks a handler through a jump table. One handler
 * group settles, drops, lands, blinks out or collects the entity, and can also grow and shrink a
 * square in a 52-byte record. A second group, reachable only through the table, claims one of 32
 * slots and fills a record from lookup tables. Handlers pass state through entity fields, mainly
 * step +44, substep +46, timer byte +128, counter +138 and record index +100.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_cen
{
    /// <summary>
    /// Builds an 88-byte stack frame and saves S0, S1 and RA at +72, +76 and +80; the Exit label
    /// restores them. Every direct call below sets RA to a fixed value first, so the callee sees
    /// the return address it expects.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityPrizeDrop_cen(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 88u;
        mem.WriteU32(c.SP + 72u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 80u, c.RA);
        mem.WriteU32(c.SP + 76u, c.S1);
        // Bit 15 of the +48 halfword is kept apart as a flag, and StepLanded tests it; only the
        // low 15 bits become the id in S1.
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        // A nonzero step calls a fixed target with A1 as the entity and A0 as a per-id word read
        // from base + 3968 + id*4. For example, id 5 reads base + 3988. On step 0 only the id is
        // masked.
        if (c.V1 == 0u) {
            c.S1 = c.V0 & 32767u;
        } else {
            c.S1 = c.V0 & 32767u;
            c.V0 = c.S1 << 2;
            c.At = 2149056512u;
            c.At += c.V0;
            c.A0 = mem.ReadU32(c.At + 3968u);
            c.A1 = c.S0;
            c.RA = 2149145796u;
            Dispatcher.Call(c, m, 2149139348u);
        }
        // Subtracting 2 and then comparing unsigned below 3 matches only steps 2, 3 and 4; steps 0
        // and 1 wrap to huge values. So step 3 with a nonzero byte at +72 is forced to step 5
        // before the table lookup.
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 -= 2u;
        c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU8(c.S0 + 72u);
            if (c.V0 == 0u) {
                c.V0 = 5u;
            } else {
                c.V0 = 5u;
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
        }
        // The +22 halfword is cleared on every call. It is set to 33119 only when byte +109 is at
        // least 24, bit 2 of the global word is clear, and the +48 halfword is not 1.
        c.V0 = mem.ReadU8(c.S0 + 109u);
        c.V0 = (uint)(c.V0 < 24u ? 1 : 0);
        if (c.V0 != 0u) {
            mem.WriteU16(c.S0 + 22u, (ushort)0);
        } else {
            mem.WriteU16(c.S0 + 22u, (ushort)0);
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
                    mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
            }
        }
        // A step of 8 or more skips every handler and goes straight to Exit. Otherwise the step
        // selects a word at base - 10944 + step*4.
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149122048u;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At - 10944u);
            // A table word that matches a known handler address jumps to that label. Any other
            // word is sent through Dispatcher.Call, and the method returns at once without running
            // the Exit epilogue.
            switch (c.V0) {
                case 2149145948u: goto StepInit;
                case 2149146096u: goto StepCheckGround;
                case 2149146264u: goto StepFall;
                case 2149146572u: goto StepLanded;
                case 2149146668u: goto StepBlinking;
                case 2149146724u: goto StepCollect;
                case 2149146892u: goto StepCollectFlash;
                case 2149148440u: goto EquipInit;
                case 2149148528u: goto EquipCheckGround;
                case 2149149080u: goto EquipFall;
                case 2149149308u: goto EquipLanded;
                case 2149149416u: goto EquipBlinking;
                case 2149149528u: goto EquipCollect;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // StepInit sets the entity up from the descriptor at base + 1040. It clears byte +24 and
        // stores a global halfword minus 20 in +36.
        StepInit:
            c.A0 = 2149056512u;
            c.A0 += 1040u;
            c.RA = 2149145964u;
            InitializeEntity_cen(c, m);
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU16(c.V0 + 29704u);
            mem.WriteU8(c.S0 + 24u, (byte)0);
            c.V0 -= 20u;
            mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
            // An id of 24 or more is treated as id 0, and the +48 halfword is cleared to match.
            c.V0 = (uint)(c.S1 < 24u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.S1 - 14u;
            } else {
                c.V0 = c.S1 - 14u;
                mem.WriteU16(c.S0 + 48u, (ushort)0);
                c.S1 = 0u;
                c.V0 = c.S1 - 14u;
            }
            // Subtracting 14 and comparing unsigned below 9 picks ids 14 to 22; for example, id 16
            // gives 2. Such an id is compared with a table halfword indexed by a global word. On a
            // match it becomes id 1, and that is written back to +48.
            c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
            if (c.V0 == 0u) {
                c.A0 = c.S1 & 65535u;
            } else {
                c.A0 = c.S1 & 65535u;
                c.V0 = 2148073472u;
                c.V0 = mem.ReadU32(c.V0 + 31740u);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At += c.V0;
                c.V0 = mem.ReadU16(c.At + 3868u);
                if (c.S1 != c.V0) {
                    c.S1 = 1u;
                } else {
                    c.S1 = 1u;
                    mem.WriteU16(c.S0 + 48u, (ushort)c.S1);
                    c.A0 = c.S1 & 65535u;
                }
            }
            // Only final ids 0 and 2 set byte +70 to 4; every other id leaves it unchanged.
            if (c.A0 == 0u) {
                c.V0 = 2u;
            } else {
                c.V0 = 2u;
                if (c.A0 != c.V0) {
                    goto Exit;
                }
            }
            c.V0 = 4u;
            mem.WriteU8(c.S0 + 70u, (byte)c.V0);
            goto Exit;
        // StepCheckGround calls the routine held in pointer slot -14404 with the signed position
        // halfwords +2 and +6 and the 16-byte-offset stack buffer. The routine leaves a result
        // word in that buffer.
        StepCheckGround:
            c.A2 = c.SP + 16u;
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(int)(short)mem.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A3 = 0u;
            c.RA = 2149146128u;
            Dispatcher.Call(c, m, c.V0);
            // If any of the low three result bits are set, the entity is destroyed. Otherwise the
            // step is incremented.
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 &= 7u;
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                c.RA = 2149146156u;
                DestroyEntity_cen(c, m);
            } else {
                c.V0 = mem.ReadU16(c.S0 + 44u);
                c.V1 = (uint)(int)(short)mem.ReadU16(c.S0 + 148u);
                c.V0 = c.V0 + 1u;
                c.A2 = c.V1;
                // A nonzero signed +148 value n sets bit (n-1)&7 of byte (n-1)>>3 in the global
                // bit array at -16484. For example, n = 10 sets bit 1 of byte 1.
                if (c.V1 == 0u) {
                    mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                } else {
                    mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    c.A0 = c.A2 - 1u;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 7u;
                    c.V0 = 1u;
                    c.At = 2147745792u;
                    c.At += c.A1;
                    c.V1 = mem.ReadU8(c.At - 16484u);
                    c.V0 = c.V0 << (int)(c.A0);
                    c.V1 |= c.V0;
                    c.At = 2147745792u;
                    c.At += c.A1;
                    mem.WriteU8(c.At - 16484u, (byte)c.V1);
                }
            }
            // This id test runs after both branches, including the destroy path. Id 0 gets
            // 0xFFFF0000 in +132 and 2048 in +136.
            if (c.S1 != 0u) {
                c.V0 = 4294901760u;
                goto Exit;
            }
            c.V0 = 4294901760u;
            mem.WriteU32(c.S0 + 132u, c.V0);
            c.V0 = 2048u;
            mem.WriteU16(c.S0 + 136u, (ushort)c.V0);
            goto Exit;
        // StepFall first checks upward motion. A negative +12 word triggers a query 7 units above,
        // and any hit in result bits 0 or 2 zeroes +12 before MoveEntity_cen runs.
        StepFall:
            c.V0 = mem.ReadU32(c.S0 + 12u);
            if ((int)c.V0 >= 0) {
                c.A2 = c.SP + 16u;
            } else {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(int)(short)mem.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(int)(short)mem.ReadU16(c.S0 + 6u);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14404u);
                c.A1 -= 7u;
                c.RA = 2149146312u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 &= 5u;
                if (c.V0 != 0u) {
                    mem.WriteU32(c.S0 + 12u, 0u);
                }
            }
            // After the move, the same routine checks 7 units below. The result word and the
            // halfword 24 bytes into the buffer (SP+40) decide whether the entity lands.
            c.RA = 2149146344u;
            MoveEntity_cen(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(int)(short)mem.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A1 += 7u;
            c.RA = 2149146380u;
            Dispatcher.Call(c, m, c.V0);
            if (c.S1 != 0u) {
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 &= 5u;
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU32(c.S0 + 12u);
                    // A nonzero id lands only while +12 is positive. Landing zeroes +8 and +12,
                    // sets timer byte +128 to 240, adds the buffer halfword to +6 and advances the
                    // step. Other cases fall through FallEntity_cen. Both paths end in
                    // CheckFieldCollision_cen with base + 4064 and 2.
                    if ((int)c.V0 <= 0) {
                        c.V0 = 240u;
                    } else {
                        c.V0 = 240u;
                        mem.WriteU32(c.S0 + 8u, 0u);
                        mem.WriteU32(c.S0 + 12u, 0u);
                        c.A0 = mem.ReadU16(c.SP + 40u);
                        c.V1 = mem.ReadU16(c.S0 + 44u);
                        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 6u);
                        c.V1 = c.V1 + 1u;
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                        goto FallDone;
                    }
                }
                c.RA = 2149146476u;
                FallEntity_cen(c, m);
            FallDone:
                c.A0 = 2149056512u;
                c.A0 += 4064u;
                c.A1 = 2u;
                c.RA = 2149146492u;
                CheckFieldCollision_cen(c, m);
                goto Exit;
            }
            // Id 0 lands on any hit in bits 0 or 2, without checking the sign of +12, and uses a
            // timer of 96. If there is no hit it calls PrizeDropFall_cen and skips the field
            // collision check.
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 &= 5u;
            if (c.V0 == 0u) {
                c.V0 = 96u;
            } else {
                c.V0 = 96u;
                c.A0 = mem.ReadU16(c.SP + 40u);
                c.V1 = mem.ReadU16(c.S0 + 44u);
                mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                goto Exit;
            }
            c.RA = 2149146564u;
            PrizeDropFall_cen(c, m);
            goto Exit;
        // StepLanded truncates the id to 16 bits and passes it to PrizeDropFall2_cen. If bit 15 of
        // +48 is set, it returns before the timer is touched.
        StepLanded:
            c.S1 &= 65535u;
            c.A0 = c.S1;
            c.RA = 2149146584u;
            PrizeDropFall2_cen(c, m);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V0 &= 32768u;
            if (c.V0 != 0u) {
                goto Exit;
            }
            // The timer is an 8-bit byte, so the decrement wraps. A timer of 0 becomes 255, and
            // the step waits another 255 calls.
            c.V0 = mem.ReadU8(c.S0 + 128u);
            c.V0 -= 1u;
            mem.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 &= 255u;
            if (c.V0 != 0u) {
                goto Exit;
            }
            // When the timer reaches zero it is reloaded with 80 for a nonzero id or 64 for id 0,
            // and the step advances.
            if (c.S1 != 0u) {
                c.V0 = 80u;
            } else {
                c.V0 = 80u;
                c.V0 = 64u;
            }
            mem.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto Exit;
        // Adding 255 and keeping the low byte subtracts 1 from timer +128. For example, 3 becomes
        // 2, which has bit 1 set, so +86 is cleared. 5 becomes 4, which changes nothing, and 1
        // becomes 0, which destroys the entity.
        StepBlinking:
            c.A0 = c.S1;
            c.RA = 2149146676u;
            PrizeDropFall2_cen(c, m);
            c.V0 = mem.ReadU8(c.S0 + 128u);
            c.V1 = c.V0 + 255u;
            c.V0 = c.V1;
            mem.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 &= 255u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 & 2u;
                goto Destroy;
            }
            c.V0 = c.V1 & 2u;
            if (c.V0 == 0u) {
                goto Exit;
            }
            mem.WriteU16(c.S0 + 86u, (ushort)0);
            goto Exit;
        // The id picks a routine. 0–1 call CollectHeart_cen, 2–11 CollectGold_cen, 12
        // CollectHeartVessel_cen and 13 CollectDummy_cen. 14–22 call CollectSubweapon_cen and 23
        // calls CollectLifeVessel_cen. Each of these returns without destroying the entity. Any
        // larger id falls through to Destroy.
        StepCollect:
            c.A0 = c.S1 & 65535u;
            c.V0 = (uint)(c.A0 < 2u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = (uint)(c.A0 < 12u ? 1 : 0);
            } else {
                c.V0 = (uint)(c.A0 < 12u ? 1 : 0);
                c.RA = 2149146748u;
                CollectHeart_cen(c, m);
                goto Exit;
            }
            if (c.V0 == 0u) {
                c.V0 = 12u;
            } else {
                c.V0 = 12u;
                c.RA = 2149146772u;
                CollectGold_cen(c, m);
                goto Exit;
            }
            if (c.A0 != c.V0) {
                c.V0 = (uint)(c.A0 < 14u ? 1 : 0);
            } else {
                c.V0 = (uint)(c.A0 < 14u ? 1 : 0);
                c.RA = 2149146796u;
                CollectHeartVessel_cen(c, m);
                goto Exit;
            }
            if (c.V0 == 0u) {
                c.V0 = (uint)(c.A0 < 23u ? 1 : 0);
            } else {
                c.V0 = (uint)(c.A0 < 23u ? 1 : 0);
                c.RA = 2149146820u;
                CollectDummy_cen(c, m);
                goto Exit;
            }
            if (c.V0 == 0u) {
                c.V0 = 23u;
            } else {
                c.V0 = 23u;
                c.RA = 2149146844u;
                CollectSubweapon_cen(c, m);
                goto Exit;
            }
            if (c.A0 == c.V0) {
                c.RA = 2149146868u;
                CollectLifeVessel_cen(c, m);
                goto Exit;
            }
        // Destroy is reached from StepCollect for ids above 23 and from StepBlinking when its
        // timer runs out.
        Destroy:
            c.A0 = c.S0;
            c.RA = 2149146884u;
            DestroyEntity_cen(c, m);
            goto Exit;
        // StepCollectFlash switches on substep +46. Substep 0 sets up a record, 1 drops the
        // entity, 2 grows and shrinks the square, and any other value returns unchanged.
        StepCollectFlash:
            c.V1 = mem.ReadU16(c.S0 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.V0 = c.S1 - 14u;
                        goto FlashInit;
                    }
                    c.V0 = c.S1 - 14u;
                    goto Exit;
                }
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto Exit;
                }
                goto FlashGrow;
            // FlashInit repeats the id 14–22 table check from StepInit, possibly changing the id
            // to 1. It also clears +86.
            FlashInit:
                c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
                if (c.V0 == 0u) {
                    mem.WriteU16(c.S0 + 86u, (ushort)0);
                } else {
                    mem.WriteU16(c.S0 + 86u, (ushort)0);
                    c.V0 = 2148073472u;
                    c.V0 = mem.ReadU32(c.V0 + 31740u);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At += c.V0;
                    c.V0 = mem.ReadU16(c.At + 3868u);
                    if (c.S1 != c.V0) {
                        c.A0 = 4u;
                        goto FlashAlloc;
                    }
                    c.A0 = 4u;
                    c.S1 = 1u;
                    mem.WriteU16(c.S0 + 48u, (ushort)c.S1);
                }
                c.A0 = 4u;
            // FlashAlloc requests a record through pointer slot -14408 with arguments 4 and 1. A
            // sign-extended result of -1 returns with the substep still 0, so the request is tried
            // again on the next call.
            FlashAlloc:
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149147036u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 <<= 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto Exit;
                }
                // The shift-and-add sequence multiplies the index by 52, which is the record size.
                // For example, index 3 gives the record at 2148036588 + 156.
                c.V0 = c.A0 << 1;
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V1 = 2148007936u;
                c.V1 += 28652u;
                c.A1 = c.V0 + c.V1;
                // The record index is stored in +100, which later substeps read, and bit 23 of the
                // +52 flags is set while the record is held.
                c.V0 = mem.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                mem.WriteU32(c.S0 + 100u, c.A0);
                c.V0 |= c.V1;
                mem.WriteU32(c.S0 + 52u, c.V0);
                // The record is given its start values. The four byte triples at +4, +16, +28 and
                // +40 all become 128. FlashGrow later subtracts from these triples.
                c.V0 = 26u;
                mem.WriteU16(c.A1 + 26u, (ushort)c.V0);
                c.V0 = 368u;
                mem.WriteU16(c.A1 + 14u, (ushort)c.V0);
                c.V0 = 32u;
                mem.WriteU8(c.A1 + 49u, (byte)c.V0);
                mem.WriteU8(c.A1 + 37u, (byte)c.V0);
                mem.WriteU8(c.A1 + 48u, (byte)c.V0);
                mem.WriteU8(c.A1 + 24u, (byte)c.V0);
                c.V0 = 128u;
                mem.WriteU8(c.A1 + 42u, (byte)c.V0);
                mem.WriteU8(c.A1 + 30u, (byte)c.V0);
                mem.WriteU8(c.A1 + 18u, (byte)c.V0);
                mem.WriteU8(c.A1 + 6u, (byte)c.V0);
                mem.WriteU8(c.A1 + 41u, (byte)c.V0);
                mem.WriteU8(c.A1 + 29u, (byte)c.V0);
                mem.WriteU8(c.A1 + 17u, (byte)c.V0);
                mem.WriteU8(c.A1 + 5u, (byte)c.V0);
                mem.WriteU8(c.A1 + 40u, (byte)c.V0);
                mem.WriteU8(c.A1 + 28u, (byte)c.V0);
                mem.WriteU8(c.A1 + 16u, (byte)c.V0);
                mem.WriteU8(c.A1 + 4u, (byte)c.V0);
                c.V0 = 8u;
                mem.WriteU8(c.A1 + 25u, (byte)0);
                mem.WriteU8(c.A1 + 13u, (byte)0);
                mem.WriteU8(c.A1 + 36u, (byte)0);
                mem.WriteU8(c.A1 + 12u, (byte)0);
                mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
                // The record's +38 is set one above entity +36, the value StepInit derived. Then
                // the substep moves to 1.
                c.V0 = mem.ReadU16(c.S0 + 36u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 46u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                goto Exit;
            }
            // Substep 1 drops the entity the same way as StepFall, without the id split. Landing
            // advances the substep instead of the step.
            c.RA = 2149147260u;
            MoveEntity_cen(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(int)(short)mem.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 7u;
            c.RA = 2149147296u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU32(c.S0 + 12u);
                if ((int)c.V0 > 0) {
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    c.V1 = mem.ReadU16(c.S0 + 46u);
                    mem.WriteU32(c.S0 + 8u, 0u);
                    mem.WriteU32(c.S0 + 12u, 0u);
                    c.A0 = mem.ReadU16(c.SP + 40u);
                    c.V1 = c.V1 + 1u;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
                    goto FlashFallDone;
                }
            }
            c.RA = 2149147380u;
            FallEntity_cen(c, m);
        // While counter +138 is nonzero it is decremented each call. Once it is zero, the record
        // is centred on the entity as a 2×2 square with +50 set to 55.
        FlashFallDone:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4064u;
            c.A1 = 2u;
            c.RA = 2149147396u;
            CheckFieldCollision_cen(c, m);
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S0 + 138u);
            mem.WriteU16(c.S0 + 86u, (ushort)0);
            if (c.V0 == 0u) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1u;
                mem.WriteU16(c.S0 + 138u, (ushort)c.V0);
                goto Exit;
            }
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            // Corner pairs are (+8,+10), (+20,+22), (+32,+34) and (+44,+46). Their horizontal and
            // vertical halves are the entity's +2 and +6 each offset by ±1.
            c.V1 = mem.ReadU16(c.S0 + 2u);
            c.A1 = c.V0 + c.A0;
            c.V1 = c.V1 - 1u;
            mem.WriteU16(c.A1 + 32u, (ushort)c.V1);
            mem.WriteU16(c.A1 + 8u, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.A1 + 44u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V1 = 55u;
            mem.WriteU16(c.A1 + 50u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.A1 + 46u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
            goto Exit;
        // FlashGrow increments counter +138 on each call. Counter values 1 to 16 are used directly
        // as the half-size, which grows the square.
        FlashGrow:
            c.A0 = c.S1;
            c.RA = 2149147552u;
            PrizeDropFall2_cen(c, m);
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.A0 = mem.ReadU16(c.S0 + 138u);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 2148007936u;
            c.V1 += 28652u;
            c.A1 = c.V0 + c.V1;
            c.A0 = c.A0 + 1u;
            c.V1 = c.A0;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
            if (c.V0 == 0u) {
                mem.WriteU16(c.S0 + 138u, (ushort)c.V1);
            } else {
                mem.WriteU16(c.S0 + 138u, (ushort)c.V1);
                c.A2 = c.V1;
                mem.WriteU16(c.S0 + 86u, (ushort)0);
                goto FlashSetQuad;
            }
            // From 17 on, the half-size is 32 minus the counter. Each call also lowers the +40
            // byte triple by 8 and copies it to all four corners. For example, at count 32 the
            // half-size is 0 and 16 steps have taken 128 down to 0.
            c.V1 = 32u;
            c.A2 = c.V1 - c.A0;
            c.V0 = mem.ReadU8(c.A1 + 40u);
            c.V1 = mem.ReadU8(c.A1 + 41u);
            c.A0 = mem.ReadU8(c.A1 + 42u);
            c.V0 = c.V0 - 8u;
            c.V1 = c.V1 - 8u;
            c.A0 = c.A0 - 8u;
            mem.WriteU8(c.A1 + 40u, (byte)c.V0);
            mem.WriteU8(c.A1 + 28u, (byte)c.V0);
            mem.WriteU8(c.A1 + 16u, (byte)c.V0);
            mem.WriteU8(c.A1 + 4u, (byte)c.V0);
            mem.WriteU8(c.A1 + 41u, (byte)c.V1);
            mem.WriteU8(c.A1 + 29u, (byte)c.V1);
            mem.WriteU8(c.A1 + 17u, (byte)c.V1);
            mem.WriteU8(c.A1 + 5u, (byte)c.V1);
            mem.WriteU8(c.A1 + 42u, (byte)c.A0);
            mem.WriteU8(c.A1 + 30u, (byte)c.A0);
            mem.WriteU8(c.A1 + 18u, (byte)c.A0);
            mem.WriteU8(c.A1 + 6u, (byte)c.A0);
        // The square is placed with corners at the entity position ±A2, in the same corner order
        // as the 2×2 case.
        FlashSetQuad:
            c.V0 = mem.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 - c.A2;
            mem.WriteU16(c.A1 + 32u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 8u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 2u);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A1 + 44u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V0 -= c.A2;
            mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A1 + 46u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
            // At count 32 the record index goes to pointer slot -14412. The timer is set to 208,
            // the step is set to 3, the substep is reset, and bit 23 of +52 is cleared.
            c.V1 = (uint)((int)(short)mem.ReadU16(c.S0 + 138u));
            c.V0 = 32u;
            if (c.V1 == c.V0) {
                c.A0 = mem.ReadU32(c.S0 + 100u);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14412u);
                c.RA = 2149147832u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 4286513152u;
                c.A0 = c.A0 | 65535u;
                c.V1 = mem.ReadU32(c.S0 + 52u);
                c.V0 = 208u;
                mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = 3u;
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 46u, (ushort)0);
                c.V1 = c.V1 & c.A0;
                mem.WriteU32(c.S0 + 52u, c.V1);
            }
        }
    // Restores the 88-byte frame saved on entry.
    Exit:
        c.RA = mem.ReadU32(c.SP + 80u);
        c.S1 = mem.ReadU32(c.SP + 76u);
        c.S0 = mem.ReadU32(c.SP + 72u);
        c.SP += 88u;
        return;
    // EquipInit checks the global word at -13920. If it is nonzero, the entity is changed in
    // place. Its +40 is set, the id is cleared, +38 is set to 3, and SetStep_cen gets 0. The whole
    // routine then runs again on the same entity in the same call.
    EquipInit:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 13920u);
        if (c.V0 == 0u) {
            c.A0 = 0u;
        } else {
            c.A0 = 0u;
            c.V0 = 2149122048u;
            c.V0 = c.V0 + 23684u;
            mem.WriteU32(c.S0 + 40u, c.V0);
            c.V0 = 3u;
            mem.WriteU16(c.S0 + 48u, (ushort)0);
            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.RA = 2149148488u;
            SetStep_cen(c, m);
            c.A0 = c.S0;
            c.RA = 2149148496u;
            EntityPrizeDrop_cen(c, m);
            goto EquipExit;
        }
        // Otherwise the entity is set up from the base + 1040 descriptor, and the +124 countdown
        // is cleared before EquipBlink.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1040u;
        c.RA = 2149148520u;
        InitializeEntity_cen(c, m);
        mem.WriteU16(c.S0 + 124u, (ushort)0);
        goto EquipBlink;
    // The ground query works as in StepCheckGround. A hit in the low three bits destroys the
    // entity before any slot is claimed.
    EquipCheckGround:
        c.A2 = c.SP + 16u;
        c.A0 = (uint)(int)(short)mem.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(int)(short)mem.ReadU16(c.S0 + 6u);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14404u);
        c.A3 = 0u;
        c.RA = 2149148560u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 &= 7u;
        if (c.V0 != 0u) {
            c.S1 = 0u;
            goto EquipDestroy;
        }
        // The loop scans the 32-entry halfword slot table at 2149176364 for the first zero.
        // Shifting left 16 and then right 15 turns the index into a byte offset.
        c.S1 = 0u;
        c.S5 = 2149187584u;
        c.S5 = c.S5 - 11220u;
        c.V0 = c.S1 << 16;
        while (true) {
            // The loop yields to the interrupt poll on every iteration.
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 += c.S5;
            c.V0 = mem.ReadU16(c.V0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 + 1u;
                goto SlotFound;
            }
            c.V0 = c.S1 + 1u;
            c.S1 = c.V0;
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = c.S1 << 16;
        }
        c.V0 = c.S1 << 16;
    // An index of 32 means no slot was free, and the entity is destroyed. Otherwise the +148 bit
    // is set as in StepCheckGround, and then a record is requested.
    SlotFound:
        c.V0 = c.S1 << 16;
        c.S4 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = (uint)(int)(short)mem.ReadU16(c.S0 + 148u);
            if (c.V0 == 0u) {
                c.A0 = c.V0;
            } else {
                c.A0 = c.V0;
                c.A0 = c.A0 - 1u;
                c.A1 = c.A0 << 16;
                c.A1 = (uint)((int)c.A1 >> 19);
                c.A0 = c.A0 & 7u;
                c.V0 = 1u;
                c.At = 2147745792u;
                c.At += c.A1;
                c.V1 = mem.ReadU8(c.At - 16484u);
                c.V0 = c.V0 << (int)(c.A0);
                c.V1 |= c.V0;
                c.At = 2147745792u;
                c.At += c.A1;
                mem.WriteU8(c.At - 16484u, (byte)c.V1);
            }
            // If the record request returns -1, the entity is destroyed. The +148 bit stays set
            // and the slot stays zero.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149148752u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.S3 != c.V0) {
                c.V1 = 8388608u;
                goto EquipPrimReady;
            }
            c.V1 = 8388608u;
        }
        c.A0 = c.S0;
        c.RA = 2149148780u;
        DestroyEntity_cen(c, m);
        goto EquipExit;
    // EquipPrimReady stores the record index in +100 and sets bit 23 of +52. It marks the slot as
    // taken by writing 480, and +140 keeps the slot number for EquipFreeSlot.
    EquipPrimReady:
        c.V0 = mem.ReadU32(c.S0 + 52u);
        mem.WriteU32(c.S0 + 100u, c.S3);
        c.V0 |= c.V1;
        mem.WriteU32(c.S0 + 52u, c.V0);
        c.V0 = c.S4 << 1;
        c.V0 += c.S5;
        c.V1 = 480u;
        mem.WriteU16(c.V0, (ushort)c.V1);
        // S2 values below 169 index 52-byte entries through pointer slot -14288 and read their +44
        // and +46. Larger values have 169 subtracted and index 32-byte entries through slot
        // -14284, reading +24 and +26. For example, 170 selects the entry at offset 32.
        c.V1 = c.S2 & 65535u;
        c.V0 = (uint)(c.V1 < 169u ? 1 : 0);
        if (c.V0 == 0u) {
            mem.WriteU16(c.S0 + 140u, (ushort)c.S1);
        } else {
            mem.WriteU16(c.S0 + 140u, (ushort)c.S1);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14288u);
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.A0 = mem.ReadU16(c.V0 + 44u);
            c.A1 = mem.ReadU16(c.V0 + 46u);
            goto EquipLoadIcon;
        }
        c.S2 -= 169u;
        c.V0 = c.S2 & 65535u;
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14284u);
        c.V0 <<= 5;
        c.V0 += c.V1;
        c.A0 = mem.ReadU16(c.V0 + 24u);
        c.A1 = mem.ReadU16(c.V0 + 26u);
    // The two table halfwords and the slot go to pointer slot -14292. The record bytes are then
    // derived from the slot's position in an 8×4 grid of 16-unit cells. For example, slot 9 gives
    // 17/31 and 145/159, and +14 is set to 473.
    EquipLoadIcon:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14292u);
        c.A2 = c.S4;
        c.RA = 2149148936u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 += c.S3;
        c.V0 <<= 2;
        c.V0 += c.S3;
        c.V0 <<= 2;
        c.V1 = 2148007936u;
        c.V1 += 28652u;
        c.A3 = c.V0 + c.V1;
        c.V1 = c.S1;
        c.A0 = c.V1 & 7u;
        c.A0 <<= 4;
        c.A1 = c.A0 | 1u;
        c.A0 |= 15u;
        c.V1 &= 24u;
        c.V1 <<= 1;
        c.A2 = c.V1 | 129u;
        c.V1 |= 143u;
        c.V0 = 26u;
        mem.WriteU16(c.A3 + 26u, (ushort)c.V0);
        c.V0 = c.S1 + 464u;
        mem.WriteU8(c.A3 + 49u, (byte)c.V1);
        mem.WriteU8(c.A3 + 37u, (byte)c.V1);
        c.V1 = 128u;
        mem.WriteU16(c.A3 + 14u, (ushort)c.V0);
        c.V0 = 6u;
        mem.WriteU8(c.A3 + 36u, (byte)c.A1);
        mem.WriteU8(c.A3 + 12u, (byte)c.A1);
        mem.WriteU8(c.A3 + 48u, (byte)c.A0);
        mem.WriteU8(c.A3 + 24u, (byte)c.A0);
        mem.WriteU8(c.A3 + 25u, (byte)c.A2);
        mem.WriteU8(c.A3 + 13u, (byte)c.A2);
        mem.WriteU16(c.A3 + 38u, (ushort)c.V1);
        mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
        // The +124 countdown starts at 128, and EquipNextStep adds 1 to the step just read.
        c.V0 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU16(c.S0 + 124u, (ushort)c.V1);
        goto EquipNextStep;
    // EquipFall works like StepFall for a nonzero id: a 240 timer on landing, otherwise
    // FallEntity_cen. It ends with the same field collision check.
    EquipFall:
        c.V0 = mem.ReadU32(c.S0 + 12u);
        if ((int)c.V0 >= 0) {
            c.A2 = c.SP + 16u;
        } else {
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(int)(short)mem.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 - 7u;
            c.RA = 2149149128u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 &= 5u;
            if (c.V0 != 0u) {
                mem.WriteU32(c.S0 + 12u, 0u);
            }
        }
        c.RA = 2149149160u;
        MoveEntity_cen(c, m);
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = (uint)(int)(short)mem.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(int)(short)mem.ReadU16(c.S0 + 6u);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14404u);
        c.A1 = c.A1 + 7u;
        c.RA = 2149149196u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU32(c.S0 + 12u);
            if ((int)c.V0 <= 0) {
                c.V0 = 240u;
            } else {
                c.V0 = 240u;
                mem.WriteU32(c.S0 + 8u, 0u);
                mem.WriteU32(c.S0 + 12u, 0u);
                c.A0 = mem.ReadU16(c.SP + 40u);
                c.V1 = mem.ReadU16(c.S0 + 44u);
                mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                goto EquipFallDone;
            }
        }
        c.RA = 2149149284u;
        FallEntity_cen(c, m);
    EquipFallDone:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 4064u;
        c.A1 = 2u;
        c.RA = 2149149300u;
        CheckFieldCollision_cen(c, m);
        goto EquipBlink;
    // If bit 15 of +48 is set, the claimed slot is rewritten to 16 and the step is not changed.
    // Otherwise timer +128 counts down, and at zero it is reloaded with 80 and the step advances.
    EquipLanded:
        c.A0 = 1u;
        c.RA = 2149149316u;
        PrizeDropFall2_cen(c, m);
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V0 &= 32768u;
        if (c.V0 != 0u) {
            c.V1 = 16u;
            goto EquipFreeSlot;
        }
        c.V1 = 16u;
        c.V0 = mem.ReadU8(c.S0 + 128u);
        c.V0 -= 1u;
        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 &= 255u;
        if (c.V0 != 0u) {
            c.V1 = 80u;
            goto EquipBlink;
        }
        c.V1 = 80u;
        c.V0 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU8(c.S0 + 128u, (byte)c.V1);
    EquipNextStep:
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto EquipBlink;
    EquipFreeSlot:
        c.V0 = (uint)(int)(short)mem.ReadU16(c.S0 + 140u);
        c.V0 <<= 1;
        c.At = 2149187584u;
        c.At += c.V0;
        mem.WriteU16(c.At - 11220u, (ushort)c.V1);
        goto EquipBlink;
    // EquipBlinking counts timer +128 down and destroys the entity at zero. Until then, record +50
    // alternates between 8 and 2 according to bit 1 of the timer.
    EquipBlinking:
        c.A0 = 1u;
        c.RA = 2149149424u;
        PrizeDropFall2_cen(c, m);
        c.V0 = mem.ReadU8(c.S0 + 128u);
        c.A0 = c.V0 + 255u;
        c.V0 = c.A0;
        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 &= 255u;
        if (c.V0 == 0u) {
            goto EquipDestroy;
        }
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 2148007936u;
        c.V1 += 28652u;
        c.A3 = c.V0 + c.V1;
        c.V0 = c.A0 & 2u;
        if (c.V0 == 0u) {
            c.V0 = 8u;
        } else {
            c.V0 = 8u;
            mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
            goto EquipBlink;
        }
        c.V0 = 2u;
        mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
        goto EquipBlink;
    // If the global word at +29712 is nonzero, the word after it is passed to pointer slot -14412,
    // and the word is then cleared. Next, 1660 is passed to pointer slot -14372.
    EquipCollect:
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29712u;
        c.V0 = mem.ReadU32(c.S1);
        if (c.V0 != 0u) {
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU32(c.A0 + 29716u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14412u);
            c.RA = 2149149580u;
            Dispatcher.Call(c, m, c.V0);
            mem.WriteU32(c.S1, 0u);
        }
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1660u;
        c.RA = 2149149604u;
        Dispatcher.Call(c, m, c.V0);
        // S2 selects the entry as in EquipPrimReady, with A1 set to 0 for the first table or 2 for
        // the second.
        c.A0 = c.S2 & 65535u;
        c.V0 = (uint)(c.A0 < 169u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.A0 << 1;
        } else {
            c.V0 = c.A0 << 1;
            c.A1 = 0u;
            c.V0 += c.A0;
            c.V0 <<= 2;
            c.V0 += c.A0;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14288u);
            c.V0 <<= 2;
            goto EquipShowName;
        }
        c.S2 -= 169u;
        c.A0 = c.S2 & 65535u;
        c.A1 = 2u;
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14284u);
        c.V0 = c.A0 << 5;
    // The first word of the chosen entry is kept in S1 and passed to BottomCornerText_cen with 1.
    // This happens after the routine in pointer slot -14260 has run.
    EquipShowName:
        c.V0 += c.V1;
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14260u);
        c.S1 = mem.ReadU32(c.V0);
        c.RA = 2149149700u;
        Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 1u;
        c.RA = 2149149712u;
        BottomCornerText_cen(c, m);
    // EquipDestroy does not return after destroying the entity. It falls through into EquipBlink.
    EquipDestroy:
        c.A0 = c.S0;
        c.RA = 2149149720u;
        DestroyEntity_cen(c, m);
    // At step 2 and above, a nonzero +124 countdown is decremented, and the entity and the
    // countdown go to BlinkItem_cen.
    EquipBlink:
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = mem.ReadU16(c.S0 + 124u);
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.S0 + 124u);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
            }
            c.A1 = mem.ReadU16(c.S0 + 124u);
            c.A0 = c.S0;
            c.RA = 2149149784u;
            BlinkItem_cen(c, m);
        }
    // Restores RA from +88, S5 to S0 from +84 down to +64, and releases 96 bytes of stack.
    EquipExit:
        c.RA = mem.ReadU32(c.SP + 88u);
        c.S5 = mem.ReadU32(c.SP + 84u);
        c.S4 = mem.ReadU32(c.SP + 80u);
        c.S3 = mem.ReadU32(c.SP + 76u);
        c.S2 = mem.ReadU32(c.SP + 72u);
        c.S1 = mem.ReadU32(c.SP + 68u);
        c.S0 = mem.ReadU32(c.SP + 64u);
        c.SP += 96u;
    }
}
