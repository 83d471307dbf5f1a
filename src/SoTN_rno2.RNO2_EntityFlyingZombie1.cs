/*
 * Runs one frame of a state-machine entity; the entity record's address arrives in A0 and stays in
 * S1 throughout. The halfword at +44 is the step and the halfword at +46 is a sub-step inside that
 * step. A flag test first may force the step to 5. A jump table then picks the handler for steps 0
 * to 8. The handlers move the entity, animate it, count down timers at +124, and spawn child
 * entities through RNO2_AllocEntity and RNO2_CreateEntityFromEntity. Every path that does not
 * return through the dispatcher ends in a shared tail that pins low steps to a position and
 * applies a table-driven vertical offset.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;


public static partial class SoTN_rno2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_EntityFlyingZombie1(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Reserves 32 bytes of stack. S1, RA and S0 are saved at SP+20, +24 and +16 and are
        // restored in the same slots at block_27, so every path must leave SP unchanged before
        // reaching it.
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 256;
        // When bit 8 of the word at +52 is set and the step is 6 or higher, the step is forced to
        // 5 and the sub-step, +60, +126 and +128 are cleared, so any pending offset wobble stops.
        // Two positional sounds are then played. For steps 0 to 5 the flag is left for the step
        // handlers to consume.
        if (c.V0 != 0) {
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = (c.V0 < 6) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 5;
                goto block_4;
            }
            c.V0 = 5;
            c.A0 = 1813;
            mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 46, (ushort)0);
            mem.WriteU16(c.S1 + 60, (ushort)0);
            mem.WriteU16(c.S1 + 126, (ushort)0);
            mem.WriteU8(c.S1 + 128, (byte)0);
            c.RA = 0x801C8320;
            RNO2_PlaySfxPositional(c, m);
            c.A0 = 1681;
            c.RA = 0x801C8328;
            RNO2_PlaySfxPositional(c, m);
        }
        block_4:
        c.V1 = mem.ReadU16(c.S1 + 44);
        // Steps of 9 or more skip the jump table and go straight to the shared tail. Below that,
        // step*4 indexes a table of code addresses, and the switch maps each address to a local
        // block.
        c.V0 = (c.V1 < 9) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto block_11;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149253120;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 8068);
        switch (c.V0) {
            case 0x801C8354: goto block_13;
            case 0x801C837C: goto block_14;
            case 0x801C83EC: goto block_15;
            case 0x801C8448: goto block_16;
            case 0x801C85A4: goto block_18;
            case 0x801C85D0: goto block_19;
            case 0x801C86F0: goto block_20;
            case 0x801C8810: goto block_11;
            // An address that matches no local block is handed to the dispatcher, and the function
            // returns immediately without running the shared tail.
            default: {
                Dispatcher.Call(c, m, c.V0);
                return;
            }
        }
    block_13:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2404;
        c.RA = 0x801C8364;
        RNO2_InitializeEntity(c, m);
        c.V0 = 4294967292;
        mem.WriteU16(c.S1 + 16, (ushort)(c.V0));
        c.V0 = 4294967282;
        mem.WriteU16(c.S1 + 18, (ushort)(c.V0));
        mem.WriteU8(c.S1 + 128, (byte)0);
        goto block_11;
    block_14:
        c.V0 = mem.ReadU8(c.S1 + 72);
        c.V1 = mem.ReadU16(c.S1 - 168);
        c.V0 = c.V0 & 3;
        if (c.V0 != 0) {
            mem.WriteU16(c.S1 + 20, (ushort)(c.V1));
        } else {
            mem.WriteU16(c.S1 + 20, (ushort)(c.V1));
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                goto block_11;
            }
        }
        c.V0 = mem.ReadU32(c.S1 + 52);
        // ANDing with ~256 clears flag bit 8 so the advance happens only once per trigger. Several
        // halfwords at negative offsets from S1 are reset together with the advance.
        c.V1 = 4294967039;
        c.V0 = c.V0 & c.V1;
        c.V1 = mem.ReadU16(c.S1 + 44);
        mem.WriteU16(c.S1 + 60, (ushort)0);
        mem.WriteU32(c.S1 + 52, c.V0);
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14328);
        c.V1 = c.V1 + 1;
        c.A0 = mem.ReadU16(c.V0 + 564);
        c.V0 = 4;
        mem.WriteU16(c.S1 - 144, (ushort)(c.V0));
        mem.WriteU16(c.S1 - 142, (ushort)0);
        mem.WriteU16(c.S1 - 108, (ushort)0);
        mem.WriteU16(c.S1 - 106, (ushort)0);
        mem.WriteU16(c.S1 + 44, (ushort)(c.V1));
        mem.WriteU16(c.S1 + 62, (ushort)(c.A0));
        goto block_11;
    block_15:
        c.V1 = mem.ReadU16(c.S1 + 46);
        c.V0 = 3;
        if (c.V1 != 0) {
            mem.WriteU16(c.S1 + 60, (ushort)(c.V0));
        } else {
            mem.WriteU16(c.S1 + 60, (ushort)(c.V0));
            c.V1 = 4294901760;
            c.V0 = mem.ReadU16(c.S1 + 46);
            c.V1 = c.V1 | 12288;
            mem.WriteU32(c.S1 + 12, c.V1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 46, (ushort)(c.V0));
        }
        c.RA = 0x801C841C;
        func_801BA4BC(c, m);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8096;
        c.V0 = mem.ReadU32(c.S1 + 12);
        c.A1 = c.S1;
        c.V0 = c.V0 + 2048;
        mem.WriteU32(c.S1 + 12, c.V0);
        c.RA = 0x801C8438;
        RNO2_AnimateEntity(c, m);
        // A nonzero result from RNO2_AnimateEntity keeps this step running. A zero result clears
        // the sub-step and moves to step 6 through block_10.
        if (c.V0 != 0) {
            c.V0 = 6;
            goto block_11;
        }
        c.V0 = 6;
        mem.WriteU16(c.S1 + 46, (ushort)0);
        goto block_10;
    block_16:
        c.V1 = mem.ReadU16(c.S1 + 46);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto block_11;
            }
            goto block_17;
        }
        c.V1 = mem.ReadU32(c.S1);
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32(c.A0 + 13272);
        c.V0 = mem.ReadU32(c.S1 + 4);
        c.A1 = 2147942400;
        c.A1 = mem.ReadU32(c.A1 + 13276);
        // The deltas are the entity word at +0 minus a global, and a second global minus the word
        // at +4. ratan2 turns them into an angle, whose low 16 bits, sign-extended, are kept in S0
        // and stored at +30.
        c.A0 = c.V1 - c.A0;
        c.A1 = c.A1 - c.V0;
        c.RA = 0x801C848C;
        SoTN_main.ratan2(c, m);
        c.S0 = c.V0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        mem.WriteU16(c.S1 + 30, (ushort)(c.V0));
        c.RA = 0x801C84A0;
        SoTN_main.rsin(c, m);
        c.A0 = c.S0;
        // (v<<2 + v)<<3 is v*40. So the sine is scaled by 40 into +8, and the negated cosine
        // scaled by 40 into +12. The timer at +124 starts at 2 before the sub-step advances.
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 3;
        mem.WriteU32(c.S1 + 8, c.V1);
        c.RA = 0x801C84B8;
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 3;
        c.V0 = mem.ReadU16(c.S1 + 46);
        c.V1 = 0 - c.V1;
        mem.WriteU32(c.S1 + 12, c.V1);
        c.V1 = 2;
        mem.WriteU16(c.S1 + 124, (ushort)(c.V1));
        goto block_21;
    block_17:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 7992;
        c.RA = 0x801C84EC;
        RNO2_UnkCollisionFunc3(c, m);
        // If bit 0 of the collision result is set, a type-2 child is spawned with +48 = 3 and this
        // entity is destroyed. The destroy runs even when allocation fails.
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) {
            c.A0 = 2148007936;
            c.A0 = c.A0 - 22184;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801C8508;
            RNO2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 2;
            } else {
                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801C8520;
                RNO2_CreateEntityFromEntity(c, m);
                c.V0 = 3;
                mem.WriteU16(c.S0 + 48, (ushort)(c.V0));
            }
            c.A0 = c.S1;
            c.RA = 0x801C8530;
            DestroyEntity_rno2(c, m);
            goto block_11;
        }
        // Otherwise the timer counts down. When it reaches zero, a type-2 child with +48 = 1, byte
        // +25 = 4 and this entity's angle at +30 is spawned, and the timer is reset to 6.
        c.V0 = mem.ReadU16(c.S1 + 124);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S1 + 124, (ushort)(c.V0));
        c.V0 = c.V0 & 65535;
        if (c.V0 != 0) {
            goto block_11;
        }
        c.A0 = 2148007936;
        c.A0 = c.A0 - 22184;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801C8564;
        RNO2_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 2;
        } else {
            c.A0 = 2;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801C857C;
            RNO2_CreateEntityFromEntity(c, m);
            c.V0 = 1;
            mem.WriteU16(c.S0 + 48, (ushort)(c.V0));
            c.V0 = 4;
            mem.WriteU8(c.S0 + 25, (byte)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 30);
            mem.WriteU16(c.S0 + 30, (ushort)(c.V0));
        }
        c.V0 = 6;
        mem.WriteU16(c.S1 + 124, (ushort)(c.V0));
        goto block_11;
    block_18:
        c.RA = 0x801C85AC;
        func_801BA4BC(c, m);
        // After moving, +12 is raised by 2048. Once it exceeds 32768 (signed), +12 is zeroed and
        // the step becomes 7.
        c.V1 = mem.ReadU32(c.S1 + 12);
        c.V0 = 32768;
        c.V1 = c.V1 + 2048;
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 == 0) {
            mem.WriteU32(c.S1 + 12, c.V1);
            goto block_11;
        }
        mem.WriteU32(c.S1 + 12, c.V1);
        c.V0 = 7;
        mem.WriteU32(c.S1 + 12, 0);
        goto block_10;
    block_19:
        c.RA = 0x801C85D8;
        // Random & 127 == 0 sets byte +128, which is a 1 in 128 chance that arms the offset wobble
        // in the tail.
        Random_rno2(c, m);
        c.V0 = c.V0 & 127;
        if (c.V0 != 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            mem.WriteU8(c.S1 + 128, (byte)(c.V0));
        }
        c.RA = 0x801C85F0;
        Random_rno2(c, m);
        // With a 1 in 32 chance, a type 0x37 child is spawned. Its +40 gets a fixed address, its
        // +2 is shifted by -4 or +4 depending on random bit 3, and its +6 is increased by 13.
        c.V0 = c.V0 & 31;
        if (c.V0 == 0) {
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801C860C;
            RNO2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 0x37;
            } else {
                c.A0 = 0x37;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801C8624;
                RNO2_CreateEntityFromEntity(c, m);
                c.RA = 0x801C862C;
                Random_rno2(c, m);
                c.V1 = 2149318656;
                c.V1 = c.V1 + 30864;
                c.A0 = mem.ReadU16(c.S0 + 2);
                c.V0 = c.V0 & 8;
                mem.WriteU32(c.S0 + 40, c.V1);
                c.V1 = mem.ReadU16(c.S0 + 6);
                c.A0 = c.A0 - 4;
                c.A0 = c.A0 + c.V0;
                c.V1 = c.V1 + 13;
                mem.WriteU16(c.S0 + 2, (ushort)(c.A0));
                mem.WriteU16(c.S0 + 6, (ushort)(c.V1));
            }
        }
        c.V0 = mem.ReadU16(c.S1 + 46);
        if (c.V0 == 0) {
            c.RA = 0x801C8670;
            RNO2_GetSideToPlayer(c, m);
            // The low bit of RNO2_GetSideToPlayer is inverted and stored as +20. That flag chooses
            // +8 = 32768 or -32768 (4294934528 truncated as a signed word). The timer is set to
            // 96.
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            mem.WriteU16(c.S1 + 20, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                c.V0 = 32768;
            } else {
                c.V0 = 32768;
                c.V0 = 4294934528;
            }
            mem.WriteU32(c.S1 + 8, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 46);
            c.V1 = 96;
            mem.WriteU16(c.S1 + 124, (ushort)(c.V1));
            goto block_21;
        }
        c.RA = 0x801C86AC;
        func_801BA4BC(c, m);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8036;
        c.A1 = c.S1;
        c.RA = 0x801C86BC;
        RNO2_AnimateEntity(c, m);
        // For 96 frames the entity moves and animates. When the timer hits zero, +80, +82 and the
        // sub-step are cleared and the step advances by one.
        c.V0 = mem.ReadU16(c.S1 + 124);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S1 + 124, (ushort)(c.V0));
        c.V0 = c.V0 & 65535;
        if (c.V0 != 0) {
            goto block_11;
        }
        c.V0 = mem.ReadU16(c.S1 + 44);
        mem.WriteU16(c.S1 + 80, (ushort)0);
        mem.WriteU16(c.S1 + 82, (ushort)0);
        mem.WriteU16(c.S1 + 46, (ushort)0);
        c.V0 = c.V0 + 1;
        goto block_10;
    block_20:
        c.V0 = mem.ReadU16(c.S1 + 46);
        c.S0 = 2147942400;
        c.S0 = c.S0 + 13272;
        if (c.V0 != 0) {
            c.A0 = c.S1;
            goto block_25;
        }
        c.A0 = c.S1;
        c.A1 = c.S0;
        // On sub-step 0, the timer is set to 64 and the shifted angle to that target is
        // sign-extended into A0. It is passed with A1 = 6 to a routine reached through the
        // dispatcher, and then the sub-step is incremented.
        c.V0 = 64;
        mem.WriteU16(c.S1 + 124, (ushort)(c.V0));
        c.RA = 0x801C8714;
        RNO2_GetAngleBetweenEntitiesShifted(c, m);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = 6;
        c.RA = 0x801C8724;
        Dispatcher.Call(c, m, 0x801BAA20);
        c.V0 = mem.ReadU16(c.S1 + 46);
        // Shared sub-step increment: V0 must already hold the current +46 value on entry.
        block_21:
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 46, (ushort)(c.V0));
        goto block_11;
    block_25:
        c.RA = 0x801C8740;
        Random_rno2(c, m);
        // Repeats the random wobble arming and the random 0x37 child spawn used in the earlier
        // moving step.
        c.V0 = c.V0 & 127;
        if (c.V0 != 0) {
            c.V0 = 1;
            goto block_26;
        }
        c.V0 = 1;
        mem.WriteU8(c.S1 + 128, (byte)(c.V0));
        block_26:
        c.RA = 0x801C8758;
        Random_rno2(c, m);
        c.V0 = c.V0 & 31;
        if (c.V0 == 0) {
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801C8774;
            RNO2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 0x37;
            } else {
                c.A0 = 0x37;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801C878C;
                RNO2_CreateEntityFromEntity(c, m);
                c.RA = 0x801C8794;
                Random_rno2(c, m);
                c.V1 = 2149318656;
                c.V1 = c.V1 + 30864;
                c.A0 = mem.ReadU16(c.S0 + 2);
                c.V0 = c.V0 & 8;
                mem.WriteU32(c.S0 + 40, c.V1);
                c.V1 = mem.ReadU16(c.S0 + 6);
                c.A0 = c.A0 - 4;
                c.A0 = c.A0 + c.V0;
                c.V1 = c.V1 + 13;
                mem.WriteU16(c.S0 + 2, (ushort)(c.A0));
                mem.WriteU16(c.S0 + 6, (ushort)(c.V1));
            }
        }
        c.RA = 0x801C87C8;
        func_801BA4BC(c, m);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8036;
        c.A1 = c.S1;
        c.RA = 0x801C87D8;
        RNO2_AnimateEntity(c, m);
        c.V0 = mem.ReadU16(c.S1 + 124);
        // Adding 65535 and masking to 16 bits decrements the value. For example, a timer of 1
        // becomes 65536, which masks to 0.
        c.V1 = 65535;
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S1 + 124, (ushort)(c.V0));
        c.V0 = c.V0 & 65535;
        if (c.V0 != 0) {
            goto block_11;
        }
        c.V0 = mem.ReadU16(c.S1 + 44);
        mem.WriteU32(c.S1 + 12, 0);
        mem.WriteU16(c.S1 + 80, (ushort)0);
        mem.WriteU16(c.S1 + 82, (ushort)0);
        mem.WriteU16(c.S1 + 46, (ushort)0);
        // V1 still holds 65535, so the truncating store at block_10 makes the new step the old
        // step minus one. For example, step 6 becomes 5.
        c.V0 = c.V0 + c.V1;
        block_10:
        mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
        block_11:
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = (c.V0 < 2) ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU16(c.S1 - 186);
            c.V1 = mem.ReadU16(c.S1 - 182);
            mem.WriteU16(c.S1 + 2, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 6, (ushort)(c.V1));
        }
        c.V0 = mem.ReadU8(c.S1 + 128);
        if (c.V0 == 0) {
            // 0xAAAAAAAB times the global counter, taking the high word shifted right by 1, gives
            // counter/3. For example, 7 gives 2, and 2*3 = 6 does not equal 7, so the offset is
            // skipped. The offset is applied only on frames where the counter is a multiple of 3.
            c.V0 = 2863267840;
            goto block_27;
        }
        c.V0 = 2863267840;
        c.A0 = 2147745792;
        c.A0 = mem.ReadU32(c.A0 - 13928);
        c.V0 = c.V0 | 43691;
        ulong product = (ulong)c.A0 * (ulong)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = c.HI;
        c.V1 = c.V1 >> 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        if (c.A0 != c.V0) {
            goto block_27;
        }
        // Adds the table entry indexed by +126 to +6, then advances +126. After 24 entries
        // (indices 0 to 23), both +126 and byte +128 are cleared, which ends the wobble.
        c.V0 = mem.ReadU16(c.S1 + 126);
        c.V1 = mem.ReadU16(c.S1 + 126);
        c.V0 = c.V0 << 1;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.A0 = mem.ReadU16(c.At + 8124);
        c.V0 = mem.ReadU16(c.S1 + 6);
        c.V1 = c.V1 + 1;
        mem.WriteU16(c.S1 + 126, (ushort)(c.V1));
        c.V1 = mem.ReadU16(c.S1 + 126);
        c.V0 = c.V0 + c.A0;
        c.V1 = (c.V1 < 24) ? 1u : 0u;
        if (c.V1 != 0) {
            mem.WriteU16(c.S1 + 6, (ushort)(c.V0));
        } else {
            mem.WriteU16(c.S1 + 6, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 126, (ushort)0);
            mem.WriteU8(c.S1 + 128, (byte)0);
        }
        block_27:
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }
}
