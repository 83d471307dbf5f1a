/*
 * Runs one update of a pickup entity whose address arrives in A0, keeping that address in S0
 * throughout. The step number at +44 indexes an 8-entry table of code addresses, and the method
 * jumps to the handler label matching the entry; an unknown address is handed to Dispatcher.Call
 * instead. Before that jump it animates the entity, forces steps 2–4 to step 5 when byte +72 is
 * set, and sets or clears halfword +22. The handlers share these entity fields: +44 step, +46
 * sub-step, +48 item id with a flag in bit 15, +128 countdown, +138 size counter, and +100 index
 * of a 52-byte record in the array at 0x80086FEC. They also share the stack buffer at SP+16 that a
 * routine at 0x80040000 − 14404 fills. Each handler advances +44 or +46 itself, so the entity
 * moves on only through repeated calls, and the handlers from L_rchi_801A04C0 onward finish
 * through L_rchi_ItemBlink and L_rchi_ItemExit rather than L_rchi_Exit.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rchi
    {
        /// <summary>
        /// Takes the entity address in A0 and opens an 88-byte frame that saves S0, S1 and RA at
        /// SP+72, +76 and +80. The area from SP+16 is the output buffer for the routine at
        /// 0x80040000 − 14404. Its word at SP+16 is tested with mask 7 or 5, and its halfword at
        /// SP+40 is added to +6 on landing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RCHI_EntityPrizeDrop(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 88;
            mem.WriteU32(c.SP + 72, (uint)c.S0);
            // S0 holds the entity pointer for the rest of the call, so every +N offset below is
            // relative to it; L_rchi_Exit restores the caller's S0 from the frame.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 80, (uint)c.RA);
            mem.WriteU32(c.SP + 76, (uint)c.S1);
            // Both +48 and +44 are read before the branch. The step in V1 decides whether to
            // animate, and on both paths the low 15 bits of +48 become the item id in S1.
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V1 = mem.ReadU16(c.S0 + 44);
            // On step 0 nothing is animated; only the id is extracted. Any other step looks up the
            // animation table entry for the id.
            if (c.V1 == 0u)
            {
                c.S1 = c.V0 & 0x7FFF;
            }
            else
            {
                c.S1 = c.V0 & 0x7FFF;
                // The id times 4 indexes a word table at 0x80181124 (0x80180000 + 4324), so id 3
                // reads 0x80181130. That word goes to RCHI_AnimateEntity in A0, with the entity in
                // A1.
                c.V0 = c.S1 << 2;
                c.At = 0x80180000u;
                c.At += c.V0;
                c.A0 = mem.ReadU32(c.At + 4324);
                c.A1 = (uint)c.S0;
                c.RA = 0x8019FA6Cu;
                RCHI_AnimateEntity(c, m);
            }
            // +44 is read again because RCHI_AnimateEntity can change it.
            c.V0 = mem.ReadU16(c.S0 + 44);
            // Subtracting 2 and testing unsigned < 3 accepts only steps 2, 3 and 4. Steps 0 and 1
            // wrap to values near 0xFFFFFFFF and fail the test.
            c.V0 -= 2;
            c.V0 = c.V0 < 3u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                // When byte +72 is nonzero during steps 2–4, the entity jumps straight to step 5.
                // V0 gets 5 on both paths but is written to +44 only on this one.
                c.V0 = mem.ReadU8(c.S0 + 72);
                if (c.V0 == 0u)
                {
                    c.V0 = 5;
                }
                else
                {
                    c.V0 = 5;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                }
            }
            // Halfword +22 is cleared on every call. It becomes 0x815F only when all three hold:
            // byte +109 is at least 0x18, bit 1 (mask 2) of the word at 0x80040000 − 14140 is
            // clear, and the full halfword +48, bit 15 included, is not exactly 1.
            c.V0 = mem.ReadU8(c.S0 + 109);
            c.V0 = c.V0 < 0x18u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                mem.WriteU16(c.S0 + 22, 0);
            }
            else
            {
                mem.WriteU16(c.S0 + 22, 0);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14140);
                c.V0 &= 2;
                if (c.V0 != 0u)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    c.V1 = mem.ReadU16(c.S0 + 48);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x815Fu;
                    }
                    else
                    {
                        c.V0 = 0x815Fu;
                        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                    }
                }
            }
            // Steps 8 and above skip the table and fall through to L_rchi_Exit without running any
            // handler.
            c.V1 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V1 < 8u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // The step times 4 indexes the word table at 0x801A0000 − 28684, so step 2 reads
                // the word 8 bytes in. That word is a code address, matched against the handler
                // labels below.
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000u;
                c.At += c.V0;
                c.V0 = mem.ReadU32(c.At - 28684);
                switch (c.V0)
                {
                    case 0x8019FB04u: goto L_rchi_8019FB04;
                    case 0x8019FB98u: goto L_rchi_8019FB98;
                    case 0x8019FC40u: goto L_rchi_8019FC40;
                    case 0x8019FD74u: goto L_rchi_8019FD74;
                    case 0x8019FDD4u: goto L_rchi_8019FDD4;
                    case 0x8019FE0Cu: goto L_rchi_8019FE0C;
                    case 0x8019FEB4u: goto L_rchi_8019FEB4;
                    case 0x801A04C0u: goto L_rchi_801A04C0;
                    case 0x801A0518u: goto L_rchi_801A0518;
                    case 0x801A0740u: goto L_rchi_801A0740;
                    case 0x801A0824u: goto L_rchi_801A0824;
                    case 0x801A0890u: goto L_rchi_801A0890;
                    case 0x801A0900u: goto L_rchi_801A0900;
                    // An address not listed is called through Dispatcher.Call, and this method
                    // returns right after that call.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            // Calls RCHI_InitializeEntity with the descriptor at 0x80180594, clears byte +24, and
            // sets halfword +36 to the halfword at 0x80097408 minus 0x14.
            L_rchi_8019FB04:
                c.A0 = 0x80180000u;
                c.A0 += 0x594;
                c.RA = 0x8019FB14u;
                RCHI_InitializeEntity(c, m);
                c.V0 = 0x80090000u;
                c.V0 = mem.ReadU16(c.V0 + 29704);
                mem.WriteU8(c.S0 + 24, 0);
                c.V0 -= 0x14;
                mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                // An id of 0x18 (24) or more clears +48, bit 15 included, and is treated as id 0.
                // V0 = id − 14 is recomputed after the reset so the next test sees the new id.
                c.V0 = c.S1 < 0x18u ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = c.S1 - 14;
                }
                else
                {
                    c.V0 = c.S1 - 14;
                    mem.WriteU16(c.S0 + 48, 0);
                    c.S1 = 0;
                    c.V0 = c.S1 - 14;
                }
                // The unsigned test (id − 14) < 9 selects ids 14 to 22. For those, the id is
                // compared with the halfword at 0x80181080 indexed by twice the word at
                // 0x80097BFC. On a match the id becomes 1 and +48 is rewritten to 1. Example: with
                // that word equal to 3, the halfword at 0x80181086 is compared.
                c.V0 = c.V0 < 9u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.A0 = c.S1 & 0xFFFF;
                }
                else
                {
                    c.A0 = c.S1 & 0xFFFF;
                    c.V0 = 0x80090000u;
                    c.V0 = mem.ReadU32(c.V0 + 31740);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000u;
                    c.At += c.V0;
                    c.V0 = mem.ReadU16(c.At + 4224);
                    if (c.S1 != c.V0)
                    {
                        c.S1 = 1;
                    }
                    else
                    {
                        c.S1 = 1;
                        mem.WriteU16(c.S0 + 48, (ushort)c.S1);
                        c.A0 = c.S1 & 0xFFFF;
                    }
                }
                // Byte +70 is set to 4 only when the 16-bit id, after any rewrite above, is 0 or
                // 2. Every other id leaves +70 untouched.
                if (c.A0 == 0u)
                {
                    c.V0 = 2;
                }
                else
                {
                    c.V0 = 2;
                    if (c.A0 != c.V0) goto L_rchi_Exit;
                }
                c.V0 = 4;
                mem.WriteU8(c.S0 + 70, (byte)c.V0);
                goto L_rchi_Exit;
            // Calls the routine stored at 0x80040000 − 14404 with the signed halfwords at +2 and
            // +6, A2 = SP+16 as the output buffer, and A3 = 0.
            L_rchi_8019FB98:
                c.A2 = c.SP + 0x10u;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A3 = 0u;
                c.RA = 0x8019FBB8u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                // Any of bits 0–2 in the returned word sends the entity to DestroyEntity_rchi. The
                // id 0 setup after this if/else is reached on both paths.
                c.V0 &= 7;
                if (c.V0 != 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x8019FBD4u;
                    DestroyEntity_rchi(c, m);
                }
                else
                {
                    // Otherwise the step advances by one. A nonzero halfword +148 also marks a bit
                    // in the byte array at 0x80040000 − 16484.
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 148);
                    c.V0 += 1;
                    c.A2 = c.V1;
                    if (c.V1 == 0u)
                    {
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                        // For a value n, the code sets bit (n − 1) of a packed bit array: byte (n
                        // − 1) >> 3, bit (n − 1) & 7. Shifting left 16 and then arithmetically
                        // right 19 sign-extends the 16-bit value before dividing by 8. Example: n
                        // = 10 gives byte 1 and mask 1 << 1 = 2, ORed in without clearing other
                        // bits.
                        c.A0 = c.A2 - 1;
                        c.A1 = c.A0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 19);
                        c.A0 &= 7;
                        c.V0 = 1;
                        c.At = 0x80040000u;
                        c.At += c.A1;
                        c.V1 = mem.ReadU8(c.At - 16484);
                        c.V0 <<= (int)c.A0 & 31;
                        c.V1 |= c.V0;
                        c.At = 0x80040000u;
                        c.At += c.A1;
                        mem.WriteU8(c.At - 16484, (byte)c.V1);
                    }
                }
                // Only id 0 gets this extra setup: word +132 becomes 0xFFFF0000 and halfword +136
                // becomes 0x800.
                if (c.S1 != 0u)
                {
                    c.V0 = 0xFFFF0000u;
                    goto L_rchi_Exit;
                }
                c.V0 = 0xFFFF0000u;
                mem.WriteU32(c.S0 + 132, c.V0);
                c.V0 = 0x800u;
                mem.WriteU16(c.S0 + 136, (ushort)c.V0);
                goto L_rchi_Exit;
            // When the signed word +12 is negative, the routine at 0x80040000 − 14404 is called
            // with A1 = +6 − 7. A nonzero result under mask 5 zeroes +12.
            L_rchi_8019FC40:
                c.V0 = mem.ReadU32(c.S0 + 12);
                if ((int)c.V0 >= 0)
                {
                    c.A2 = c.SP + 0x10u;
                }
                else
                {
                    c.A2 = c.SP + 0x10u;
                    c.A3 = 0u;
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 14404);
                    c.A1 -= 7;
                    c.RA = 0x8019FC70u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 &= 5;
                    if (c.V0 != 0u)
                    {
                        mem.WriteU32(c.S0 + 12, 0u);
                    }
                }
                // func_8019E3C0 runs before the second call, which passes A1 = +6 + 7. The code
                // below tests that call's results in SP+16 and SP+40.
                c.RA = 0x8019FC90u;
                func_8019E3C0(c, m);
                c.A2 = c.SP + 0x10u;
                c.A3 = 0u;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A1 += 7;
                c.RA = 0x8019FCB4u;
                Dispatcher.Call(c, m, c.V0);
                // A nonzero id lands only when the result under mask 5 is nonzero and +12 is
                // positive. On landing, +8 and +12 are zeroed, +128 becomes 0xF0, the halfword at
                // SP+40 is added to +6, the step advances, and RCHI_FallEntity is skipped. Every
                // other case calls RCHI_FallEntity.
                if (c.S1 != 0u)
                {
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 &= 5;
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU32(c.S0 + 12);
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = 0xF0;
                        }
                        else
                        {
                            c.V0 = 0xF0;
                            mem.WriteU32(c.S0 + 8, 0u);
                            mem.WriteU32(c.S0 + 12, 0u);
                            c.A0 = mem.ReadU16(c.SP + 40);
                            c.V1 = mem.ReadU16(c.S0 + 44);
                            mem.WriteU8(c.S0 + 128, (byte)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 6);
                            c.V1 += 1;
                            c.V0 += c.A0;
                            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                            goto L_rchi_PrizeLanded;
                        }
                    }
                    c.RA = 0x8019FD14u;
                    RCHI_FallEntity(c, m);
                // The landed and still-falling paths both finish with
                // RCHI_CheckFieldCollision(0x80181144, 2).
                L_rchi_PrizeLanded:
                    c.A0 = 0x80180000u;
                    c.A0 += 0x1144;
                    c.A1 = 2;
                    c.RA = 0x8019FD24u;
                    RCHI_CheckFieldCollision(c, m);
                    goto L_rchi_Exit;
                }
                // Id 0 lands on any nonzero result under mask 5, whatever +12 holds, and does not
                // clear +8 or +12; its countdown starts at 0x60 instead of 0xF0. Without a hit,
                // RCHI_PrizeDropFall runs, and no field collision check is made for id 0.
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 &= 5;
                if (c.V0 == 0u)
                {
                    c.V0 = 0x60;
                }
                else
                {
                    c.V0 = 0x60;
                    c.A0 = mem.ReadU16(c.SP + 40);
                    c.V1 = mem.ReadU16(c.S0 + 44);
                    mem.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V1 += 1;
                    c.V0 += c.A0;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                    goto L_rchi_Exit;
                }
                c.RA = 0x8019FD6Cu;
                RCHI_PrizeDropFall(c, m);
                goto L_rchi_Exit;
            // Calls the routine at 0x8019F540 with the id in A0. Byte +128 is then decremented
            // once per call, except that while bit 15 of +48 is set the method exits before
            // decrementing.
            L_rchi_8019FD74:
                c.S1 &= 0xFFFF;
                c.A0 = c.S1;
                c.RA = 0x8019FD80u;
                Dispatcher.Call(c, m, 0x8019F540u);
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V0 &= 0x8000;
                if (c.V0 != 0u) goto L_rchi_Exit;
                c.V0 = mem.ReadU8(c.S0 + 128);
                c.V0 -= 1;
                mem.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 &= 0xFF;
                // At zero the count is reloaded, with 0x50 for a nonzero id or 0x40 for id 0, and
                // the step advances. Example: starting from the 0xF0 set on landing, 240 calls
                // pass before the reload.
                if (c.V0 != 0u) goto L_rchi_Exit;
                if (c.S1 != 0u)
                {
                    c.V0 = 0x50u;
                }
                else
                {
                    c.V0 = 0x50u;
                    c.V0 = 0x40u;
                }
                mem.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V0 += 1;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L_rchi_Exit;
            // Decrements +128 by adding 0xFF and storing the low byte, which subtracts one modulo
            // 256. V1 keeps the unmasked sum, and its bit 1 equals bit 1 of the new count.
            L_rchi_8019FDD4:
                c.A0 = c.S1;
                c.RA = 0x8019FDDCu;
                Dispatcher.Call(c, m, 0x8019F540u);
                c.V0 = mem.ReadU8(c.S0 + 128);
                c.V1 = c.V0 + 0xFF;
                c.V0 = c.V1;
                mem.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 &= 0xFF;
                // A new count of zero destroys the entity. Otherwise halfword +86 is cleared
                // whenever bit 1 of the new count is set. Example: counts 7, 6, 3 and 2 clear it,
                // while 5, 4 and 1 do not.
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 & 2;
                    goto L_rchi_DestroyPrize;
                }
                c.V0 = c.V1 & 2;
                if (c.V0 == 0u) goto L_rchi_Exit;
                mem.WriteU16(c.S0 + 86, 0);
                goto L_rchi_Exit;
            // Chooses the collect routine by id, testing ranges in order: 0–1 RCHI_CollectHeart,
            // 2–11 RCHI_CollectGold, 12 RCHI_CollectHeartVessel, 13 func_8019FA04, 14–22
            // RCHI_CollectSubweapon, 23 RCHI_CollectLifeVessel. Each case exits right after its
            // call without destroying the entity here.
            L_rchi_8019FE0C:
                c.A0 = c.S1 & 0xFFFF;
                c.V0 = c.A0 < 2u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.A0 < 0xCu ? 1u : 0u;
                }
                else
                {
                    c.V0 = c.A0 < 0xCu ? 1u : 0u;
                    c.RA = 0x8019FE24u;
                    RCHI_CollectHeart(c, m);
                    goto L_rchi_Exit;
                }
                if (c.V0 == 0u)
                {
                    c.V0 = 0xCu;
                }
                else
                {
                    c.V0 = 0xCu;
                    c.RA = 0x8019FE3Cu;
                    RCHI_CollectGold(c, m);
                    goto L_rchi_Exit;
                }
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 < 0xEu ? 1u : 0u;
                }
                else
                {
                    c.V0 = c.A0 < 0xEu ? 1u : 0u;
                    c.RA = 0x8019FE54u;
                    RCHI_CollectHeartVessel(c, m);
                    goto L_rchi_Exit;
                }
                if (c.V0 == 0u)
                {
                    c.V0 = c.A0 < 0x17u ? 1u : 0u;
                }
                else
                {
                    c.V0 = c.A0 < 0x17u ? 1u : 0u;
                    c.RA = 0x8019FE6Cu;
                    func_8019FA04(c, m);
                    goto L_rchi_Exit;
                }
                if (c.V0 == 0u)
                {
                    c.V0 = 0x17u;
                }
                else
                {
                    c.V0 = 0x17u;
                    c.RA = 0x8019FE84u;
                    RCHI_CollectSubweapon(c, m);
                    goto L_rchi_Exit;
                }
                if (c.A0 == c.V0)
                {
                    c.RA = 0x8019FE9Cu;
                    RCHI_CollectLifeVessel(c, m);
                    goto L_rchi_Exit;
                }
            // Reached by ids 24 and above, and by a zero count in the countdown handler above.
            L_rchi_DestroyPrize:
                c.A0 = c.S0;
                c.RA = 0x8019FEACu;
                DestroyEntity_rchi(c, m);
                goto L_rchi_Exit;
            // Dispatches on sub-step +46. Sub-step 0 obtains and fills a record, 1 moves the
            // entity and sets the record's corners around it, and 2 grows and then shrinks those
            // corners. A negative sub-step, or one above 2, exits without doing anything.
            L_rchi_8019FEB4:
                c.V1 = mem.ReadU16(c.S0 + 46);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        if (c.V1 == 0u)
                        {
                            c.V0 = c.S1 - 14;
                            goto L_rchi_CheckRelic;
                        }
                        c.V0 = c.S1 - 14;
                        goto L_rchi_Exit;
                    }
                    c.V0 = 2;
                    if (c.V1 != c.V0) goto L_rchi_Exit;
                    goto L_rchi_Expand;
                // Sub-step 0 clears +86 and repeats the id 14–22 comparison from the first
                // handler, turning a matching id and +48 into 1. Every path sets A0 = 4 for the
                // call that follows.
                L_rchi_CheckRelic:
                    c.V0 = c.V0 < 9u ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        mem.WriteU16(c.S0 + 86, 0);
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 86, 0);
                        c.V0 = 0x80090000u;
                        c.V0 = mem.ReadU32(c.V0 + 31740);
                        c.V0 = c.V0 << 1;
                        c.At = 0x80180000u;
                        c.At += c.V0;
                        c.V0 = mem.ReadU16(c.At + 4224);
                        if (c.S1 != c.V0)
                        {
                            c.A0 = 4;
                            goto L_rchi_AllocPrim;
                        }
                        c.A0 = 4;
                        c.S1 = 1;
                        mem.WriteU16(c.S0 + 48, (ushort)c.S1);
                    }
                    c.A0 = 4;
                // Calls the routine stored at 0x80040000 − 14408 with A0 = 4 and A1 = 1 and
                // sign-extends its result from 16 bits. A result of −1 exits with the sub-step
                // unchanged, so the request repeats on the next call.
                L_rchi_AllocPrim:
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 14408);
                    c.A1 = 1;
                    c.RA = 0x8019FF44u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = uint.MaxValue;
                    if (c.A0 == c.V0)
                    {
                        c.V0 = c.A0 << 1;
                        goto L_rchi_Exit;
                    }
                    // The shifts compute index × 52 as ((2i + i) × 4 + i) × 4, so index 3 gives
                    // 156 and A1 points at 0x80086FEC + 156. The index is stored in +100, and bit
                    // 23 (0x800000) of +52 is set here. Sub-step 2 clears that bit after passing
                    // the index to the routine at 0x80040000 − 14412.
                    c.V0 = c.A0 << 1;
                    c.V0 += c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 += c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 += 0x6FEC;
                    c.A1 = c.V0 + c.V1;
                    c.V0 = mem.ReadU32(c.S0 + 52);
                    c.V1 = 0x800000u;
                    mem.WriteU32(c.S0 + 100, c.A0);
                    c.V0 |= c.V1;
                    mem.WriteU32(c.S0 + 52, c.V0);
                    // Fills the record: halfword +26 = 0x1A, +14 = 0x170 and +50 = 8; bytes +24,
                    // +37, +48 and +49 = 0x20; bytes +12, +13, +25 and +36 = 0. The four 3-byte
                    // groups at +4, +16, +28 and +40, 12 bytes apart, are all set to 0x80, and
                    // halfword +38 gets entity +36 plus one.
                    c.V0 = 0x1Au;
                    mem.WriteU16(c.A1 + 26, (ushort)c.V0);
                    c.V0 = 0x170u;
                    mem.WriteU16(c.A1 + 14, (ushort)c.V0);
                    c.V0 = 0x20u;
                    mem.WriteU8(c.A1 + 49, (byte)c.V0);
                    mem.WriteU8(c.A1 + 37, (byte)c.V0);
                    mem.WriteU8(c.A1 + 48, (byte)c.V0);
                    mem.WriteU8(c.A1 + 24, (byte)c.V0);
                    c.V0 = 0x80u;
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
                    c.V0 += 1;
                    mem.WriteU16(c.A1 + 38, (ushort)c.V0);
                    // The sub-step moves to 1 only after a record index was obtained.
                    c.V0 = mem.ReadU16(c.S0 + 46);
                    c.V0 += 1;
                    mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                    goto L_rchi_Exit;
                }
                // Sub-step 1 repeats the call pattern of the nonzero-id fall handler. When the
                // result under mask 5 is nonzero and +12 is positive, it zeroes +8 and +12, adds
                // SP+40 to +6 and advances the sub-step (not the step) to 2; otherwise
                // RCHI_FallEntity runs.
                c.RA = 0x801A0024u;
                func_8019E3C0(c, m);
                c.A2 = c.SP + 0x10u;
                c.A3 = 0u;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A1 += 7;
                c.RA = 0x801A0048u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 &= 5;
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU32(c.S0 + 12);
                    if ((int)c.V0 > 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 = mem.ReadU16(c.S0 + 46);
                        mem.WriteU32(c.S0 + 8, 0u);
                        mem.WriteU32(c.S0 + 12, 0u);
                        c.A0 = mem.ReadU16(c.SP + 40);
                        c.V1 += 1;
                        c.V0 += c.A0;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 46, (ushort)c.V1);
                        goto L_rchi_RelicLanded;
                    }
                }
                c.RA = 0x801A009Cu;
                RCHI_FallEntity(c, m);
            // After the collision check, +86 is cleared and the signed halfword +138 counts down
            // by one per call. While it is nonzero the method exits without touching the record.
            L_rchi_RelicLanded:
                c.A0 = 0x80180000u;
                c.A0 += 0x1144;
                c.A1 = 2;
                c.RA = 0x801A00ACu;
                RCHI_CheckFieldCollision(c, m);
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 138);
                mem.WriteU16(c.S0 + 86, 0);
                if (c.V0 == 0u)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1;
                    mem.WriteU16(c.S0 + 138, (ushort)c.V0);
                    goto L_rchi_Exit;
                }
                // With +138 at zero, the record at 0x80086FEC + 52 × (+100) gets four corner
                // points, writing x and y for entity +2 and +6. The halfword pairs are +8/+10 =
                // (x−1, y−1), +20/+22 = (x+1, y−1), +32/+34 = (x−1, y+1) and +44/+46 = (x+1, y+1),
                // and +50 becomes 0x37.
                c.V1 = mem.ReadU32(c.S0 + 100);
                c.A0 = 0x80080000u;
                c.A0 += 0x6FEC;
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = mem.ReadU16(c.S0 + 2);
                c.A1 = c.V0 + c.A0;
                c.V1 -= 1;
                mem.WriteU16(c.A1 + 32, (ushort)c.V1);
                mem.WriteU16(c.A1 + 8, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S0 + 2);
                c.V0 += 1;
                mem.WriteU16(c.A1 + 44, (ushort)c.V0);
                mem.WriteU16(c.A1 + 20, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V0 -= 1;
                mem.WriteU16(c.A1 + 22, (ushort)c.V0);
                mem.WriteU16(c.A1 + 10, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V1 = 0x37u;
                mem.WriteU16(c.A1 + 50, (ushort)c.V1);
                c.V0 += 1;
                mem.WriteU16(c.A1 + 46, (ushort)c.V0);
                mem.WriteU16(c.A1 + 34, (ushort)c.V0);
                goto L_rchi_Exit;
            // Sub-step 2 calls the routine at 0x8019F540 with the id, then raises +138 by one each
            // call and derives the corner offset A2 from it.
            L_rchi_Expand:
                c.A0 = c.S1;
                c.RA = 0x801A0148u;
                Dispatcher.Call(c, m, 0x8019F540u);
                c.V1 = mem.ReadU32(c.S0 + 100);
                c.A0 = mem.ReadU16(c.S0 + 138);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 += 0x6FEC;
                c.A1 = c.V0 + c.V1;
                c.A0 += 1;
                c.V1 = c.A0;
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // For counts up to 16, A2 equals the count and +86 is cleared. From 17 onward, A2
                // is 32 − count, and the twelve group bytes each drop by 8, with all four groups
                // copying the values read from the group at +40. Example: count 20 gives A2 = 12;
                // bytes that start at 0x80 reach 0 at count 32 after 16 drops.
                c.V0 = (int)c.V0 < 0x11 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    mem.WriteU16(c.S0 + 138, (ushort)c.V1);
                }
                else
                {
                    mem.WriteU16(c.S0 + 138, (ushort)c.V1);
                    c.A2 = c.V1;
                    mem.WriteU16(c.S0 + 86, 0);
                    goto L_rchi_ExpandQuad;
                }
                c.V1 = 0x20u;
                c.A2 = c.V1 - c.A0;
                c.V0 = mem.ReadU8(c.A1 + 40);
                c.V1 = mem.ReadU8(c.A1 + 41);
                c.A0 = mem.ReadU8(c.A1 + 42);
                c.V0 -= 8;
                c.V1 -= 8;
                c.A0 -= 8;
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
            // The corners use the sub-step 1 layout, offset by A2 instead of 1: (x−A2, y−A2) at
            // +8/+10, (x+A2, y−A2) at +20/+22, (x−A2, y+A2) at +32/+34 and (x+A2, y+A2) at
            // +44/+46.
            L_rchi_ExpandQuad:
                c.V0 = mem.ReadU16(c.S0 + 2);
                c.V0 -= c.A2;
                mem.WriteU16(c.A1 + 32, (ushort)c.V0);
                mem.WriteU16(c.A1 + 8, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 2);
                c.V0 = c.A2 + c.V0;
                mem.WriteU16(c.A1 + 44, (ushort)c.V0);
                mem.WriteU16(c.A1 + 20, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V0 -= c.A2;
                mem.WriteU16(c.A1 + 22, (ushort)c.V0);
                mem.WriteU16(c.A1 + 10, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V0 = c.A2 + c.V0;
                mem.WriteU16(c.A1 + 46, (ushort)c.V0);
                mem.WriteU16(c.A1 + 34, (ushort)c.V0);
                // At count 32, where A2 is 0, the record index goes to the routine at 0x80040000 −
                // 14412. Then +128 becomes 0xD0, the step becomes 3, the sub-step returns to 0,
                // and bit 23 of +52 is cleared with the mask 0xFF7FFFFF built from the two
                // constants.
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 138);
                c.V0 = 0x20u;
                if (c.V1 == c.V0)
                {
                    c.A0 = mem.ReadU32(c.S0 + 100);
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 14412);
                    c.RA = 0x801A0260u;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 0xFF7F0000u;
                    c.A0 |= 0xFFFF;
                    c.V1 = mem.ReadU32(c.S0 + 52);
                    c.V0 = 0xD0u;
                    mem.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = 3;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 46, (ushort)0);
                    c.V1 &= c.A0;
                    mem.WriteU32(c.S0 + 52, c.V1);
                }
            }
        // The shared exit restores RA, S1 and S0 from the 88-byte frame and releases it.
        L_rchi_Exit:
            c.RA = mem.ReadU32(c.SP + 80);
            c.S1 = mem.ReadU32(c.SP + 76);
            c.S0 = mem.ReadU32(c.SP + 72);
            c.SP += 88;
            return;
        // The item handlers take an item index from the low 16 bits of S2. When the word at
        // 0x80040000 − 13920 is nonzero, the entity is rewritten in place (+40 = 0x8019FA2C, +48 =
        // 0, +38 = 3) and func_8019EC4C runs. This method is then called again on the same entity
        // before leaving through L_rchi_ItemExit.
        L_rchi_801A04C0:
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 13920);
            if (c.V0 == 0u)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                c.V0 = 0x801A0000u;
                c.V0 -= 0x5D4;
                mem.WriteU32(c.S0 + 40, c.V0);
                c.V0 = 3;
                mem.WriteU16(c.S0 + 48, 0);
                mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.RA = 0x801A04F0u;
                func_8019EC4C(c, m);
                c.A0 = c.S0;
                c.RA = 0x801A04F8u;
                RCHI_EntityPrizeDrop(c, m);
                goto L_rchi_ItemExit;
            }
            // Otherwise the entity is initialised with the same descriptor at 0x80180594, and the
            // counter +124 that later goes to RCHI_BlinkItem starts at zero.
            c.A0 = 0x80180000u;
            c.A0 += 0x594;
            c.RA = 0x801A0510u;
            RCHI_InitializeEntity(c, m);
            mem.WriteU16(c.S0 + 124, (ushort)0);
            goto L_rchi_ItemBlink;
        // Makes the same call as the prize path; a nonzero result under mask 7 destroys the entity
        // before any slot is taken.
        L_rchi_801A0518:
            c.A2 = c.SP + 0x10u;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A3 = 0u;
            c.RA = 0x801A0538u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 &= 7;
            if (c.V0 != 0u)
            {
                c.S1 = 0;
                goto L_rchi_ItemDestroy;
            }
            // Searches the 32 halfwords at 0x801AAAE0 (0x801B0000 − 21792) linearly for the first
            // zero entry. The index in S1 is sign-extended and doubled by shifting left 16 and
            // then right 15, so index 5 reads 0x801AAAEA. Interrupts.Poll runs once per iteration.
            c.S1 = 0;
            c.S5 = 0x801B0000u;
            c.S5 -= 21792;
            c.V0 = c.S1 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 += c.S5;
                c.V0 = mem.ReadU16(c.V0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.S1 + 1;
                    goto L_rchi_SlotFound;
                }
                c.V0 = c.S1 + 1;
                c.S1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 32 ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.V0 = c.S1 << 16;
            }
            c.V0 = c.S1 << 16;
        // S4 holds the index found, or 32 when every entry was nonzero, which destroys the entity.
        // On success, the bit for +148 is set as in the prize path, and the routine at 0x80040000
        // − 14408 is called with A0 = 4 and A1 = 1.
        L_rchi_SlotFound:
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.S4 < 32 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 148);
                if (c.V0 == 0u)
                {
                    c.A0 = c.V0;
                }
                else
                {
                    c.A0 = c.V0;
                    c.A0 -= 1;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 &= 7;
                    c.V0 = 1;
                    c.At = 0x80040000u;
                    c.At += c.A1;
                    c.V1 = mem.ReadU8(c.At - 16484);
                    c.V0 <<= (int)c.A0 & 31;
                    c.V1 |= c.V0;
                    c.At = 0x80040000u;
                    c.At += c.A1;
                    mem.WriteU8(c.At - 16484, (byte)c.V1);
                }
                c.A0 = 4;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14408);
                c.A1 = 1;
                c.RA = 0x801A05F8u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                // A result of −1 also destroys the entity. The slot entry is only written at
                // L_rchi_ItemPrim, so on this path the found entry stays zero.
                if (c.S3 != c.V0)
                {
                    c.V1 = 0x800000u;
                    goto L_rchi_ItemPrim;
                }
                c.V1 = 0x800000u;
            }
            c.A0 = c.S0;
            c.RA = 0x801A0614u;
            DestroyEntity_rchi(c, m);
            goto L_rchi_ItemExit;
        // The record index goes to +100 and bit 23 of +52 is set. The slot entry becomes 0x1E0, so
        // later searches pass over it, and +140 keeps the slot index.
        L_rchi_ItemPrim:
            c.V0 = mem.ReadU32(c.S0 + 52);
            mem.WriteU32(c.S0 + 100, c.S3);
            c.V0 |= c.V1;
            mem.WriteU32(c.S0 + 52, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 += c.S5;
            c.V1 = 0x1E0u;
            mem.WriteU16(c.V0, (ushort)c.V1);
            // An item index below 169 reads the halfwords at +44/+46 of a 52-byte entry in the
            // table whose address is stored at 0x80040000 − 14288; index 2 reads entry offset 104.
            // A larger index subtracts 169 from S2 and reads +24/+26 of a 32-byte entry in the
            // table at 0x80040000 − 14284; index 170 reads offset 32.
            c.V1 = c.S2 & 0xFFFF;
            c.V0 = c.V1 < 169u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                mem.WriteU16(c.S0 + 140, (ushort)c.S1);
            }
            else
            {
                mem.WriteU16(c.S0 + 140, (ushort)c.S1);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V0 += c.V1;
                c.V1 = 0x80040000u;
                c.V1 = mem.ReadU32(c.V1 - 14288);
                c.V0 = c.V0 << 2;
                c.V0 += c.V1;
                c.A0 = mem.ReadU16(c.V0 + 44);
                c.A1 = mem.ReadU16(c.V0 + 46);
                goto L_rchi_ItemLoadIcon;
            }
            c.S2 -= 169;
            c.V0 = c.S2 & 0xFFFF;
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 14284);
            c.V0 = c.V0 << 5;
            c.V0 += c.V1;
            c.A0 = mem.ReadU16(c.V0 + 24);
            c.A1 = mem.ReadU16(c.V0 + 26);
        // The two halfwords and the slot index go to the routine stored at 0x80040000 − 14292.
        // After that, the record at 0x80086FEC + 52 × S3 is filled from the slot number.
        L_rchi_ItemLoadIcon:
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14292);
            c.A2 = c.S4;
            c.RA = 0x801A06B0u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 += c.S3;
            c.V0 = c.V0 << 2;
            c.V0 += c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 += 0x6FEC;
            c.A3 = c.V0 + c.V1;
            // The slot number sets the byte values. (slot & 7) × 16 gives +12/+36 = that | 1 and
            // +24/+48 = that | 0xF. (slot & 0x18) × 2 gives +13/+25 = that | 0x81 and +37/+49 =
            // that | 0x8F. Example: slot 10 gives 0x21, 0x2F, 0x91 and 0x9F, and +14 = 0x1D0 + 10
            // = 0x1DA.
            c.V1 = c.S1;
            c.A0 = c.V1 & 7;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1;
            c.A0 = c.A0 | 0xF;
            c.V1 = c.V1 & 0x18;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 0x81;
            c.V1 = c.V1 | 0x8F;
            c.V0 = 0x1Au;
            mem.WriteU16(c.A3 + 26, (ushort)c.V0);
            c.V0 = c.S1 + 0x1D0;
            mem.WriteU8(c.A3 + 49, (byte)c.V1);
            mem.WriteU8(c.A3 + 37, (byte)c.V1);
            c.V1 = 0x80u;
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
            // +124 starts at 0x80, and the step read here is advanced by one at
            // L_rchi_ItemAdvance.
            c.V0 = mem.ReadU16(c.S0 + 44);
            mem.WriteU16(c.S0 + 124, (ushort)c.V1);
            goto L_rchi_ItemAdvance;
        // Repeats the fall-and-land sequence of the nonzero-id prize handler, including the 0xF0
        // countdown on landing, but continues to L_rchi_ItemBlink instead of the shared exit.
        L_rchi_801A0740:
            c.V0 = mem.ReadU32(c.S0 + 12);
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.SP + 0x10u;
            }
            else
            {
                c.A2 = c.SP + 0x10u;
                c.A3 = 0u;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A1 -= 7;
                c.RA = 0x801A0770u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 &= 5;
                if (c.V0 != 0u)
                {
                    mem.WriteU32(c.S0 + 12, 0u);
                }
            }
            c.RA = 0x801A0790u;
            func_8019E3C0(c, m);
            c.A2 = c.SP + 0x10u;
            c.A3 = 0u;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 += 7;
            c.RA = 0x801A07B4u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 &= 5;
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU32(c.S0 + 12);
                if ((int)c.V0 <= 0)
                {
                    c.V0 = 0xF0;
                }
                else
                {
                    c.V0 = 0xF0;
                    mem.WriteU32(c.S0 + 8, 0u);
                    mem.WriteU32(c.S0 + 12, 0u);
                    c.A0 = mem.ReadU16(c.SP + 40);
                    c.V1 = mem.ReadU16(c.S0 + 44);
                    mem.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V1 += 1;
                    c.V0 += c.A0;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                    goto L_rchi_ItemLanded;
                }
            }
            c.RA = 0x801A080Cu;
            RCHI_FallEntity(c, m);
        L_rchi_ItemLanded:
            c.A0 = 0x80180000u;
            c.A0 += 0x1144;
            c.A1 = 2;
            c.RA = 0x801A081Cu;
            RCHI_CheckFieldCollision(c, m);
            goto L_rchi_ItemBlink;
        // Calls the routine at 0x8019F540 with A0 = 1. If bit 15 of +48 is set, the slot entry at
        // index +140 is set to 0x10 and +128 is not counted down.
        L_rchi_801A0824:
            c.A0 = 1;
            c.RA = 0x801A082Cu;
            Dispatcher.Call(c, m, 0x8019F540u);
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V0 &= 0x8000;
            if (c.V0 != 0u)
            {
                c.V1 = 0x10u;
                goto L_rchi_ItemReleaseSlot;
            }
            c.V1 = 0x10u;
            // Otherwise +128 is decremented; at zero it is reloaded with 0x50 and the step
            // advances. Both outcomes continue to L_rchi_ItemBlink.
            c.V0 = mem.ReadU8(c.S0 + 128);
            c.V0 -= 1;
            mem.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 &= 0xFF;
            if (c.V0 != 0u)
            {
                c.V1 = 0x50u;
                goto L_rchi_ItemBlink;
            }
            c.V1 = 0x50u;
            c.V0 = mem.ReadU16(c.S0 + 44);
            mem.WriteU8(c.S0 + 128, (byte)c.V1);
        // Shared by the record setup above and by this countdown; V0 must hold the current step on
        // entry.
        L_rchi_ItemAdvance:
            c.V0 += 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_rchi_ItemBlink;
        L_rchi_ItemReleaseSlot:
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 140);
            c.V0 = c.V0 << 1;
            c.At = 0x801B0000u;
            c.At += c.V0;
            mem.WriteU16(c.At - 21792, (ushort)c.V1);
            goto L_rchi_ItemBlink;
        // Decrements +128 with the same add-0xFF step as the prize path, and a zero count destroys
        // the entity. Otherwise record field +50 is 8 when bit 1 of the new count is set and 2
        // when it is clear, switching every two calls.
        L_rchi_801A0890:
            c.A0 = 1;
            c.RA = 0x801A0898u;
            Dispatcher.Call(c, m, 0x8019F540u);
            c.V0 = mem.ReadU8(c.S0 + 128);
            c.A0 = c.V0 + 0xFF;
            c.V0 = c.A0;
            mem.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 &= 0xFF;
            if (c.V0 == 0u) goto L_rchi_ItemDestroy;
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 += 0x6FEC;
            c.A3 = c.V0 + c.V1;
            c.V0 = c.A0 & 2;
            if (c.V0 == 0u)
            {
                c.V0 = 8;
            }
            else
            {
                c.V0 = 8;
                mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                goto L_rchi_ItemBlink;
            }
            c.V0 = 2;
            mem.WriteU16(c.A3 + 50, (ushort)c.V0);
            goto L_rchi_ItemBlink;
        // If the word at 0x80097410 is nonzero, the word at 0x80097414 goes to the routine at
        // 0x80040000 − 14412 and the word at 0x80097410 is then cleared. After that, the routine
        // at 0x80040000 − 14372 is called with 0x67C.
        L_rchi_801A0900:
            c.S1 = 0x80090000u;
            c.S1 += 0x7410;
            c.V0 = mem.ReadU32(c.S1);
            if (c.V0 != 0u)
            {
                c.A0 = 0x80090000u;
                c.A0 = mem.ReadU32(c.A0 + 29716);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14412);
                c.RA = 0x801A0934u;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU32(c.S1, 0u);
            }
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 0x67Cu;
            c.RA = 0x801A094Cu;
            Dispatcher.Call(c, m, c.V0);
            // The item index picks one of the two tables used at setup, with A1 = 0 for the
            // 52-byte table or A1 = 2 for the 32-byte table. The word at the start of the chosen
            // entry is kept in S1.
            c.A0 = c.S2 & 0xFFFF;
            c.V0 = c.A0 < 169u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                c.A1 = 0u;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
                c.V0 += c.A0;
                c.V1 = 0x80040000u;
                c.V1 = mem.ReadU32(c.V1 - 14288);
                c.V0 = c.V0 << 2;
                goto L_rchi_ItemShowName;
            }
            c.S2 -= 169;
            c.A0 = c.S2 & 0xFFFF;
            c.A1 = 2;
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 14284);
            c.V0 = c.A0 << 5;
        // The routine at 0x80040000 − 14260 receives the index in A0 and the table choice in A1.
        // The saved word then goes to RCHI_BottomCornerText with A1 = 1.
        L_rchi_ItemShowName:
            c.V0 += c.V1;
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 14260);
            c.S1 = mem.ReadU32(c.V0);
            c.RA = 0x801A09ACu;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1;
            c.RA = 0x801A09B8u;
            RCHI_BottomCornerText(c, m);
        // Execution continues into L_rchi_ItemBlink after the destroy call.
        L_rchi_ItemDestroy:
            c.A0 = c.S0;
            c.RA = 0x801A09C0u;
            DestroyEntity_rchi(c, m);
        // For steps 2 and above, +124 is decremented while nonzero and passed with the entity to
        // RCHI_BlinkItem. From the 0x80 set at slot setup, it reaches zero after 128 calls and
        // then stays at zero.
        L_rchi_ItemBlink:
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 < 2u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.S0 + 124);
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU16(c.S0 + 124);
                    c.V0 -= 1;
                    mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                }
                c.A1 = mem.ReadU16(c.S0 + 124);
                c.A0 = c.S0;
                c.RA = 0x801A0A00u;
                RCHI_BlinkItem(c, m);
            }
        L_rchi_ItemExit:
            c.RA = mem.ReadU32(c.SP + 88);
            c.S5 = mem.ReadU32(c.SP + 84);
            c.S4 = mem.ReadU32(c.SP + 80);
            c.S3 = mem.ReadU32(c.SP + 76);
            c.S2 = mem.ReadU32(c.SP + 72);
            c.S1 = mem.ReadU32(c.SP + 68);
            c.S0 = mem.ReadU32(c.SP + 64);
            c.SP += 96;
        }
    }
}
