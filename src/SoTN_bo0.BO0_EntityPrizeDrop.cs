/*
 * Runs one frame of an entity whose record address arrives in A0 and stays in S0 throughout. It
 * first animates the entity and adjusts a few fields, then uses the step halfword at +44 to pick a
 * handler address from a table and jumps to the matching label below. The low 15 bits of +48 are
 * kept in S1. They choose the collect routine, the timer reload values and which fall helpers run.
 * Several handlers probe terrain through function pointers read from fixed globals, passing the
 * stack area at SP+16 in A2, and then add one to +44 so the next frame runs the next handler.
 * Another group gets an index from a pointer call, fills the 52-byte record that index selects,
 * and saves the index at +100 so later frames can resize or restyle the same record.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo0
{
    /// <summary>
    /// All inputs come through the CPU context, with A0 holding the entity record address. The
    /// memory argument is cast straight to PSMemory, so any other IMemory implementation makes the
    /// cast throw InvalidCastException before any register is touched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntityPrizeDrop(CpuContext cpuContext, IMemory memory)
    {
        var mem = (PSMemory)memory;
        // Save registers
        cpuContext.SP = cpuContext.SP - 88;
        mem.WriteU32(cpuContext.SP + 72, cpuContext.S0);
        cpuContext.S0 = cpuContext.A0;
        mem.WriteU32(cpuContext.SP + 80, cpuContext.RA);
        mem.WriteU32(cpuContext.SP + 76, cpuContext.S1);
        // The kind value is the low 15 bits of +48. Bit 15 of the same halfword is a separate flag
        // that the step handlers test after calling BO0_PrizeDropFall2.
        cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 48);
        cpuContext.V1 = mem.ReadU16(cpuContext.S0 + 44);
        // Both branches compute the same S1, but only a nonzero step calls BO0_AnimateEntity. A
        // freshly started entity at step 0 is therefore not animated on its first frame.
        if (cpuContext.V1 == 0u)
        {
            cpuContext.S1 = cpuContext.V0 & 32767;
        }
        else
        {
            cpuContext.S1 = cpuContext.V0 & 32767;
            cpuContext.V0 = cpuContext.S1 << 2;
            // The animation data address is the word at 2149056512 + 7232 + kind*4. For example,
            // kind 3 reads the word at offset 7244 past that base, and the entity itself is passed
            // in A1.
            cpuContext.At = 2149056512;
            cpuContext.At += cpuContext.V0;
            cpuContext.A0 = mem.ReadU32(cpuContext.At + 7232);
            cpuContext.A1 = cpuContext.S0;
            // RA is loaded with a resume address before each call, so callee code that saves and
            // reloads RA works with the value it expects.
            cpuContext.RA = 2149322580;
            BO0_AnimateEntity(cpuContext, memory);
        }
        // The step is read again here rather than reused from V1, so any change that
        // BO0_AnimateEntity made to +44 is seen.
        cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 44);
        cpuContext.V0 -= 2;
        // Subtracting 2 and doing an unsigned compare with 3 accepts only steps 2, 3 and 4. Step 0
        // wraps to 0xFFFFFFFE and fails; step 5 gives 3 and fails.
        cpuContext.V0 = cpuContext.V0 < 3 ? 1u : 0u;
        if(cpuContext.V0 != 0)
        {
            // A nonzero byte at +72 forces the step to 5 while it is in the 2 to 4 range. Both
            // branches load 5, but only the nonzero branch stores it.
            cpuContext.V0 = mem.ReadU8(cpuContext.S0 + 72);
            if (cpuContext.V0 == 0u)
            {
                cpuContext.V0 = 5;
            }
            else
            {
                cpuContext.V0 = 5;
                mem.WriteU16(cpuContext.S0 + 44, (ushort)cpuContext.V0);
            }
        }

        // The halfword at +22 is cleared every frame. It is set to 33119 again only when byte +109
        // is at least 24, bit 1 of the global word is clear and +48 is not 1.
        cpuContext.V0 = mem.ReadU8(cpuContext.S0 + 109);
        cpuContext.V0 = cpuContext.V0 < 24 ? 1u : 0u;
        if(cpuContext.V0 != 0)
        {
            mem.WriteU16(cpuContext.S0 + 22, (ushort)0);
        }
        else
        {
            mem.WriteU16(cpuContext.S0 + 22, (ushort)0);
            cpuContext.V0 = 2147745792;
            // Only bit 1 of the global word at 2147745792 - 14140 is tested. When that bit is set,
            // +22 stays zero.
            cpuContext.V0 = mem.ReadU32(cpuContext.V0 - 14140);
            cpuContext.V0 = cpuContext.V0 & 2;
            if (cpuContext.V0 != 0)
            {
                cpuContext.V0 = 1;
            }
            else
            {
                cpuContext.V0 = 1;
                cpuContext.V1 = mem.ReadU16(cpuContext.S0 + 48);
                // The comparison uses the whole +48 halfword, flag bit included. So 0x8001 does
                // not equal 1, and 33119 is written for it.
                if (cpuContext.V1 == cpuContext.V0)
                {
                    cpuContext.V0 = 33119;
                }
                else
                {
                    cpuContext.V0 = 33119;
                    mem.WriteU16(cpuContext.S0 + 22, (ushort)cpuContext.V0);
                }
            }
        }
        cpuContext.V1 = mem.ReadU16(cpuContext.S0 + 44);
        // Steps of 8 or more skip the whole dispatch and leave through the short exit at L_14. In
        // that case only the fields adjusted above change.
        cpuContext.V0 = cpuContext.V1 < 8 ? 1u : 0u;
        if (cpuContext.V0 == 0u)
        {
            cpuContext.V0 = cpuContext.V1 << 2;
        }
        else
        {
            cpuContext.V0 = cpuContext.V1 << 2;
            // Handler addresses are words at 2149253120 - 26800 + step*4. For example, step 2
            // reads at 2149253120 - 26792, and the value found there is compared against the label
            // addresses below.
            cpuContext.At = 2149253120;
            cpuContext.At += cpuContext.V0;
            cpuContext.V0 = mem.ReadU32(cpuContext.At - 26800);
            var target = cpuContext.V0;
            // The comparisons are nested by address range so each known target is reached in a few
            // tests. Each match jumps to the label that carries that address in its name.
            if (target <= 0x801C12F4)
            {
                if (target <= 0x801C1128)
                {
                    if (target == 0x801C0FEC) goto L_0_801C0FEC;
                    if (target == 0x801C1080) goto L_1_801C1080;
                    if (target == 0x801C1128) goto L_2_801C1128;
                }
                else
                {
                    if (target == 0x801C125C) goto L_4_801C125C;
                    if (target == 0x801C12BC) goto L_5_801C12BC;
                    if (target == 0x801C12F4) goto L_6_801C12F4;
                }
            }
            else if (target <= 0x801C1A00)
            {
                if (target == 0x801C139C) goto L_8_801C139C;
                if (target == 0x801C19A8) goto L_15_801C19A8;
                if (target == 0x801C1A00) goto L_16_801C1A00;
            }
            else if (target <= 0x801C1D0C)
            {
                if (target == 0x801C1C28) goto L_20_801C1C28;
                if (target == 0x801C1D0C) goto L_22_801C1D0C;
            }
            else
            {
                if (target == 0x801C1D78) goto L_25_801C1D78;
                if (target == 0x801C1DE8) goto L_26_801C1DE8;
            }
            
            // An address that matches no label is handed to Dispatcher.Call with the same context,
            // and this method then returns at once.
            Dispatcher.Call(cpuContext, memory, cpuContext.V0);
            return;

            L_0_801C0FEC:
            cpuContext.A0 = 2149056512;
            // Step 0 calls BO0_InitializeEntity with the entity still in S0 and A0 pointing 1536
            // bytes past 2149056512. The same pointer is used again on the L_15 path.
            cpuContext.A0 = cpuContext.A0 + 1536;
            cpuContext.RA = 2149322748;
            BO0_InitializeEntity(cpuContext, memory);
            cpuContext.V0 = 2148073472;
            // +36 receives the global halfword at 2148073472 + 29704 minus 20, truncated to 16
            // bits. For example, a global of 100 stores 80, and a global of 10 wraps to 65526.
            cpuContext.V0 = mem.ReadU16(cpuContext.V0 + 29704);
            mem.WriteU8(cpuContext.S0 + 24, (byte)0);
            cpuContext.V0 = cpuContext.V0 - 20;
            mem.WriteU16(cpuContext.S0 + 36, (ushort)cpuContext.V0);
            // A kind of 24 or more is reset to 0, both in S1 and in +48. Any flag bit in +48 is
            // cleared at the same time.
            cpuContext.V0 = cpuContext.S1 < 24 ? 1u : 0u;
            if (cpuContext.V0 != 0u)
            {
                cpuContext.V0 = cpuContext.S1 - 14;
            }
            else
            {
                cpuContext.V0 = (uint)cpuContext.S1 - 14u;
                mem.WriteU16(cpuContext.S0 + 48, (ushort)0);
                cpuContext.S1 = 0;
                cpuContext.V0 = cpuContext.S1 - 14;
            }
            // The unsigned test on kind - 14 accepts only kinds 14 to 22. Kind 0 after a reset
            // wraps to a huge value and is left alone.
            cpuContext.V0 = cpuContext.V0 < 9 ? 1u : 0u;
            if (cpuContext.V0 == 0u)
            {
                cpuContext.A0 = cpuContext.S1 & 65535;
            }
            else
            {
                cpuContext.A0 = cpuContext.S1 & 65535;
                cpuContext.V0 = 2148073472;
                // The global word at 2148073472 + 31740, doubled, selects a halfword in the table
                // at 2149056512 + 7132. When that halfword equals the kind, the kind becomes 1 in
                // both S1 and +48.
                cpuContext.V0 = mem.ReadU32(cpuContext.V0 + 31740);
                cpuContext.V0 = cpuContext.V0 << 1;
                cpuContext.At = 2149056512;
                cpuContext.At = cpuContext.At + cpuContext.V0;
                cpuContext.V0 = mem.ReadU16(cpuContext.At + 7132);
                if (cpuContext.S1 != cpuContext.V0)
                {
                    cpuContext.S1 = 1;
                }
                else
                {
                    cpuContext.S1 = 1;
                    mem.WriteU16(cpuContext.S0 + 48, (ushort)cpuContext.S1);
                    cpuContext.A0 = cpuContext.S1 & 65535;
                }
            }

            cpuContext.V0 = 2;
            // Byte +70 is set to 4 only when the kind tested in A0 is 0 or 2. Every other kind
            // leaves +70 as InitializeEntity left it, and step 0 then exits without changing +44.
            if (cpuContext.A0 != 0)
            {
                if (cpuContext.A0 != cpuContext.V0)
                {
                    goto L_14;
                }
            }
            cpuContext.V0 = 4;
            mem.WriteU8(cpuContext.S0 + 70, (byte)cpuContext.V0);
            goto L_14;

            L_1_801C1080:
            cpuContext.A2 = (uint)((cpuContext.SP + 16));
            cpuContext.A0 = (uint)(short)mem.ReadU16(cpuContext.S0 + 2);
            cpuContext.A1 = (uint)(short)mem.ReadU16(cpuContext.S0 + 6);
            cpuContext.V0 = 2147745792;
            cpuContext.V0 = mem.ReadU32(cpuContext.V0 - 14404);
            cpuContext.A3 = 0;
            cpuContext.RA = 2149322912;
            Dispatcher.Call(cpuContext, memory, cpuContext.V0);
            cpuContext.V0 = mem.ReadU32(cpuContext.SP + 16);
            cpuContext.V0 = cpuContext.V0 & 7;
            if (cpuContext.V0 != 0u)
            {
                cpuContext.A0 = cpuContext.S0;
                cpuContext.RA = 2149322940;
                DestroyEntity_bo0(cpuContext, memory);
            }
            else
            {
                cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 44);
                // A nonzero signed halfword at +148 marks one bit in the byte array at 2147745792
                // - 16484 when the step advances.
                cpuContext.V1 = (uint)(short)mem.ReadU16(cpuContext.S0 + 148);
                cpuContext.V0 = cpuContext.V0 + 1;
                cpuContext.A2 = cpuContext.V1;
                if (cpuContext.V1 == 0u)
                {
                    mem.WriteU16(cpuContext.S0 + 44, (ushort)cpuContext.V0);
                }
                else
                {
                    mem.WriteU16(cpuContext.S0 + 44, (ushort)cpuContext.V0);
                    cpuContext.A0 = cpuContext.A2 - 1;
                    cpuContext.A1 = cpuContext.A0 << 16;
                    // Shifting left 16 and then arithmetically right 19 takes the low 16 bits of n
                    // as signed and divides by 8, which gives the byte index. n & 7 gives the bit.
                    // For example, +148 = 10 gives n = 9, byte 1, mask 2.
                    cpuContext.A1 = (uint)((int)cpuContext.A1 >> 19);
                    cpuContext.A0 = cpuContext.A0 & 7;
                    cpuContext.V0 = 1;
                    cpuContext.At = 2147745792;
                    cpuContext.At = cpuContext.At + cpuContext.A1;
                    cpuContext.V1 = mem.ReadU8(cpuContext.At - 16484);
                    cpuContext.V0 = cpuContext.V0 << ((int)cpuContext.A0 & 31);
                    cpuContext.V1 = cpuContext.V1 | cpuContext.V0;
                    cpuContext.At = 2147745792;
                    cpuContext.At = cpuContext.At + cpuContext.A1;
                    // The marked bit is combined with the existing byte by OR and never cleared
                    // here, so repeated visits leave it set.
                    mem.WriteU8(cpuContext.At - 16484, (byte)cpuContext.V1);
                }
            }
            // Only kind 0 writes 0xFFFF0000 to the word at +132 and 2048 to the halfword at +136.
            // Other kinds leave both fields untouched.
            if (cpuContext.S1 != 0)
            {
                cpuContext.V0 = 4294901760;
            }
            else
            {
                cpuContext.V0 = 4294901760;
                mem.WriteU32(cpuContext.S0 + 132, cpuContext.V0);
                cpuContext.V0 = 2048;
                mem.WriteU16(cpuContext.S0 + 136, (ushort)cpuContext.V0);
            }
            goto L_14;

            L_2_801C1128:
            cpuContext.V0 = mem.ReadU32(cpuContext.S0 + 12);
            // While the signed word at +12 is negative, a probe 7 units above y runs first. If the
            // result has bit 0 or bit 2 set, +12 is zeroed.
            if ((int)cpuContext.V0 >= 0)
            {
                cpuContext.A2 = (uint)((cpuContext.SP + 16));
            }
            else
            {
                cpuContext.A2 = (uint)((cpuContext.SP + 16));
                cpuContext.A3 = 0;
                cpuContext.A0 = (uint)(short)mem.ReadU16(cpuContext.S0 + 2);
                cpuContext.A1 = (uint)(short)mem.ReadU16(cpuContext.S0 + 6);
                cpuContext.V0 = 2147745792;
                cpuContext.V0 = mem.ReadU32(cpuContext.V0 - 14404);
                cpuContext.A1 = cpuContext.A1 - 7;
                cpuContext.RA = 2149323096;
                Dispatcher.Call(cpuContext, memory, cpuContext.V0);
                cpuContext.V0 = mem.ReadU32(cpuContext.SP + 16);
                cpuContext.V0 = cpuContext.V0 & 5;
                if (cpuContext.V0 != 0u)
                {
                    mem.WriteU32(cpuContext.S0 + 12, 0u);
                }
            }
            cpuContext.RA = 2149323128;
            // func_801BF8A8 runs between the upper and lower probes. The lower probe, 7 units
            // below y, reuses the same stack area.
            func_801BF8A8(cpuContext, memory);
            cpuContext.A2 = (uint)((cpuContext.SP + 16));
            cpuContext.A3 = 0;
            cpuContext.A0 = (uint)(short)mem.ReadU16(cpuContext.S0 + 2);
            cpuContext.A1 = (uint)(short)mem.ReadU16(cpuContext.S0 + 6);
            cpuContext.V0 = 2147745792;
            cpuContext.V0 = mem.ReadU32(cpuContext.V0 - 14404);
            cpuContext.A1 = cpuContext.A1 + 7;
            cpuContext.RA = 2149323164;
            Dispatcher.Call(cpuContext, memory, cpuContext.V0);
            // A nonzero kind lands only when the probe hits and +12 is positive. Kind 0 lands on
            // any hit, ignoring +12.
            if (cpuContext.S1 != 0u)
            {
                cpuContext.V0 = mem.ReadU32(cpuContext.SP + 16);
                cpuContext.V0 = cpuContext.V0 & 5;
                if (cpuContext.V0 != 0u)
                {
                    cpuContext.V0 = mem.ReadU32(cpuContext.S0 + 12);
                    if ((int)cpuContext.V0 <= 0)
                    {
                        cpuContext.V0 = 240;
                    }
                    else
                    {
                        cpuContext.V0 = 240;
                        // Landing zeros the words at +8 and +12 and sets the byte timer at +128 to
                        // 240. It adds the halfword at SP+40, inside the area passed to the probe,
                        // to y, and advances the step.
                        mem.WriteU32(cpuContext.S0 + 8, 0u);
                        mem.WriteU32(cpuContext.S0 + 12, 0u);
                        cpuContext.A0 = mem.ReadU16(cpuContext.SP + 40);
                        cpuContext.V1 = mem.ReadU16(cpuContext.S0 + 44);
                        mem.WriteU8(cpuContext.S0 + 128, (byte)cpuContext.V0);
                        cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 6);
                        cpuContext.V1 = cpuContext.V1 + 1;
                        cpuContext.V0 = cpuContext.V0 + cpuContext.A0;
                        mem.WriteU16(cpuContext.S0 + 6, (ushort)cpuContext.V0);
                        mem.WriteU16(cpuContext.S0 + 44, (ushort)cpuContext.V1);
                        goto L_3;
                    }
                }
                
                cpuContext.RA = 2149323260;
                // BO0_FallEntity runs only when the entity has not landed this frame.
                // BO0_CheckFieldCollision runs either way, with A0 at 2149056512 + 7328 and A1 =
                // 2.
                BO0_FallEntity(cpuContext, memory);
                L_3:
                cpuContext.A0 = 2149056512;
                cpuContext.A0 = cpuContext.A0 + 7328;
                cpuContext.A1 = 2;
                cpuContext.RA = 2149323276;
                BO0_CheckFieldCollision(cpuContext, memory);
                goto L_14;
            }
            cpuContext.V0 = mem.ReadU32(cpuContext.SP + 16);
            cpuContext.V0 = cpuContext.V0 & 5;
            if (cpuContext.V0 == 0u)
            {
                cpuContext.V0 = 96;
            }
            else
            {
                cpuContext.V0 = 96;
                cpuContext.A0 = mem.ReadU16(cpuContext.SP + 40);
                cpuContext.V1 = mem.ReadU16(cpuContext.S0 + 44);
                // Kind 0 lands with a shorter timer of 96 instead of 240. Its y correction and
                // step advance are the same as for other kinds.
                mem.WriteU8(cpuContext.S0 + 128, (byte)cpuContext.V0);
                cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 6);
                cpuContext.V1 = cpuContext.V1 + 1;
                cpuContext.V0 = cpuContext.V0 + cpuContext.A0;
                mem.WriteU16(cpuContext.S0 + 6, (ushort)cpuContext.V0);
                mem.WriteU16(cpuContext.S0 + 44, (ushort)cpuContext.V1);
                goto L_14;
            }
            
            cpuContext.RA = 2149323348;
            // Kind 0 uses BO0_PrizeDropFall instead of BO0_FallEntity and skips the collision
            // check.
            BO0_PrizeDropFall(cpuContext, memory);
            goto L_14;

            L_4_801C125C:
            cpuContext.S1 = (uint)(ushort)cpuContext.S1;
            cpuContext.A0 = cpuContext.S1;
            cpuContext.RA = 2149323368;
            BO0_PrizeDropFall2(cpuContext, memory);
            cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 48);
            // While bit 15 of +48 is set, the byte timer at +128 is frozen and the step cannot
            // advance.
            cpuContext.V0 = cpuContext.V0 & 32768;
            if (cpuContext.V0 != 0u)
            {
                goto L_14;
            }
            cpuContext.V0 = mem.ReadU8(cpuContext.S0 + 128);
            cpuContext.V0 = cpuContext.V0 - 1;
            // The timer is decremented as a byte. When it reaches zero it is reloaded and the step
            // advances. For example, a timer of 1 becomes 0 here.
            mem.WriteU8(cpuContext.S0 + 128, (byte)cpuContext.V0);
            cpuContext.V0 = cpuContext.V0 & 255;
            if (cpuContext.V0 != 0u)
            {
                goto L_14;
            }

            // Kind 0 reloads with 64 and any other kind with 80. The else branch loads 80 and then
            // overwrites it with 64.
            if (cpuContext.S1 != 0u)
            {
                cpuContext.V0 = 80;
            }
            else
            {
                cpuContext.V0 = 80;
                cpuContext.V0 = 64;
            }
            mem.WriteU8(cpuContext.S0 + 128, (byte)cpuContext.V0);
            cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 44);
            cpuContext.V0 = cpuContext.V0 + 1;
            mem.WriteU16(cpuContext.S0 + 44, (ushort)cpuContext.V0);
            goto L_14;

            L_5_801C12BC:
            cpuContext.A0 = cpuContext.S1;
            cpuContext.RA = 2149323460;
            BO0_PrizeDropFall2(cpuContext, memory);
            cpuContext.V0 = mem.ReadU8(cpuContext.S0 + 128);
            // Adding 255 and keeping the low byte subtracts 1. A timer that was 1 reaches 0, and
            // the entity is destroyed through L_7.
            cpuContext.V1 = cpuContext.V0 + 255;
            cpuContext.V0 = cpuContext.V1;
            mem.WriteU8(cpuContext.S0 + 128, (byte)cpuContext.V0);
            cpuContext.V0 = cpuContext.V0 & 255;
            if (cpuContext.V0 == 0u)
            {
                cpuContext.V0 = cpuContext.V1 & 2;
                goto L_7;
            }
            // Bit 1 of the unmasked sum equals bit 1 of the decremented timer. For example, 7
            // becomes 6, so +86 is cleared; 5 becomes 4, so it is not.
            cpuContext.V0 = cpuContext.V1 & 2;
            if (cpuContext.V0 == 0u)
            {
                goto L_14;
            }
            mem.WriteU16(cpuContext.S0 + 86, (ushort)0);
            goto L_14;

            L_6_801C12F4:
            cpuContext.A0 = cpuContext.S1 & 65535;
            // The kind chooses one collect routine. Kinds 0 and 1 go to BO0_CollectHeart, 2 to 11
            // to BO0_CollectGold, 12 to BO0_CollectHeartVessel, 13 to func_801C0EEC, 14 to 22 to
            // BO0_CollectSubweapon and 23 to BO0_CollectLifeVessel.
            cpuContext.V0 = cpuContext.A0 < 2 ? 1u : 0u;
            if (cpuContext.V0 == 0u)
            {
                cpuContext.V0 = cpuContext.A0 < 12 ? 1u : 0u;
            }
            else
            {
                cpuContext.V0 = cpuContext.A0 < 12 ? 1u : 0u;
                cpuContext.RA = 2149323532;
                // Each collect routine returns through L_14 without destroying the entity here.
                // Any removal is left to the routine it called.
                BO0_CollectHeart(cpuContext, memory);
                goto L_14;
            }

            if (cpuContext.V0 == 0u)
            {
                cpuContext.V0 = 12;
            }
            else
            {
                cpuContext.V0 = 12;
                cpuContext.RA = 2149323556;
                BO0_CollectGold(cpuContext, memory);
                goto L_14;
            }

            if (cpuContext.A0 != cpuContext.V0)
            {
                cpuContext.V0 = cpuContext.A0 < 14 ? 1u : 0u;
            }
            else
            {
                cpuContext.V0 = cpuContext.A0 < 14 ? 1u : 0u;
                cpuContext.RA = 2149323580;
                BO0_CollectHeartVessel(cpuContext, memory);
                goto L_14;
            }

            if (cpuContext.V0 == 0u)
            {
                cpuContext.V0 = cpuContext.A0 < 23 ? 1u : 0u;
            }
            else
            {
                cpuContext.V0 = cpuContext.A0 < 23 ? 1u : 0u;
                cpuContext.RA = 2149323604;
                func_801C0EEC(cpuContext, memory);
                goto L_14;
            }

            if (cpuContext.V0 == 0u)
            {
                cpuContext.V0 = 23;
            }
            else
            {
                cpuContext.V0 = 23;
                cpuContext.RA = 2149323628;
                BO0_CollectSubweapon(cpuContext, memory);
                goto L_14;
            }

            if (cpuContext.A0 == cpuContext.V0)
            {
                cpuContext.RA = 2149323652;
                BO0_CollectLifeVessel(cpuContext, memory);
                goto L_14;
            }

            // Kinds of 24 or more are destroyed without collecting. The timer expiry in the L_5
            // handler also reaches this point.
            L_7:
            cpuContext.A0 = cpuContext.S0;
            cpuContext.RA = 2149323668;
            DestroyEntity_bo0(cpuContext, memory);
            goto L_14;

            L_8_801C139C:
            cpuContext.V1 = mem.ReadU16(cpuContext.S0 + 46);
            cpuContext.V0 = 1;
            if (cpuContext.V1 == cpuContext.V0)
            {
                cpuContext.V0 = (uint)((int)cpuContext.V1 < 2 ? 1 : 0);
            }
            else
            {
                cpuContext.V0 = (uint)((int)cpuContext.V1 < 2 ? 1 : 0);
                if (cpuContext.V0 != 0u)
                {
                    // Value 0 carries kind - 14 in V0 so that L_9 can repeat the 14 to 22 range
                    // test used in step 0.
                    if (cpuContext.V1 == 0u)
                    {
                        cpuContext.V0 = cpuContext.S1 - 14;
                        goto L_9;
                    }
                    cpuContext.V0 = (uint)cpuContext.S1 - 14u;
                    goto L_14;
                }

                cpuContext.V0 = 2;
                if (cpuContext.V1 != cpuContext.V0)
                {
                    goto L_14;
                }
                goto L_12;

                L_9:
                cpuContext.V0 = cpuContext.V0 < 9 ? 1u : 0u;
                if (cpuContext.V0 == 0u)
                {
                    mem.WriteU16(cpuContext.S0 + 86, (ushort)0);
                }
                else
                {
                    mem.WriteU16(cpuContext.S0 + 86, (ushort)0);
                    cpuContext.V0 = 2148073472;
                    // This is the same table lookup as in step 0. A matching kind becomes 1 in
                    // both S1 and +48 before the record is requested.
                    cpuContext.V0 = mem.ReadU32(cpuContext.V0 + 31740);
                    cpuContext.V0 = cpuContext.V0 << 1;
                    cpuContext.At = 2149056512;
                    cpuContext.At = cpuContext.At + cpuContext.V0;
                    cpuContext.V0 = mem.ReadU16(cpuContext.At + 7132);
                    if (cpuContext.S1 != cpuContext.V0)
                    {
                        cpuContext.A0 = 4;
                        goto L_10;
                    }
                    cpuContext.A0 = 4;
                    cpuContext.S1 = 1;
                    mem.WriteU16(cpuContext.S0 + 48, (ushort)cpuContext.S1);
                }

                cpuContext.A0 = 4;
                L_10:
                cpuContext.V0 = 2147745792;
                // The pointer at 2147745792 - 14408 is called with A0 = 4 and A1 = 1, and its
                // result in V0 is used as a record index.
                cpuContext.V0 = mem.ReadU32(cpuContext.V0 - 14408);
                cpuContext.A1 = 1;
                cpuContext.RA = 2149323820;
                Dispatcher.Call(cpuContext, memory, cpuContext.V0);
                cpuContext.V0 = cpuContext.V0 << 16;
                // The result is sign-extended from 16 bits, so 0xFFFF becomes 0xFFFFFFFF and
                // matches uint.MaxValue. That case leaves +46 at 0, so the request is made again
                // on the next frame.
                cpuContext.A0 = (uint)((int)cpuContext.V0 >> 16);
                cpuContext.V0 = uint.MaxValue;
                if (cpuContext.A0 == cpuContext.V0)
                {
                    cpuContext.V0 = cpuContext.A0 << 1;
                    goto L_14;
                }
                cpuContext.V0 = cpuContext.A0 << 1;
                cpuContext.V0 = cpuContext.V0 + cpuContext.A0;
                // Doubling, adding, shifting by 2, adding and shifting by 2 again multiplies the
                // index by 52. For example, index 3 selects the record 156 bytes past 2148007936 +
                // 28652.
                cpuContext.V0 = cpuContext.V0 << 2;
                cpuContext.V0 = cpuContext.V0 + cpuContext.A0;
                cpuContext.V0 = cpuContext.V0 << 2;
                cpuContext.V1 = 2148007936;
                cpuContext.V1 = cpuContext.V1 + 28652;
                cpuContext.A1 = cpuContext.V0 + cpuContext.V1;
                cpuContext.V0 = mem.ReadU32(cpuContext.S0 + 52);
                cpuContext.V1 = 8388608;
                mem.WriteU32(cpuContext.S0 + 100, cpuContext.A0);
                cpuContext.V0 = cpuContext.V0 | cpuContext.V1;
                mem.WriteU32(cpuContext.S0 + 52, cpuContext.V0);
                cpuContext.V0 = 26;
                // The record's fields are set to fixed starting values. Four groups of three bytes
                // at +4, +16, +28 and +40 each get 128, and L_12 later lowers these groups
                // together.
                mem.WriteU16(cpuContext.A1 + 26, (ushort)cpuContext.V0);
                cpuContext.V0 = 368;
                mem.WriteU16(cpuContext.A1 + 14, (ushort)cpuContext.V0);
                cpuContext.V0 = 32;
                mem.WriteU8(cpuContext.A1 + 49, (byte)cpuContext.V0);
                mem.WriteU8(cpuContext.A1 + 37, (byte)cpuContext.V0);
                mem.WriteU8(cpuContext.A1 + 48, (byte)cpuContext.V0);
                mem.WriteU8(cpuContext.A1 + 24, (byte)cpuContext.V0);
                cpuContext.V0 = 128;
                mem.WriteU8(cpuContext.A1 + 42, (byte)cpuContext.V0);
                mem.WriteU8(cpuContext.A1 + 30, (byte)cpuContext.V0);
                mem.WriteU8(cpuContext.A1 + 18, (byte)cpuContext.V0);
                mem.WriteU8(cpuContext.A1 + 6, (byte)cpuContext.V0);
                mem.WriteU8(cpuContext.A1 + 41, (byte)cpuContext.V0);
                mem.WriteU8(cpuContext.A1 + 29, (byte)cpuContext.V0);
                mem.WriteU8(cpuContext.A1 + 17, (byte)cpuContext.V0);
                mem.WriteU8(cpuContext.A1 + 5, (byte)cpuContext.V0);
                mem.WriteU8(cpuContext.A1 + 40, (byte)cpuContext.V0);
                mem.WriteU8(cpuContext.A1 + 28, (byte)cpuContext.V0);
                mem.WriteU8(cpuContext.A1 + 16, (byte)cpuContext.V0);
                mem.WriteU8(cpuContext.A1 + 4, (byte)cpuContext.V0);
                cpuContext.V0 = 8;
                mem.WriteU8(cpuContext.A1 + 25, (byte)0);
                mem.WriteU8(cpuContext.A1 + 13, (byte)0);
                mem.WriteU8(cpuContext.A1 + 36, (byte)0);
                mem.WriteU8(cpuContext.A1 + 12, (byte)0);
                mem.WriteU16(cpuContext.A1 + 50, (ushort)cpuContext.V0);
                cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 36);
                cpuContext.V0 = cpuContext.V0 + 1;
                // +38 of the record takes the entity's +36 plus one, and +46 advances to 1 so the
                // next frame runs the fall code.
                mem.WriteU16(cpuContext.A1 + 38, (ushort)cpuContext.V0);
                cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 46);
                cpuContext.V0 = cpuContext.V0 + 1;
                mem.WriteU16(cpuContext.S0 + 46, (ushort)cpuContext.V0);
                goto L_14;
            }
            // When +46 is 1, this code runs the same lower probe as step 2 and lands on a hit with
            // +12 positive. It advances +46 instead of +44.
            cpuContext.RA = 2149324044;
            func_801BF8A8(cpuContext, memory);
            cpuContext.A2 = (uint)((cpuContext.SP + 16));
            cpuContext.A3 = 0;
            cpuContext.A0 = (uint)(short)mem.ReadU16(cpuContext.S0 + 2);
            cpuContext.A1 = (uint)(short)mem.ReadU16(cpuContext.S0 + 6);
            cpuContext.V0 = 2147745792;
            cpuContext.V0 = mem.ReadU32(cpuContext.V0 - 14404);
            cpuContext.A1 = cpuContext.A1 + 7;
            cpuContext.RA = 2149324080;
            Dispatcher.Call(cpuContext, memory, cpuContext.V0);
            cpuContext.V0 = mem.ReadU32(cpuContext.SP + 16);
            cpuContext.V0 = cpuContext.V0 & 5;
            if (cpuContext.V0 != 0u)
            {
                cpuContext.V0 = mem.ReadU32(cpuContext.S0 + 12);
                if ((int)cpuContext.V0 > 0)
                {
                    cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 6);
                    cpuContext.V1 = mem.ReadU16(cpuContext.S0 + 46);
                    mem.WriteU32(cpuContext.S0 + 8, 0u);
                    mem.WriteU32(cpuContext.S0 + 12, 0u);
                    cpuContext.A0 = mem.ReadU16(cpuContext.SP + 40);
                    cpuContext.V1 = cpuContext.V1 + 1;
                    cpuContext.V0 = cpuContext.V0 + cpuContext.A0;
                    mem.WriteU16(cpuContext.S0 + 6, (ushort)cpuContext.V0);
                    mem.WriteU16(cpuContext.S0 + 46, (ushort)cpuContext.V1);
                    goto L_11;
                }
            }
            cpuContext.RA = 2149324164;
            BO0_FallEntity(cpuContext, memory);
            L_11:
            cpuContext.A0 = 2149056512;
            cpuContext.A0 = cpuContext.A0 + 7328;
            cpuContext.A1 = 2;
            cpuContext.RA = 2149324180;
            BO0_CheckFieldCollision(cpuContext, memory);
            // A nonzero signed +138 only counts down and skips the corner update. At zero, the
            // record's corners are placed around the position.
            cpuContext.V0 = (uint)(short)mem.ReadU16(cpuContext.S0 + 138);
            mem.WriteU16(cpuContext.S0 + 86, (ushort)0);
            if (cpuContext.V0 == 0u)
            {
                cpuContext.V1 = cpuContext.V0;
            }
            else
            {
                cpuContext.V1 = cpuContext.V0;
                cpuContext.V0 = cpuContext.V1 - 1;
                mem.WriteU16(cpuContext.S0 + 138, (ushort)cpuContext.V0);
                goto L_14;
            }

            cpuContext.V1 = mem.ReadU32(cpuContext.S0 + 100);
            cpuContext.A0 = 2148007936;
            cpuContext.A0 = cpuContext.A0 + 28652;
            // The saved index is multiplied by 52 again to reach the record chosen in L_10.
            cpuContext.V0 = cpuContext.V1 << 1;
            cpuContext.V0 = cpuContext.V0 + cpuContext.V1;
            cpuContext.V0 = cpuContext.V0 << 2;
            cpuContext.V0 = cpuContext.V0 + cpuContext.V1;
            cpuContext.V0 = cpuContext.V0 << 2;
            cpuContext.V1 = mem.ReadU16(cpuContext.S0 + 2);
            cpuContext.A1 = cpuContext.V0 + cpuContext.A0;
            cpuContext.V1 = cpuContext.V1 - 1;
            // The corners are set one unit either side of x and y, giving a 2 by 2 square centred
            // on the entity. The record's +50 is set to 55.
            mem.WriteU16(cpuContext.A1 + 32, (ushort)cpuContext.V1);
            mem.WriteU16(cpuContext.A1 + 8, (ushort)cpuContext.V1);
            cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 2);
            cpuContext.V0 = cpuContext.V0 + 1;
            mem.WriteU16(cpuContext.A1 + 44, (ushort)cpuContext.V0);
            mem.WriteU16(cpuContext.A1 + 20, (ushort)cpuContext.V0);
            cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 6);
            cpuContext.V0 = cpuContext.V0 - 1;
            mem.WriteU16(cpuContext.A1 + 22, (ushort)cpuContext.V0);
            mem.WriteU16(cpuContext.A1 + 10, (ushort)cpuContext.V0);
            cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 6);
            cpuContext.V1 = 55;
            mem.WriteU16(cpuContext.A1 + 50, (ushort)cpuContext.V1);
            cpuContext.V0 = cpuContext.V0 + 1;
            mem.WriteU16(cpuContext.A1 + 46, (ushort)cpuContext.V0);
            mem.WriteU16(cpuContext.A1 + 34, (ushort)cpuContext.V0);
            goto L_14;

            L_12:
            cpuContext.A0 = cpuContext.S1;
            cpuContext.RA = 2149324336;
            BO0_PrizeDropFall2(cpuContext, memory);
            // When +46 is 2, this code grows and then shrinks the record around the position,
            // driven by the counter at +138.
            cpuContext.V1 = mem.ReadU32(cpuContext.S0 + 100);
            cpuContext.A0 = mem.ReadU16(cpuContext.S0 + 138);
            cpuContext.V0 = cpuContext.V1 << 1;
            cpuContext.V0 = cpuContext.V0 + cpuContext.V1;
            cpuContext.V0 = cpuContext.V0 << 2;
            cpuContext.V0 = cpuContext.V0 + cpuContext.V1;
            cpuContext.V0 = cpuContext.V0 << 2;
            cpuContext.V1 = 2148007936;
            cpuContext.V1 = cpuContext.V1 + 28652;
            cpuContext.A1 = cpuContext.V0 + cpuContext.V1;
            cpuContext.A0 = cpuContext.A0 + 1;
            cpuContext.V1 = cpuContext.A0;
            cpuContext.V0 = cpuContext.A0 << 16;
            cpuContext.V0 = (uint)((int)cpuContext.V0 >> 16);
            // The counter is incremented and tested as a signed 16-bit value. At 16 or less the
            // half-size equals the counter, so the square grows by one unit per frame.
            cpuContext.V0 = (uint)((int)cpuContext.V0 < 17 ? 1 : 0);
            if (cpuContext.V0 == 0u)
            {
                mem.WriteU16(cpuContext.S0 + 138, (ushort)cpuContext.V1);
            }
            else
            {
                mem.WriteU16(cpuContext.S0 + 138, (ushort)cpuContext.V1);
                cpuContext.A2 = cpuContext.V1;
                mem.WriteU16(cpuContext.S0 + 86, (ushort)0);
                goto L_13;
            }
            cpuContext.V1 = 32;
            // From 17 on, the half-size is 32 minus the counter, and each colour byte drops by 8.
            // Over counters 17 to 32 that is 16 times 8, or 128, which is the value written in
            // L_10.
            cpuContext.A2 = cpuContext.V1 - cpuContext.A0;
            cpuContext.V0 = mem.ReadU8(cpuContext.A1 + 40);
            cpuContext.V1 = mem.ReadU8(cpuContext.A1 + 41);
            cpuContext.A0 = mem.ReadU8(cpuContext.A1 + 42);
            cpuContext.V0 = cpuContext.V0 - 8;
            cpuContext.V1 = cpuContext.V1 - 8;
            cpuContext.A0 = cpuContext.A0 - 8;
            mem.WriteU8(cpuContext.A1 + 40, (byte)cpuContext.V0);
            mem.WriteU8(cpuContext.A1 + 28, (byte)cpuContext.V0);
            mem.WriteU8(cpuContext.A1 + 16, (byte)cpuContext.V0);
            mem.WriteU8(cpuContext.A1 + 4, (byte)cpuContext.V0);
            mem.WriteU8(cpuContext.A1 + 41, (byte)cpuContext.V1);
            mem.WriteU8(cpuContext.A1 + 29, (byte)cpuContext.V1);
            mem.WriteU8(cpuContext.A1 + 17, (byte)cpuContext.V1);
            mem.WriteU8(cpuContext.A1 + 5, (byte)cpuContext.V1);
            mem.WriteU8(cpuContext.A1 + 42, (byte)cpuContext.A0);
            mem.WriteU8(cpuContext.A1 + 30, (byte)cpuContext.A0);
            mem.WriteU8(cpuContext.A1 + 18, (byte)cpuContext.A0);
            mem.WriteU8(cpuContext.A1 + 6, (byte)cpuContext.A0);
            L_13:
            cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 2);
            // The corners are written at x and y plus or minus the half-size. For example, a
            // counter of 20 gives a half-size of 12.
            cpuContext.V0 = cpuContext.V0 - cpuContext.A2;
            mem.WriteU16(cpuContext.A1 + 32, (ushort)cpuContext.V0);
            mem.WriteU16(cpuContext.A1 + 8, (ushort)cpuContext.V0);
            cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 2);
            cpuContext.V0 = cpuContext.A2 + cpuContext.V0;
            mem.WriteU16(cpuContext.A1 + 44, (ushort)cpuContext.V0);
            mem.WriteU16(cpuContext.A1 + 20, (ushort)cpuContext.V0);
            cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 6);
            cpuContext.V0 = cpuContext.V0 - cpuContext.A2;
            mem.WriteU16(cpuContext.A1 + 22, (ushort)cpuContext.V0);
            mem.WriteU16(cpuContext.A1 + 10, (ushort)cpuContext.V0);
            cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 6);
            cpuContext.V0 = cpuContext.A2 + cpuContext.V0;
            mem.WriteU16(cpuContext.A1 + 46, (ushort)cpuContext.V0);
            mem.WriteU16(cpuContext.A1 + 34, (ushort)cpuContext.V0);
            cpuContext.V1 = (uint)(short)mem.ReadU16(cpuContext.S0 + 138);
            cpuContext.V0 = 32;
            // At exactly 32 the record index is passed to the pointer at 2147745792 - 14412. The
            // timer +128 becomes 208, the step +44 becomes 3 and +46 is reset to 0.
            if (cpuContext.V1 == cpuContext.V0)
            {
                cpuContext.A0 = mem.ReadU32(cpuContext.S0 + 100);
                cpuContext.V0 = 2147745792;
                cpuContext.V0 = mem.ReadU32(cpuContext.V0 - 14412);
                cpuContext.RA = 2149324616;
                Dispatcher.Call(cpuContext, memory, cpuContext.V0);
                // The mask 0xFF7F0000 | 0xFFFF equals 0xFF7FFFFF, which clears only bit 23 of +52,
                // the bit that L_10 set.
                cpuContext.A0 = 4286513152;
                cpuContext.A0 = cpuContext.A0 | 65535;
                cpuContext.V1 = mem.ReadU32(cpuContext.S0 + 52);
                cpuContext.V0 = 208;
                mem.WriteU8(cpuContext.S0 + 128, (byte)cpuContext.V0);
                cpuContext.V0 = 3;
                mem.WriteU16(cpuContext.S0 + 44, (ushort)cpuContext.V0);
                mem.WriteU16(cpuContext.S0 + 46, (ushort)0);
                cpuContext.V1 = cpuContext.V1 & cpuContext.A0;
                mem.WriteU32(cpuContext.S0 + 52, cpuContext.V1);
            }
        }
        L_14:
        cpuContext.RA = mem.ReadU32(cpuContext.SP + 80);
        cpuContext.S1 = mem.ReadU32(cpuContext.SP + 76);
        cpuContext.S0 = mem.ReadU32(cpuContext.SP + 72);
        cpuContext.SP = cpuContext.SP + 88;
        return;

        L_15_801C19A8:
        cpuContext.V0 = 2147745792;
        // A nonzero word at 2147745792 - 13920 stores 2149318656 + 3860 = 2149322516 into +40,
        // clears +48 and sets +38 to 3. It then calls func_801C0134 and dispatches to that same
        // address with the entity in A0.
        cpuContext.V0 = mem.ReadU32(cpuContext.V0 - 13920);
        if (cpuContext.V0 == 0u)
        {
            cpuContext.A0 = 0;
        }
        else
        {
            cpuContext.A0 = 0;
            cpuContext.V0 = 2149318656;
            cpuContext.V0 = cpuContext.V0 + 3860;
            mem.WriteU32(cpuContext.S0 + 40, cpuContext.V0);
            cpuContext.V0 = 3;
            mem.WriteU16(cpuContext.S0 + 48, (ushort)0);
            mem.WriteU16(cpuContext.S0 + 38, (ushort)cpuContext.V0);
            cpuContext.RA = 2149325272;
            func_801C0134(cpuContext, memory);
            cpuContext.A0 = cpuContext.S0;
            cpuContext.RA = 2149325280;
            // This path leaves through L_30 and skips the blink update at L_29.
            Dispatcher.Call(cpuContext, memory, 2149322516);
            goto L_30;
        }

        cpuContext.A0 = 2149056512;
        cpuContext.A0 = cpuContext.A0 + 1536;
        cpuContext.RA = 2149325304;
        // Otherwise the entity is initialised as in step 0, and the halfword countdown at +124
        // starts from zero.
        BO0_InitializeEntity(cpuContext, memory);
        mem.WriteU16(cpuContext.S0 + 124, (ushort)0);
        goto L_29;

        L_16_801C1A00:
        cpuContext.A2 = (uint)((cpuContext.SP + 16));
        cpuContext.A0 = (uint)(short)mem.ReadU16(cpuContext.S0 + 2);
        cpuContext.A1 = (uint)(short)mem.ReadU16(cpuContext.S0 + 6);
        cpuContext.V0 = 2147745792;
        cpuContext.V0 = mem.ReadU32(cpuContext.V0 - 14404);
        cpuContext.A3 = 0;
        cpuContext.RA = 2149325344;
        Dispatcher.Call(cpuContext, memory, cpuContext.V0);
        cpuContext.V0 = mem.ReadU32(cpuContext.SP + 16);
        cpuContext.V0 = cpuContext.V0 & 7;
        if (cpuContext.V0 != 0u)
        {
            cpuContext.S1 = 0;
            goto L_28;
        }
        cpuContext.S1 = 0;
        cpuContext.S5 = 2149384192;
        cpuContext.S5 = cpuContext.S5 - 6800;
        // S5 points at a table of halfwords at 2149384192 - 6800. The scan looks for the first
        // zero entry among slots 0 to 31, with S1 as the slot number.
        cpuContext.V0 = cpuContext.S1 << 16;
        while (true)
        {
            // Interrupts.Poll runs once per scan pass, so pending interrupt work is serviced
            // during the loop.
            Interrupts.Poll(cpuContext, memory);
            // Shifting right 15 after shifting left 16 turns the slot number into a byte offset.
            // For example, slot 5 becomes offset 10.
            cpuContext.V0 = (uint)((int)cpuContext.V0 >> 15);
            cpuContext.V0 = cpuContext.V0 + cpuContext.S5;
            cpuContext.V0 = mem.ReadU16(cpuContext.V0);
            if (cpuContext.V0 == 0u)
            {
                cpuContext.V0 = cpuContext.S1 + 1;
                goto L_17;
            }
            cpuContext.V0 = cpuContext.S1 + 1;
            cpuContext.S1 = cpuContext.V0;
            cpuContext.V0 = cpuContext.V0 << 16;
            cpuContext.V0 = (uint)((int)cpuContext.V0 >> 16);
            cpuContext.V0 = (uint)((int)cpuContext.V0 < 32 ? 1 : 0);
            if (cpuContext.V0 == 0u)
            {
                break;
            }
            cpuContext.V0 = cpuContext.S1 << 16;
        }
        cpuContext.V0 = cpuContext.S1 << 16;
        L_17:
        cpuContext.V0 = cpuContext.S1 << 16;
        cpuContext.S4 = (uint)((int)cpuContext.V0 >> 16);
        // When all 32 slots are nonzero, S4 is 32 and the entity is destroyed without marking the
        // +148 bit or requesting a record.
        cpuContext.V0 = (uint)((int)cpuContext.S4 < 32 ? 1 : 0);
        if (cpuContext.V0 != 0u)
        {
            // This marks a bit from +148 in the same way as L_1. Here it happens before the record
            // request, so the bit stays set even if the request fails.
            cpuContext.V0 = (uint)(short)mem.ReadU16(cpuContext.S0 + 148);
            if (cpuContext.V0 == 0u)
            {
                cpuContext.A0 = cpuContext.V0;
            }
            else
            {
                cpuContext.A0 = cpuContext.V0;
                cpuContext.A0 = cpuContext.A0 - 1;
                cpuContext.A1 = cpuContext.A0 << 16;
                cpuContext.A1 = (uint)((int)cpuContext.A1 >> 19);
                cpuContext.A0 = cpuContext.A0 & 7;
                cpuContext.V0 = 1;
                cpuContext.At = 2147745792;
                cpuContext.At = cpuContext.At + cpuContext.A1;
                cpuContext.V1 = mem.ReadU8(cpuContext.At - 16484);
                cpuContext.V0 = cpuContext.V0 << ((int)cpuContext.A0 & 31);
                cpuContext.V1 = cpuContext.V1 | cpuContext.V0;
                cpuContext.At = 2147745792;
                cpuContext.At = cpuContext.At + cpuContext.A1;
                mem.WriteU8(cpuContext.At - 16484, (byte)cpuContext.V1);
            }

            cpuContext.A0 = 4;
            cpuContext.V0 = 2147745792;
            cpuContext.V0 = mem.ReadU32(cpuContext.V0 - 14408);
            cpuContext.A1 = 1;
            cpuContext.RA = 2149325536;
            Dispatcher.Call(cpuContext, memory, cpuContext.V0);
            cpuContext.V0 = cpuContext.V0 << 16;
            // A request result of 0xFFFF, sign-extended to -1, falls through to destroy the
            // entity. Any other value continues to L_18 with the index in S3.
            cpuContext.S3 = (uint)((int)cpuContext.V0 >> 16);
            cpuContext.V0 = uint.MaxValue;
            if (cpuContext.S3 != cpuContext.V0)
            {
                cpuContext.V1 = 8388608;
                goto L_18;
            }
            cpuContext.V1 = 8388608;
        }
        
        cpuContext.A0 = cpuContext.S0;
        cpuContext.RA = 2149325564;
        DestroyEntity_bo0(cpuContext, memory);
        goto L_30;

        L_18:
        cpuContext.V0 = mem.ReadU32(cpuContext.S0 + 52);
        // The slot found by the scan gets 480, which is nonzero, so later scans skip it. Its
        // number is saved in +140 for L_24.
        mem.WriteU32(cpuContext.S0 + 100, cpuContext.S3);
        cpuContext.V0 = cpuContext.V0 | cpuContext.V1;
        mem.WriteU32(cpuContext.S0 + 52, cpuContext.V0);
        cpuContext.V0 = cpuContext.S4 << 1;
        cpuContext.V0 = cpuContext.V0 + cpuContext.S5;
        cpuContext.V1 = 480;
        mem.WriteU16(cpuContext.V0, (ushort)cpuContext.V1);
        cpuContext.V1 = cpuContext.S2 & 65535;
        // The low 16 bits of S2, as they stand in the context, select an entry. Values below 169
        // index 52-byte entries from the pointer at 2147745792 - 14288, reading +44 and +46.
        cpuContext.V0 = cpuContext.V1 < 169 ? 1u : 0u;
        if (cpuContext.V0 == 0u)
        {
            mem.WriteU16(cpuContext.S0 + 140, (ushort)cpuContext.S1);
        }
        else
        {
            mem.WriteU16(cpuContext.S0 + 140, (ushort)cpuContext.S1);
            cpuContext.V0 = cpuContext.V1 << 1;
            cpuContext.V0 = cpuContext.V0 + cpuContext.V1;
            cpuContext.V0 = cpuContext.V0 << 2;
            cpuContext.V0 = cpuContext.V0 + cpuContext.V1;
            cpuContext.V1 = 2147745792;
            cpuContext.V1 = mem.ReadU32(cpuContext.V1 - 14288);
            cpuContext.V0 = cpuContext.V0 << 2;
            cpuContext.V0 = cpuContext.V0 + cpuContext.V1;
            cpuContext.A0 = mem.ReadU16(cpuContext.V0 + 44);
            cpuContext.A1 = mem.ReadU16(cpuContext.V0 + 46);
            goto L_19;
        }

        // Values from 169 upward drop by 169 and index 32-byte entries from the pointer at
        // 2147745792 - 14284, reading +24 and +26. For example, 170 reads 32 bytes in.
        cpuContext.S2 = cpuContext.S2 - 169;
        cpuContext.V0 = cpuContext.S2 & 65535;
        cpuContext.V1 = 2147745792;
        cpuContext.V1 = mem.ReadU32(cpuContext.V1 - 14284);
        cpuContext.V0 = cpuContext.V0 << 5;
        cpuContext.V0 = cpuContext.V0 + cpuContext.V1;
        cpuContext.A0 = mem.ReadU16(cpuContext.V0 + 24);
        cpuContext.A1 = mem.ReadU16(cpuContext.V0 + 26);
        L_19:
        cpuContext.V0 = 2147745792;
        // The two halfwords read from the entry go in A0 and A1, and the slot number goes in A2,
        // to the pointer stored at 2147745792 - 14292.
        cpuContext.V0 = mem.ReadU32(cpuContext.V0 - 14292);
        cpuContext.A2 = cpuContext.S4;
        cpuContext.RA = 2149325720;
        Dispatcher.Call(cpuContext, memory, cpuContext.V0);
        cpuContext.V0 = cpuContext.S3 << 1;
        cpuContext.V0 = cpuContext.V0 + cpuContext.S3;
        cpuContext.V0 = cpuContext.V0 << 2;
        cpuContext.V0 = cpuContext.V0 + cpuContext.S3;
        cpuContext.V0 = cpuContext.V0 << 2;
        cpuContext.V1 = 2148007936;
        cpuContext.V1 = cpuContext.V1 + 28652;
        cpuContext.A3 = cpuContext.V0 + cpuContext.V1;
        cpuContext.V1 = cpuContext.S1;
        // The slot number gives two byte values. (slot & 7) * 16 and (slot & 24) * 2 are each
        // combined with small constants. For example, slot 10 gives 33 and 47 from the first and
        // 145 and 159 from the second.
        cpuContext.A0 = cpuContext.V1 & 7;
        cpuContext.A0 = cpuContext.A0 << 4;
        cpuContext.A1 = cpuContext.A0 | 1;
        cpuContext.A0 = cpuContext.A0 | 15;
        cpuContext.V1 = cpuContext.V1 & 24;
        cpuContext.V1 = cpuContext.V1 << 1;
        cpuContext.A2 = cpuContext.V1 | 129;
        cpuContext.V1 = cpuContext.V1 | 143;
        cpuContext.V0 = 26;
        mem.WriteU16(cpuContext.A3 + 26, (ushort)cpuContext.V0);
        // The halfword at +14 of the record is 464 plus the slot number. For example, slot 10
        // stores 474.
        cpuContext.V0 = cpuContext.S1 + 464;
        mem.WriteU8(cpuContext.A3 + 49, (byte)cpuContext.V1);
        mem.WriteU8(cpuContext.A3 + 37, (byte)cpuContext.V1);
        cpuContext.V1 = 128;
        mem.WriteU16(cpuContext.A3 + 14, (ushort)cpuContext.V0);
        cpuContext.V0 = 6;
        mem.WriteU8(cpuContext.A3 + 36, (byte)cpuContext.A1);
        mem.WriteU8(cpuContext.A3 + 12, (byte)cpuContext.A1);
        mem.WriteU8(cpuContext.A3 + 48, (byte)cpuContext.A0);
        mem.WriteU8(cpuContext.A3 + 24, (byte)cpuContext.A0);
        mem.WriteU8(cpuContext.A3 + 25, (byte)cpuContext.A2);
        mem.WriteU8(cpuContext.A3 + 13, (byte)cpuContext.A2);
        mem.WriteU16(cpuContext.A3 + 38, (ushort)cpuContext.V1);
        mem.WriteU16(cpuContext.A3 + 50, (ushort)cpuContext.V0);
        cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 44);
        // V1 still holds 128 here, so the blink countdown at +124 starts at 128 before L_23
        // advances the step.
        mem.WriteU16(cpuContext.S0 + 124, (ushort)cpuContext.V1);
        goto L_23;

        L_20_801C1C28:
        cpuContext.V0 = mem.ReadU32(cpuContext.S0 + 12);
        if ((int)cpuContext.V0 >= 0)
        {
            cpuContext.A2 = (uint)((cpuContext.SP + 16));
        }
        else
        {
            cpuContext.A2 = (uint)((cpuContext.SP + 16));
            cpuContext.A3 = 0;
            cpuContext.A0 = (uint)(short)mem.ReadU16(cpuContext.S0 + 2);
            cpuContext.A1 = (uint)(short)mem.ReadU16(cpuContext.S0 + 6);
            cpuContext.V0 = 2147745792;
            cpuContext.V0 = mem.ReadU32(cpuContext.V0 - 14404);
            cpuContext.A1 = cpuContext.A1 - 7;
            cpuContext.RA = 2149325912;
            Dispatcher.Call(cpuContext, memory, cpuContext.V0);
            cpuContext.V0 = mem.ReadU32(cpuContext.SP + 16);
            cpuContext.V0 = cpuContext.V0 & 5;
            if (cpuContext.V0 != 0u)
            {
                mem.WriteU32(cpuContext.S0 + 12, 0u);
            }
        }
        cpuContext.RA = 2149325944;
        func_801BF8A8(cpuContext, memory);
        cpuContext.A2 = (uint)((cpuContext.SP + 16));
        cpuContext.A3 = 0;
        cpuContext.A0 = (uint)(short)mem.ReadU16(cpuContext.S0 + 2);
        cpuContext.A1 = (uint)(short)mem.ReadU16(cpuContext.S0 + 6);
        cpuContext.V0 = 2147745792;
        cpuContext.V0 = mem.ReadU32(cpuContext.V0 - 14404);
        cpuContext.A1 = cpuContext.A1 + 7;
        cpuContext.RA = 2149325980;
        Dispatcher.Call(cpuContext, memory, cpuContext.V0);
        cpuContext.V0 = mem.ReadU32(cpuContext.SP + 16);
        cpuContext.V0 = cpuContext.V0 & 5;
        if (cpuContext.V0 != 0u)
        {
            cpuContext.V0 = mem.ReadU32(cpuContext.S0 + 12);
            if ((int)cpuContext.V0 <= 0)
            {
                cpuContext.V0 = 240;
            }
            else
            {
                cpuContext.V0 = 240;
                mem.WriteU32(cpuContext.S0 + 8, 0u);
                mem.WriteU32(cpuContext.S0 + 12, 0u);
                cpuContext.A0 = mem.ReadU16(cpuContext.SP + 40);
                cpuContext.V1 = mem.ReadU16(cpuContext.S0 + 44);
                mem.WriteU8(cpuContext.S0 + 128, (byte)cpuContext.V0);
                cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 6);
                cpuContext.V1 = cpuContext.V1 + 1;
                cpuContext.V0 = cpuContext.V0 + cpuContext.A0;
                mem.WriteU16(cpuContext.S0 + 6, (ushort)cpuContext.V0);
                mem.WriteU16(cpuContext.S0 + 44, (ushort)cpuContext.V1);
                goto L_21;
            }
        }
        cpuContext.RA = 2149326068;
        BO0_FallEntity(cpuContext, memory);
        L_21:
        cpuContext.A0 = 2149056512;
        cpuContext.A0 = cpuContext.A0 + 7328;
        cpuContext.A1 = 2;
        cpuContext.RA = 2149326084;
        BO0_CheckFieldCollision(cpuContext, memory);
        goto L_29;

        L_22_801C1D0C:
        cpuContext.A0 = 1;
        cpuContext.RA = 2149326100;
        // BO0_PrizeDropFall2 is called with A0 fixed at 1 here and in L_25, not with the kind.
        BO0_PrizeDropFall2(cpuContext, memory);
        cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 48);
        cpuContext.V0 = cpuContext.V0 & 32768;
        // While bit 15 of +48 is set, the scan slot saved in +140 is overwritten with 16. That
        // value is nonzero, so the scan at L_16 still skips the slot.
        if (cpuContext.V0 != 0u)
        {
            cpuContext.V1 = 16;
            goto L_24;
        }
        cpuContext.V1 = 16;
        cpuContext.V0 = mem.ReadU8(cpuContext.S0 + 128);
        // The byte timer at +128 counts down. Reaching zero reloads it with 80 and advances the
        // step through L_23.
        cpuContext.V0 = cpuContext.V0 - 1;
        mem.WriteU8(cpuContext.S0 + 128, (byte)cpuContext.V0);
        cpuContext.V0 = cpuContext.V0 & 255;
        if (cpuContext.V0 != 0u)
        {
            cpuContext.V1 = 80;
            goto L_29;
        }

        cpuContext.V1 = 80;
        cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 44);
        mem.WriteU8(cpuContext.S0 + 128, (byte)cpuContext.V1);
        L_23:
        cpuContext.V0 = cpuContext.V0 + 1;
        mem.WriteU16(cpuContext.S0 + 44, (ushort)cpuContext.V0);
        goto L_29;

        L_24:
        cpuContext.V0 = (uint)(short)mem.ReadU16(cpuContext.S0 + 140);
        cpuContext.V0 = cpuContext.V0 << 1;
        cpuContext.At = 2149384192;
        cpuContext.At = cpuContext.At + cpuContext.V0;
        mem.WriteU16(cpuContext.At - 6800, (ushort)cpuContext.V1);
        goto L_29;

        L_25_801C1D78:
        cpuContext.A0 = 1;
        cpuContext.RA = 2149326208;
        BO0_PrizeDropFall2(cpuContext, memory);
        cpuContext.V0 = mem.ReadU8(cpuContext.S0 + 128);
        // The timer is decremented by adding 255 as in L_5. Reaching zero destroys the entity
        // through L_28.
        cpuContext.A0 = cpuContext.V0 + 255;
        cpuContext.V0 = cpuContext.A0;
        mem.WriteU8(cpuContext.S0 + 128, (byte)cpuContext.V0);
        cpuContext.V0 = cpuContext.V0 & 255;
        if (cpuContext.V0 == 0u)
        {
            goto L_28;
        }
        cpuContext.V1 = mem.ReadU32(cpuContext.S0 + 100);
        cpuContext.V0 = cpuContext.V1 << 1;
        cpuContext.V0 = cpuContext.V0 + cpuContext.V1;
        cpuContext.V0 = cpuContext.V0 << 2;
        cpuContext.V0 = cpuContext.V0 + cpuContext.V1;
        cpuContext.V0 = cpuContext.V0 << 2;
        cpuContext.V1 = 2148007936;
        cpuContext.V1 = cpuContext.V1 + 28652;
        cpuContext.A3 = cpuContext.V0 + cpuContext.V1;
        // Bit 1 of the decremented timer selects 8 or 2 for the record's +50. For example, 7
        // becomes 6 and gives 8; 5 becomes 4 and gives 2.
        cpuContext.V0 = cpuContext.A0 & 2;
        if (cpuContext.V0 == 0u)
        {
            cpuContext.V0 = 8;
        }
        else
        {
            cpuContext.V0 = 8;
            mem.WriteU16(cpuContext.A3 + 50, (ushort)cpuContext.V0);
            goto L_29;
        }
        cpuContext.V0 = 2;
        mem.WriteU16(cpuContext.A3 + 50, (ushort)cpuContext.V0);
        goto L_29;

        L_26_801C1DE8:
        cpuContext.S1 = 2148073472;
        cpuContext.S1 = cpuContext.S1 + 29712;
        // When the word at 2148073472 + 29712 is nonzero, the word beside it is passed to the
        // pointer at 2147745792 - 14412, and then the first word is zeroed. This happens at most
        // once per pass.
        cpuContext.V0 = mem.ReadU32(cpuContext.S1);
        if (cpuContext.V0 != 0u)
        {
            cpuContext.A0 = 2148073472;
            cpuContext.A0 = mem.ReadU32(cpuContext.A0 + 29716);
            cpuContext.V0 = 2147745792;
            cpuContext.V0 = mem.ReadU32(cpuContext.V0 - 14412);
            cpuContext.RA = 2149326364;
            Dispatcher.Call(cpuContext, memory, cpuContext.V0);
            mem.WriteU32(cpuContext.S1, 0u);
        }

        cpuContext.V0 = 2147745792;
        cpuContext.V0 = mem.ReadU32(cpuContext.V0 - 14372);
        cpuContext.A0 = 1660;
        cpuContext.RA = 2149326388;
        // The pointer at 2147745792 - 14372 is called with the constant 1660 in A0.
        Dispatcher.Call(cpuContext, memory, cpuContext.V0);
        cpuContext.A0 = (uint)(cpuContext.S2 & 65535);
        // S2 is split at 169 in the same way as in L_18. Below 169, A1 = 0 and the 52-byte table
        // is used; from 169 on, A1 = 2 and the 32-byte table is used after subtracting 169.
        cpuContext.V0 = cpuContext.A0 < 169 ? 1u : 0u;
        if (cpuContext.V0 == 0u)
        {
            cpuContext.V0 = cpuContext.A0 << 1;
        }
        else
        {
            cpuContext.V0 = cpuContext.A0 << 1;
            cpuContext.A1 = 0;
            cpuContext.V0 = cpuContext.V0 + cpuContext.A0;
            cpuContext.V0 = cpuContext.V0 << 2;
            cpuContext.V0 = cpuContext.V0 + cpuContext.A0;
            cpuContext.V1 = 2147745792;
            cpuContext.V1 = mem.ReadU32(cpuContext.V1 - 14288);
            cpuContext.V0 = cpuContext.V0 << 2;
            goto L_27;
        }
        cpuContext.S2 = cpuContext.S2 - 169;
        cpuContext.A0 = (uint)(cpuContext.S2 & 65535);
        cpuContext.A1 = 2;
        cpuContext.V1 = 2147745792;
        cpuContext.V1 = mem.ReadU32(cpuContext.V1 - 14284);
        cpuContext.V0 = cpuContext.A0 << 5;
        L_27:
        cpuContext.V0 = cpuContext.V0 + cpuContext.V1;
        cpuContext.V1 = 2147745792;
        cpuContext.V1 = mem.ReadU32(cpuContext.V1 - 14260);
        // S1 takes the first word of the chosen entry before the call through the pointer at
        // 2147745792 - 14260. It is then passed to BO0_BottomCornerText with A1 = 1.
        cpuContext.S1 = mem.ReadU32(cpuContext.V0);
        cpuContext.RA = 2149326484;
        Dispatcher.Call(cpuContext, memory, cpuContext.V1);
        cpuContext.A0 = cpuContext.S1;
        cpuContext.A1 = 1;
        cpuContext.RA = 2149326496;
        BO0_BottomCornerText(cpuContext, memory);
        L_28:
        cpuContext.A0 = cpuContext.S0;
        cpuContext.RA = 2149326504;
        DestroyEntity_bo0(cpuContext, memory);
        L_29:
        cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 44);
        // Steps 0 and 1 skip the blink. From step 2 on, a nonzero +124 counts down by one each
        // frame, and BO0_BlinkItem receives the entity and the counter value.
        cpuContext.V0 = cpuContext.V0 < 2 ? 1u : 0u;
        if (cpuContext.V0 == 0u)
        {
            cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 124);
            if (cpuContext.V0 != 0u)
            {
                cpuContext.V0 = mem.ReadU16(cpuContext.S0 + 124);
                cpuContext.V0 = cpuContext.V0 - 1;
                mem.WriteU16(cpuContext.S0 + 124, (ushort)cpuContext.V0);
            }
            cpuContext.A1 = mem.ReadU16(cpuContext.S0 + 124);
            cpuContext.A0 = cpuContext.S0;
            cpuContext.RA = 2149326568;
            BO0_BlinkItem(cpuContext, memory);
        }
        L_30:
        cpuContext.RA = mem.ReadU32(cpuContext.SP + 88);
        cpuContext.S5 = mem.ReadU32(cpuContext.SP + 84);
        cpuContext.S4 = mem.ReadU32(cpuContext.SP + 80);
        cpuContext.S3 = mem.ReadU32(cpuContext.SP + 76);
        cpuContext.S2 = mem.ReadU32(cpuContext.SP + 72);
        cpuContext.S1 = mem.ReadU32(cpuContext.SP + 68);
        cpuContext.S0 = mem.ReadU32(cpuContext.SP + 64);
        cpuContext.SP = cpuContext.SP + 96;
    }
}
