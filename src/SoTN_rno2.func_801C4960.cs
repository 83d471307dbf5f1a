/*
 * Three per-frame entity update routines each take an entity address in A0 and branch on the step
 * halfword at +44, using RNO2_InitializeEntity for one-time setup and then moving, animating,
 * spawning or destroying entities. func_801C4960 copies fields from the entity 188 bytes before
 * it, and on step 2 runs a timed sub-sequence in +46 that plays a sound, spawns entity 45 and
 * decays the signed speed at +8. func_801C4C0C decelerates and then switches to a slower constant
 * speed, spawning entity 46 near itself each frame until it passes horizontal bounds.
 * func_801C4EA8 turns the angle at +30 into a speed pair and destroys itself when its animation
 * ends. Each saves callee-saved registers in a stack frame and restores them through one exit
 * label that every path reaches.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_rno2 {
        /// <summary>
        /// Dispatches on +44: step 0 runs setup and falls into the step 1 copying code, step 1 only
        /// copies, step 2 runs the sub-steps in +46, and any other value returns at once. Nothing
        /// here writes +44, so reaching step 2 depends on another writer of that field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C4960(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            // S0 is saved before it is reused as the entity pointer; the epilogue reads it back
            // from SP+16.
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            c.A0 = a.ReadU16(c.S0 + 44);
            c.A1 = 1;
            // A step of 1 skips setup and goes straight to the copying code; the else block sends
            // 0 to setup, 2 to the sub-step code and any other value to the exit.
            if (c.A0 == c.A1) {
                c.V0 = (int)c.A0 < 2 ? 1u : 0u;
            }
            else {
                c.V0 = (int)c.A0 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.A0 != 0) {
                        goto not_taken__L5;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.A0 != c.V0) {
                        goto not_taken__L5;
                    }
                    goto after_0;
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2308;
                c.RA = 2149337536;
                RNO2_InitializeEntity(c, m);
                c.V0 = 25;
                a.WriteU8(c.S0 + 70, (byte)(c.V0));
                c.V0 = 14;
                a.WriteU8(c.S0 + 71, (byte)(c.V0));
                // 4294967253 is -43 as a 32-bit value; the ushort cast stores 0xFFD5, which reads
                // back as -43 when treated as signed.
                c.V0 = 4294967253;
                a.WriteU16(c.S0 + 16, (ushort)(c.V0));
                c.V0 = 27;
                a.WriteU16(c.S0 + 18, (ushort)(c.V0));
            }
            // S0-186, S0-182 and S0-168 are fields +2, +6 and +20 of the entity 188 bytes earlier
            // (the base later kept in S1), so every frame of steps 0 and 1 copies those three
            // halfwords into this entity.
            c.V1 = a.ReadU16(c.S0 - 186);
            c.V0 = a.ReadU16(c.S0 - 168);
            c.A0 = a.ReadU16(c.S0 - 182);
            a.WriteU16(c.S0 + 2, (ushort)(c.V1));
            // That entity's +86 is sign-extended and compared with 15: +60 becomes 1 on a match
            // and 0 otherwise, while this entity's own +86 is zeroed either way.
            c.V1 = (uint)(short)a.ReadU16(c.S0 - 102);
            a.WriteU16(c.S0 + 86, (ushort)(0));
            a.WriteU16(c.S0 + 20, (ushort)(c.V0));
            c.V0 = 15;
            if (c.V1 != c.V0) {
                a.WriteU16(c.S0 + 6, (ushort)(c.A0));
            }
            else {
                a.WriteU16(c.S0 + 6, (ushort)(c.A0));
                c.V0 = 1;
                a.WriteU16(c.S0 + 60, (ushort)(c.V0));
                goto not_taken__L5;
            }
            a.WriteU16(c.S0 + 60, (ushort)(0));
            goto not_taken__L5;
            after_0:
            c.V1 = a.ReadU16(c.S0 + 46);
            if (c.V1 == c.A1) {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            }
            else {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        // S1 is set to the neighbouring entity's base before the jump, because
                        // after_4 reads its +36.
                        c.S1 = c.S0 - 188;
                        goto after_4;
                    }
                    c.S1 = c.S0 - 188;
                    goto not_taken__L5;
                }
                if (c.V1 != c.A0) {
                    goto not_taken__L5;
                }
                goto after_6;
                after_4:
                c.V0 = a.ReadU16(c.S0 - 168);
                c.V1 = a.ReadU16(c.S0 - 182);
                a.WriteU16(c.S0 + 20, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.S0 - 186);
                c.A0 = a.ReadU16(c.S0 + 20);
                a.WriteU16(c.S0 + 6, (ushort)(c.V1));
                // +2 is pushed 32 away from the copied value: +32 when +20 is nonzero, -32 when it
                // is zero.
                if (c.A0 == 0) {
                    a.WriteU16(c.S0 + 2, (ushort)(c.V0));
                }
                else {
                    a.WriteU16(c.S0 + 2, (ushort)(c.V0));
                    c.V0 = a.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 + 32;
                    goto after_5;
                }
                c.V0 = a.ReadU16(c.S0 + 2);
                c.V0 = c.V0 - 32;
                after_5:
                a.WriteU16(c.S0 + 2, (ushort)(c.V0));
                c.A0 = 2149056512;
                c.A0 = c.A0 + 7236;
                c.A1 = c.S0;
                // This entity's +36 becomes one more than the neighbour's, and byte +24 is set to
                // 48 before animating.
                c.V0 = a.ReadU16(c.S1 + 36);
                c.V1 = 48;
                a.WriteU8(c.S0 + 24, (byte)(c.V1));
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 36, (ushort)(c.V0));
                c.RA = 2149337780;
                RNO2_AnimateEntity(c, m);
                // While RNO2_AnimateEntity returns nonzero this sub-step repeats; on a zero return
                // the countdown at +128 is set to 64 and func_801BAD68 is called with 1.
                if (c.V0 != 0) {
                    c.V0 = 64;
                    goto not_taken__L5;
                }
                c.V0 = 64;
                a.WriteU16(c.S0 + 128, (ushort)(c.V0));
                c.A0 = 1;
                c.RA = 2149337800;
                func_801BAD68(c, m);
                goto not_taken__L5;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7280;
            c.A1 = c.S0;
            c.RA = 2149337824;
            RNO2_AnimateEntity(c, m);
            // The 16-bit countdown is decremented and tested after shifting out the upper bits, so
            // a start of 64 fires on the 64th frame of this sub-step; a start of 0 would wrap to
            // 0xFFFF and wait 65536 frames.
            c.V0 = a.ReadU16(c.S0 + 128);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S0 + 128, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto not_taken__L5;
            }
            // Plays sound 1620, then asks RNO2_AllocEntity for a slot in the range A0 to A0+6016;
            // a zero result skips creating entity 45, but the rest of the firing code still runs.
            c.A0 = 1620;
            c.RA = 2149337860;
            RNO2_PlaySfxPositional(c, m);
            c.A0 = 2148007936;
            c.A0 = c.A0 - 22184;
            c.A1 = c.A0 + 6016;
            c.RA = 2149337876;
            RNO2_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0) {
                c.A0 = 45;
            }
            else {
                c.A0 = 45;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149337900;
                RNO2_CreateEntityFromEntity(c, m);
                // The new entity takes this entity's +20, and its +2 is moved 8 in the same
                // direction as the earlier 32 offset.
                c.V0 = a.ReadU16(c.S0 + 20);
                a.WriteU16(c.S1 + 20, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.S0 + 20);
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16(c.S1 + 2);
                    c.V0 = c.V0 + 8;
                }
                else {
                    c.V0 = a.ReadU16(c.S1 + 2);
                    c.V0 = c.V0 - 8;
                }
                a.WriteU16(c.S1 + 2, (ushort)(c.V0));
            }
            // +8 gets 0xFFF80000 (-0x80000) when +20 is nonzero and 0x80000 when it is zero,
            // opposite to the +2 offset; byte +108 starts at 128 as the counter for sub-step 2.
            c.V1 = a.ReadU16(c.S0 + 20);
            c.V0 = 8;
            a.WriteU8(c.S0 + 25, (byte)(c.V0));
            c.V0 = 128;
            if (c.V1 == 0) {
                a.WriteU8(c.S0 + 108, (byte)(c.V0));
            }
            else {
                a.WriteU8(c.S0 + 108, (byte)(c.V0));
                c.V0 = 4294443008;
                goto after_9;
            }
            c.V0 = 524288;
            after_9:
            a.WriteU32(c.S0 + 8, c.V0);
            c.V0 = a.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 46, (ushort)(c.V0));
            goto not_taken__L5;
            after_6:
            c.RA = 2149338024;
            func_801BA4BC(c, m);
            c.A0 = a.ReadU32(c.S0 + 8);
            // Adding 3 to a negative value before the arithmetic shift makes the divide by 4 round
            // toward zero, so +8 loses a quarter each frame: 0x80000 becomes 0x60000, and -5 loses
            // -1 to become -4 rather than losing -2.
            if ((int)c.A0 >= 0) {
                c.V1 = c.A0;
            }
            else {
                c.V1 = c.A0;
                c.V1 = c.A0 + 3;
            }
            // Byte +108 drops by 4 each frame (adding 252 wraps in 8 bits), so from 128 the decay
            // lasts 32 frames; when it reaches 0, bytes +24 and +25 and halfword +86 are cleared
            // and func_801BAD48 is called with 1.
            c.V0 = a.ReadU8(c.S0 + 108);
            c.V0 = c.V0 + 252;
            a.WriteU8(c.S0 + 108, (byte)(c.V0));
            c.V0 = (uint)((int)c.V1 >> 2);
            c.V1 = a.ReadU8(c.S0 + 108);
            c.V0 = c.A0 - c.V0;
            if (c.V1 != 0) {
                a.WriteU32(c.S0 + 8, c.V0);
            }
            else {
                a.WriteU32(c.S0 + 8, c.V0);
                c.A0 = 1;
                a.WriteU8(c.S0 + 25, (byte)(0));
                a.WriteU8(c.S0 + 24, (byte)(0));
                a.WriteU16(c.S0 + 86, (ushort)(0));
                c.RA = 2149338100;
                func_801BAD48(c, m);
            }
            // Every path joins here to restore RA, S1 and S0 and release the 32-byte frame.
            not_taken__L5:
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        
        /// <summary>
        /// Dispatches on +44: step 0 runs setup and falls into step 1, step 1 decelerates until the
        /// counter at +26 passes 256, step 2 drifts at constant speed while spawning entity 46 near
        /// itself, and other values return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C4C0C(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 40;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 32, c.RA);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 16, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            }
            else {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto not_taken__L4;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto not_taken__L4;
                    }
                    goto after_0;
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2320;
                c.RA = 2149338228;
                RNO2_InitializeEntity(c, m);
                // +8 starts at 0x80000 when +20 is nonzero and at 0xFFF80000 (-0x80000) when it is
                // zero; +26 is cleared as the step-1 counter and +86 is set to 45.
                c.V1 = a.ReadU16(c.S1 + 20);
                c.V0 = 45;
                a.WriteU16(c.S1 + 86, (ushort)(c.V0));
                c.V0 = 1;
                a.WriteU8(c.S1 + 25, (byte)(c.V0));
                if (c.V1 == 0) {
                    a.WriteU16(c.S1 + 26, (ushort)(0));
                }
                else {
                    a.WriteU16(c.S1 + 26, (ushort)(0));
                    c.V0 = 524288;
                    goto after_3;
                }
                c.V0 = 4294443008;
                after_3:
                a.WriteU32(c.S1 + 8, c.V0);
            }
            c.RA = 2149338280;
            func_801BA4BC(c, m);
            // Same quarter-per-frame decay toward zero as sub-step 2 of func_801C4960, with the +3
            // bias for negatives.
            c.A0 = a.ReadU32(c.S1 + 8);
            if ((int)c.A0 >= 0) {
                c.V1 = c.A0;
            }
            else {
                c.V1 = c.A0;
                c.V1 = c.A0 + 3;
            }
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = a.ReadU16(c.S1 + 26);
            c.V1 = c.A0 - c.V1;
            a.WriteU32(c.S1 + 8, c.V1);
            // +26 grows by 16 per frame and is compared as signed 16-bit against 257; counting the
            // setup frame, 16 times 17 = 272 is the first value past 256, so step 1 ends on the
            // 17th frame.
            c.V0 = c.V0 + 16;
            a.WriteU16(c.S1 + 26, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 257 ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 4;
                goto not_taken__L4;
            }
            c.V0 = 4;
            // The decayed speed is then replaced with 0xA000 for nonzero +20, or with 0xFFFF6000
            // (-0xA000, the upper mask ORed with 24576) otherwise; byte +25 becomes 4, sound 1936
            // plays, +128 is zeroed and +44 advances to 2.
            c.V1 = a.ReadU16(c.S1 + 20);
            if (c.V1 == 0) {
                a.WriteU8(c.S1 + 25, (byte)(c.V0));
            }
            else {
                a.WriteU8(c.S1 + 25, (byte)(c.V0));
                c.V0 = 40960;
                goto after_5;
            }
            c.V0 = 4294901760;
            c.V0 = c.V0 | 24576;
            after_5:
            a.WriteU32(c.S1 + 8, c.V0);
            c.A0 = 1936;
            c.RA = 2149338388;
            RNO2_PlaySfxPositional(c, m);
            c.V0 = a.ReadU16(c.S1 + 44);
            a.WriteU16(c.S1 + 128, (ushort)(0));
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 44, (ushort)(c.V0));
            goto not_taken__L4;
            after_0:
            c.RA = 2149338416;
            func_801BA4BC(c, m);
            // +30 decreases by 24 per frame; +22 gets the halfword at the fixed address plus 2326,
            // plus 1 when bit 1 of the global word at 2147745792-13928 is clear, so it alternates
            // between two values as that bit changes.
            c.V0 = a.ReadU16(c.S1 + 30);
            c.V1 = 2147745792;
            c.V1 = a.ReadU32(c.V1 - 13928);
            c.V0 = c.V0 - 24;
            c.V1 = c.V1 & 2;
            if (c.V1 == 0) {
                a.WriteU16(c.S1 + 30, (ushort)(c.V0));
            }
            else {
                a.WriteU16(c.S1 + 30, (ushort)(c.V0));
                c.V0 = 2149056512;
                c.V0 = a.ReadU16(c.V0 + 2326);
                a.WriteU16(c.S1 + 22, (ushort)(c.V0));
                goto after_6;
            }
            c.V0 = 2149056512;
            c.V0 = a.ReadU16(c.V0 + 2326);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 22, (ushort)(c.V0));
            after_6:
            c.V0 = a.ReadU16(c.S1 + 128);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 128, (ushort)(c.V0));
            c.V0 = c.V0 & 63;
            if (c.V0 == 0) {
                c.A0 = 1936;
                c.RA = 2149338516;
                RNO2_PlaySfxPositional(c, m);
            }
            // A slot is requested every frame from a different range than in func_801C4960; a
            // failed allocation only skips the spawn.
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149338532;
            RNO2_AllocEntity(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0) {
                c.A0 = 46;
            }
            else {
                c.A0 = 46;
                c.A1 = c.S1;
                c.A2 = c.S2;
                c.RA = 2149338556;
                RNO2_CreateEntityFromEntity(c, m);
                c.RA = 2149338564;
                Random_rno2(c, m);
                // S0 is the random value's low 12 bits moved up 4 and sign-extended to 16 bits,
                // used as the angle for both rcos and rsin; S3 keeps the whole value shifted by 4
                // for the child's +30.
                c.S0 = c.V0 << 20;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.S3 = c.V0 << 4;
                c.RA = 2149338584;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // The trig result is multiplied by 28 (shift by 3, subtract itself, shift by 2)
                // and shifted right by 12, so with the 4096-scaled rcos and rsin the child lands
                // up to 28 units away: a cosine of 4096 adds 28 to +2, one of 2048 adds 14.
                c.V1 = c.V0 << 3;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = a.ReadU16(c.S2 + 2);
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S2 + 2, (ushort)(c.V0));
                c.RA = 2149338620;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 3;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = a.ReadU16(c.S2 + 6);
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S2 + 6, (ushort)(c.V0));
                // The child's +36 is one above this entity's, and its +30 is S3, plus 2048 when
                // +20 is nonzero; only the low 16 bits are stored.
                c.V0 = a.ReadU16(c.S1 + 36);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 36, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.S1 + 20);
                if (c.V0 == 0) {
                    c.S0 = c.S3;
                }
                else {
                    c.S0 = c.S3;
                    c.S0 = c.S3 + 2048;
                }
                a.WriteU16(c.S2 + 30, (ushort)(c.S0));
            }
            // The entity is destroyed once it passes the horizontal bound for its direction: with
            // positive +8 when signed +2 exceeds 320, otherwise (zero included) when it falls
            // below -64.
            c.V0 = a.ReadU32(c.S1 + 8);
            if ((int)c.V0 > 0) {
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 2);
                c.V0 = (int)c.V0 < 321 ? 1u : 0u;
                if (c.V0 != 0) {
                    goto not_taken__L4;
                }
            }
            else {
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 2);
                c.V0 = (int)c.V0 < -64 ? 1u : 0u;
                if (c.V0 == 0) {
                    goto not_taken__L4;
                }
            }
            c.A0 = c.S1;
            c.RA = 2149338760;
            DestroyEntity_rno2(c, m);
            not_taken__L4:
            c.RA = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }
        
        /// <summary>
        /// Step 0 runs setup and falls into step 1; step 1 calls func_801BA4BC and animates each
        /// frame, destroying the entity when RNO2_AnimateEntity returns 0; other steps return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C4EA8(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 16, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto not_taken__L1;
                }
                goto after_0;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2152;
            c.RA = 2149338860;
            RNO2_InitializeEntity(c, m);
            // The signed angle at +30 is read before the setup fields are written and kept in S0
            // across both trig calls.
            c.S0 = (uint)(short)a.ReadU16(c.S1 + 30);
            c.V0 = 14;
            a.WriteU16(c.S1 + 84, (ushort)(c.V0));
            c.V0 = 92;
            a.WriteU16(c.S1 + 90, (ushort)(c.V0));
            c.V0 = 750;
            a.WriteU16(c.S1 + 22, (ushort)(c.V0));
            c.V0 = 5;
            a.WriteU8(c.S1 + 25, (byte)(c.V0));
            c.V0 = 96;
            a.WriteU16(c.S1 + 26, (ushort)(c.V0));
            c.V0 = 192;
            a.WriteU16(c.S1 + 28, (ushort)(c.V0));
            c.V0 = 112;
            a.WriteU8(c.S1 + 24, (byte)(c.V0));
            // +8 becomes rsin(angle)*16 and +12 becomes -rcos(angle)*16; with the 4096 scale an
            // angle of 0 gives +8 = 0 and +12 = -65536.
            c.A0 = c.S0;
            c.RA = 2149338928;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 4;
            a.WriteU32(c.S1 + 8, c.V0);
            c.RA = 2149338944;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 4;
            c.V0 = 0 - c.V0;
            a.WriteU32(c.S1 + 12, c.V0);
            after_0:
            c.RA = 2149338964;
            func_801BA4BC(c, m);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7288;
            c.A1 = c.S1;
            c.RA = 2149338980;
            RNO2_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.A0 = c.S1;
                c.RA = 2149338996;
                DestroyEntity_rno2(c, m);
            }
            not_taken__L1:
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        
    }
}
