/*
 * Runs one update of a prize entity whose address arrives in A0, working only through the
 * registers in the CPU context and the emulated memory. A shared prologue keeps the entity in S0
 * and the low 15 bits of its +48 word in S1. It animates the entity once its +44 step is past
 * zero, forces steps 1–4 to step 5 when the +72 byte is set, and sets the +22 word. Steps 0–7 then
 * go through a table of code addresses to labelled handlers for spawning, falling and landing,
 * counting down, blinking out, collecting by kind, and a grow-and-fade square kept in a 52-byte
 * record whose index sits at +100. A second group of handlers uses S2–S5 and leaves through
 * RestoreFrame; it reserves one of 32 slots, loads the entry that S2 selects, and flashes a
 * 14-wide square around the entity before collection and destruction. The other handlers leave
 * through L_801C5BA8, which restores RA, S0 and S1 and pops the 80-byte frame.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_te1
{
    /// <summary>
    /// Arguments and results travel in the context registers rather than in C# parameters, with A0
    /// holding the entity address on entry. Before each call, RA is loaded with the address just
    /// past that call, as the calling convention of the invoked code expects.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_EntityPrizeDrop(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // The cast requires the memory passed in to be a PSMemory; any other IMemory makes it
        // throw InvalidCastException.
        var mem = (PSMemory)m;
        // Reserves 80 bytes of stack. S0, S1 and RA are saved at SP+64, SP+68 and SP+72, the slots
        // that L_801C5BA8 reads back. SP+16 is the result buffer for the ground queries below.
        c.SP = (uint)(c.SP - 80u);
        mem.WriteU32((uint)(((uint)(c.SP) + 64)), c.S0);
        // S0 keeps the entity address for the whole update, and every field access below is an
        // offset from it.
        c.S0 = (uint)(c.A0);
        mem.WriteU32((uint)(((uint)(c.SP) + 72)), c.RA);
        mem.WriteU32((uint)(((uint)(c.SP) + 68)), c.S1);
        // The low 15 bits of the +48 word serve as the kind, and bit 15 is a separate flag tested
        // by the wait handlers. The +44 word is the step that picks the handler.
        c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 48)));
        c.V1 = mem.ReadU16((uint)(((uint)(c.S0) + 44)));
        // On step 0 the entity is not animated yet; only S1 receives the kind.
        if (c.V1 == 0u)
        {
            c.S1 = (uint)(0x7FFF & c.V0);
        }
        else
        {
            // The per-kind word table at 0x80180000+5804 is indexed by kind times 4, so kind 3
            // reads the word at +5816. That word goes to A0 and the entity to A1 for the animation
            // call.
            c.S1 = (uint)(0x7FFF & c.V0);
            c.V0 = (uint)((c.S1) << (2));
            c.At = 0x80180000u;
            c.At = (uint)((((uint)(c.At) + (uint)(c.V0))));
            c.A0 = mem.ReadU32((uint)(((uint)(c.At) + 5804)));
            c.A1 = (uint)(c.S0);
            c.RA = 0x801C53C8u;
            TE1_AnimateEntity(c, m);
            // The step is read again after the animation call rather than reused from V1.
            c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 44)));
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(c.V0 < 5u ? 1u : 0u);
            }
            else
            {
                // Steps 1 to 4 jump straight to step 5 when the +72 byte is nonzero. Step 0 and
                // steps 5 and above keep their value.
                c.V0 = (uint)(c.V0 < 5u ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU8((uint)(((uint)(c.S0) + 72)));
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0x5u;
                    }
                    else
                    {
                        c.V0 = 0x5u;
                        mem.WriteU16((uint)(((uint)(c.S0) + 44)), (ushort)c.V0);
                    }
                }
            }
        }
        // The +22 word is cleared on every update. It becomes 0x815F only when the +109 byte is 24
        // or more, bit 1 of the word at 0x8003C780 is clear, and the whole +48 word is not 1.
        c.V0 = mem.ReadU8((uint)(((uint)(c.S0) + 109)));
        c.V0 = (uint)(c.V0 < 24u ? 1u : 0u);
        if (c.V0 != 0u)
        {
            mem.WriteU16((uint)(((uint)(c.S0) + 22)), (ushort)(0));
        }
        else
        {
            mem.WriteU16((uint)(((uint)(c.S0) + 22)), (ushort)(0));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((uint)(((uint)(c.V0) - 14464)));
            c.V0 = (uint)(0x2 & c.V0);
            if (c.V0 != 0u)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                c.V1 = mem.ReadU16((uint)(((uint)(c.S0) + 48)));
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x815Fu;
                }
                else
                {
                    c.V0 = 0x815Fu;
                    mem.WriteU16((uint)(((uint)(c.S0) + 22)), (ushort)c.V0);
                }
            }
        }
        // Steps 8 and above skip all handlers and go to the exit. For steps 0–7, the word at
        // 0x801BE97C + step*4 is a code address. The switch maps each known address to its label;
        // any other address is run through Dispatcher.Call, and the method then returns at once.
        c.V1 = mem.ReadU16((uint)(((uint)(c.S0) + 44)));
        c.V0 = (uint)(c.V1 < 8u ? 1u : 0u);
        if (c.V0 == 0u)
        {
            c.V0 = (uint)((c.V1) << (2));
        }
        else
        {
            c.V0 = (uint)((c.V1) << (2));
            c.At = 0x801C0000u;
            c.At = (uint)((((uint)(c.At) + (uint)(c.V0))));
            c.V0 = mem.ReadU32((uint)(((uint)(c.At) - 5764)));
            switch (c.V0)
            {
                case 0x801C5460u: goto L_801C5460;
                case 0x801C54F4u: goto L_801C54F4;
                case 0x801C5560u: goto L_801C5560;
                case 0x801C5694u: goto L_801C5694;
                case 0x801C56F4u: goto L_801C56F4;
                case 0x801C572Cu: goto L_801C572C;
                case 0x801C57D4u: goto L_801C57D4;
                case 0x801C5BA8u: goto L_801C5BA8;
                case 0x801C5E18u: goto L_801C5E18;
                case 0x801C5E30u: goto L_801C5E30;
                case 0x801C600Cu: goto L_801C600C;
                case 0x801C60F0u: goto L_801C60F0;
                case 0x801C613Cu: goto L_801C613C;
                case 0x801C61ACu: goto L_801C61AC;
                default: Dispatcher.Call(c, m, c.V0);
                    return;
            }
        // Spawn handler. It initializes the entity from the descriptor at 0x80180000+2396 and
        // clears the +24 byte. It sets the +36 word to the u16 at 0x80090000+28344 minus 20, so a
        // value of 100 gives 80.
        L_801C5460:
            c.A0 = 0x80180000u;
            c.A0 = (uint)(((uint)(c.A0) + 2396));
            c.RA = 0x801C5470u;
            TE1_InitializeEntity(c, m);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16((uint)(((uint)(c.V0) + 28344)));
            mem.WriteU8((uint)(((uint)(c.S0) + 24)), (byte)(0));
            c.V0 = (uint)(((uint)(c.V0) - 20));
            mem.WriteU16((uint)(((uint)(c.S0) + 36)), (ushort)c.V0);
            // Kinds of 24 or more are not accepted. Both the +48 word and S1 become 0, so the
            // entity carries on as kind 0.
            c.V0 = (uint)(c.S1 < 24u ? 1u : 0u);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(((uint)(c.S1) - 14));
            }
            else
            {
                c.V0 = (uint)(((uint)(c.S1) - 14));
                mem.WriteU16((uint)(((uint)(c.S0) + 48)), (ushort)(0));
                c.S1 = 0x0u;
                c.V0 = (uint)(((uint)(c.S1) - 14));
            }
            // Only kinds 14 to 22 pass the unsigned test S1-14 < 9; smaller kinds wrap to huge
            // values and fail. For these, the kind is compared with the u16 at 0x80180000+5704
            // plus twice the word at 0x80090000+30376, and a match turns the entity into kind 1,
            // written back to +48. Example: index 3 reads +5710, and if that holds 16 and the kind
            // is 16, the kind becomes 1.
            c.V0 = (uint)(c.V0 < 9u ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.A0 = (uint)(c.S1 & 65535);
            }
            else
            {
                c.A0 = (uint)(c.S1 & 65535);
                c.V0 = 0x80090000u;
                c.V0 = mem.ReadU32((uint)(((uint)(c.V0) + 30376)));
                c.V0 = (uint)((c.V0) << (1));
                c.At = 0x80180000u;
                c.At = (uint)((((uint)(c.At) + (uint)(c.V0))));
                c.V0 = mem.ReadU16((uint)(((uint)(c.At) + 5704)));
                if (c.S1 != c.V0)
                {
                    c.S1 = 0x1u;
                }
                else
                {
                    c.S1 = 0x1u;
                    mem.WriteU16((uint)(((uint)(c.S0) + 48)), (ushort)c.S1);
                    c.A0 = (uint)(c.S1 & 65535);
                }
            }
            // A0 holds the final kind here. Kinds 0 and 2 get 4 in the +70 byte, and every other
            // kind leaves that byte unchanged.
            if (c.A0 == 0u)
            {
                c.V0 = 2u;
            }
            else
            {
                c.V0 = 2u;
                if (c.A0 != c.V0)
                {
                    goto L_801C5BA8;
                }
            }
            c.V0 = 0x4u;
            mem.WriteU8((uint)(((uint)(c.S0) + 70)), (byte)c.V0);
            goto L_801C5BA8;
        // Placement check. The function whose address is the word at 0x8003C6B8 gets the +2 and +6
        // words in A0 and A1, the result buffer SP+16 in A2 and 0 in A3. Any of the low three bits
        // set in the first result word destroys the entity; otherwise the step advances.
        L_801C54F4:
            c.A2 = (uint)(c.SP + 16);
            // The position words are read as signed 16-bit values, so negative coordinates stay
            // negative in A0 and A1.
            c.A0 = (uint)((short)(mem.ReadU16((uint)(((uint)(c.S0) + 2)))));
            c.A1 = (uint)((short)(mem.ReadU16((uint)(((uint)(c.S0) + 6)))));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((uint)(((uint)(c.V0) - 14664)));
            c.A3 = (uint)(0x0);
            c.RA = 0x801C5514u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((uint)(((uint)(c.SP) + 16)));
            c.V0 = (uint)(0x7 & c.V0);
            if (c.V0 != 0u)
            {
                c.A0 = (uint)(c.S0);
                c.RA = 0x801C5530u;
                TE1_DestroyEntity(c, m);
            }
            else
            {
                c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 44)));
                c.V0 = (uint)(((uint)(c.V0) + 1));
                mem.WriteU16((uint)(((uint)(c.S0) + 44)), (ushort)c.V0);
            }
            // Destroyed or not, an entity of kind 0 also gets 0xFFFF0000 in the +132 word and
            // 0x800 in the +136 word. Every other kind exits here.
            if (c.S1 != 0u)
            {
                c.V0 = 0xFFFF0000u;
                goto L_801C5BA8;
            }
            c.V0 = 0xFFFF0000u;
            mem.WriteU32((uint)(((uint)(c.S0) + 132)), (uint)c.V0);
            c.V0 = 0x800u;
            mem.WriteU16((uint)(((uint)(c.S0) + 136)), (ushort)c.V0);
            goto L_801C5BA8;
        // Falling handler. When the +12 word is negative, the same query is made 7 units above the
        // +6 position, and a hit in bit 0 or bit 2 (mask 5) zeroes the +12 word.
        L_801C5560:
            c.V0 = mem.ReadU32((uint)(((uint)(c.S0) + 12)));
            if ((int)c.V0 >= 0)
            {
                c.A2 = (uint)(c.SP + 16);
            }
            else
            {
                c.A2 = (uint)(c.SP + 16);
                c.A3 = (uint)(0x0);
                c.A0 = (uint)((short)(mem.ReadU16((uint)(((uint)(c.S0) + 2)))));
                c.A1 = (uint)((short)(mem.ReadU16((uint)(((uint)(c.S0) + 6)))));
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32((uint)(((uint)(c.V0) - 14664)));
                c.A1 = (uint)(((uint)(c.A1) - 7));
                c.RA = 0x801C5590u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32((uint)(((uint)(c.SP) + 16)));
                c.V0 = (uint)(0x5 & c.V0);
                if (c.V0 != 0u)
                {
                    mem.WriteU32((uint)(((uint)(c.S0) + 12)), (uint)(0));
                }
            }
            // func_801C3A98 runs between the two probes. The second probe looks 7 units below the
            // position, and its result stays at SP+16 for the landing tests below.
            c.RA = 0x801C55B0u;
            func_801C3A98(c, m);
            c.A2 = (uint)(c.SP + 16);
            c.A3 = (uint)(0x0);
            c.A0 = (uint)((short)(mem.ReadU16((uint)(((uint)(c.S0) + 2)))));
            c.A1 = (uint)((short)(mem.ReadU16((uint)(((uint)(c.S0) + 6)))));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((uint)(((uint)(c.V0) - 14664)));
            c.A1 = (uint)(((uint)(c.A1) + 7));
            c.RA = 0x801C55D4u;
            Dispatcher.Call(c, m, c.V0);
            // For a nonzero kind, landing needs both a hit in mask 5 and a positive +12 word.
            // Landing zeroes +8 and +12, sets the +128 countdown to 240, adds the u16 at SP+40 (24
            // bytes into the result buffer) to the +6 position, and advances the step. Without a
            // landing the code at 0x801C3AC8 runs instead. Both paths finish with
            // TE1_CheckFieldCollision on 0x80180000+5900 with A1 = 2.
            if (c.S1 != 0u)
            {
                c.V0 = mem.ReadU32((uint)(((uint)(c.SP) + 16)));
                c.V0 = (uint)(0x5 & c.V0);
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU32((uint)(((uint)(c.S0) + 12)));
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = 0xF0u;
                    }
                    else
                    {
                        c.V0 = 0xF0u;
                        mem.WriteU32((uint)(((uint)(c.S0) + 8)), (uint)(0));
                        mem.WriteU32((uint)(((uint)(c.S0) + 12)), (uint)(0));
                        c.A0 = mem.ReadU16((uint)(((uint)(c.SP) + 40)));
                        c.V1 = mem.ReadU16((uint)(((uint)(c.S0) + 44)));
                        mem.WriteU8((uint)(((uint)(c.S0) + 128)), (byte)c.V0);
                        c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 6)));
                        c.V1 = (uint)(((uint)(c.V1) + 1));
                        c.V0 = (uint)(((uint)(c.V0) + c.A0));
                        mem.WriteU16((uint)(((uint)(c.S0) + 6)), (ushort)c.V0);
                        mem.WriteU16((uint)(((uint)(c.S0) + 44)), (ushort)c.V1);
                        goto FieldCollision;
                    }
                }
                c.RA = 0x801C5634u;
                Dispatcher.Call(c, m, 0x801C3AC8u);
            FieldCollision:
                c.A0 = 0x80180000u;
                c.A0 = (uint)(((uint)(c.A0) + 5900));
                c.A1 = (uint)(0x2u);
                c.RA = 0x801C5644u;
                TE1_CheckFieldCollision(c, m);
                goto L_801C5BA8;
            }
            // Kind 0 lands on any hit in mask 5, with no +12 test, and gets a shorter countdown of
            // 96. When nothing is hit, TE1_PrizeDropFall moves it instead, and the field collision
            // check is skipped.
            c.V0 = mem.ReadU32((uint)(((uint)(c.SP) + 16)));
            c.V0 = (uint)(0x5 & c.V0);
            if (c.V0 == 0u)
            {
                c.V0 = 0x60u;
            }
            else
            {
                c.V0 = 0x60u;
                c.A0 = mem.ReadU16((uint)(((uint)(c.SP) + 40)));
                c.V1 = mem.ReadU16((uint)(((uint)(c.S0) + 44)));
                mem.WriteU8((uint)(((uint)(c.S0) + 128)), (byte)c.V0);
                c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 6)));
                c.V1 = (uint)(((uint)(c.V1) + 1));
                c.V0 = (uint)(((uint)(c.V0) + c.A0));
                mem.WriteU16((uint)(((uint)(c.S0) + 6)), (ushort)c.V0);
                mem.WriteU16((uint)(((uint)(c.S0) + 44)), (ushort)c.V1);
                goto L_801C5BA8;
            }
            c.RA = 0x801C568Cu;
            TE1_PrizeDropFall(c, m);
            goto L_801C5BA8;
        // Wait handler, called after TE1_PrizeDropFall2 with the kind in A0. While bit 15 of the
        // +48 word is set, the +128 countdown is frozen. Otherwise it drops by one per update; at
        // zero it reloads with 80 for a nonzero kind or 64 for kind 0, and the step advances. A
        // countdown of 240 left by the falling handler therefore advances after 240 updates with
        // the flag clear.
        L_801C5694:
            c.S1 = (uint)(c.S1 & 65535);
            c.A0 = (uint)(c.S1);
            c.RA = 0x801C56A0u;
            TE1_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 48)));
            c.V0 = (uint)(0x8000 & c.V0);
            if (c.V0 != 0u)
            {
                goto L_801C5BA8;
            }
            c.V0 = mem.ReadU8((uint)(((uint)(c.S0) + 128)));
            c.V0 = (uint)(((uint)(c.V0) - 1));
            mem.WriteU8((uint)(((uint)(c.S0) + 128)), (byte)c.V0);
            c.V0 = (uint)(c.V0 & 255);
            if (c.V0 != 0u)
            {
                goto L_801C5BA8;
            }
            if (c.S1 != 0u)
            {
                c.V0 = 0x50u;
            }
            else
            {
                c.V0 = 0x50u;
                c.V0 = 0x40u;
            }
            mem.WriteU8((uint)(((uint)(c.S0) + 128)), (byte)c.V0);
            c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 44)));
            c.V0 = (uint)(((uint)(c.V0) + 1));
            mem.WriteU16((uint)(((uint)(c.S0) + 44)), (ushort)c.V0);
            goto L_801C5BA8;
        // Blink-out handler. The +128 byte is decremented by adding 255 and keeping the low byte,
        // and reaching zero destroys the entity. A count of 0 on entry wraps to 255 instead of
        // destroying at once.
        L_801C56F4:
            c.A0 = (uint)(c.S1);
            c.RA = 0x801C56FCu;
            TE1_PrizeDropFall2(c, m);
            c.V0 = mem.ReadU8((uint)(((uint)(c.S0) + 128)));
            c.V1 = (uint)(((uint)(c.V0) + 255));
            c.V0 = (uint)(c.V1);
            mem.WriteU8((uint)(((uint)(c.S0) + 128)), (byte)c.V0);
            c.V0 = (uint)(c.V0 & 255);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(c.V1 & 2);
                goto DestroySelf;
            }
            // The +86 word is cleared only when bit 1 of the new count is set. Of the counts 7, 6,
            // 5 and 4, only 7 and 6 clear it, giving two updates on and two off.
            c.V0 = (uint)(c.V1 & 2);
            if (c.V0 == 0u)
            {
                goto L_801C5BA8;
            }
            mem.WriteU16((uint)(((uint)(c.S0) + 86)), (ushort)(0));
            goto L_801C5BA8;
        // Collection handler, chosen by kind. Kinds 0–1 run the code at 0x801C4FD4, 2–11 run
        // TE1_CollectGold, 12 runs func_801C52A4 and 13 runs func_801C5344. Kinds 14–22 run
        // TE1_CollectSubweapon and 23 runs func_801C52F4. These branches exit without destroying
        // the entity here; only kinds 24 and above fall into DestroySelf.
        L_801C572C:
            c.A0 = (uint)(c.S1 & 65535);
            c.V0 = (uint)(c.A0 < 2u ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(c.A0 < 12u ? 1u : 0u);
            }
            else
            {
                c.V0 = (uint)(c.A0 < 12u ? 1u : 0u);
                c.RA = 0x801C5744u;
                Dispatcher.Call(c, m, 0x801C4FD4u);
                goto L_801C5BA8;
            }
            if (c.V0 == 0u)
            {
                c.V0 = 12u;
            }
            else
            {
                c.V0 = 12u;
                c.RA = 0x801C575Cu;
                TE1_CollectGold(c, m);
                goto L_801C5BA8;
            }
            if (c.A0 != c.V0)
            {
                c.V0 = (uint)(c.A0 < 14u ? 1u : 0u);
            }
            else
            {
                c.V0 = (uint)(c.A0 < 14u ? 1u : 0u);
                c.RA = 0x801C5774u;
                func_801C52A4(c, m);
                goto L_801C5BA8;
            }
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(c.A0 < 23u ? 1u : 0u);
            }
            else
            {
                c.V0 = (uint)(c.A0 < 23u ? 1u : 0u);
                c.RA = 0x801C578Cu;
                func_801C5344(c, m);
                goto L_801C5BA8;
            }
            if (c.V0 == 0u)
            {
                c.V0 = 23u;
            }
            else
            {
                c.V0 = 23u;
                c.RA = 0x801C57A4u;
                TE1_CollectSubweapon(c, m);
                goto L_801C5BA8;
            }
            if (c.A0 == c.V0)
            {
                c.RA = 0x801C57BCu;
                func_801C52F4(c, m);
                goto L_801C5BA8;
            }
        // Shared end of the blink-out countdown and of unhandled kinds: it destroys the entity in
        // S0 and exits.
        DestroySelf:
            c.A0 = (uint)(c.S0);
            c.RA = 0x801C57CCu;
            TE1_DestroyEntity(c, m);
            goto L_801C5BA8;
        // Effect handler, driven by the +46 word as a sub-step. Sub-step 0 allocates and fills the
        // record, 1 falls and keeps a 2-unit square on the entity, and 2 grows and fades the
        // square. The comparison is signed, so negative values and values above 2 exit with no
        // work.
        L_801C57D4:
            c.V1 = mem.ReadU16((uint)(((uint)(c.S0) + 46)));
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1u : 0u);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.V0 = (uint)(((uint)(c.S1) - 14));
                        goto StepZero;
                    }
                    c.V0 = (uint)(((uint)(c.S1) - 14));
                    goto L_801C5BA8;
                }
                c.V0 = 0x2u;
                if (c.V1 != c.V0)
                {
                    goto L_801C5BA8;
                }
                goto GrowEffect;
            // Before allocating, the +86 word is cleared. Kinds 14–22 also get the same kind-1
            // substitution as the spawn handler.
            StepZero:
                c.V0 = (uint)(c.V0 < 9u ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    mem.WriteU16((uint)(((uint)(c.S0) + 86)), (ushort)(0));
                }
                else
                {
                    mem.WriteU16((uint)(((uint)(c.S0) + 86)), (ushort)(0));
                    c.V0 = 0x80090000u;
                    c.V0 = mem.ReadU32((uint)(((uint)(c.V0) + 30376)));
                    c.V0 = (uint)((c.V0) << (1));
                    c.At = 0x80180000u;
                    c.At = (uint)((((uint)(c.At) + (uint)(c.V0))));
                    c.V0 = mem.ReadU16((uint)(((uint)(c.At) + 5704)));
                    if (c.S1 != c.V0)
                    {
                        c.A0 = 0x4u;
                        goto AllocatePrimitive;
                    }
                    c.A0 = 0x4u;
                    c.S1 = 0x1u;
                    mem.WriteU16((uint)(((uint)(c.S0) + 48)), (ushort)c.S1);
                }
                c.A0 = 0x4u;
            // The allocator at the word 0x8003C6B4 is called with A0 = 4 and A1 = 1, and its
            // result is taken as a signed 16-bit index. On -1 the sub-step stays 0, so the
            // allocation is tried again on the next update.
            AllocatePrimitive:
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32((uint)(((uint)(c.V0) - 14668)));
                c.A1 = (uint)(0x1u);
                c.RA = 0x801C5864u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)((c.V0) << (16));
                c.A0 = (uint)((int)(c.V0) >> (int)(16));
                c.V0 = uint.MaxValue;
                if (c.A0 == c.V0)
                {
                    c.V0 = (uint)((c.A0) << (1));
                    goto L_801C5BA8;
                }
                // The record address is 0x80080000+27292 plus index*52, built as ((i*3)*4+i)*4;
                // index 5 lands 260 bytes past the base. The index is kept in the +100 word. Bit
                // 23 (0x800000) of the +52 word is set here and cleared again once the square
                // finishes growing.
                c.V0 = (uint)((c.A0) << (1));
                c.V0 = (uint)(((uint)(c.V0) + c.A0));
                c.V0 = (uint)((c.V0) << (2));
                c.V0 = (uint)(((uint)(c.V0) + c.A0));
                c.V0 = (uint)((c.V0) << (2));
                c.V1 = 0x80080000u;
                c.V1 = (uint)(((uint)(c.V1) + 27292));
                c.A1 = (uint)(((uint)(c.V0) + c.V1));
                c.V0 = mem.ReadU32((uint)(((uint)(c.S0) + 52)));
                c.V1 = 0x800000u;
                mem.WriteU32((uint)(((uint)(c.S0) + 100)), (uint)(c.A0));
                c.V0 = (uint)(c.V0 | c.V1);
                mem.WriteU32((uint)(((uint)(c.S0) + 52)), (uint)c.V0);
                c.V0 = 0x1Au;
                mem.WriteU16((uint)(((uint)(c.A1) + 26)), (ushort)c.V0);
                c.V0 = 0x170u;
                mem.WriteU16((uint)(((uint)(c.A1) + 14)), (ushort)c.V0);
                c.V0 = 0x20u;
                mem.WriteU8((uint)(((uint)(c.A1) + 48)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A1) + 24)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A1) + 49)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A1) + 37)), (byte)c.V0);
                // The byte groups at 4–6, 16–18, 28–30 and 40–42 all start at 128. The grow
                // sub-step later lowers them by 8 per update, and UpdateQuad flashes them.
                c.V0 = 0x80u;
                mem.WriteU8((uint)(((uint)(c.A1) + 40)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A1) + 28)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A1) + 16)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A1) + 4)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A1) + 41)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A1) + 29)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A1) + 17)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A1) + 5)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A1) + 42)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A1) + 30)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A1) + 18)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A1) + 6)), (byte)c.V0);
                c.V0 = 0x8u;
                mem.WriteU8((uint)(((uint)(c.A1) + 36)), (byte)(0));
                mem.WriteU8((uint)(((uint)(c.A1) + 12)), (byte)(0));
                mem.WriteU8((uint)(((uint)(c.A1) + 25)), (byte)(0));
                mem.WriteU8((uint)(((uint)(c.A1) + 13)), (byte)(0));
                mem.WriteU16((uint)(((uint)(c.A1) + 50)), (ushort)c.V0);
                // +38 gets the entity's +36 word plus one, the value the spawn handler derived
                // from the global at 0x80090000+28344.
                c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 36)));
                c.V0 = (uint)(((uint)(c.V0) + 1));
                mem.WriteU16((uint)(((uint)(c.A1) + 38)), (ushort)c.V0);
                c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 46)));
                c.V0 = (uint)(((uint)(c.V0) + 1));
                mem.WriteU16((uint)(((uint)(c.S0) + 46)), (ushort)c.V0);
                goto L_801C5BA8;
            }
            // Sub-step 1 reuses the landing test of the falling handler. Here a landing sets no
            // countdown and advances the +46 sub-step instead of the step.
            c.RA = 0x801C5944u;
            func_801C3A98(c, m);
            c.A2 = (uint)(c.SP + 16);
            c.A3 = (uint)(0x0);
            c.A0 = (uint)((short)(mem.ReadU16((uint)(((uint)(c.S0) + 2)))));
            c.A1 = (uint)((short)(mem.ReadU16((uint)(((uint)(c.S0) + 6)))));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((uint)(((uint)(c.V0) - 14664)));
            c.A1 = (uint)(((uint)(c.A1) + 7));
            c.RA = 0x801C5968u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((uint)(((uint)(c.SP) + 16)));
            c.V0 = (uint)(0x5 & c.V0);
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU32((uint)(((uint)(c.S0) + 12)));
                if ((int)c.V0 > 0)
                {
                    c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 6)));
                    c.V1 = mem.ReadU16((uint)(((uint)(c.S0) + 46)));
                    mem.WriteU32((uint)(((uint)(c.S0) + 8)), (uint)(0));
                    mem.WriteU32((uint)(((uint)(c.S0) + 12)), (uint)(0));
                    c.A0 = mem.ReadU16((uint)(((uint)(c.SP) + 40)));
                    c.V1 = (uint)(((uint)(c.V1) + 1));
                    c.V0 = (uint)(((uint)(c.V0) + c.A0));
                    mem.WriteU16((uint)(((uint)(c.S0) + 6)), (ushort)c.V0);
                    mem.WriteU16((uint)(((uint)(c.S0) + 46)), (ushort)c.V1);
                    goto FieldCollision2;
                }
            }
            c.RA = 0x801C59BCu;
            Dispatcher.Call(c, m, 0x801C3AC8u);
        FieldCollision2:
            c.A0 = 0x80180000u;
            c.A0 = (uint)(((uint)(c.A0) + 5900));
            c.A1 = (uint)(0x2u);
            c.RA = 0x801C59CCu;
            TE1_CheckFieldCollision(c, m);
            // After the collision check, the +138 word acts as a delay. While it is nonzero it is
            // decremented and the record is left untouched. Once it is zero, the square is set one
            // unit either side of the position, 2 by 2, and +50 becomes 0x37.
            c.V0 = (uint)((short)(mem.ReadU16((uint)(((uint)(c.S0) + 138)))));
            mem.WriteU16((uint)(((uint)(c.S0) + 86)), (ushort)(0));
            if (c.V0 == 0u)
            {
                c.V1 = (uint)(c.V0);
            }
            else
            {
                c.V1 = (uint)(c.V0);
                c.V0 = (uint)(((uint)(c.V1) - 1));
                mem.WriteU16((uint)(((uint)(c.S0) + 138)), (ushort)c.V0);
                goto L_801C5BA8;
            }
            // Corner layout in the record: x words sit at 8, 20, 32 and 44, and y words at 10, 22,
            // 34 and 46. 8/10 is top-left, 20/22 top-right, 32/34 bottom-left and 44/46
            // bottom-right.
            c.V1 = mem.ReadU32((uint)(((uint)(c.S0) + 100)));
            c.A0 = 0x80080000u;
            c.A0 = (uint)(((uint)(c.A0) + 27292));
            c.V0 = (uint)((c.V1) << (1));
            c.V0 = (uint)(((uint)(c.V0) + c.V1));
            c.V0 = (uint)((c.V0) << (2));
            c.V0 = (uint)(((uint)(c.V0) + c.V1));
            c.V0 = (uint)((c.V0) << (2));
            c.V1 = mem.ReadU16((uint)(((uint)(c.S0) + 2)));
            c.A1 = (uint)(((uint)(c.V0) + c.A0));
            c.V1 = (uint)(((uint)(c.V1) - 1));
            mem.WriteU16((uint)(((uint)(c.A1) + 32)), (ushort)c.V1);
            mem.WriteU16((uint)(((uint)(c.A1) + 8)), (ushort)c.V1);
            c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 2)));
            c.V0 = (uint)(((uint)(c.V0) + 1));
            mem.WriteU16((uint)(((uint)(c.A1) + 44)), (ushort)c.V0);
            mem.WriteU16((uint)(((uint)(c.A1) + 20)), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 6)));
            c.V0 = (uint)(((uint)(c.V0) - 1));
            mem.WriteU16((uint)(((uint)(c.A1) + 22)), (ushort)c.V0);
            mem.WriteU16((uint)(((uint)(c.A1) + 10)), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 6)));
            c.V1 = 0x37u;
            mem.WriteU16((uint)(((uint)(c.A1) + 50)), (ushort)c.V1);
            c.V0 = (uint)(((uint)(c.V0) + 1));
            mem.WriteU16((uint)(((uint)(c.A1) + 46)), (ushort)c.V0);
            mem.WriteU16((uint)(((uint)(c.A1) + 34)), (ushort)c.V0);
            goto L_801C5BA8;
        // Sub-step 2 runs after TE1_PrizeDropFall2. The +138 counter rises by one per update and
        // sets the square's half-size. Up to 16 the half-size equals the counter and +86 is
        // cleared. From 17 on it is 32 minus the counter, so the square shrinks back; at 10 it
        // spans x-10 to x+10, and at 20 it spans x-12 to x+12.
        GrowEffect:
            c.A0 = (uint)(c.S1);
            c.RA = 0x801C5A68u;
            TE1_PrizeDropFall2(c, m);
            c.V1 = mem.ReadU32((uint)(((uint)(c.S0) + 100)));
            c.A0 = mem.ReadU16((uint)(((uint)(c.S0) + 138)));
            c.V0 = (uint)((c.V1) << (1));
            c.V0 = (uint)(((uint)(c.V0) + c.V1));
            c.V0 = (uint)((c.V0) << (2));
            c.V0 = (uint)(((uint)(c.V0) + c.V1));
            c.V0 = (uint)((c.V0) << (2));
            c.V1 = 0x80080000u;
            c.V1 = (uint)(((uint)(c.V1) + 27292));
            c.A1 = (uint)(((uint)(c.V0) + c.V1));
            c.A0 = (uint)(((uint)(c.A0) + 1));
            c.V1 = (uint)(c.A0);
            c.V0 = (uint)((c.A0) << (16));
            c.V0 = (uint)((int)(c.V0) >> (int)(16));
            c.V0 = (uint)((int)c.V0 < 17 ? 1u : 0u);
            if (c.V0 == 0u)
            {
                mem.WriteU16((uint)(((uint)(c.S0) + 138)), (ushort)(c.V1));
            }
            else
            {
                mem.WriteU16((uint)(((uint)(c.S0) + 138)), (ushort)(c.V1));
                c.A2 = (uint)(c.V1);
                mem.WriteU16((uint)(((uint)(c.S0) + 86)), (ushort)(0));
                goto SetQuadBounds;
            }
            // Each update from 17 to 32 lowers every colour byte by 8, so sixteen updates take a
            // starting 128 down to 0 just as the half-size reaches 0. Only the bytes at 40, 41 and
            // 42 are read, and their new values are copied into the other three groups.
            c.V1 = 0x20u;
            c.A2 = (uint)(((uint)(c.V1) - c.A0));
            c.V0 = mem.ReadU8((uint)(((uint)(c.A1) + 40)));
            c.V1 = mem.ReadU8((uint)(((uint)(c.A1) + 41)));
            c.A0 = mem.ReadU8((uint)(((uint)(c.A1) + 42)));
            c.V0 = (uint)(((uint)(c.V0) - 8));
            c.V1 = (uint)(((uint)(c.V1) - 8));
            c.A0 = (uint)(((uint)(c.A0) - 8));
            mem.WriteU8((uint)(((uint)(c.A1) + 40)), (byte)c.V0);
            mem.WriteU8((uint)(((uint)(c.A1) + 28)), (byte)c.V0);
            mem.WriteU8((uint)(((uint)(c.A1) + 16)), (byte)c.V0);
            mem.WriteU8((uint)(((uint)(c.A1) + 4)), (byte)c.V0);
            mem.WriteU8((uint)(((uint)(c.A1) + 41)), (byte)c.V1);
            mem.WriteU8((uint)(((uint)(c.A1) + 29)), (byte)c.V1);
            mem.WriteU8((uint)(((uint)(c.A1) + 17)), (byte)c.V1);
            mem.WriteU8((uint)(((uint)(c.A1) + 5)), (byte)c.V1);
            mem.WriteU8((uint)(((uint)(c.A1) + 42)), (byte)c.A0);
            mem.WriteU8((uint)(((uint)(c.A1) + 30)), (byte)c.A0);
            mem.WriteU8((uint)(((uint)(c.A1) + 18)), (byte)c.A0);
            mem.WriteU8((uint)(((uint)(c.A1) + 6)), (byte)c.A0);
        SetQuadBounds:
            c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 2)));
            c.V0 = (uint)(((uint)(c.V0) - c.A2));
            mem.WriteU16((uint)(((uint)(c.A1) + 32)), (ushort)c.V0);
            mem.WriteU16((uint)(((uint)(c.A1) + 8)), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 2)));
            c.V0 = (uint)(((uint)(c.A2) + c.V0));
            mem.WriteU16((uint)(((uint)(c.A1) + 44)), (ushort)c.V0);
            mem.WriteU16((uint)(((uint)(c.A1) + 20)), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 6)));
            c.V0 = (uint)(((uint)(c.V0) - c.A2));
            mem.WriteU16((uint)(((uint)(c.A1) + 22)), (ushort)c.V0);
            mem.WriteU16((uint)(((uint)(c.A1) + 10)), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 6)));
            c.V0 = (uint)(((uint)(c.A2) + c.V0));
            mem.WriteU16((uint)(((uint)(c.A1) + 46)), (ushort)c.V0);
            mem.WriteU16((uint)(((uint)(c.A1) + 34)), (ushort)c.V0);
            // At exactly 32, the record index is passed to the function at the word 0x8003C6B0 and
            // bit 23 of +52 is cleared with mask 0xFF7FFFFF. The +128 countdown becomes 208, the
            // step becomes 3, and the sub-step returns to 0.
            c.V1 = (uint)((short)(mem.ReadU16((uint)(((uint)(c.S0) + 138)))));
            c.V0 = 0x20u;
            if (c.V1 == c.V0)
            {
                c.A0 = mem.ReadU32((uint)(((uint)(c.S0) + 100)));
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32((uint)(((uint)(c.V0) - 14672)));
                c.RA = 0x801C5B80u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0xFF7F0000u;
                c.A0 = (uint)(c.A0 | 65535);
                c.V1 = mem.ReadU32((uint)(((uint)(c.S0) + 52)));
                c.V0 = 0xD0u;
                mem.WriteU8((uint)(((uint)(c.S0) + 128)), (byte)c.V0);
                c.V0 = 0x3u;
                mem.WriteU16((uint)(((uint)(c.S0) + 44)), (ushort)c.V0);
                mem.WriteU16((uint)(((uint)(c.S0) + 46)), (ushort)(0));
                c.V1 = (uint)(c.V1 & c.A0);
                mem.WriteU32((uint)(((uint)(c.S0) + 52)), (uint)c.V1);
            }
        }
    // Common exit for the handlers above: RA, S1 and S0 are reloaded from the slots written at
    // entry, and the 80-byte frame is popped.
    L_801C5BA8:
        c.RA = mem.ReadU32((uint)(((uint)(c.SP) + 72)));
        c.S1 = mem.ReadU32((uint)(((uint)(c.SP) + 68)));
        c.S0 = mem.ReadU32((uint)(((uint)(c.SP) + 64)));
        c.SP = (uint)(c.SP + 80);
        return;
    // Initializes from the same descriptor as the spawn handler. It clears the +124 flash counter,
    // so UpdateQuad leaves the colours alone until setup sets it.
    L_801C5E18:
        c.A0 = 0x80180000u;
        c.A0 = (uint)(((uint)(c.A0) + 2396));
        c.RA = 0x801C5E28u;
        TE1_InitializeEntity(c, m);
        mem.WriteU16((uint)(((uint)(c.S0) + 124)), (ushort)(0));
        goto UpdateQuad;
    // Same placement check as above; a hit in the low three bits destroys the entity without
    // taking a slot. Otherwise the 32 u16 words at 0x801DD4E0 (S5) are scanned for the first zero,
    // with S1 counting slots and Interrupts.Poll running on each pass.
    L_801C5E30:
        c.A2 = (uint)(c.SP + 16);
        c.A0 = (uint)((short)(mem.ReadU16((uint)(((uint)(c.S0) + 2)))));
        c.A1 = (uint)((short)(mem.ReadU16((uint)(((uint)(c.S0) + 6)))));
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32((uint)(((uint)(c.V0) - 14664)));
        c.A3 = (uint)(0x0);
        c.RA = 0x801C5E50u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32((uint)(((uint)(c.SP) + 16)));
        c.V0 = (uint)(0x7 & c.V0);
        if (c.V0 != 0u)
        {
            c.S1 = (uint)(0x0);
            goto DestroyRelic;
        }
        c.S1 = (uint)(0x0);
        c.S5 = 0x801E0000u;
        c.S5 = (uint)(c.S5 - 11040);
        c.V0 = (uint)((c.S1) << (16));
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Shifting left 16 and then right 15 turns the slot count into a sign-extended byte
            // offset of twice the slot.
            c.V0 = (uint)((int)(c.V0) >> (int)(15));
            c.V0 = (uint)(((uint)(c.V0) + c.S5));
            c.V0 = mem.ReadU16((uint)(c.V0));
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(((uint)(c.S1) + 1));
                goto FoundFreeSlot;
            }
            c.V0 = (uint)(((uint)(c.S1) + 1));
            c.S1 = (uint)(c.V0);
            c.V0 = (uint)((c.V0) << (16));
            c.V0 = (uint)((int)(c.V0) >> (int)(16));
            c.V0 = (uint)((int)c.V0 < 32 ? 1u : 0u);
            if (c.V0 == 0u)
            {
                break;
            }
            c.V0 = (uint)((c.S1) << (16));
        }
        c.V0 = (uint)((c.S1) << (16));
    // S4 holds the slot as a signed 16-bit value, and 32 means no free slot was found. A full
    // table, or an allocator result of -1, destroys the entity and exits through RestoreFrame
    // without touching the square.
    FoundFreeSlot:
        c.V0 = (uint)((c.S1) << (16));
        c.S4 = (uint)((int)(c.V0) >> (int)(16));
        c.V0 = (uint)((int)c.S4 < 32 ? 1u : 0u);
        if (c.V0 == 0u)
        {
            c.A0 = 0x4u;
        }
        else
        {
            c.A0 = 0x4u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((uint)(((uint)(c.V0) - 14668)));
            c.A1 = (uint)(0x1u);
            c.RA = 0x801C5EC8u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)((c.V0) << (16));
            c.S3 = (uint)((int)(c.V0) >> (int)(16));
            c.V0 = uint.MaxValue;
            if (c.S3 != c.V0)
            {
                c.V1 = 0x800000u;
                goto SetupPrimitive;
            }
            c.V1 = 0x800000u;
        }
        c.A0 = (uint)(c.S0);
        c.RA = 0x801C5EE4u;
        TE1_DestroyEntity(c, m);
        goto RestoreFrame;
    // The record index goes to +100 and bit 23 of +52 is set. The chosen slot is marked as taken
    // by writing 0x1E0 into it.
    SetupPrimitive:
        c.V0 = mem.ReadU32((uint)(((uint)(c.S0) + 52)));
        mem.WriteU32((uint)(((uint)(c.S0) + 100)), (uint)(c.S3));
        c.V0 = (uint)(c.V0 | c.V1);
        mem.WriteU32((uint)(((uint)(c.S0) + 52)), (uint)c.V0);
        c.V0 = (uint)((c.S4) << (1));
        c.V0 = (uint)(((uint)(c.V0) + c.S5));
        c.V1 = 0x1E0u;
        mem.WriteU16((uint)(c.V0), (ushort)c.V1);
        // The low 16 bits of S2, as held on entry, select an entry. Values below 173 use the table
        // at the word 0x8003C72C with 52-byte entries and read +44 and +46. From 173 up, S2 is
        // lowered by 173 and the table at the word 0x8003C730 with 32-byte entries is used,
        // reading +24 and +26; S2 = 180 reads offset 7*32 = 224.
        c.V1 = (uint)(((uint)(c.S2) & 65535));
        c.V0 = (uint)(c.V1 < 173u ? 1u : 0u);
        if (c.V0 == 0u)
        {
            c.V0 = (uint)((c.V1) << (1));
        }
        else
        {
            c.V0 = (uint)((c.V1) << (1));
            c.V0 = (uint)(((uint)(c.V0) + c.V1));
            c.V0 = (uint)((c.V0) << (2));
            c.V0 = (uint)(((uint)(c.V0) + c.V1));
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32((uint)(((uint)(c.V1) - 14548)));
            c.V0 = (uint)((c.V0) << (2));
            c.V0 = (uint)(((uint)(c.V0) + c.V1));
            c.A0 = mem.ReadU16((uint)(((uint)(c.V0) + 44)));
            c.A1 = mem.ReadU16((uint)(((uint)(c.V0) + 46)));
            goto LoadPrimitiveTexture;
        }
        c.S2 = (uint)(c.S2 - 173);
        c.V0 = (uint)(c.S2 & 65535);
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32((uint)(((uint)(c.V1) - 14544)));
        c.V0 = (uint)((c.V0) << (5));
        c.V0 = (uint)(((uint)(c.V0) + c.V1));
        c.A0 = mem.ReadU16((uint)(((uint)(c.V0) + 24)));
        c.A1 = mem.ReadU16((uint)(((uint)(c.V0) + 26)));
    // The two words read from the entry and the slot number go to the function at the word
    // 0x8003C728.
    LoadPrimitiveTexture:
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32((uint)(((uint)(c.V0) - 14552)));
        c.A2 = (uint)(c.S4);
        c.RA = 0x801C5F7Cu;
        Dispatcher.Call(c, m, c.V0);
        // Each slot maps to a 16-by-16 cell, with column (slot & 7)*16 and row (slot >> 3)*16, the
        // row written as (slot & 24) << 1. For slot 10, the byte pairs 12/13, 24/25, 36/37 and
        // 48/49 get (33,145), (47,145), (33,159) and (47,159), matching the corner order of the
        // positions. +14 gets 474.
        c.V0 = (uint)((c.S3) << (1));
        c.V0 = (uint)(((uint)(c.V0) + c.S3));
        c.V0 = (uint)((c.V0) << (2));
        c.V0 = (uint)(((uint)(c.V0) + c.S3));
        c.V0 = (uint)((c.V0) << (2));
        c.V1 = 0x80080000u;
        c.V1 = (uint)(((uint)(c.V1) + 27292));
        c.A3 = (uint)(((uint)(c.V0) + c.V1));
        c.V1 = (uint)(c.S1);
        c.A0 = (uint)(((uint)(c.V1) & 7));
        c.A0 = (uint)((c.A0) << (4));
        c.A1 = (uint)(c.A0 | 1);
        c.A0 = (uint)(c.A0 | 15);
        c.V1 = (uint)(((uint)(c.V1) & 24));
        c.V1 = (uint)((c.V1) << (1));
        c.A2 = (uint)(((uint)(c.V1) | 129));
        c.V1 = (uint)(c.V1 | 143);
        c.V0 = 0x1Au;
        mem.WriteU16((uint)(((uint)(c.A3) + 26)), (ushort)c.V0);
        c.V0 = (uint)(((uint)(c.S1) + 464));
        mem.WriteU8((uint)(((uint)(c.A3) + 49)), (byte)c.V1);
        mem.WriteU8((uint)(((uint)(c.A3) + 37)), (byte)c.V1);
        c.V1 = 0x80u;
        mem.WriteU16((uint)(((uint)(c.A3) + 14)), (ushort)c.V0);
        c.V0 = 0x6u;
        mem.WriteU8((uint)(((uint)(c.A3) + 36)), (byte)c.A1);
        mem.WriteU8((uint)(((uint)(c.A3) + 12)), (byte)c.A1);
        mem.WriteU8((uint)(((uint)(c.A3) + 48)), (byte)c.A0);
        mem.WriteU8((uint)(((uint)(c.A3) + 24)), (byte)c.A0);
        mem.WriteU8((uint)(((uint)(c.A3) + 25)), (byte)c.A2);
        mem.WriteU8((uint)(((uint)(c.A3) + 13)), (byte)c.A2);
        mem.WriteU16((uint)(((uint)(c.A3) + 38)), (ushort)c.V1);
        mem.WriteU16((uint)(((uint)(c.A3) + 50)), (ushort)c.V0);
        // +124 is set to 128 to start the flash countdown in UpdateQuad, and AdvanceStep moves the
        // step on by one.
        c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 44)));
        mem.WriteU16((uint)(((uint)(c.S0) + 124)), (ushort)(c.V1));
        goto AdvanceStep;
    // Falling handler for this group. The upward probe runs when the +8 word is negative and
    // clears +12 on a hit. The downward probe and landing rules match the nonzero-kind case above:
    // landing sets the +128 countdown to 240 and advances the step, and the path ends in
    // UpdateQuad.
    L_801C600C:
        c.V0 = mem.ReadU32((uint)(((uint)(c.S0) + 8)));
        if ((int)c.V0 >= 0)
        {
            c.A2 = (uint)(c.SP + 16);
        }
        else
        {
            c.A2 = (uint)(c.SP + 16);
            c.A3 = (uint)(0x0);
            c.A0 = (uint)((short)(mem.ReadU16((uint)(((uint)(c.S0) + 2)))));
            c.A1 = (uint)((short)(mem.ReadU16((uint)(((uint)(c.S0) + 6)))));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((uint)(((uint)(c.V0) - 14664)));
            c.A1 = (uint)(((uint)(c.A1) - 7));
            c.RA = 0x801C603Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((uint)(((uint)(c.SP) + 16)));
            c.V0 = (uint)(0x5 & c.V0);
            if (c.V0 != 0u)
            {
                mem.WriteU32((uint)(((uint)(c.S0) + 12)), (uint)(0));
            }
        }
        c.RA = 0x801C605Cu;
        func_801C3A98(c, m);
        c.A2 = (uint)(c.SP + 16);
        c.A3 = (uint)(0x0);
        c.A0 = (uint)((short)(mem.ReadU16((uint)(((uint)(c.S0) + 2)))));
        c.A1 = (uint)((short)(mem.ReadU16((uint)(((uint)(c.S0) + 6)))));
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32((uint)(((uint)(c.V0) - 14664)));
        c.A1 = (uint)(((uint)(c.A1) + 7));
        c.RA = 0x801C6080u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32((uint)(((uint)(c.SP) + 16)));
        c.V0 = (uint)(0x5 & c.V0);
        if (c.V0 != 0u)
        {
            c.V0 = mem.ReadU32((uint)(((uint)(c.S0) + 12)));
            if ((int)c.V0 <= 0)
            {
                c.V0 = 0xF0u;
            }
            else
            {
                c.V0 = 0xF0u;
                mem.WriteU32((uint)(((uint)(c.S0) + 8)), (uint)(0));
                mem.WriteU32((uint)(((uint)(c.S0) + 12)), (uint)(0));
                c.A0 = mem.ReadU16((uint)(((uint)(c.SP) + 40)));
                c.V1 = mem.ReadU16((uint)(((uint)(c.S0) + 44)));
                mem.WriteU8((uint)(((uint)(c.S0) + 128)), (byte)c.V0);
                c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 6)));
                c.V1 = (uint)(((uint)(c.V1) + 1));
                c.V0 = (uint)(((uint)(c.V0) + c.A0));
                mem.WriteU16((uint)(((uint)(c.S0) + 6)), (ushort)c.V0);
                mem.WriteU16((uint)(((uint)(c.S0) + 44)), (ushort)c.V1);
                goto FieldCollision3;
            }
        }
        c.RA = 0x801C60D8u;
        Dispatcher.Call(c, m, 0x801C3AC8u);
    FieldCollision3:
        c.A0 = 0x80180000u;
        c.A0 = (uint)(((uint)(c.A0) + 5900));
        c.A1 = (uint)(0x2u);
        c.RA = 0x801C60E8u;
        TE1_CheckFieldCollision(c, m);
        goto UpdateQuad;
    // Wait handler with A0 fixed at 1. It keeps the same frozen-while-bit-15 countdown, and the
    // reload value is always 80.
    L_801C60F0:
        c.A0 = (uint)(0x1u);
        c.RA = 0x801C60F8u;
        TE1_PrizeDropFall2(c, m);
        c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 48)));
        c.V0 = (uint)(0x8000 & c.V0);
        if (c.V0 != 0u)
        {
            goto UpdateQuad;
        }
        c.V0 = mem.ReadU8((uint)(((uint)(c.S0) + 128)));
        c.V0 = (uint)(((uint)(c.V0) - 1));
        mem.WriteU8((uint)(((uint)(c.S0) + 128)), (byte)c.V0);
        c.V0 = (uint)(c.V0 & 255);
        if (c.V0 != 0u)
        {
            c.V1 = 0x50u;
            goto UpdateQuad;
        }
        c.V1 = 0x50u;
        c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 44)));
        mem.WriteU8((uint)(((uint)(c.S0) + 128)), (byte)(c.V1));
    AdvanceStep:
        c.V0 = (uint)(((uint)(c.V0) + 1));
        mem.WriteU16((uint)(((uint)(c.S0) + 44)), (ushort)c.V0);
        goto UpdateQuad;
    // Blink-out: the count drops by one, and at zero the entity goes to DestroyRelic. Otherwise
    // the +50 half-word of the record alternates between 8 (bit 1 of the new count set) and 2, two
    // updates each.
    L_801C613C:
        c.A0 = (uint)(0x1u);
        c.RA = 0x801C6144u;
        TE1_PrizeDropFall2(c, m);
        c.V0 = mem.ReadU8((uint)(((uint)(c.S0) + 128)));
        c.A0 = (uint)(((uint)(c.V0) + 255));
        c.V0 = (uint)(c.A0);
        mem.WriteU8((uint)(((uint)(c.S0) + 128)), (byte)c.V0);
        c.V0 = (uint)(c.V0 & 255);
        if (c.V0 == 0u)
        {
            goto DestroyRelic;
        }
        c.V1 = mem.ReadU32((uint)(((uint)(c.S0) + 100)));
        c.V0 = (uint)((c.V1) << (1));
        c.V0 = (uint)(((uint)(c.V0) + c.V1));
        c.V0 = (uint)((c.V0) << (2));
        c.V0 = (uint)(((uint)(c.V0) + c.V1));
        c.V0 = (uint)((c.V0) << (2));
        c.V1 = 0x80080000u;
        c.V1 = (uint)(((uint)(c.V1) + 27292));
        c.A3 = (uint)(((uint)(c.V0) + c.V1));
        c.V0 = (uint)(c.A0 & 2);
        if (c.V0 == 0u)
        {
            c.V0 = 0x8u;
        }
        else
        {
            c.V0 = 0x8u;
            mem.WriteU16((uint)(((uint)(c.A3) + 50)), (ushort)c.V0);
            goto UpdateQuad;
        }
        c.V0 = 0x2u;
        mem.WriteU16((uint)(((uint)(c.A3) + 50)), (ushort)c.V0);
        goto UpdateQuad;
    // Collection for this group. If the word at 0x80090000+28352 is nonzero, the word at +28356 is
    // passed to the function at 0x8003C6B0 and the first word is zeroed, so this runs once per
    // nonzero value. The function at 0x8003C6D8 is then called with 0x672.
    L_801C61AC:
        c.S1 = 0x80090000u;
        c.S1 = (uint)(((uint)(c.S1) + 28352));
        c.V0 = mem.ReadU32((uint)(c.S1));
        if (c.V0 != 0u)
        {
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU32((uint)(((uint)(c.A0) + 28356)));
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32((uint)(((uint)(c.V0) - 14672)));
            c.RA = 0x801C61E0u;
            Dispatcher.Call(c, m, c.V0);
            mem.WriteU32((uint)(c.S1), (uint)(0));
        }
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32((uint)(((uint)(c.V0) - 14632)));
        c.A0 = 0x672u;
        c.RA = 0x801C61F8u;
        Dispatcher.Call(c, m, c.V0);
        // The same split at 173 as in setup chooses the table. A0 keeps the index, lowered by 173
        // for the second table, and A1 is 0 or 2 depending on the table. The entry's first word is
        // saved in S1 before the call through the word at 0x8003C748, and afterwards it goes to
        // func_801C2AC8 with A1 = 1.
        c.A0 = (uint)(((uint)(c.S2) & 65535));
        c.V0 = (uint)(c.A0 < 173u ? 1u : 0u);
        if (c.V0 == 0u)
        {
            c.V0 = (uint)((c.A0) << (1));
        }
        else
        {
            c.V0 = (uint)((c.A0) << (1));
            c.A1 = (uint)(0x0u);
            c.V0 = (uint)(((uint)(c.V0) + c.A0));
            c.V0 = (uint)((c.V0) << (2));
            c.V0 = (uint)(((uint)(c.V0) + c.A0));
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32((uint)(((uint)(c.V1) - 14548)));
            c.V0 = (uint)((c.V0) << (2));
            goto ReadItemEntry;
        }
        c.S2 = (uint)(c.S2 - 173);
        c.A0 = (uint)(c.S2 & 65535);
        c.A1 = (uint)(0x2u);
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32((uint)(((uint)(c.V1) - 14544)));
        c.V0 = (uint)((c.A0) << (5));
    ReadItemEntry:
        c.V0 = (uint)(((uint)(c.V0) + c.V1));
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32((uint)(((uint)(c.V1) - 14520)));
        c.S1 = mem.ReadU32((uint)(c.V0));
        c.RA = 0x801C6258u;
        Dispatcher.Call(c, m, c.V1);
        c.A0 = (uint)(c.S1);
        c.A1 = (uint)(0x1u);
        c.RA = 0x801C6264u;
        func_801C2AC8(c, m);
    // Destroys the entity, then still falls through into UpdateQuad.
    DestroyRelic:
        c.A0 = (uint)(c.S0);
        c.RA = 0x801C626Cu;
        TE1_DestroyEntity(c, m);
    // For step 2 and above, the record at index +100 gets corners 7 units either side of the
    // position, a 14-by-14 square.
    UpdateQuad:
        c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 44)));
        c.V0 = (uint)(c.V0 < 2u ? 1u : 0u);
        if (c.V0 == 0u)
        {
            c.V1 = mem.ReadU32((uint)(((uint)(c.S0) + 100)));
            c.A0 = 0x80080000u;
            c.A0 = (uint)(((uint)(c.A0) + 27292));
            c.V0 = (uint)((c.V1) << (1));
            c.V0 = (uint)(((uint)(c.V0) + c.V1));
            c.V0 = (uint)((c.V0) << (2));
            c.V0 = (uint)(((uint)(c.V0) + c.V1));
            c.V0 = (uint)((c.V0) << (2));
            c.V1 = mem.ReadU16((uint)(((uint)(c.S0) + 2)));
            c.A3 = (uint)(((uint)(c.V0) + c.A0));
            c.V0 = (uint)(((uint)(c.V1) - 7));
            c.V1 = (uint)(((uint)(c.V1) + 7));
            mem.WriteU16((uint)(((uint)(c.A3) + 32)), (ushort)c.V0);
            mem.WriteU16((uint)(((uint)(c.A3) + 8)), (ushort)c.V0);
            mem.WriteU16((uint)(((uint)(c.A3) + 44)), (ushort)c.V1);
            mem.WriteU16((uint)(((uint)(c.A3) + 20)), (ushort)c.V1);
            c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 6)));
            c.V1 = (uint)(((uint)(c.V0) - 7));
            c.V0 = (uint)(((uint)(c.V0) + 7));
            mem.WriteU16((uint)(((uint)(c.A3) + 22)), (ushort)c.V1);
            mem.WriteU16((uint)(((uint)(c.A3) + 10)), (ushort)c.V1);
            mem.WriteU16((uint)(((uint)(c.A3) + 46)), (ushort)c.V0);
            mem.WriteU16((uint)(((uint)(c.A3) + 34)), (ushort)c.V0);
            // While +124 is nonzero it drops by one per update, adding 0xFFFF and keeping 16 bits.
            // All twelve colour bytes become 255 when bit 1 of the new value is set and 128
            // otherwise. From 128 the square flashes two updates bright and two normal, ending at
            // 128 when the counter hits zero.
            c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 124)));
            if (c.V0 == 0u)
            {
                c.V1 = 0xFFFFu;
            }
            else
            {
                c.V1 = 0xFFFFu;
                c.V0 = mem.ReadU16((uint)(((uint)(c.S0) + 124)));
                c.V0 = (uint)(((uint)(c.V0) + c.V1));
                mem.WriteU16((uint)(((uint)(c.S0) + 124)), (ushort)c.V0);
                c.V0 = (uint)(c.V0 & 2);
                if (c.V0 != 0u)
                {
                    c.V0 = 0xFFu;
                }
                else
                {
                    c.V0 = 0xFFu;
                    c.V0 = 0x80u;
                }
                mem.WriteU8((uint)(((uint)(c.A3) + 42)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A3) + 30)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A3) + 18)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A3) + 6)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A3) + 41)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A3) + 29)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A3) + 17)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A3) + 5)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A3) + 40)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A3) + 28)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A3) + 16)), (byte)c.V0);
                mem.WriteU8((uint)(((uint)(c.A3) + 4)), (byte)c.V0);
            }
        }
    // Exit for the second group: RA is reloaded from SP+80 and S5 down to S0 from SP+76 through
    // SP+56, then 88 bytes are popped. Restoring S2 here undoes the 173 subtraction made above.
    RestoreFrame:
        c.RA = mem.ReadU32((uint)(((uint)(c.SP) + 80)));
        c.S5 = mem.ReadU32((uint)(((uint)(c.SP) + 76)));
        c.S4 = mem.ReadU32((uint)(((uint)(c.SP) + 72)));
        c.S3 = mem.ReadU32((uint)(((uint)(c.SP) + 68)));
        c.S2 = mem.ReadU32((uint)(((uint)(c.SP) + 64)));
        c.S1 = mem.ReadU32((uint)(((uint)(c.SP) + 60)));
        c.S0 = mem.ReadU32((uint)(((uint)(c.SP) + 56)));
        c.SP = (uint)(c.SP + 88);
    }
}
