/*
 * Runs one update step for the entity whose record address arrives in A0 and is kept in S0 for the
 * whole call. A halfword state at offset 44 below 17 indexes a table of case addresses in memory,
 * and each case runs one behavior. The cases set up the entity, wait for a collision result,
 * patrol and turn, spawn children on timers, fade and link to a partner, follow a partner, or step
 * a counter from input bits. Several cases run a substate at offset 46 and count down timers at
 * offsets 128 and 130, and the state and substate advance only by writes made here. Only the
 * default dispatch returns early; every other path restores the saved values at the end.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D511C(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is any IMemory other than PSMemory, so callers
        // must pass that type.
        PSMemory mem = (PSMemory)m;

        // Reserves an 88-byte frame and saves S0, RA and S1 at offsets 72, 80 and 76 for the exit
        // path. S0 takes the entity address because A0 is reused for call arguments below.
        c.SP = c.SP - 88;
        mem.WriteU32(c.SP + 72, (uint)(c.S0));
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 80, (uint)(c.RA));
        mem.WriteU32(c.SP + 76, (uint)(c.S1));
        // Bit 256 of the flag word at offset 52 requests a reset before the state handler runs.
        // Without it the code goes straight to the state dispatch.
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.V0 = (c.V0 & 256);
        if (!(c.V0 == 0))
        {
            c.V0 = mem.ReadU16(c.S0 + 44);
            // Only states 0 to 3 take the reset. At state 4 or above A0 is loaded but nothing is
            // called, so the flag has no effect there.
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = 4;
            }
            else
            {
                c.A0 = 4;
                // The reset clears halfword 60, sets byte 108 to 128 and sets bit 8 in byte 25. It
                // then calls func_801CE23C with A0 = 4.
                c.V0 = mem.ReadU8(c.S0 + 25);
                c.V1 = 128;
                mem.WriteU16(c.S0 + 60, (ushort)(0));
                mem.WriteU8(c.S0 + 108, (byte)(c.V1));
                c.V0 = (c.V0 | 8);
                mem.WriteU8(c.S0 + 25, (byte)(c.V0));
                c.RA = 0x801D5174;
                func_801CE23C(c, m);
            }
        }
        // States 0 to 16 read the word at 0x801C0000 + 17976 + state × 4, so state 3 reads +17988.
        // States 17 and above skip every case and go straight to the exit.
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = (uint)(c.V1 < 17 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 17976);
            // The loaded word is matched against the case addresses below. Any other value is
            // handed to the default dispatch.
            switch (c.V0)
            {
                case 0x801D51A0:
                    // Setup case: RNO4_InitializeEntity runs with the data at 0x80180000 + 2888.
                    // The parameter halfword at offset 48 then picks the variant.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 2888;
                    c.RA = 0x801D51B0;
                    RNO4_InitializeEntity(c, m);
                    c.V1 = mem.ReadU16(c.S0 + 48);
                    if (c.V1 == 0)
                    {
                        // With parameter 0, a kind-62 entity is created into the record 188 bytes
                        // past this one, and that address is kept at offset 96. Halfwords 16 and
                        // 18 become 1 and 13, and timer 130 starts at Random & 3, from 0 to 3.
                        c.V0 = 1;
                        c.S1 = c.S0 + 188;
                        c.A0 = 62;
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.RA = 0x801D5230;
                        RNO4_CreateEntityFromEntity(c, m);
                        c.V0 = 1;
                        mem.WriteU16(c.S0 + 16, (ushort)(c.V0));
                        c.V0 = 13;
                        mem.WriteU16(c.S0 + 18, (ushort)(c.V0));
                        mem.WriteU32(c.S0 + 96, (uint)(c.S1));
                        c.RA = 0x801D5248;
                        Random_rno4(c, m);
                        c.V0 = (c.V0 & 3);
                        mem.WriteU16(c.S0 + 130, (ushort)(c.V0));
                    }
                    else
                    {
                        // Any nonzero parameter takes this branch. Parameter 1 gives offset 22 the
                        // value 33317; any other nonzero parameter gives 33316.
                        c.V0 = 1;
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 33316;
                        }
                        else
                        {
                            c.V0 = 33316;
                            c.V0 = 33317;
                        }
                        mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                        // Byte 24 becomes 48, the state jumps to 5, byte 108 is cleared and bit 8
                        // of byte 25 is set.
                        c.V0 = 48;
                        mem.WriteU8(c.S0 + 24, (byte)(c.V0));
                        c.V0 = mem.ReadU8(c.S0 + 25);
                        c.V1 = 5;
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V1));
                        // The address at offset 140 is read through with no null test, so this
                        // variant relies on the link being filled in beforehand.
                        c.V1 = mem.ReadU32(c.S0 + 140);
                        c.A0 = 2097152;
                        mem.WriteU8(c.S0 + 108, (byte)(0));
                        c.V0 = (c.V0 | 8);
                        mem.WriteU8(c.S0 + 25, (byte)(c.V0));
                        c.V0 = mem.ReadU32(c.S0 + 52);
                        c.V1 = mem.ReadU16(c.V1 + 36);
                        // 2097152 | 8192 is 0x202000, and both bits are ORed into the flag word at
                        // offset 52.
                        c.A0 = (uint)(c.A0 | 8192);
                        mem.WriteU16(c.S0 + 60, (ushort)(0));
                        c.V0 = (uint)(c.V0 | c.A0);
                        // Offset 36 becomes the linked entity's halfword 36 plus one; a value of 7
                        // there gives 8 here.
                        c.V1 = c.V1 + 1;
                        mem.WriteU32(c.S0 + 52, (uint)(c.V0));
                        mem.WriteU16(c.S0 + 36, (ushort)(c.V1));
                    }
                    break;
                case 0x801D5254:
                    // RNO4_UnkCollisionFunc3 runs with the data at +8908. Until bit 0 of its
                    // result is set, the case changes nothing and the state stays, so it repeats
                    // on each call.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 8908;
                    c.RA = 0x801D5264;
                    RNO4_UnkCollisionFunc3(c, m);
                    c.V0 = (c.V0 & 1);
                    if (c.V0 == 0)
                    {
                        c.V0 = 256;
                        break;
                    }
                    c.V0 = 256;
                    // The 256 is overwritten at once by a random value truncated to 16 bits, which
                    // becomes timer 128.
                    mem.WriteU16(c.S0 + 128, (ushort)(c.V0));
                    c.RA = 0x801D5278;
                    Random_rno4(c, m);
                    mem.WriteU16(c.S0 + 128, (ushort)(c.V0));
                    // The velocity word at offset 8 starts at 0xFFFF8000, which is -32768 as
                    // signed. A second random bit negates it to 32768, so either sign is equally
                    // likely. The state then advances by one.
                    c.V0 = 0xFFFF8000;
                    mem.WriteU32(c.S0 + 8, (uint)(c.V0));
                    c.RA = 0x801D5288;
                    Random_rno4(c, m);
                    c.V0 = (c.V0 & 1);
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU32(c.S0 + 8);
                        c.V0 = 0 - c.V0;
                        mem.WriteU32(c.S0 + 8, (uint)(c.V0));
                    }
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                    break;
                case 0x801D52B8:
                    // Patrol case: RNO4_UnkCollisionFunc2 runs with +8924 and RNO4_AnimateEntity
                    // with +8932 on every call.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 8924;
                    c.RA = 0x801D52C8;
                    RNO4_UnkCollisionFunc2(c, m);
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 8932;
                    c.A1 = c.S0;
                    c.RA = 0x801D52D8;
                    RNO4_AnimateEntity(c, m);
                    c.A0 = (uint)((int)(short)mem.ReadU16(c.S0 + 2));
                    c.V0 = (uint)((int)(short)mem.ReadU16(c.S0 + 6));
                    c.V1 = mem.ReadU32(c.S0 + 8);
                    // The probe point lies 24 units ahead in the direction of the velocity sign
                    // and always 8 below y. With x = 100, y = 50 and velocity -32768, the probe is
                    // (76, 42); zero velocity also probes to the left.
                    if ((int)c.V1 <= 0)
                    {
                        c.A1 = c.V0 - 8;
                        c.A0 = c.A0 - 24;
                    }
                    else
                    {
                        c.A1 = c.V0 - 8;
                        c.A0 = c.A0 + 24;
                    }
                    // The function pointer read from 0x80040000 - 14404 takes the probe point in
                    // A0 and A1, an output word at SP + 16 in A2, and A3 = 0. If bit 0 of that
                    // output is set, timer 128 is zeroed so the turn below happens on this same
                    // call.
                    c.A2 = c.SP + 16;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 14404);
                    c.A3 = 0;
                    c.RA = 0x801D5314;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = (c.V0 & 1);
                    if (c.V0 != 0)
                    {
                        mem.WriteU16(c.S0 + 128, (ushort)(0));
                    }
                    // Timer 128 is read signed. While nonzero it drops by one. At zero it reloads
                    // 256, negates the velocity at offset 8 and toggles bit 0 of offset 20, so
                    // direction and that bit change together.
                    c.V0 = (uint)((int)(short)mem.ReadU16(c.S0 + 128));
                    if (c.V0 != 0)
                    {
                        c.V1 = c.V0;
                        c.V0 = c.V1 - 1;
                        mem.WriteU16(c.S0 + 128, (ushort)(c.V0));
                    }
                    else
                    {
                        c.V1 = c.V0;
                        c.V0 = 256;
                        mem.WriteU16(c.S0 + 128, (ushort)(c.V0));
                        c.V0 = mem.ReadU32(c.S0 + 8);
                        c.V1 = mem.ReadU16(c.S0 + 20);
                        c.V0 = 0 - c.V0;
                        c.V1 = c.V1 ^ 1;
                        mem.WriteU32(c.S0 + 8, (uint)(c.V0));
                        mem.WriteU16(c.S0 + 20, (ushort)(c.V1));
                    }
                    // Timer 130 counts down the same way. At zero it draws a new value for offset
                    // 132 and a mode for byte 137, calls the pointer at 0x80040000 - 14372 with
                    // 1924, reloads 64, and calls func_801CE23C with A0 = 3.
                    c.V0 = (uint)((int)(short)mem.ReadU16(c.S0 + 130));
                    if (c.V0 != 0)
                    {
                        c.V1 = c.V0;
                        c.V0 = c.V1 - 1;
                        mem.WriteU16(c.S0 + 130, (ushort)(c.V0));
                    }
                    else
                    {
                        c.V1 = c.V0;
                        c.RA = 0x801D5380;
                        Random_rno4(c, m);
                        // The range is (r & 127) × 16 - 1024, from -1024 to 1008 in steps of 16.
                        // For example, r & 127 = 64 gives 0, and 127 gives 1008.
                        c.V0 = (c.V0 & 127);
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - 1024;
                        mem.WriteU16(c.S0 + 132, (ushort)(c.V0));
                        c.RA = 0x801D5394;
                        Random_rno4(c, m);
                        // The mode value, 0 to 3, is consumed by case 0x801D53D4.
                        c.V0 = (c.V0 & 3);
                        mem.WriteU8(c.S0 + 137, (byte)(c.V0));
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 1924;
                        c.RA = 0x801D53B0;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = 3;
                        c.V0 = 64;
                        mem.WriteU16(c.S0 + 130, (ushort)(c.V0));
                        c.RA = 0x801D53C0;
                        func_801CE23C(c, m);
                    }
                    break;
                case 0x801D53D4:
                    // S1 keeps the animation data address +8952 so the mode 3 branch can animate
                    // again without reloading it.
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 8952;
                    c.A0 = c.S1;
                    c.A1 = c.S0;
                    c.RA = 0x801D53E8;
                    RNO4_AnimateEntity(c, m);
                    // Byte 137 adjusts offset 132 on each call. Mode 1 adds 16 and mode 2
                    // subtracts 16. Mode 3 animates a second time and redraws 132 in the -1024 to
                    // 1008 range. Mode 0 and values above 3 leave it unchanged.
                    c.V1 = mem.ReadU8(c.S0 + 137);
                    c.V0 = 1;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = (uint)((c.V1 < 2) ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = 2;
                        }
                        else
                        {
                            c.V0 = 2;
                            if (c.V1 == c.V0)
                            {
                                c.V0 = mem.ReadU16(c.S0 + 132);
                                c.V0 = c.V0 - 16;
                                mem.WriteU16(c.S0 + 132, (ushort)(c.V0));
                            }
                            else
                            {
                                c.V0 = 3;
                                if (c.V1 == c.V0)
                                {
                                    c.A0 = c.S1;
                                    c.A1 = c.S0;
                                    c.RA = 0x801D5440;
                                    RNO4_AnimateEntity(c, m);
                                    c.RA = 0x801D5448;
                                    Random_rno4(c, m);
                                    c.V0 = c.V0 & 127;
                                    c.V0 = c.V0 << 4;
                                    c.V0 = c.V0 - 1024;
                                    mem.WriteU16(c.S0 + 132, (ushort)(c.V0));
                                }
                                else
                                {
                                    c.A0 = c.S1;
                                }
                            }
                        }
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S0 + 132);
                        c.V0 = c.V0 + 16;
                        mem.WriteU16(c.S0 + 132, (ushort)(c.V0));
                    }
                    // Substate 46 routes the rest of this case. Substate 1 goes straight to the
                    // spawn work at the animate call further down. Substate 0 first runs a
                    // countdown and then falls through to that same work. Substate 2 runs its own
                    // countdown and leaves. Values of 3 and above do nothing more.
                    c.V1 = mem.ReadU16(c.S0 + 46);
                    c.V0 = 1;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)(c.V1 < 2 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((c.V1 < 2) ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            if (c.V1 != 0)
                                break;
                        }
                        else
                        {
                            c.V0 = 2;
                            if (c.V1 == c.V0)
                            {
                                // In substate 2, timer 130 drops by one; only its low 16 bits are
                                // tested. At zero, func_801CE23C runs with A0 = 2 and the timer
                                // reloads 128. The substate stays at 2, so this repeats.
                                c.V0 = mem.ReadU16(c.S0 + 130);
                                c.V0 = c.V0 - 1;
                                mem.WriteU16(c.S0 + 130, (ushort)(c.V0));
                                c.V0 = c.V0 << 16;
                                if (c.V0 == 0)
                                {
                                    c.A0 = 2;
                                    c.RA = 0x801D55C8;
                                    func_801CE23C(c, m);
                                    c.V0 = 128;
                                    mem.WriteU16(c.S0 + 130, (ushort)(c.V0));
                                }
                            }
                            break;
                        }
                        // In substate 0, timer 130 is decremented here and again in the shared
                        // countdown below, so it falls by two per call. If it hits zero here, it
                        // reloads 64 and the substate becomes 1, and this same call goes on to do
                        // the substate 1 work.
                        c.V0 = mem.ReadU16(c.S0 + 130);
                        c.V0 = c.V0 - 1;
                        mem.WriteU16(c.S0 + 130, (ushort)(c.V0));
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0)
                        {
                            c.V1 = 64;
                        }
                        else
                        {
                            c.V1 = 64;
                            c.V0 = mem.ReadU16(c.S0 + 46);
                            mem.WriteU16(c.S0 + 130, (ushort)(c.V1));
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                        }
                    }
                    // Both substates 0 and 1 animate again with the +8952 data before the spawn
                    // test.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 8952;
                    c.A1 = c.S0;
                    c.RA = 0x801D54D0;
                    RNO4_AnimateEntity(c, m);
                    // These steps compute signed timer 130 modulo 6 without a divide. HI from the
                    // multiply by 0x2AAAAAAB gives roughly value / 6, and adding one for negative
                    // values rounds toward zero. Subtracting 6 × quotient then leaves the
                    // remainder. For 12 the quotient is 2 and the remainder 0, so a spawn happens;
                    // 13 leaves 1, so it does not.
                    c.V1 = 0x2AAA0000;
                    c.V0 = mem.ReadU16(c.S0 + 130);
                    c.V1 = c.V1 | 43691;
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    long t_801ce6e8 = (long)(int)c.A0 * (long)(int)c.V1;
                    c.LO = (uint)t_801ce6e8;
                    c.HI = (uint)((t_801ce6e8 >> 32));
                    c.V0 = (uint)((int)c.V0 >> 31);
                    c.V1 = c.HI;
                    c.V1 = c.V1 - c.V0;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 << 16;
                    if (c.A0 == 0)
                    {
                        // RNO4_AllocEntity is given the range A0 = 0x80080000 - 22184 and A1 = A0
                        // + 5264. A null result skips the spawn. Otherwise a kind-63 child is
                        // created and copies offset 132 from this entity.
                        c.A0 = (0x80080000 - 22184);
                        c.A1 = c.A0 + 5264;
                        c.RA = 0x801D5520;
                        RNO4_AllocEntity(c, m);
                        c.S1 = c.V0;
                        if (c.S1 == 0)
                        {
                            c.A0 = 63;
                        }
                        else
                        {
                            c.A0 = 63;
                            c.A1 = c.S0;
                            c.A2 = c.S1;
                            c.RA = 0x801D5538;
                            RNO4_CreateEntityFromEntity(c, m);
                            c.V0 = mem.ReadU16(c.S0 + 132);
                            mem.WriteU16(c.S1 + 132, (ushort)(c.V0));
                        }
                    }
                    // While the substate is nonzero, each timer value whose low four bits are zero
                    // calls the pointer at 0x80040000 - 14372 with 1650. That happens once every
                    // 16 ticks.
                    c.V0 = mem.ReadU16(c.S0 + 46);
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 130);
                        c.V0 = c.V0 & 15;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x80040000;
                            c.V0 = mem.ReadU32(c.V0 - 14372);
                            c.A0 = 1650;
                            c.RA = 0x801D557C;
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    // Shared countdown: when timer 130 reaches zero it reloads 128 and substate 46
                    // advances, so substate 1 moves to 2.
                    c.V0 = mem.ReadU16(c.S0 + 130);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S0 + 130, (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0)
                    {
                        c.V1 = 128;
                        break;
                    }
                    c.V1 = 128;
                    c.V0 = mem.ReadU16(c.S0 + 46);
                    mem.WriteU16(c.S0 + 130, (ushort)(c.V1));
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                    break;
                case 0x801D55D4:
                    // This case's substates work as follows. Substate 0 creates a partner, 1
                    // fades, 2 waits and then prepares, 3 runs the final countdown, and values
                    // above 3 do nothing.
                    c.V1 = mem.ReadU16(c.S0 + 46);
                    c.V0 = 1;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)(c.V1 < 2 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((c.V1 < 2) ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            if (c.V1 != 0)
                                break;
                        }
                        else
                        {
                            c.V0 = 2;
                            if (c.V1 == c.V0)
                            {
                                c.V0 = 3;
                                c.A0 = 0x80180000;
                                c.A0 = c.A0 + 8952;
                                c.A1 = c.S0;
                                c.RA = 0x801D56D0;
                                RNO4_AnimateEntity(c, m);
                                // Substate 2 keeps waiting while halfword 226 equals 62. Any other
                                // value sets timer 130 to 128, offsets 26 and 28 to 256, clears
                                // offsets 80 and 82, sets the low two bits of byte 25, and moves
                                // to substate 3.
                                c.V1 = mem.ReadU16(c.S0 + 226);
                                c.V0 = 62;
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = 128;
                                    break;
                                }
                                c.V0 = 128;
                                c.V1 = mem.ReadU16(c.S0 + 46);
                                mem.WriteU16(c.S0 + 130, (ushort)(c.V0));
                                c.V0 = 256;
                                mem.WriteU16(c.S0 + 26, (ushort)(c.V0));
                                mem.WriteU16(c.S0 + 28, (ushort)(c.V0));
                                c.V0 = mem.ReadU8(c.S0 + 25);
                                mem.WriteU16(c.S0 + 82, (ushort)(0));
                                mem.WriteU16(c.S0 + 80, (ushort)(0));
                                c.V1 = c.V1 + 1;
                                c.V0 = c.V0 | 3;
                                mem.WriteU8(c.S0 + 25, (byte)(c.V0));
                                mem.WriteU16(c.S0 + 46, (ushort)(c.V1));
                                break;
                            }
                            c.V0 = 3;
                            if (c.V1 == c.V0)
                            {
                                // In substate 3, whenever the global word at 0x80040000 - 13928
                                // has its low three bits clear, a kind-2 child with parameter 17
                                // is allocated in the range A0 = 0x80080000 - 10152, A1 = A0 +
                                // 6016. A failed allocation just skips the child.
                                c.V0 = 0x80040000;
                                c.V0 = mem.ReadU32(c.V0 - 13928);
                                c.V0 = c.V0 & 7;
                                if (c.V0 == 0)
                                {
                                    c.A0 = (0x80080000 - 10152);
                                    c.A1 = c.A0 + 6016;
                                    c.RA = 0x801D573C;
                                    RNO4_AllocEntity(c, m);
                                    c.S1 = c.V0;
                                    if (c.S1 == 0)
                                    {
                                        c.A0 = 2;
                                    }
                                    else
                                    {
                                        c.A0 = 2;
                                        c.A1 = c.S0;
                                        c.A2 = c.S1;
                                        c.RA = 0x801D5754;
                                        RNO4_CreateEntityFromEntity(c, m);
                                        c.V0 = 17;
                                        mem.WriteU16(c.S1 + 48, (ushort)(c.V0));
                                    }
                                }
                                c.A0 = 0x80180000;
                                c.A0 = c.A0 + 9000;
                                c.A1 = c.S0;
                                c.RA = 0x801D576C;
                                RNO4_AnimateEntity(c, m);
                                // Timer 130 drops by one per call. Every 16th value calls the
                                // pointer at 0x80040000 - 14372 with 1650.
                                c.V0 = mem.ReadU16(c.S0 + 130);
                                c.V0 = c.V0 - 1;
                                mem.WriteU16(c.S0 + 130, (ushort)(c.V0));
                                c.V0 = c.V0 & 15;
                                if (c.V0 == 0)
                                {
                                    c.V0 = 0x80040000;
                                    c.V0 = mem.ReadU32(c.V0 - 14372);
                                    c.A0 = 1650;
                                    c.RA = 0x801D579C;
                                    Dispatcher.Call(c, m, c.V0);
                                }
                                // While the signed timer is nonzero, offset 26 shrinks by one per
                                // call. Starting from 128, there are 127 such calls, which take 26
                                // from 256 to 129, and the 128th call ends the countdown.
                                c.V0 = (uint)((int)(short)mem.ReadU16(c.S0 + 130));
                                if (c.V0 != 0)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 26);
                                    c.V0 = c.V0 - 1;
                                    mem.WriteU16(c.S0 + 26, (ushort)(c.V0));
                                    break;
                                }
                                // At the end, a kind-2 child with parameter 1 is spawned with its
                                // offset 6 raised by 12. RNO4_PlaySfxPositional then runs with
                                // 1621, and this entity is destroyed, so no later state runs for
                                // it.
                                c.A0 = (0x80080000 - 10152);
                                c.A1 = c.A0 + 6016;
                                c.RA = 0x801D57D0;
                                RNO4_AllocEntity(c, m);
                                c.S1 = c.V0;
                                if (c.S1 == 0)
                                {
                                    c.A0 = 2;
                                }
                                else
                                {
                                    c.A0 = 2;
                                    c.A1 = c.S0;
                                    c.A2 = c.S1;
                                    c.RA = 0x801D57E8;
                                    RNO4_CreateEntityFromEntity(c, m);
                                    c.V0 = mem.ReadU16(c.S1 + 6);
                                    c.V1 = 1;
                                    mem.WriteU16(c.S1 + 48, (ushort)(c.V1));
                                    c.V0 = c.V0 + 12;
                                    mem.WriteU16(c.S1 + 6, (ushort)(c.V0));
                                }
                                c.A0 = 1621;
                                c.RA = 0x801D5804;
                                RNO4_PlaySfxPositional(c, m);
                                c.A0 = c.S0;
                                c.RA = 0x801D580C;
                                DestroyEntity_rno4(c, m);
                            }
                            break;
                        }
                        // Substate 0 creates a kind-61 partner with parameter 1 and links the two
                        // both ways through offset 140. If allocation fails, offset 140 is cleared
                        // so later steps see no partner. The substate advances in either case.
                        c.A0 = (0x80080000 - 10152);
                        c.A1 = c.A0 + 6016;
                        c.RA = 0x801D5628;
                        RNO4_AllocEntity(c, m);
                        c.S1 = c.V0;
                        if (c.S1 == 0)
                        {
                            c.A0 = 61;
                            mem.WriteU32(c.S0 + 140, (uint)(0));
                        }
                        else
                        {
                            c.A0 = 61;
                            c.A1 = c.S0;
                            c.A2 = c.S1;
                            c.RA = 0x801D5640;
                            RNO4_CreateEntityFromEntity(c, m);
                            c.V0 = 1;
                            mem.WriteU16(c.S1 + 48, (ushort)(c.V0));
                            mem.WriteU32(c.S0 + 140, (uint)(c.S1));
                            mem.WriteU32(c.S1 + 140, (uint)(c.S0));
                        }
                        c.V0 = mem.ReadU16(c.S0 + 46);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                        break;
                    }
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 8952;
                    c.A1 = c.S0;
                    c.RA = 0x801D566C;
                    RNO4_AnimateEntity(c, m);
                    // In substate 1, byte 108 drops by 4 per call, because adding 252 wraps modulo
                    // 256. From 128 it goes to 124 and so on, reaching 0 after 32 calls. Until
                    // then the case just leaves.
                    c.V0 = mem.ReadU8(c.S0 + 108);
                    c.V0 = c.V0 + 252;
                    mem.WriteU8(c.S0 + 108, (byte)(c.V0));
                    c.V0 = mem.ReadU8(c.S0 + 108);
                    if (c.V0 != 0)
                    {
                        c.V0 = 33316;
                        break;
                    }
                    // At zero, offset 22 becomes 33316, byte 24 is cleared and byte 108 returns to
                    // 128. The partner at offset 140 is passed in A0 to DestroyEntity_rno4 if it
                    // is nonzero. The substate then advances.
                    c.V0 = 33316;
                    c.A0 = mem.ReadU32(c.S0 + 140);
                    mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                    c.V0 = 128;
                    mem.WriteU8(c.S0 + 24, (byte)(0));
                    if (c.A0 == 0)
                    {
                        mem.WriteU8(c.S0 + 108, (byte)(c.V0));
                    }
                    else
                    {
                        mem.WriteU8(c.S0 + 108, (byte)(c.V0));
                        c.RA = 0x801D56AC;
                        DestroyEntity_rno4(c, m);
                    }
                    c.V0 = mem.ReadU16(c.S0 + 46);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                    break;
                case 0x801D5814:
                    // Follower case: on each call it copies offsets 2, 6 and 86 from the entity at
                    // offset 140. Its byte 108 becomes 128 minus the partner's, so a partner value
                    // of 124 gives 4 here. The link is read with no null test.
                    c.S1 = mem.ReadU32(c.S0 + 140);
                    c.V0 = mem.ReadU16(c.S1 + 2);
                    mem.WriteU16(c.S0 + 2, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S1 + 6);
                    mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S1 + 86);
                    mem.WriteU16(c.S0 + 86, (ushort)(c.V0));
                    c.V1 = mem.ReadU8(c.S1 + 108);
                    c.V0 = 128;
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU8(c.S0 + 108, (byte)(c.V0));
                    break;
                case 0x801D5854:
                    // The global halfword at 0x80090000 + 29848 is read twice, once for bit 128
                    // and once for bit 32.
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU16(c.V0 + 29848);
                    c.V0 = c.V0 & 128;
                    // Bit 128 counts each clear-to-set change once. When it is set and latch 48 is
                    // clear, offset 86 rises by one and the latch is set. When the latch is
                    // already set, the case leaves at once and skips the bit 32 test. When the bit
                    // is clear, the latch is reset.
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 48);
                        if (c.V0 != 0)
                        {
                            break;
                        }
                        c.V0 = mem.ReadU16(c.S0 + 86);
                        c.V1 = mem.ReadU16(c.S0 + 48);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 | 1;
                        mem.WriteU16(c.S0 + 86, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 48, (ushort)(c.V1));
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 48, (ushort)(0));
                    }
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU16(c.V0 + 29848);
                    c.V0 = c.V0 & 32;
                    // Bit 32 follows the same pattern with latch 46, except that it lowers offset
                    // 86 by one.
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 46);
                        if (c.V0 == 0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 86);
                            c.V1 = mem.ReadU16(c.S0 + 46);
                            c.V0 = c.V0 - 1;
                            c.V1 = c.V1 | 1;
                            mem.WriteU16(c.S0 + 86, (ushort)(c.V0));
                            mem.WriteU16(c.S0 + 46, (ushort)(c.V1));
                        }
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 46, (ushort)(0));
                    }
                    break;
                case 0x801D58E4:
                    // This case does no work and goes straight to the exit.
                    break;
                default:
                    // Any other table word is passed to Dispatcher.Call, and the method returns at
                    // once without running the restores at the end.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        // Every case that breaks ends here. S0, S1 and RA are restored from the frame, and the 88
        // bytes are released.
        c.RA = mem.ReadU32(c.SP + 80);
        c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
    }
}
