/*
 * Runs one update of the entity whose address arrives in A0, working only through the CpuContext
 * registers and the PSMemory it receives. It first animates the entity when its step (halfword 44)
 * is nonzero, forces steps 2 to 4 to step 5 when byte 72 is set, and refreshes halfword 22. It
 * then uses the step, 0 to 7, to pick a handler from an address table. The handlers cover setup,
 * falling with ground probes, a timed rest, a blinking expiry, a call chosen by the entity's kind,
 * and a sequence that drives a 52-byte record in the table at 0x80080000+28652 to grow and shrink
 * a square around the entity. Handlers above L_0x801BC050 restore the 88-byte frame built on
 * entry, while the second set, from L_0x801BC288 on, ends at L_0x801BC7C8 and reloads S0 to S5
 * from a 96-byte layout. S0 holds the entity and S1 its kind, the low 15 bits of halfword 48, for
 * most handlers.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo4
    {
        /// <summary>
        /// Offsets below are relative to the entity: the signed halfwords at 2 and 6 are the
        /// coordinate pair passed to the probe calls, 44 is the step, 46 a substep, 48 the
        /// parameter word and 128 a byte timer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityPrizeDrop_bo4(CpuContext c, IMemory m)
        {
            // The cast assumes the memory passed in is a PSMemory; any other IMemory
            // implementation throws InvalidCastException here.
            PSMemory memory = (PSMemory)m;
            // Reserves an 88-byte frame; S0, S1 and RA are saved at 72, 76 and 80 for the epilogue
            // at L_0x801BC050, and SP+16 onward serves as the result buffer the probe calls fill.
            c.SP -= 88u;
            memory.WriteU32(c.SP + 72u, c.S0);
            // S0 keeps the entity address for the rest of the method because A0 is reused as an
            // argument register.
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 80u, c.RA);
            memory.WriteU32(c.SP + 76u, c.S1);
            // Both branches leave S1 = parameter & 0x7FFF, so bit 15 of the parameter word never
            // reaches the kind tests below.
            c.V0 = memory.ReadU16(c.S0 + 48u);
            c.V1 = memory.ReadU16(c.S0 + 44u);
            if (c.V1 == 0)
            {
                c.S1 = c.V0 & 0x7FFF;
            }
            else
            {
                c.S1 = c.V0 & 0x7FFF;
                // A nonzero step animates through the word at kind*4 in the table at
                // 0x80180000+3704, passed in A0 with the entity in A1. Example: kind 5 reads
                // offset 20, the word at 0x80180000+3724.
                c.V0 = c.S1 << 2;
                c.At = 0x80180000;
                c.At = unchecked(c.At + c.V0);
                c.A0 = memory.ReadU32(c.At + 3704);
                c.A1 = c.S0;
                // RA receives the return address a callee may save or read; control comes back
                // here through the C# call either way.
                c.RA = 0x801BB834;
                AnimateEntity_bo4(c, m);
            }
            c.V0 = memory.ReadU16(c.S0 + 44u);
            c.V0 -= 2;
            // (step - 2) < 3 unsigned holds only for steps 2, 3 and 4: step 1 wraps to 0xFFFFFFFF
            // and step 5 gives 3, so both fail.
            c.V0 = (c.V0 < 3u) ? 1u : 0u;
            if (c.V0 != 0)
            {
                // A nonzero byte at 72 moves such an entity straight to step 5, which the table
                // dispatch below reads again in this same call.
                c.V0 = memory.ReadU8(c.S0 + 72u);
                if (c.V0 == 0)
                {
                    c.V0 = 5u;
                }
                else
                {
                    c.V0 = 5u;
                    memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
            }
            // Halfword 22 is cleared every call; it becomes 33119 only when byte 109 is 24 or
            // more, bit 1 of the word at 0x80040000-14140 is clear, and the parameter halfword is
            // not exactly 1.
            c.V0 = memory.ReadU8(c.S0 + 109u);
            c.V0 = (c.V0 < 24u) ? 1u : 0u;
            if (c.V0 != 0)
            {
                memory.WriteU16(c.S0 + 22u, 0);
            }
            else
            {
                memory.WriteU16(c.S0 + 22u, 0);
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 14140);
                c.V0 = c.V0 & 2u;
                if (c.V0 != 0)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.V1 = memory.ReadU16(c.S0 + 48u);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 33119u;
                    }
                    else
                    {
                        c.V0 = 33119u;
                        memory.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    }
                }
            }
            c.V1 = memory.ReadU16(c.S0 + 44u);
            // Steps 0 to 7 index an 8-entry word table at 0x801B0000+16912; a step of 8 or more
            // skips every handler and falls through to the epilogue at L_0x801BC050.
            c.V0 = (c.V1 < 8u) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At = unchecked(c.At + c.V0);
                c.V0 = memory.ReadU32(c.At + 16912);
                uint b = c.V0;
                // The loaded word is matched against known handler addresses through a small
                // comparison tree, and a match jumps to the label with the same number.
                if (b <= 0x801BBBD4u)
                {
                    if (b <= 0x801BBA08u)
                    {
                        if (b == 0x801BB8CCu) goto L_0x801BB8CC;
                        if (b == 0x801BB960u) goto L_0x801BB960;
                        if (b == 0x801BBA08u) goto L_0x801BBA08;
                    }
                    else
                    {
                        if (b == 0x801BBB3Cu) goto L_0x801BBB3C;
                        if (b == 0x801BBB9Cu) goto L_0x801BBB9C;
                        if (b == 0x801BBBD4u) goto L_0x801BBBD4;
                    }
                }
                else if (b <= 0x801BC2E0u)
                {
                    if (b == 0x801BBC7Cu) goto L_0x801BBC7C;
                    if (b == 0x801BC288u) goto L_0x801BC288;
                    if (b == 0x801BC2E0u) goto L_0x801BC2E0;
                }
                else if (b <= 0x801BC5ECu)
                {
                    if (b == 0x801BC508u) goto L_0x801BC508;
                    if (b == 0x801BC5ECu) goto L_0x801BC5EC;
                }
                else
                {
                    if (b == 0x801BC658u) goto L_0x801BC658;
                    if (b == 0x801BC6C8u) goto L_0x801BC6C8;
                }
                // A table word that matches no label is called through Dispatcher.Call, and the
                // method returns straight after that call.
                Dispatcher.Call(c, m, c.V0);
                return;
            // Setup handler: initializes from the data at 0x80180000+944, clears byte 24 and sets
            // halfword 36 to the halfword at 0x80090000+29704 minus 20.
            L_0x801BB8CC:
                c.A0 = 0x80180000;
                c.A0 += 944;
                c.RA = 0x801BB8DC;
                InitializeEntity_bo4(c, m);
                c.V0 = 0x80090000;
                c.V0 = memory.ReadU16(c.V0 + 29704);
                memory.WriteU8(c.S0 + 24u, 0);
                c.V0 -= 20;
                memory.WriteU16(c.S0 + 36u, (ushort)c.V0);
                // Kinds of 24 or more are reset, with the parameter word and S1 both set to 0.
                // Example: kind 30 becomes 0 and then takes the byte-70 path below.
                c.V0 = (c.S1 < 24u) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = c.S1 - 14;
                }
                else
                {
                    c.V0 = c.S1 - 14;
                    memory.WriteU16(c.S0 + 48u, 0);
                    c.S1 = 0;
                    c.V0 = c.S1 - 14;
                }
                // Only kinds 14 to 22 pass (kind - 14) < 9 unsigned, since smaller kinds wrap to
                // large values. For them the kind is compared with the halfword chosen by the word
                // at 0x80090000+31740 in the table at 0x80180000+3604, and a match turns the
                // entity into kind 1 and rewrites the parameter word as 1.
                c.V0 = (c.V0 < 9u) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A0 = c.S1 & 0xFFFF;
                }
                else
                {
                    c.A0 = c.S1 & 0xFFFF;
                    c.V0 = 0x80090000;
                    c.V0 = memory.ReadU32(c.V0 + 31740);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = unchecked(c.At + c.V0);
                    c.V0 = memory.ReadU16(c.At + 3604);
                    if (c.S1 != c.V0)
                    {
                        c.S1 = 1u;
                    }
                    else
                    {
                        c.S1 = 1u;
                        memory.WriteU16(c.S0 + 48u, (ushort)c.S1);
                        c.A0 = c.S1 & 0xFFFF;
                    }
                }
                // Byte 70 is set to 4 only when the final kind in A0 is 0 or 2; all other kinds
                // leave it as it was.
                if (c.A0 == 0)
                {
                    c.V0 = 2u;
                }
                else
                {
                    c.V0 = 2u;
                    if (c.A0 != c.V0)
                    {
                        goto L_0x801BC050;
                    }
                }
                c.V0 = 4u;
                memory.WriteU8(c.S0 + 70u, (byte)c.V0);
                goto L_0x801BC050;
            // First landing check: the function whose address is at 0x80040000-14404 is called
            // with the signed coordinates, A2 pointing at the buffer SP+16 and A3 = 0, and the
            // first word it leaves there decides what follows.
            L_0x801BB960:
                c.A2 = c.SP + 16u;
                c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6u);
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 14404);
                c.A3 = 0u;
                c.RA = 0x801BB980;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = memory.ReadU32(c.SP + 16u);
                // Any of the low three bits set in the result hands the entity to the routine at
                // 0x801B9DD4; otherwise the step advances by one.
                c.V0 = c.V0 & 7u;
                if (c.V0 != 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801BB99C;
                    Dispatcher.Call(c, m, 0x801B9DD4);
                }
                else
                {
                    c.V0 = memory.ReadU16(c.S0 + 44u);
                    // A nonzero signed halfword at 148 marks one bit in the byte array at
                    // 0x80040000-16484: n = value - 1, byte (n<<16)>>19, which is n/8 for
                    // nonnegative n, bit n&7. Example: 10 gives n = 9, byte 1, mask 0x02.
                    c.V1 = (uint)(short)memory.ReadU16(c.S0 + 148u);
                    c.V0 += 1u;
                    c.A2 = c.V1;
                    if (c.V1 == 0)
                    {
                        memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    }
                    else
                    {
                        memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        c.A0 = c.A2 - 1u;
                        c.A1 = c.A0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 19);
                        c.A0 = c.A0 & 7u;
                        c.V0 = 1u;
                        c.At = 0x80040000;
                        c.At = unchecked(c.At + c.A1);
                        c.V1 = memory.ReadU8(c.At - 16484);
                        c.V0 = c.V0 << ((int)c.A0 & 0x1F);
                        c.V1 = c.V1 | c.V0;
                        c.At = 0x80040000;
                        c.At = unchecked(c.At + c.A1);
                        memory.WriteU8(c.At - 16484, (byte)c.V1);
                    }
                }
                // Only kind 0 gets 0xFFFF0000 in the word at 132 and 0x800 in halfword 136; both
                // branches then end at the epilogue.
                if (c.S1 != 0)
                {
                    c.V0 = 0xFFFF0000;
                    goto L_0x801BC050;
                }
                else
                {
                    c.V0 = 0xFFFF0000;
                    memory.WriteU32(c.S0 + 132u, c.V0);
                    c.V0 = 0x800u;
                    memory.WriteU16(c.S0 + 136u, (ushort)c.V0);
                }
                goto L_0x801BC050;
            // Falling handler: while the word at 12 is negative, a probe at the second coordinate
            // minus 7 runs first, and a result with bit 0 or 2 set zeroes that word before the
            // entity moves.
            L_0x801BBA08:
                c.V0 = memory.ReadU32(c.S0 + 12u);
                if ((int)c.V0 >= 0)
                {
                    c.A2 = c.SP + 16u;
                }
                else
                {
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2u);
                    c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6u);
                    c.V0 = 0x80040000;
                    c.V0 = memory.ReadU32(c.V0 - 14404);
                    c.A1 -= 7u;
                    c.RA = 0x801BBA38;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = memory.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 5u;
                    if (c.V0 != 0)
                    {
                        memory.WriteU32(c.S0 + 12u, 0);
                    }
                }
                // After MoveEntity_bo4 the probe is repeated at the second coordinate plus 7, and
                // both branches below read its result from SP+16.
                c.RA = 0x801BBA58;
                MoveEntity_bo4(c, m);
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6u);
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 14404);
                c.A1 += 7u;
                c.RA = 0x801BBA7C;
                Dispatcher.Call(c, m, c.V0);
                // A nonzero kind lands when the probe reports bit 0 or 2 and the word at 12 is
                // positive. Words 8 and 12 are then cleared, the timer byte is set to 240, the
                // halfword at SP+40 is added to the coordinate at 6 and the step advances.
                // Otherwise the routine at 0x801BA1B8 runs, and both paths end in
                // CheckFieldCollision_bo4 with 0x80180000+3800 and A1 = 2.
                if (c.S1 != 0)
                {
                    c.V0 = memory.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 5u;
                    if (c.V0 != 0)
                    {
                        c.V0 = memory.ReadU32(c.S0 + 12u);
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = 240u;
                        }
                        else
                        {
                            c.V0 = 240u;
                            memory.WriteU32(c.S0 + 8u, 0);
                            memory.WriteU32(c.S0 + 12u, 0);
                            c.A0 = memory.ReadU16(c.SP + 40u);
                            c.V1 = memory.ReadU16(c.S0 + 44u);
                            memory.WriteU8(c.S0 + 128u, (byte)c.V0);
                            c.V0 = memory.ReadU16(c.S0 + 6u);
                            c.V1 += 1u;
                            c.V0 += c.A0;
                            memory.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            memory.WriteU16(c.S0 + 44u, (ushort)c.V1);
                            goto L_0x801BBADC;
                        }
                    }
                    c.RA = 0x801BBADC;
                    Dispatcher.Call(c, m, 0x801BA1B8);
                L_0x801BBADC:
                    c.A0 = 0x80180000;
                    c.A0 += 3800;
                    c.A1 = 2u;
                    c.RA = 0x801BBAEC;
                    CheckFieldCollision_bo4(c, m);
                    goto L_0x801BC050;
                }
                // Kind 0 lands on any hit with bit 0 or 2, whatever the word at 12, without
                // clearing words 8 and 12, and its timer starts at 96; without a hit
                // PrizeDropFall_bo4 runs instead.
                c.V0 = memory.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0)
                {
                    c.V0 = 96u;
                }
                else
                {
                    c.V0 = 96u;
                    c.A0 = memory.ReadU16(c.SP + 40u);
                    c.V1 = memory.ReadU16(c.S0 + 44u);
                    memory.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 6u);
                    c.V1 += 1u;
                    c.V0 += c.A0;
                    memory.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    goto L_0x801BC050;
                }
                c.RA = 0x801BBB34;
                PrizeDropFall_bo4(c, m);
                goto L_0x801BC050;
            // Resting handler: the routine at 0x801BB308 runs with the kind. Then, while bit 15 of
            // the parameter word is clear, the timer byte counts down; at 0 it is reloaded with 80
            // for nonzero kinds or 64 for kind 0, and the step advances. Example: a timer of 240
            // ends the rest after 240 calls.
            L_0x801BBB3C:
                c.S1 = c.S1 & 0xFFFF;
                c.A0 = c.S1;
                c.RA = 0x801BBB48;
                Dispatcher.Call(c, m, 0x801BB308);
                c.V0 = memory.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 & 0x8000u;
                if (c.V0 != 0)
                {
                    goto L_0x801BC050;
                }
                // The byte is stored truncated and tested after masking, so a timer already at 0
                // wraps to 255 rather than ending the step.
                c.V0 = memory.ReadU8(c.S0 + 128u);
                c.V0 -= 1u;
                memory.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = c.V0 & 0xFFu;
                if (c.V0 != 0)
                {
                    goto L_0x801BC050;
                }
                if (c.S1 != 0)
                {
                    c.V0 = 80u;
                }
                else
                {
                    c.V0 = 80u;
                    c.V0 = 64u;
                }
                memory.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = memory.ReadU16(c.S0 + 44u);
                c.V0 += 1u;
                memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L_0x801BC050;
            // Expiry handler: counts the timer byte down by adding 255 and keeping the low byte,
            // and at 0 sends the entity to 0x801B9DD4. Otherwise halfword 86 is cleared whenever
            // bit 1 of the new value is set, a pattern two calls long. Example: 79 and 78 clear
            // it, 77 and 76 do not.
            L_0x801BBB9C:
                c.A0 = c.S1;
                c.RA = 0x801BBBA4;
                Dispatcher.Call(c, m, 0x801BB308);
                c.V0 = memory.ReadU8(c.S0 + 128u);
                c.V1 = c.V0 + 255;
                c.V0 = c.V1;
                memory.WriteU8(c.S0 + 128u, (byte)c.V0);
                c.V0 = c.V0 & 0xFFu;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 & 2u;
                    goto L_0x801BBC6C;
                }
                c.V0 = c.V1 & 2u;
                if (c.V0 == 0)
                {
                    goto L_0x801BC050;
                }
                memory.WriteU16(c.S0 + 86u, 0);
                goto L_0x801BC050;
            // Calls a routine chosen by the kind, tested in order: below 2 CollectHeart_bo4, 2 to
            // 11 CollectGold_bo4, 12 CollectHeartVessel_bo4, 13 CollectDummy_bo4, 14 to 22
            // CollectSubweapon_bo4, 23 CollectLifeVessel_bo4. Kinds above 23 fall through to
            // L_0x801BBC6C.
            L_0x801BBBD4:
                c.A0 = c.S1 & 0xFFFF;
                c.V0 = (c.A0 < 2u) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = (c.A0 < 12u) ? 1u : 0u;
                }
                else
                {
                    c.V0 = (c.A0 < 12u) ? 1u : 0u;
                    c.RA = 0x801BBBEC;
                    CollectHeart_bo4(c, m);
                    goto L_0x801BC050;
                }
                if (c.V0 == 0)
                {
                    c.V0 = 12u;
                }
                else
                {
                    c.V0 = 12u;
                    c.RA = 0x801BBC04;
                    CollectGold_bo4(c, m);
                    goto L_0x801BC050;
                }
                if (c.A0 != c.V0)
                {
                    c.V0 = (c.A0 < 14u) ? 1u : 0u;
                }
                else
                {
                    c.V0 = (c.A0 < 14u) ? 1u : 0u;
                    c.RA = 0x801BBC1C;
                    CollectHeartVessel_bo4(c, m);
                    goto L_0x801BC050;
                }
                if (c.V0 == 0)
                {
                    c.V0 = (c.A0 < 23u) ? 1u : 0u;
                }
                else
                {
                    c.V0 = (c.A0 < 23u) ? 1u : 0u;
                    c.RA = 0x801BBC34;
                    CollectDummy_bo4(c, m);
                    goto L_0x801BC050;
                }
                if (c.V0 == 0)
                {
                    c.V0 = 23u;
                }
                else
                {
                    c.V0 = 23u;
                    c.RA = 0x801BBC4C;
                    CollectSubweapon_bo4(c, m);
                    goto L_0x801BC050;
                }
                if (c.A0 == c.V0)
                {
                    c.RA = 0x801BBC64;
                    CollectLifeVessel_bo4(c, m);
                    goto L_0x801BC050;
                }
            // Hands the entity in A0 to the routine at 0x801B9DD4; this is reached when the expiry
            // timer ends and for kinds above 23.
            L_0x801BBC6C:
                c.A0 = c.S0;
                c.RA = 0x801BBC74;
                Dispatcher.Call(c, m, 0x801B9DD4);
                goto L_0x801BC050;
            // Substep handler keyed on halfword 46: 0 sets up a record, 1 moves the entity and
            // waits, 2 animates the record, and any other value only returns.
            L_0x801BBC7C:
                c.V1 = memory.ReadU16(c.S0 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        if (c.V1 == 0)
                        {
                            c.V0 = c.S1 - 14;
                            goto L_0x801BBCB8;
                        }
                        c.V0 = c.S1 - 14;
                        goto L_0x801BC050;
                    }
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto L_0x801BC050;
                    }
                    goto L_0x801BBF08;
                // Substep 0 clears halfword 86, repeats the kind 14 to 22 match from setup, then
                // asks the function at 0x80040000-14408 for a record with A0 = 4 and A1 = 1.
                L_0x801BBCB8:
                    c.V0 = (c.V0 < 9u) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        memory.WriteU16(c.S0 + 86u, 0);
                    }
                    else
                    {
                        memory.WriteU16(c.S0 + 86u, 0);
                        c.V0 = 0x80090000;
                        c.V0 = memory.ReadU32(c.V0 + 31740);
                        c.V0 = c.V0 << 1;
                        c.At = 0x80180000;
                        c.At = unchecked(c.At + c.V0);
                        c.V0 = memory.ReadU16(c.At + 3604);
                        if (c.S1 != c.V0)
                        {
                            c.A0 = 4u;
                            goto L_0x801BBCFC;
                        }
                        c.A0 = 4u;
                        c.S1 = 1u;
                        memory.WriteU16(c.S0 + 48u, (ushort)c.S1);
                    }
                    c.A0 = 4u;
                L_0x801BBCFC:
                    c.V0 = 0x80040000;
                    c.V0 = memory.ReadU32(c.V0 - 14408);
                    c.A1 = 1u;
                    c.RA = 0x801BBD0C;
                    Dispatcher.Call(c, m, c.V0);
                    // The result is sign-extended from 16 bits; -1 means no record was given, so
                    // the substep stays 0 and a later call asks again.
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFFu;
                    if (c.A0 == c.V0)
                    {
                        c.V0 = c.A0 << 1;
                        goto L_0x801BC050;
                    }
                    // The index is multiplied by 52 through shifts and adds, ((i*3)*4 + i)*4.
                    // Example: index 5 gives 260, so the record starts at 0x80080000+28652+260.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 += 28652;
                    c.A1 = c.V0 + c.V1;
                    // The index is kept at 100 and bit 23 of the word at 52 is set; substep 2
                    // clears that bit again when it finishes.
                    c.V0 = memory.ReadU32(c.S0 + 52u);
                    c.V1 = 0x800000u;
                    memory.WriteU32(c.S0 + 100u, c.A0);
                    c.V0 = c.V0 | c.V1;
                    memory.WriteU32(c.S0 + 52u, c.V0);
                    // Fills the record with fixed values: 26 at 26, 368 at 14, 32 in bytes 24, 37,
                    // 48 and 49, 128 in the twelve bytes 4 to 6, 16 to 18, 28 to 30 and 40 to 42,
                    // 0 in bytes 12, 13, 25 and 36, and 8 at 50.
                    c.V0 = 26u;
                    memory.WriteU16(c.A1 + 26u, (ushort)c.V0);
                    c.V0 = 368u;
                    memory.WriteU16(c.A1 + 14u, (ushort)c.V0);
                    c.V0 = 32u;
                    memory.WriteU8(c.A1 + 49u, (byte)c.V0);
                    memory.WriteU8(c.A1 + 37u, (byte)c.V0);
                    memory.WriteU8(c.A1 + 48u, (byte)c.V0);
                    memory.WriteU8(c.A1 + 24u, (byte)c.V0);
                    c.V0 = 128u;
                    memory.WriteU8(c.A1 + 42u, (byte)c.V0);
                    memory.WriteU8(c.A1 + 30u, (byte)c.V0);
                    memory.WriteU8(c.A1 + 18u, (byte)c.V0);
                    memory.WriteU8(c.A1 + 6u, (byte)c.V0);
                    memory.WriteU8(c.A1 + 41u, (byte)c.V0);
                    memory.WriteU8(c.A1 + 29u, (byte)c.V0);
                    memory.WriteU8(c.A1 + 17u, (byte)c.V0);
                    memory.WriteU8(c.A1 + 5u, (byte)c.V0);
                    memory.WriteU8(c.A1 + 40u, (byte)c.V0);
                    memory.WriteU8(c.A1 + 28u, (byte)c.V0);
                    memory.WriteU8(c.A1 + 16u, (byte)c.V0);
                    memory.WriteU8(c.A1 + 4u, (byte)c.V0);
                    c.V0 = 8u;
                    memory.WriteU8(c.A1 + 25u, 0);
                    memory.WriteU8(c.A1 + 13u, 0);
                    memory.WriteU8(c.A1 + 36u, 0);
                    memory.WriteU8(c.A1 + 12u, 0);
                    memory.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 36u);
                    c.V0 += 1u;
                    // Halfword 38 of the record takes the entity's halfword 36 plus one, and the
                    // substep advances to 1.
                    memory.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 46u);
                    c.V0 += 1u;
                    memory.WriteU16(c.S0 + 46u, (ushort)c.V0);
                    goto L_0x801BC050;
                }
                // Substep 1 moves the entity and probes at the second coordinate plus 7. A hit
                // with bit 0 or 2 and a positive word at 12 clears words 8 and 12, adds the
                // halfword at SP+40 to the coordinate and advances the substep; otherwise the
                // routine at 0x801BA1B8 runs.
                c.RA = 0x801BBDEC;
                MoveEntity_bo4(c, m);
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6u);
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 14404);
                c.A1 += 7u;
                c.RA = 0x801BBE10;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = memory.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 != 0)
                {
                    c.V0 = memory.ReadU32(c.S0 + 12u);
                    if ((int)c.V0 > 0)
                    {
                        c.V0 = memory.ReadU16(c.S0 + 6u);
                        c.V1 = memory.ReadU16(c.S0 + 46u);
                        memory.WriteU32(c.S0 + 8u, 0);
                        memory.WriteU32(c.S0 + 12u, 0);
                        c.A0 = memory.ReadU16(c.SP + 40u);
                        c.V1 += 1u;
                        c.V0 += c.A0;
                        memory.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        memory.WriteU16(c.S0 + 46u, (ushort)c.V1);
                        goto L_0x801BBE64;
                    }
                }
                c.RA = 0x801BBE64;
                Dispatcher.Call(c, m, 0x801BA1B8);
            L_0x801BBE64:
                c.A0 = 0x80180000;
                c.A0 += 3800;
                c.A1 = 2u;
                c.RA = 0x801BBE74;
                CheckFieldCollision_bo4(c, m);
                // The signed halfword at 138 works as a delay: while it is nonzero it is
                // decremented and nothing else happens. At zero the record's corners are set one
                // unit either side of the entity: first coordinate minus 1 at 8 and 32, plus 1 at
                // 20 and 44, second coordinate minus 1 at 10 and 22, plus 1 at 34 and 46, and 55
                // goes to 50.
                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 138u);
                memory.WriteU16(c.S0 + 86u, 0);
                if (c.V0 == 0)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1u;
                    memory.WriteU16(c.S0 + 138u, (ushort)c.V0);
                    goto L_0x801BC050;
                }
                c.V1 = memory.ReadU32(c.S0 + 100u);
                c.A0 = 0x80080000;
                c.A0 += 28652;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = memory.ReadU16(c.S0 + 2u);
                c.A1 = c.V0 + c.A0;
                c.V1 -= 1u;
                memory.WriteU16(c.A1 + 32u, (ushort)c.V1);
                memory.WriteU16(c.A1 + 8u, (ushort)c.V1);
                c.V0 = memory.ReadU16(c.S0 + 2u);
                c.V0 += 1u;
                memory.WriteU16(c.A1 + 44u, (ushort)c.V0);
                memory.WriteU16(c.A1 + 20u, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0 + 6u);
                c.V0 -= 1u;
                memory.WriteU16(c.A1 + 22u, (ushort)c.V0);
                memory.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0 + 6u);
                c.V1 = 55u;
                memory.WriteU16(c.A1 + 50u, (ushort)c.V1);
                c.V0 += 1u;
                memory.WriteU16(c.A1 + 46u, (ushort)c.V0);
                memory.WriteU16(c.A1 + 34u, (ushort)c.V0);
                goto L_0x801BC050;
            // Substep 2 runs the routine at 0x801BB308 with the kind, then increments the counter
            // at 138 and derives a half-size A2 from it.
            L_0x801BBF08:
                c.A0 = c.S1;
                c.RA = 0x801BBF10;
                Dispatcher.Call(c, m, 0x801BB308);
                c.V1 = memory.ReadU32(c.S0 + 100u);
                c.A0 = memory.ReadU16(c.S0 + 138u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 += 28652;
                c.A1 = c.V0 + c.V1;
                c.A0 += 1u;
                c.V1 = c.A0;
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Counts 1 to 16 use the count itself and clear halfword 86, while counts 17 to 32
                // use 32 minus the count, so the square grows for 16 calls and shrinks back to 0.
                // Example: count 20 gives half-size 12.
                c.V0 = ((int)c.V0 < 17) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    memory.WriteU16(c.S0 + 138u, (ushort)c.V1);
                }
                else
                {
                    memory.WriteU16(c.S0 + 138u, (ushort)c.V1);
                    c.A2 = c.V1;
                    memory.WriteU16(c.S0 + 86u, 0);
                    goto L_0x801BBFC8;
                }
                c.V1 = 32u;
                c.A2 = c.V1 - c.A0;
                // In the shrinking half the bytes 40, 41 and 42 drop by 8 and are copied into the
                // three other groups; from the 128 set in substep 0, sixteen such calls bring them
                // to 0 if nothing else writes them.
                c.V0 = memory.ReadU8(c.A1 + 40u);
                c.V1 = memory.ReadU8(c.A1 + 41u);
                c.A0 = memory.ReadU8(c.A1 + 42u);
                c.V0 -= 8u;
                c.V1 -= 8u;
                c.A0 -= 8u;
                memory.WriteU8(c.A1 + 40u, (byte)c.V0);
                memory.WriteU8(c.A1 + 28u, (byte)c.V0);
                memory.WriteU8(c.A1 + 16u, (byte)c.V0);
                memory.WriteU8(c.A1 + 4u, (byte)c.V0);
                memory.WriteU8(c.A1 + 41u, (byte)c.V1);
                memory.WriteU8(c.A1 + 29u, (byte)c.V1);
                memory.WriteU8(c.A1 + 17u, (byte)c.V1);
                memory.WriteU8(c.A1 + 5u, (byte)c.V1);
                memory.WriteU8(c.A1 + 42u, (byte)c.A0);
                memory.WriteU8(c.A1 + 30u, (byte)c.A0);
                memory.WriteU8(c.A1 + 18u, (byte)c.A0);
                memory.WriteU8(c.A1 + 6u, (byte)c.A0);
            // Places the record's corners at the entity coordinates plus or minus A2: first
            // coordinate at 8/32 and 20/44, second at 10/22 and 34/46.
            L_0x801BBFC8:
                c.V0 = memory.ReadU16(c.S0 + 2u);
                c.V0 -= c.A2;
                memory.WriteU16(c.A1 + 32u, (ushort)c.V0);
                memory.WriteU16(c.A1 + 8u, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0 + 2u);
                c.V0 = c.A2 + c.V0;
                memory.WriteU16(c.A1 + 44u, (ushort)c.V0);
                memory.WriteU16(c.A1 + 20u, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0 + 6u);
                c.V0 -= c.A2;
                memory.WriteU16(c.A1 + 22u, (ushort)c.V0);
                memory.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0 + 6u);
                c.V0 = c.A2 + c.V0;
                memory.WriteU16(c.A1 + 46u, (ushort)c.V0);
                memory.WriteU16(c.A1 + 34u, (ushort)c.V0);
                c.V1 = (uint)(short)memory.ReadU16(c.S0 + 138u);
                c.V0 = 32u;
                // At count 32 the record index at 100 goes to the function at 0x80040000-14412.
                // Then the timer byte becomes 208, the step 3 and the substep 0, and the mask
                // 0xFF7FFFFF clears bit 23 of the word at 52.
                if (c.V1 == c.V0)
                {
                    c.A0 = memory.ReadU32(c.S0 + 100u);
                    c.V0 = 0x80040000;
                    c.V0 = memory.ReadU32(c.V0 - 14412);
                    c.RA = 0x801BC028;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 0xFF7F0000;
                    c.A0 = c.A0 | 0xFFFFu;
                    c.V1 = memory.ReadU32(c.S0 + 52u);
                    c.V0 = 208u;
                    memory.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 = 3u;
                    memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 46u, 0);
                    c.V1 = c.V1 & c.A0;
                    memory.WriteU32(c.S0 + 52u, c.V1);
                }
            }
        // Epilogue for the first set of handlers: reloads RA, S1 and S0 from the offsets the entry
        // code saved them to and releases the 88-byte frame.
        L_0x801BC050:
            c.RA = memory.ReadU32(c.SP + 80u);
            c.S1 = memory.ReadU32(c.SP + 76u);
            c.S0 = memory.ReadU32(c.SP + 72u);
            c.SP += 88u;
            return;
        // When the word at 0x80040000-13920 is zero, initializes from 0x80180000+944, clears the
        // countdown at 124 and goes to the blink check. Otherwise it stores 0x801C0000-18444 in
        // the word at 40, clears the parameter word, writes 3 to 38, calls SetStep_bo4 with A0 =
        // 0, runs this method again on the same entity and leaves through L_0x801BC7C8.
        L_0x801BC288:
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 - 13920);
            if (c.V0 == 0)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                c.V0 = 0x801C0000;
                c.V0 -= 18444;
                memory.WriteU32(c.S0 + 40u, c.V0);
                c.V0 = 3u;
                memory.WriteU16(c.S0 + 48u, 0);
                memory.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.RA = 0x801BC2B8;
                SetStep_bo4(c, m);
                c.A0 = c.S0;
                c.RA = 0x801BC2C0;
                EntityPrizeDrop_bo4(c, m);
                goto L_0x801BC7C8;
            }
            c.A0 = 0x80180000;
            c.A0 += 944;
            c.RA = 0x801BC2D8;
            InitializeEntity_bo4(c, m);
            memory.WriteU16(c.S0 + 124u, 0);
            goto L_0x801BC788;
        // Probes at the entity coordinates; a result with any of bits 0 to 2 set skips the slot
        // search and sends the entity to 0x801B9DD4.
        L_0x801BC2E0:
            c.A2 = c.SP + 16u;
            c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6u);
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 - 14404);
            c.A3 = 0u;
            c.RA = 0x801BC300;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0)
            {
                c.S1 = 0;
                goto L_0x801BC780;
            }
            c.S1 = 0;
            // S5 points at 32 halfword slots at 0x801D0000+19960, and the loop looks for the first
            // slot holding 0, with S1 as the index and (S1<<16)>>15, that is S1*2, as its byte
            // offset. Interrupts.Poll is called on each pass.
            c.S5 = 0x801D0000;
            c.S5 += 19960;
            c.V0 = c.S1 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = memory.ReadU16(c.V0);
                if (c.V0 == 0)
                {
                    c.V0 = c.S1 + 1u;
                    goto L_0x801BC338;
                }
                c.V0 = c.S1 + 1u;
                c.S1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.S1 << 16;
            }
            c.V0 = c.S1 << 16;
        L_0x801BC338:
            c.V0 = c.S1 << 16;
            // S4 is the sign-extended slot index, and 32 means every slot was taken.
            c.S4 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.S4 < 32) ? 1u : 0u;
            if (c.V0 != 0)
            {
                // With a free slot the bit for halfword 148 is marked as in the first landing
                // check, then a record is requested from 0x80040000-14408 with A0 = 4 and A1 = 1.
                // A full table or a result of -1 sends the entity to 0x801B9DD4 and leaves through
                // L_0x801BC7C8.
                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 148u);
                if (c.V0 == 0)
                {
                    c.A0 = c.V0;
                }
                else
                {
                    c.A0 = c.V0;
                    c.A0 -= 1u;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 7u;
                    c.V0 = 1u;
                    c.At = 0x80040000;
                    c.At = unchecked(c.At + c.A1);
                    c.V1 = memory.ReadU8(c.At - 16484);
                    c.V0 = c.V0 << ((int)c.A0 & 0x1F);
                    c.V1 = c.V1 | c.V0;
                    c.At = 0x80040000;
                    c.At = unchecked(c.At + c.A1);
                    memory.WriteU8(c.At - 16484, (byte)c.V1);
                }
                c.A0 = 4u;
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 14408);
                c.A1 = 1u;
                c.RA = 0x801BC3C0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.S3 != c.V0)
                {
                    c.V1 = 0x800000u;
                    goto L_0x801BC3E4;
                }
                c.V1 = 0x800000u;
            }
            c.A0 = c.S0;
            c.RA = 0x801BC3DC;
            Dispatcher.Call(c, m, 0x801B9DD4);
            goto L_0x801BC7C8;
        L_0x801BC3E4:
            c.V0 = memory.ReadU32(c.S0 + 52u);
            memory.WriteU32(c.S0 + 100u, c.S3);
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 480u;
            memory.WriteU16(c.V0, (ushort)c.V1);
            // The low halfword of S2 picks an entry: below 169 it indexes 52-byte entries behind
            // the pointer at 0x80040000-14288 and reads halfwords 44 and 46. From 169 up it
            // subtracts 169 and indexes 32-byte entries behind the pointer at 0x80040000-14284,
            // reading halfwords 24 and 26. Example: 170 gives entry 1, 32 bytes in.
            c.V1 = c.S2 & 0xFFFF;
            c.V0 = (c.V1 < 169u) ? 1u : 0u;
            if (c.V0 == 0)
            {
                memory.WriteU16(c.S0 + 140u, (ushort)c.S1);
            }
            else
            {
                memory.WriteU16(c.S0 + 140u, (ushort)c.S1);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 0x80040000;
                c.V1 = memory.ReadU32(c.V1 - 14288);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = memory.ReadU16(c.V0 + 44u);
                c.A1 = memory.ReadU16(c.V0 + 46u);
                goto L_0x801BC468;
            }
            c.S2 -= 169u;
            c.V0 = c.S2 & 0xFFFF;
            c.V1 = 0x80040000;
            c.V1 = memory.ReadU32(c.V1 - 14284);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = memory.ReadU16(c.V0 + 24u);
            c.A1 = memory.ReadU16(c.V0 + 26u);
        L_0x801BC468:
            c.V0 = 0x80040000;
            // The two halfwords, with the slot index in A2, go to the function whose address is at
            // 0x80040000-14292.
            c.V0 = memory.ReadU32(c.V0 - 14292);
            c.A2 = c.S4;
            c.RA = 0x801BC478;
            Dispatcher.Call(c, m, c.V0);
            // Fills the record: byte pairs 12/13, 24/25, 36/37 and 48/49 get a cell chosen by the
            // slot, column (slot&7)*16 and row (slot>>3)*16 above 0x80. Halfword 14 gets slot+464,
            // 26 gets 26, 38 gets 128 and 50 gets 6. Example: slot 10 gives 0x21 to 0x2F across,
            // 0x91 to 0x9F down, and 474 at 14.
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 28652;
            c.A3 = c.V0 + c.V1;
            c.V1 = c.S1;
            c.A0 = c.V1 & 7u;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1u;
            c.A0 = c.A0 | 0xFu;
            c.V1 = c.V1 & 0x18u;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 0x81u;
            c.V1 = c.V1 | 0x8Fu;
            c.V0 = 26u;
            memory.WriteU16(c.A3 + 26u, (ushort)c.V0);
            c.V0 = c.S1 + 464;
            memory.WriteU8(c.A3 + 49u, (byte)c.V1);
            memory.WriteU8(c.A3 + 37u, (byte)c.V1);
            c.V1 = 128u;
            memory.WriteU16(c.A3 + 14u, (ushort)c.V0);
            c.V0 = 6u;
            memory.WriteU8(c.A3 + 36u, (byte)c.A1);
            memory.WriteU8(c.A3 + 12u, (byte)c.A1);
            memory.WriteU8(c.A3 + 48u, (byte)c.A0);
            memory.WriteU8(c.A3 + 24u, (byte)c.A0);
            memory.WriteU8(c.A3 + 25u, (byte)c.A2);
            memory.WriteU8(c.A3 + 13u, (byte)c.A2);
            memory.WriteU16(c.A3 + 38u, (ushort)c.V1);
            memory.WriteU16(c.A3 + 50u, (ushort)c.V0);
            // The countdown at 124 starts at 128, and the step advances by one through
            // L_0x801BC62C.
            c.V0 = memory.ReadU16(c.S0 + 44u);
            memory.WriteU16(c.S0 + 124u, (ushort)c.V1);
            goto L_0x801BC62C;
        // Repeats the probe, move and landing sequence used for nonzero kinds at L_0x801BBA08,
        // ending at the blink check L_0x801BC788 rather than L_0x801BC050.
        L_0x801BC508:
            c.V0 = memory.ReadU32(c.S0 + 12u);
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.SP + 16u;
            }
            else
            {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6u);
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 14404);
                c.A1 -= 7u;
                c.RA = 0x801BC538;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = memory.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 != 0)
                {
                    memory.WriteU32(c.S0 + 12u, 0);
                }
            }
            c.RA = 0x801BC558;
            MoveEntity_bo4(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6u);
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 - 14404);
            c.A1 += 7u;
            c.RA = 0x801BC57C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 != 0)
            {
                c.V0 = memory.ReadU32(c.S0 + 12u);
                if ((int)c.V0 <= 0)
                {
                    c.V0 = 240u;
                }
                else
                {
                    c.V0 = 240u;
                    memory.WriteU32(c.S0 + 8u, 0);
                    memory.WriteU32(c.S0 + 12u, 0);
                    c.A0 = memory.ReadU16(c.SP + 40u);
                    c.V1 = memory.ReadU16(c.S0 + 44u);
                    memory.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 6u);
                    c.V1 += 1u;
                    c.V0 += c.A0;
                    memory.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    goto L_0x801BC5D4;
                }
            }
            c.RA = 0x801BC5D4;
            Dispatcher.Call(c, m, 0x801BA1B8);
        L_0x801BC5D4:
            c.A0 = 0x80180000;
            c.A0 += 3800;
            c.A1 = 2u;
            c.RA = 0x801BC5E4;
            CheckFieldCollision_bo4(c, m);
            goto L_0x801BC788;
        L_0x801BC5EC:
            c.A0 = 1u;
            c.RA = 0x801BC5F4;
            Dispatcher.Call(c, m, 0x801BB308);
            c.V0 = memory.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 0x8000u;
            if (c.V0 != 0)
            {
                c.V1 = 16u;
                goto L_0x801BC63C;
            }
            c.V1 = 16u;
            c.V0 = memory.ReadU8(c.S0 + 128u);
            c.V0 -= 1u;
            memory.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 0xFFu;
            if (c.V0 != 0)
            {
                c.V1 = 80u;
                goto L_0x801BC788;
            }
            c.V1 = 80u;
            c.V0 = memory.ReadU16(c.S0 + 44u);
            memory.WriteU8(c.S0 + 128u, (byte)c.V1);
        L_0x801BC62C:
            c.V0 += 1u;
            memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_0x801BC788;
        L_0x801BC63C:
            c.V0 = (uint)(short)memory.ReadU16(c.S0 + 140u);
            c.V0 = c.V0 << 1;
            c.At = 0x801D0000;
            c.At = unchecked(c.At + c.V0);
            memory.WriteU16(c.At + 19960, (ushort)c.V1);
            goto L_0x801BC788;
        L_0x801BC658:
            c.A0 = 1u;
            c.RA = 0x801BC660;
            Dispatcher.Call(c, m, 0x801BB308);
            c.V0 = memory.ReadU8(c.S0 + 128u);
            c.A0 = c.V0 + 255;
            c.V0 = c.A0;
            memory.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 0xFFu;
            if (c.V0 == 0)
            {
                goto L_0x801BC780;
            }
            c.V1 = memory.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 28652;
            c.A3 = c.V0 + c.V1;
            c.V0 = c.A0 & 2u;
            if (c.V0 == 0)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                memory.WriteU16(c.A3 + 50u, (ushort)c.V0);
                goto L_0x801BC788;
            }
            c.V0 = 2u;
            memory.WriteU16(c.A3 + 50u, (ushort)c.V0);
            goto L_0x801BC788;
        L_0x801BC6C8:
            c.S1 = 0x80090000;
            c.S1 += 29712;
            c.V0 = memory.ReadU32(c.S1);
            if (c.V0 != 0)
            {
                c.A0 = 0x80090000;
                c.A0 = memory.ReadU32(c.A0 + 29716);
                c.V0 = 0x80040000;
                c.V0 = memory.ReadU32(c.V0 - 14412);
                c.RA = 0x801BC6FC;
                Dispatcher.Call(c, m, c.V0);
                memory.WriteU32(c.S1, 0);
            }
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 - 14372);
            c.A0 = 1660u;
            c.RA = 0x801BC714;
            Dispatcher.Call(c, m, c.V0);
            // The same S2 split as in the slot setup picks an entry, with A1 = 0 for the 52-byte
            // table and 2 for the 32-byte one. The entry's first word is kept in S1, the function
            // at 0x80040000-14260 is called with the index and A1, and then that word goes to
            // BottomCornerText_bo4 with A1 = 1.
            c.A0 = c.S2 & 0xFFFF;
            c.V0 = (c.A0 < 169u) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                c.A1 = 0u;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = 0x80040000;
                c.V1 = memory.ReadU32(c.V1 - 14288);
                c.V0 = c.V0 << 2;
                goto L_0x801BC75C;
            }
            c.S2 -= 169u;
            c.A0 = c.S2 & 0xFFFF;
            c.A1 = 2u;
            c.V1 = 0x80040000;
            c.V1 = memory.ReadU32(c.V1 - 14284);
            c.V0 = c.A0 << 5;
        L_0x801BC75C:
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000;
            c.V1 = memory.ReadU32(c.V1 - 14260);
            c.S1 = memory.ReadU32(c.V0);
            c.RA = 0x801BC774;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1u;
            c.RA = 0x801BC780;
            BottomCornerText_bo4(c, m);
        L_0x801BC780:
            c.A0 = c.S0;
            c.RA = 0x801BC788;
            Dispatcher.Call(c, m, 0x801B9DD4);
        L_0x801BC788:
            c.V0 = memory.ReadU16(c.S0 + 44u);
            c.V0 = (c.V0 < 2u) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = memory.ReadU16(c.S0 + 124u);
                if (c.V0 != 0)
                {
                    c.V0 = memory.ReadU16(c.S0 + 124u);
                    c.V0 -= 1u;
                    memory.WriteU16(c.S0 + 124u, (ushort)c.V0);
                }
                c.A1 = memory.ReadU16(c.S0 + 124u);
                c.A0 = c.S0;
                c.RA = 0x801BC7C8;
                BlinkItem_bo4(c, m);
            }
        L_0x801BC7C8:
            c.RA = memory.ReadU32(c.SP + 88u);
            c.S5 = memory.ReadU32(c.SP + 84u);
            c.S4 = memory.ReadU32(c.SP + 80u);
            c.S3 = memory.ReadU32(c.SP + 76u);
            c.S2 = memory.ReadU32(c.SP + 72u);
            c.S1 = memory.ReadU32(c.SP + 68u);
            c.S0 = memory.ReadU32(c.SP + 64u);
            c.SP += 96u;
        }
    }
}
