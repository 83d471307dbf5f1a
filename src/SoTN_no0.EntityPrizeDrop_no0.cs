/*
 * Advances one entity by one step of a state machine kept in its halfword at +44. The entity's
 * address arrives in A0 and stays in S0. A shared preamble derives a kind from the low 15 bits of
 * +48, may call a per-kind routine, forces states 2–4 to 5 when byte +72 is set, and sets +22.
 * States below 8 then jump through an address table that the switch maps to labels. Handlers probe
 * collision, move or drop the entity, count down byte +128, pick a collect routine by kind, or
 * step a sub-state at +46 over a 52-byte record indexed from +100.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_no0
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityPrizeDrop_no0(CpuContext c, IMemory m)
    {
        // The cast throws if the IMemory passed in is not a PSMemory.
        PSMemory mem = (PSMemory)m;
        // Reserves 88 bytes of stack. SP+16 receives the collision probe's result flags, and
        // SP+40, 24 bytes into that buffer, supplies a halfword y offset. S0, S1 and RA are saved
        // at 72, 76 and 80 for the L14 exit.
        c.SP -= 88u;
        mem.WriteU32(c.SP + 72, c.S0);
        // S0 keeps the entity address for the whole call; every entity offset below is relative to
        // it.
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 80, c.RA);
        mem.WriteU32(c.SP + 76, c.S1);
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V1 = mem.ReadU16(c.S0 + 44);
        // The kind is bits 0–14 of +48; bit 15 is tested separately by the countdown handlers.
        // When state +44 is nonzero, the fixed-address routine also runs, with A1 the entity and
        // A0 read from a 4-byte-per-entry table indexed by kind. Example: kind 5 reads the entry
        // 20 bytes in.
        if (c.V1 == 0u)
        {
            c.S1 = c.V0 & 32767u;
        }
        else
        {
            c.S1 = c.V0 & 32767u;
            c.V0 = c.S1 << 2;
            c.At = 2149056512u;
            c.At += c.V0;
            c.A0 = mem.ReadU32(c.At + 6672u);
            c.A1 = c.S0;
            c.RA = 0x801C9260u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149349680u);
        }
        // One unsigned compare catches states 2, 3 and 4, because state minus 2 is below 3 only
        // for them; state 1 wraps to a huge value and state 0 likewise. For those three states, a
        // nonzero byte +72 moves the state to 5.
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 -= 2u;
        c.V0 = (uint)((c.V0 < 3) ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU8(c.S0 + 72);
            if (c.V0 == 0u)
            {
                c.V0 = 5u;
            }
            else
            {
                c.V0 = 5u;
                mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
            }
            
        }
        
        // +22 is cleared on every call. It is set to 33119 only when byte +109 is 24 or more, bit
        // 1 of the global word is clear, and the whole halfword +48 is not exactly 1.
        c.V0 = mem.ReadU8(c.S0 + 109);
        c.V0 = (uint)((c.V0 < 24) ? 1 : 0);
        if (c.V0 != 0u)
        {
            mem.WriteU16(c.S0 + 22, (ushort)(0u));
        }
        else
        {
            mem.WriteU16(c.S0 + 22, (ushort)(0u));
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14140);
            c.V0 = c.V0 & 2u;
            if (c.V0 != 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.V1 = mem.ReadU16(c.S0 + 48);
                if (c.V1 == c.V0)
                {
                    c.V0 = 33119u;
                }
                else
                {
                    c.V0 = 33119u;
                    mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                }
                
            }
            
        }
        
        // States 0–7 fetch a handler address at state×4 in a fixed table; for example, state 3
        // reads 12 bytes in. States 8 and up go straight to L14. An address not among the cases is
        // handed to the dispatcher and the method returns at once.
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = (uint)((c.V1 < 8) ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 5092u);
            switch (c.V0)
            {
                case 2149356280u: goto L0;
                case 2149356428u: goto L1;
                case 2149356596u: goto L2;
                case 2149356904u: goto L4;
                case 2149357000u: goto L5;
                case 2149357056u: goto L6;
                case 2149357224u: goto L8;
                case 2149358772u: goto L15;
                case 2149358860u: goto L16;
                case 2149359412u: goto L20;
                case 2149359640u: goto L22;
                case 2149359748u: goto L25;
                case 2149359860u: goto L26;
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
            // Initialises the entity from a fixed parameter block, clears byte +24, and sets +36
            // to a global halfword minus 20.
            L0:
            c.A0 = 2149056512u;
            c.A0 += 2672u;
            c.RA = 0x801C9308u;
            InitializeEntity_no0(c, m);
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU16(c.V0 + 29704u);
            mem.WriteU8(c.S0 + 24, (byte)(0u));
            c.V0 -= 20u;
            mem.WriteU16(c.S0 + 36, (ushort)(c.V0));
            // A kind of 24 or more is replaced by 0, both in +48 and in S1.
            c.V0 = (uint)((c.S1 < 24) ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.S1 - 14u;
            }
            else
            {
                c.V0 = c.S1 - 14u;
                mem.WriteU16(c.S0 + 48, (ushort)(0u));
                c.S1 = 0u;
                c.V0 = c.S1 - 14u;
            }
            
            // Kinds 14–22 (S1−14 below 9 unsigned) are compared with a halfword from a table
            // indexed by a global word ×2; on a match, +48 becomes 1. S1 ends as 1 in that range
            // either way, but A0 keeps the original kind unless it matched. Example: kind 15
            // against a table value of 15 gives A0 = 1.
            c.V0 = (uint)((c.V0 < 9) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A0 = c.S1 & 65535u;
            }
            else
            {
                c.A0 = c.S1 & 65535u;
                c.V0 = 2148073472u;
                c.V0 = mem.ReadU32(c.V0 + 31740u);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At += c.V0;
                c.V0 = mem.ReadU16(c.At + 6572u);
                if (c.S1 != c.V0)
                {
                    c.S1 = 1u;
                }
                else
                {
                    c.S1 = 1u;
                    mem.WriteU16(c.S0 + 48, (ushort)(c.S1));
                    c.A0 = c.S1 & 65535u;
                }
                
            }
            
            // Only a final kind of 0 or 2 writes 4 to byte +70; every other kind leaves it
            // unchanged.
            if (c.A0 == 0u)
            {
                c.V0 = 2u;
            }
            else
            {
                c.V0 = 2u;
                if (c.A0 != c.V0)
                {
                    goto L14;
                }
            }
            
            c.V0 = 4u;
            mem.WriteU8(c.S0 + 70, (byte)(c.V0));
            goto L14;
            // Probes collision through the function pointer in a global word. A0 and A1 are the
            // sign-extended x (+2) and y (+6), A2 points at the SP+16 buffer and A3 is zero, and
            // the word at SP+16 comes back as flags.
            L1:
            c.A2 = c.SP + 16u;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A3 = 0u;
            c.RA = 0x801C93ACu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 7u;
            // Any of flag bits 0–2 destroys the entity at once; otherwise the state advances by
            // one.
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                c.RA = 0x801C93C8u;
                DestroyEntity_no0(c, m);
            }
            else
            {
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 148);
                c.V0 += 1u;
                c.A2 = c.V1;
                // A nonzero signed +148 value n sets bit (n−1)&7 of byte (n−1)>>3 in a byte array
                // at a fixed address. Example: n = 10 gives n−1 = 9, so byte 1 is ORed with mask
                // 2.
                if (c.V1 == 0u)
                {
                    mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                }
                else
                {
                    mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                    c.A0 = c.A2 - 1u;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 7u;
                    c.V0 = 1u;
                    c.At = 2147745792u;
                    c.At += c.A1;
                    c.V1 = mem.ReadU8(c.At - 16484);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V1 |= c.V0;
                    c.At = 2147745792u;
                    c.At += c.A1;
                    mem.WriteU8(c.At - 16484, (byte)(c.V1));
                }
                
            }
            
            // For kind 0 only, word +132 and halfword +136 are primed with the given constants;
            // other kinds go straight to L14.
            if (c.S1 != 0u)
            {
                c.V0 = 4294901760u;
                goto L14;
            }
            
            c.V0 = 4294901760u;
            mem.WriteU32(c.S0 + 132, c.V0);
            c.V0 = 2048u;
            mem.WriteU16(c.S0 + 136, (ushort)(c.V0));
            goto L14;
            // While word +12 is negative, a first probe runs 7 units above y, and flag bit 0 or 2
            // zeroes +12.
            L2:
            c.V0 = mem.ReadU32(c.S0 + 12);
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.SP + 16u;
            }
            else
            {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A1 -= 7u;
                c.RA = 0x801C9464u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 != 0u)
                {
                    mem.WriteU32(c.S0 + 12, 0u);
                }
                
            }
            
            // After MoveEntity_no0, the probe repeats 7 units below y, and its flags decide
            // between landing and falling.
            c.RA = 0x801C9484u;
            MoveEntity_no0(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 += 7u;
            c.RA = 0x801C94A8u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // A nonzero kind lands only when flag bit 0 or 2 is set and +12 is positive. Landing
            // zeroes +8 and +12, sets +128 to 240, adds the SP+40 halfword to y, advances the
            // state and skips FallEntity_no0. Both paths end in CheckFieldCollision_no0 with a
            // fixed block and 2.
            if (c.S1 != 0u)
            {
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU32(c.S0 + 12);
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = 240u;
                    }
                    else
                    {
                        c.V0 = 240u;
                        mem.WriteU32(c.S0 + 8, 0u);
                        mem.WriteU32(c.S0 + 12, 0u);
                        c.A0 = mem.ReadU16(c.SP + 40);
                        c.V1 = mem.ReadU16(c.S0 + 44);
                        mem.WriteU8(c.S0 + 128, (byte)(c.V0));
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 += 1u;
                        c.V0 += c.A0;
                        mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V1));
                        goto L3;
                    }
                    
                }
                
                
                c.RA = 0x801C9508u;
                FallEntity_no0(c, m);
                L3:
                c.A0 = 2149056512u;
                c.A0 += 6768u;
                c.A1 = 2u;
                c.RA = 0x801C9518u;
                CheckFieldCollision_no0(c, m);
                goto L14;
            }
            
            // Kind 0 lands on flag bit 0 or 2 alone, without the +12 check, sets +128 to 96 and
            // adds the SP+40 offset. Otherwise PrizeDropFall_no0 runs instead of FallEntity_no0,
            // and no field-collision check follows.
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 == 0u)
            {
                c.V0 = 96u;
            }
            else
            {
                c.V0 = 96u;
                c.A0 = mem.ReadU16(c.SP + 40);
                c.V1 = mem.ReadU16(c.S0 + 44);
                mem.WriteU8(c.S0 + 128, (byte)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V1 += 1u;
                c.V0 += c.A0;
                mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 44, (ushort)(c.V1));
                goto L14;
            }
            
            c.RA = 0x801C9560u;
            PrizeDropFall_no0(c, m);
            goto L14;
            // Runs the fixed routine with the kind. Unless bit 15 of +48 is set, it then counts
            // byte +128 down; the state advances only when the count reaches 0, reloading +128
            // with 80 for nonzero kinds and 64 for kind 0. A counter already at 0 wraps to 255
            // instead of firing.
            L4:
            c.S1 = c.S1 & 65535u;
            c.A0 = c.S1;
            c.RA = 0x801C9574u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149354804u);
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 32768u;
            if (c.V0 != 0u)
            {
                goto L14;
            }
            
            c.V0 = mem.ReadU8(c.S0 + 128);
            c.V0 -= 1u;
            mem.WriteU8(c.S0 + 128, (byte)(c.V0));
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u)
            {
                goto L14;
            }
            
            if (c.S1 != 0u)
            {
                c.V0 = 80u;
            }
            else
            {
                c.V0 = 80u;
                c.V0 = 64u;
            }
            
            mem.WriteU8(c.S0 + 128, (byte)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 += 1u;
            mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
            goto L14;
            // Adding 255 and storing a byte decrements modulo 256. At 0 the entity is destroyed
            // through L7. Otherwise +86 is cleared whenever bit 1 of the new count is set, which
            // is two of every four counts.
            L5:
            c.A0 = c.S1;
            c.RA = 0x801C95D0u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149354804u);
            c.V0 = mem.ReadU8(c.S0 + 128);
            c.V1 = c.V0 + 255u;
            c.V0 = c.V1;
            mem.WriteU8(c.S0 + 128, (byte)(c.V0));
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 & 2u;
                goto L7;
            }
            
            c.V0 = c.V1 & 2u;
            if (c.V0 == 0u)
            {
                goto L14;
            }
            
            mem.WriteU16(c.S0 + 86, (ushort)(0u));
            goto L14;
            // Picks the collect routine by kind: 0–1 CollectHeart_no0, 2–11 CollectGold_no0, 12
            // CollectHeartVessel_no0, 13 CollectDummy_no0, 14–22 the fixed-address routine, 23
            // CollectLifeVessel_no0. Kinds above 23 fall into L7 and are destroyed without any
            // collect call.
            L6:
            c.A0 = c.S1 & 65535u;
            c.V0 = (uint)((c.A0 < 2) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)((c.A0 < 12) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((c.A0 < 12) ? 1 : 0);
                c.RA = 0x801C9618u;
                CollectHeart_no0(c, m);
                goto L14;
            }
            
            if (c.V0 == 0u)
            {
                c.V0 = 12u;
            }
            else
            {
                c.V0 = 12u;
                c.RA = 0x801C9630u;
                CollectGold_no0(c, m);
                goto L14;
            }
            
            if (c.A0 != c.V0)
            {
                c.V0 = (uint)((c.A0 < 14) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((c.A0 < 14) ? 1 : 0);
                c.RA = 0x801C9648u;
                CollectHeartVessel_no0(c, m);
                goto L14;
            }
            
            if (c.V0 == 0u)
            {
                c.V0 = (uint)((c.A0 < 23) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((c.A0 < 23) ? 1 : 0);
                c.RA = 0x801C9660u;
                CollectDummy_no0(c, m);
                goto L14;
            }
            
            if (c.V0 == 0u)
            {
                c.V0 = 23u;
            }
            else
            {
                c.V0 = 23u;
                c.RA = 0x801C9678u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149355500u);
                goto L14;
            }
            
            if (c.A0 == c.V0)
            {
                c.RA = 0x801C9690u;
                CollectLifeVessel_no0(c, m);
                goto L14;
            }
            
            // Shared destroy path for a finished L5 countdown and for kinds above 23.
            L7:
            c.A0 = c.S0;
            c.RA = 0x801C96A0u;
            DestroyEntity_no0(c, m);
            goto L14;
            // Sub-state +46 drives this handler: 0 goes to L9, 1 falls through to the movement
            // code below, 2 goes to L12, and 3 or more return without work.
            L8:
            c.V1 = mem.ReadU16(c.S0 + 46);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.V0 = c.S1 - 14u;
                        goto L9;
                    }
                    
                    c.V0 = c.S1 - 14u;
                    goto L14;
                }
                
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto L14;
                }
                
                goto L12;
                // Clears +86. As in L0, kinds 14–22 that match the table entry become kind 1 in
                // +48 and S1.
                L9:
                c.V0 = (uint)((c.V0 < 9) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    mem.WriteU16(c.S0 + 86, (ushort)(0u));
                }
                else
                {
                    mem.WriteU16(c.S0 + 86, (ushort)(0u));
                    c.V0 = 2148073472u;
                    c.V0 = mem.ReadU32(c.V0 + 31740u);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At += c.V0;
                    c.V0 = mem.ReadU16(c.At + 6572u);
                    if (c.S1 != c.V0)
                    {
                        c.A0 = 4u;
                        goto L10;
                    }
                    
                    c.A0 = 4u;
                    c.S1 = 1u;
                    mem.WriteU16(c.S0 + 48, (ushort)(c.S1));
                }
                
                c.A0 = 4u;
                // Requests a record from the global function pointer with A0 = 4 and A1 = 1. A
                // signed 16-bit result of −1 means no record was given; the sub-state then stays
                // 0, so the request repeats on the next call.
                L10:
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408);
                c.A1 = 1u;
                c.RA = 0x801C9738u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto L14;
                }
                
                // The record address is base + index×52, built as ((index×3)×4 + index)×4; index 2
                // gives 104. The index is kept in +100 for later sub-states, and bit 23 (8388608)
                // of +52 is set while the record is held.
                c.V0 = c.A0 << 1;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
                c.V0 += c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 += 28652u;
                c.A1 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S0 + 52);
                c.V1 = 8388608u;
                mem.WriteU32(c.S0 + 100, c.A0);
                c.V0 |= c.V1;
                mem.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 26u;
                // Fills the new record. +26 and +14 get fixed values, bytes 24, 37, 48 and 49 get
                // 32, the three-byte groups at 4, 16, 28 and 40 get 128 each, bytes 12, 13, 25 and
                // 36 are zeroed, and +50 gets 8.
                mem.WriteU16(c.A1 + 26, (ushort)(c.V0));
                c.V0 = 368u;
                mem.WriteU16(c.A1 + 14, (ushort)(c.V0));
                c.V0 = 32u;
                mem.WriteU8(c.A1 + 49, (byte)(c.V0));
                mem.WriteU8(c.A1 + 37, (byte)(c.V0));
                mem.WriteU8(c.A1 + 48, (byte)(c.V0));
                mem.WriteU8(c.A1 + 24, (byte)(c.V0));
                c.V0 = 128u;
                mem.WriteU8(c.A1 + 42, (byte)(c.V0));
                mem.WriteU8(c.A1 + 30, (byte)(c.V0));
                mem.WriteU8(c.A1 + 18, (byte)(c.V0));
                mem.WriteU8(c.A1 + 6, (byte)(c.V0));
                mem.WriteU8(c.A1 + 41, (byte)(c.V0));
                mem.WriteU8(c.A1 + 29, (byte)(c.V0));
                mem.WriteU8(c.A1 + 17, (byte)(c.V0));
                mem.WriteU8(c.A1 + 5, (byte)(c.V0));
                mem.WriteU8(c.A1 + 40, (byte)(c.V0));
                mem.WriteU8(c.A1 + 28, (byte)(c.V0));
                mem.WriteU8(c.A1 + 16, (byte)(c.V0));
                mem.WriteU8(c.A1 + 4, (byte)(c.V0));
                c.V0 = 8u;
                mem.WriteU8(c.A1 + 25, (byte)(0u));
                mem.WriteU8(c.A1 + 13, (byte)(0u));
                mem.WriteU8(c.A1 + 36, (byte)(0u));
                mem.WriteU8(c.A1 + 12, (byte)(0u));
                mem.WriteU16(c.A1 + 50, (ushort)(c.V0));
                // The record's +38 takes the entity's +36 plus 1, then the sub-state advances to
                // 1.
                c.V0 = mem.ReadU16(c.S0 + 36);
                c.V0 += 1u;
                mem.WriteU16(c.A1 + 38, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 46);
                c.V0 += 1u;
                mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                goto L14;
            }
            
            
            // Sub-state 1 moves and probes like L2. On flag bit 0 or 2 with +12 positive, motion
            // stops, y takes the SP+40 offset, the sub-state advances and FallEntity_no0 is
            // skipped.
            c.RA = 0x801C9818u;
            MoveEntity_no0(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 += 7u;
            c.RA = 0x801C983Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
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
                    c.V1 += 1u;
                    c.V0 += c.A0;
                    mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 46, (ushort)(c.V1));
                    goto L11;
                }
                
            }
            
            
            c.RA = 0x801C9890u;
            FallEntity_no0(c, m);
            L11:
            c.A0 = 2149056512u;
            c.A0 += 6768u;
            c.A1 = 2u;
            c.RA = 0x801C98A0u;
            CheckFieldCollision_no0(c, m);
            // +86 is cleared on every pass. A nonzero signed +138 is counted down by one, and the
            // record is left untouched until it reaches 0.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 138);
            mem.WriteU16(c.S0 + 86, (ushort)(0u));
            if (c.V0 == 0u)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1u;
                mem.WriteU16(c.S0 + 138, (ushort)(c.V0));
                goto L14;
            }
            
            // Places the record's four corner pairs at ±1 around the entity: (x−1, y−1) at 8/10,
            // (x+1, y−1) at 20/22, (x−1, y+1) at 32/34 and (x+1, y+1) at 44/46. It also sets +50
            // to 55.
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A0 = 2148007936u;
            c.A0 += 28652u;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S0 + 2);
            c.A1 = c.V0 + c.A0;
            c.V1 -= 1u;
            mem.WriteU16(c.A1 + 32, (ushort)(c.V1));
            mem.WriteU16(c.A1 + 8, (ushort)(c.V1));
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 += 1u;
            mem.WriteU16(c.A1 + 44, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 20, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 -= 1u;
            mem.WriteU16(c.A1 + 22, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 10, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V1 = 55u;
            mem.WriteU16(c.A1 + 50, (ushort)(c.V1));
            c.V0 += 1u;
            mem.WriteU16(c.A1 + 46, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 34, (ushort)(c.V0));
            goto L14;
            // Sub-state 2 counts +138 up by one per call and uses the result as a half-size h for
            // the corners. Up to 16, h equals the count; from 17, h is 32 minus the count.
            // Example: count 10 gives corners at ±10, count 20 gives ±12, and count 32 gives 0.
            L12:
            c.A0 = c.S1;
            c.RA = 0x801C993Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149354804u);
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A0 = mem.ReadU16(c.S0 + 138);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 += 28652u;
            c.A1 = c.V0 + c.V1;
            c.A0 += 1u;
            c.V1 = c.A0;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 17) ? 1 : 0);
            if (c.V0 == 0u)
            {
                mem.WriteU16(c.S0 + 138, (ushort)(c.V1));
            }
            else
            {
                mem.WriteU16(c.S0 + 138, (ushort)(c.V1));
                c.A2 = c.V1;
                mem.WriteU16(c.S0 + 86, (ushort)(0u));
                goto L13;
            }
            
            // While shrinking, bytes 40–42 each drop by 8 and are copied to the groups at 4, 16
            // and 28. Starting from the 128 written in L9, the sixteen steps from count 17 to 32
            // reach 0.
            c.V1 = 32u;
            c.A2 = c.V1 - c.A0;
            c.V0 = mem.ReadU8(c.A1 + 40);
            c.V1 = mem.ReadU8(c.A1 + 41);
            c.A0 = mem.ReadU8(c.A1 + 42);
            c.V0 -= 8u;
            c.V1 -= 8u;
            c.A0 -= 8u;
            mem.WriteU8(c.A1 + 40, (byte)(c.V0));
            mem.WriteU8(c.A1 + 28, (byte)(c.V0));
            mem.WriteU8(c.A1 + 16, (byte)(c.V0));
            mem.WriteU8(c.A1 + 4, (byte)(c.V0));
            mem.WriteU8(c.A1 + 41, (byte)(c.V1));
            mem.WriteU8(c.A1 + 29, (byte)(c.V1));
            mem.WriteU8(c.A1 + 17, (byte)(c.V1));
            mem.WriteU8(c.A1 + 5, (byte)(c.V1));
            mem.WriteU8(c.A1 + 42, (byte)(c.A0));
            mem.WriteU8(c.A1 + 30, (byte)(c.A0));
            mem.WriteU8(c.A1 + 18, (byte)(c.A0));
            mem.WriteU8(c.A1 + 6, (byte)(c.A0));
            // Writes the corners as (x−h, y−h), (x+h, y−h), (x−h, y+h) and (x+h, y+h), using the
            // same offsets as sub-state 1, with h in A2.
            L13:
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 -= c.A2;
            mem.WriteU16(c.A1 + 32, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 8, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A1 + 44, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 20, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 -= c.A2;
            mem.WriteU16(c.A1 + 22, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 10, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A1 + 46, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 34, (ushort)(c.V0));
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 138);
            c.V0 = 32u;
            // At count 32, the record index goes to the routine in a global word and +128 becomes
            // 208. The state returns to 3, the sub-state resets to 0, and the mask clears the bit
            // 23 of +52 that L9 set.
            if (c.V1 == c.V0)
            {
                c.A0 = mem.ReadU32(c.S0 + 100);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14412);
                c.RA = 0x801C9A54u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 4286513152u;
                c.A0 |= 65535u;
                c.V1 = mem.ReadU32(c.S0 + 52);
                c.V0 = 208u;
                mem.WriteU8(c.S0 + 128, (byte)(c.V0));
                c.V0 = 3u;
                mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 46, (ushort)(0u));
                c.V1 = c.V1 & c.A0;
                mem.WriteU32(c.S0 + 52, c.V1);
            }
            
        }
        
        // Normal exit for the 88-byte frame; restores the RA, S1 and S0 saved in the prologue.
        L14:
        c.RA = mem.ReadU32(c.SP + 80);
        c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72);
        c.SP += 88u;
        return;
        // If a global word is nonzero, +40 gets a fixed address, +48 is cleared and +38 becomes 3.
        // SetStep_no0 is then called with A0 = 0, and this method runs again on the same entity
        // before leaving through L30. Otherwise the entity is initialised from a fixed block, +124
        // is cleared and L29 runs.
        L15:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 13920);
        if (c.V0 == 0u)
        {
            c.A0 = 0u;
        }
        else
        {
            c.A0 = 0u;
            c.V0 = 2149384192u;
            c.V0 -= 28128u;
            mem.WriteU32(c.S0 + 40, c.V0);
            c.V0 = 3u;
            mem.WriteU16(c.S0 + 48, (ushort)(0u));
            mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
            c.RA = 0x801C9CE4u;
            SetStep_no0(c, m);
            c.A0 = c.S0;
            c.RA = 0x801C9CECu;
            EntityPrizeDrop_no0(c, m);
            goto L30;
        }
        
        c.A0 = 2149056512u;
        c.A0 += 2672u;
        c.RA = 0x801C9D04u;
        InitializeEntity_no0(c, m);
        mem.WriteU16(c.S0 + 124, (ushort)(0u));
        goto L29;
        // Probes at the entity's position; any of flag bits 0–2 destroys the entity through L28,
        // with S1 zero.
        L16:
        c.A2 = c.SP + 16u;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14404);
        c.A3 = 0u;
        c.RA = 0x801C9D2Cu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 7u;
        if (c.V0 != 0u)
        {
            c.S1 = 0u;
            goto L28;
        }
        
        c.S1 = 0u;
        // Scans a table of 32 halfwords at a fixed address for the first zero entry, calling
        // Interrupts.Poll once per pass. S1×2 is formed by shifting left 16 and then
        // arithmetically right 15, so the index is treated as signed 16-bit. If no entry is zero,
        // S1 ends at 32.
        c.S5 = 2149449728u;
        c.S5 -= 2740u;
        c.V0 = c.S1 << 16;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 += c.S5;
            c.V0 = mem.ReadU16(c.V0);
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 + 1u;
                goto L17;
            }
            
            c.V0 = c.S1 + 1u;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 32) ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }
            
            c.V0 = c.S1 << 16;
        } 
        
        c.V0 = c.S1 << 16;
        // With a free slot, the +148 bit is marked as in L1 and a record is requested with A0 = 4
        // and A1 = 1. A −1 result, like a full table, destroys the entity, and the marked bit
        // stays set.
        L17:
        c.V0 = c.S1 << 16;
        c.S4 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.S4 < 32) ? 1 : 0);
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
                c.A0 -= 1u;
                c.A1 = c.A0 << 16;
                c.A1 = (uint)((int)c.A1 >> 19);
                c.A0 &= 7u;
                c.V0 = 1u;
                c.At = 2147745792u;
                c.At += c.A1;
                c.V1 = mem.ReadU8(c.At - 16484);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V1 |= c.V0;
                c.At = 2147745792u;
                c.At += c.A1;
                mem.WriteU8(c.At - 16484, (byte)(c.V1));
            }
            
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 1u;
            c.RA = 0x801C9DECu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.S3 != c.V0)
            {
                c.V1 = 8388608u;
                goto L18;
            }
            
            c.V1 = 8388608u;
        }
        
        c.A0 = c.S0;
        c.RA = 0x801C9E08u;
        DestroyEntity_no0(c, m);
        goto L30;
        // Keeps the record index in +100, sets bit 23 of +52, and stores 480 in the claimed slot
        // so later scans see it as taken. The slot index goes to +140.
        L18:
        c.V0 = mem.ReadU32(c.S0 + 52);
        mem.WriteU32(c.S0 + 100, c.S3);
        c.V0 |= c.V1;
        mem.WriteU32(c.S0 + 52, c.V0);
        c.V0 = c.S4 << 1;
        c.V0 += c.S5;
        c.V1 = 480u;
        mem.WriteU16(c.V0, (ushort)(c.V1));
        // The low 16 bits of S2, as received, pick the source. Below 169, it is a 52-byte record
        // in the table a global word points to, read at +44/+46; from 169, it is entry S2−169 of a
        // 32-byte table, read at +24/+26. Example: 170 reads 32 bytes into the second table.
        c.V1 = c.S2 & 65535u;
        c.V0 = (uint)((c.V1 < 169) ? 1 : 0);
        if (c.V0 == 0u)
        {
            mem.WriteU16(c.S0 + 140, (ushort)(c.S1));
        }
        else
        {
            mem.WriteU16(c.S0 + 140, (ushort)(c.S1));
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14288);
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.A0 = mem.ReadU16(c.V0 + 44);
            c.A1 = mem.ReadU16(c.V0 + 46);
            goto L19;
        }
        
        c.S2 -= 169u;
        c.V0 = c.S2 & 65535u;
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14284);
        c.V0 = c.V0 << 5;
        c.V0 += c.V1;
        c.A0 = mem.ReadU16(c.V0 + 24);
        c.A1 = mem.ReadU16(c.V0 + 26);
        // Passes the two halfwords in A0 and A1 and the slot index in A2 to the routine whose
        // address is in a global word.
        L19:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14292);
        c.A2 = c.S4;
        c.RA = 0x801C9EA4u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // Derives record bytes from slot s: (s&7)<<4 with 15 or 1 ORed in, and (s&24)<<1 with 129
        // or 143 ORed in. Example: s = 10 gives 32, so bytes get 47 and 33, while 16 gives 145 and
        // 159; +14 becomes 474.
        c.V0 = c.S3 << 1;
        c.V0 += c.S3;
        c.V0 = c.V0 << 2;
        c.V0 += c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 += 28652u;
        c.A3 = c.V0 + c.V1;
        c.V1 = c.S1;
        c.A0 = c.V1 & 7u;
        c.A0 = c.A0 << 4;
        c.A1 = c.A0 | 1u;
        c.A0 |= 15u;
        c.V1 &= 24u;
        c.V1 = c.V1 << 1;
        c.A2 = c.V1 | 129u;
        c.V1 |= 143u;
        c.V0 = 26u;
        mem.WriteU16(c.A3 + 26, (ushort)(c.V0));
        c.V0 = c.S1 + 464u;
        mem.WriteU8(c.A3 + 49, (byte)(c.V1));
        mem.WriteU8(c.A3 + 37, (byte)(c.V1));
        c.V1 = 128u;
        mem.WriteU16(c.A3 + 14, (ushort)(c.V0));
        c.V0 = 6u;
        mem.WriteU8(c.A3 + 36, (byte)(c.A1));
        mem.WriteU8(c.A3 + 12, (byte)(c.A1));
        mem.WriteU8(c.A3 + 48, (byte)(c.A0));
        mem.WriteU8(c.A3 + 24, (byte)(c.A0));
        mem.WriteU8(c.A3 + 25, (byte)(c.A2));
        mem.WriteU8(c.A3 + 13, (byte)(c.A2));
        mem.WriteU16(c.A3 + 38, (ushort)(c.V1));
        mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 44);
        // +124 gets 128, the countdown L29 hands to BlinkItem_no0, and L23 then advances the
        // state.
        mem.WriteU16(c.S0 + 124, (ushort)(c.V1));
        goto L23;
        // Same move, probe and land sequence as the nonzero-kind path of L2, but ending at L29
        // instead of L14.
        L20:
        c.V0 = mem.ReadU32(c.S0 + 12);
        if ((int)c.V0 >= 0)
        {
            c.A2 = c.SP + 16u;
        }
        else
        {
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 -= 7u;
            c.RA = 0x801C9F64u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 != 0u)
            {
                mem.WriteU32(c.S0 + 12, 0u);
            }
            
        }
        
        c.RA = 0x801C9F84u;
        MoveEntity_no0(c, m);
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14404);
        c.A1 += 7u;
        c.RA = 0x801C9FA8u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU32(c.S0 + 12);
            if ((int)c.V0 <= 0)
            {
                c.V0 = 240u;
            }
            else
            {
                c.V0 = 240u;
                mem.WriteU32(c.S0 + 8, 0u);
                mem.WriteU32(c.S0 + 12, 0u);
                c.A0 = mem.ReadU16(c.SP + 40);
                c.V1 = mem.ReadU16(c.S0 + 44);
                mem.WriteU8(c.S0 + 128, (byte)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V1 += 1u;
                c.V0 += c.A0;
                mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 44, (ushort)(c.V1));
                goto L21;
            }
            
        }
        
        
        c.RA = 0x801CA000u;
        FallEntity_no0(c, m);
        L21:
        c.A0 = 2149056512u;
        c.A0 += 6768u;
        c.A1 = 2u;
        c.RA = 0x801CA010u;
        CheckFieldCollision_no0(c, m);
        goto L29;
        // Calls the fixed routine with 1. With bit 15 of +48 set, L24 writes 16 into the slot
        // whose index was kept at +140, and the state is unchanged. Otherwise +128 counts down
        // and, at 0, is reloaded with 80 as the state advances.
        L22:
        c.A0 = 1u;
        c.RA = 0x801CA020u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149354804u);
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V0 = c.V0 & 32768u;
        if (c.V0 != 0u)
        {
            c.V1 = 16u;
            goto L24;
        }
        
        c.V1 = 16u;
        c.V0 = mem.ReadU8(c.S0 + 128);
        c.V0 -= 1u;
        mem.WriteU8(c.S0 + 128, (byte)(c.V0));
        c.V0 = c.V0 & 255u;
        if (c.V0 != 0u)
        {
            c.V1 = 80u;
            goto L29;
        }
        
        c.V1 = 80u;
        c.V0 = mem.ReadU16(c.S0 + 44);
        mem.WriteU8(c.S0 + 128, (byte)(c.V1));
        // Shared state increment for L18 and L22; V0 must already hold the value of +44.
        L23:
        c.V0 += 1u;
        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
        goto L29;
        L24:
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 140);
        c.V0 = c.V0 << 1;
        c.At = 2149449728u;
        c.At += c.V0;
        mem.WriteU16(c.At - 2740, (ushort)(c.V1));
        goto L29;
        // Calls the fixed routine with 1 and counts +128 down; at 0 the entity is destroyed via
        // L28. Otherwise the record at +100 gets +50 = 8 when bit 1 of the new count is set and 2
        // when it is clear, so the value alternates every two counts.
        L25:
        c.A0 = 1u;
        c.RA = 0x801CA08Cu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149354804u);
        c.V0 = mem.ReadU8(c.S0 + 128);
        c.A0 = c.V0 + 255u;
        c.V0 = c.A0;
        mem.WriteU8(c.S0 + 128, (byte)(c.V0));
        c.V0 = c.V0 & 255u;
        if (c.V0 == 0u)
        {
            goto L28;
        }
        
        c.V1 = mem.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 += 28652u;
        c.A3 = c.V0 + c.V1;
        c.V0 = c.A0 & 2u;
        if (c.V0 == 0u)
        {
            c.V0 = 8u;
        }
        else
        {
            c.V0 = 8u;
            mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
            goto L29;
        }
        
        c.V0 = 2u;
        mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
        goto L29;
        // A nonzero global word first triggers a call with a second global word as A0, then is
        // cleared, so the call is skipped on later passes until something sets it again.
        L26:
        c.S1 = 2148073472u;
        c.S1 += 29712u;
        c.V0 = mem.ReadU32(c.S1);
        if (c.V0 != 0u)
        {
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU32(c.A0 + 29716u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14412);
            c.RA = 0x801CA128u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            mem.WriteU32(c.S1, 0u);
        }
        
        // Calls a routine with the constant 1660, then selects a record as in L18. S2 below 169
        // picks a 52-byte record with A1 = 0; otherwise entry S2−169 of the 32-byte table is used
        // with A1 = 2.
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.A0 = 1660u;
        c.RA = 0x801CA140u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = c.S2 & 65535u;
        c.V0 = (uint)((c.A0 < 169) ? 1 : 0);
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
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14288);
            c.V0 = c.V0 << 2;
            goto L27;
        }
        
        c.S2 -= 169u;
        c.A0 = c.S2 & 65535u;
        c.A1 = 2u;
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14284);
        c.V0 = c.A0 << 5;
        // The first word of the chosen record is kept in S1 across the call to the routine in
        // another global word. It is then passed to BottomCornerText_no0 with A1 = 1.
        L27:
        c.V0 += c.V1;
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14260);
        c.S1 = mem.ReadU32(c.V0);
        c.RA = 0x801CA1A0u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 1u;
        c.RA = 0x801CA1ACu;
        BottomCornerText_no0(c, m);
        // Destroys the entity and falls through into L29.
        L28:
        c.A0 = c.S0;
        c.RA = 0x801CA1B4u;
        DestroyEntity_no0(c, m);
        // For states 2 and up, +124 is counted down toward 0, never below, and handed to
        // BlinkItem_no0 with the entity. Example: the 128 set in L18 reaches BlinkItem_no0 as 127
        // in that same call.
        L29:
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = mem.ReadU16(c.S0 + 124);
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16(c.S0 + 124);
                c.V0 -= 1u;
                mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
            }
            
            c.A1 = mem.ReadU16(c.S0 + 124);
            c.A0 = c.S0;
            c.RA = 0x801CA1F4u;
            BlinkItem_no0(c, m);
        }
        
        // Exit used by L15 onward: restores RA and S0–S5 from SP+64 through SP+88 and releases 96
        // bytes.
        L30:
        c.RA = mem.ReadU32(c.SP + 88);
        c.S5 = mem.ReadU32(c.SP + 84);
        c.S4 = mem.ReadU32(c.SP + 80);
        c.S3 = mem.ReadU32(c.SP + 76);
        c.S2 = mem.ReadU32(c.SP + 72);
        c.S1 = mem.ReadU32(c.SP + 68);
        c.S0 = mem.ReadU32(c.SP + 64);
        c.SP += 96u;
    }
}
