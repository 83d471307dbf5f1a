/*
 * Runs one frame of a stepped animation for the entity whose address arrives in A0, using the
 * halfword at +0x2C as the step. Step 0 allocates 14 chained 52-byte primitives, lays out their
 * bytes and seeds the scales at +0x80 and +0x82 and the angle speed at +0x84. Step 1 shrinks the
 * scales while raising +0x7E. Step 2 waits out the countdown at +0x7C. Step 3 grows the scales,
 * lowers +0x7E and destroys the entity once +0x80 passes 512. Unless the frame ended in
 * destruction or a failed allocation, the primitives are then repositioned from a halfword angle
 * table through rsin and rcos.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_dra {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityLevelUpAnimation(CpuContext c, IMemory m) {
            EntityLevelUpAnimation_Impl(c, m);
            RandoPatch.AntiFreeze(c, m);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityLevelUpAnimation_Impl(CpuContext c, IMemory m) {
            // The cast requires the caller to pass a PSMemory; any other IMemory makes it throw.
            PSMemory a = (PSMemory)m;
            // This flag is cleared only when allocation fails or the entity is destroyed. Both
            // cases must skip the final loop, because no primitive chain was set up or the entity
            // has just been destroyed.
            bool updatePrimitives = true;
            // Opens a 64-byte frame and saves S0–S7, FP and RA, since the body uses them as locals
            // across calls. SP+16 is left free as a spill slot for the look-ahead angle pointer.
            // S2 keeps the entity address for the whole call.
            c.SP -= 64;
            a.WriteU32(c.SP + 32U, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 60U, c.RA);
            a.WriteU32(c.SP + 56U, c.FP);
            a.WriteU32(c.SP + 52U, c.S7);
            a.WriteU32(c.SP + 48U, c.S6);
            a.WriteU32(c.SP + 44U, c.S5);
            a.WriteU32(c.SP + 40U, c.S4);
            a.WriteU32(c.SP + 36U, c.S3);
            a.WriteU32(c.SP + 28U, c.S1);
            a.WriteU32(c.SP + 24U, c.S0);
            // S1 = 0x800AE180 + 4 * (high byte of the halfword at +0x30). For example, 0x0305
            // gives 0x800AE18C. Step 0 later reads the halfword at S1 and the byte at S1+2.
            c.V0 = a.ReadU16(c.S2 + 48U);
            c.V1 = 0x800B0000U;
            c.V1 -= 7808;
            c.V0 = c.V0 >> 8;
            c.V0 <<= 2;
            c.S1 = c.V0 + c.V1;
            // Dispatch on the step at +0x2C. Because it is read as an unsigned halfword, the
            // "below 2" branch only ever sees 0. Steps above 3 only do the final repositioning.
            c.V1 = a.ReadU16(c.S2 + 44U);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                c.V0 = 0x80140000U;
                // Step 1 bumps the global word at 0x80138090, which step 0 zeroes. On the frame it
                // reaches exactly 2, the value 3 is stored to 0x80097420, and step 3 clears that
                // word again.
                c.V0 = a.ReadU32(c.V0 - 0x7F70U);
                c.V1 = 2;
                c.V0 = c.V0 + 1;
                c.At = 0x80140000U;
                a.WriteU32(c.At - 0x7F70U, c.V0);
                if (c.V0 != c.V1) {
                    c.V0 = 3;
                } else {
                    c.V0 = 3;
                    c.At = 0x80090000U;
                    a.WriteU32(c.At + 0x7420U, c.V0);
                }
                // Each frame both scales drop by 8 and +0x7E rises by 6. Starting from the 0x100
                // set in step 0, the scales reach 0 after 32 frames and go negative on the 33rd.
                c.V0 = a.ReadU16(c.S2 + 0x80U);
                c.V1 = a.ReadU16(c.S2 + 0x82U);
                c.V0 -= 8;
                a.WriteU16(c.S2 + 0x80U, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 0x7EU);
                c.V1 -= 8;
                a.WriteU16(c.S2 + 0x82U, (ushort)c.V1);
                c.V0 += 6;
                a.WriteU16(c.S2 + 0x7EU, (ushort)c.V0);
                // Sign-extends the new +0x7E and caps it at 0xFF once it reaches 256, so it still
                // fits the byte later copied into the primitives.
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 256 ? 1U : 0U;
                if (c.V0 != 0U) {
                    c.V0 = 0xFF;
                } else {
                    c.V0 = 0xFF;
                    a.WriteU16(c.S2 + 0x7EU, (ushort)c.V0);
                }
                // Negative scales are clamped to 0. +0x82 is just clamped, while +0x80 going
                // negative also ends step 1.
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 0x82U);
                if ((int)c.V0 < 0) {
                    a.WriteU16(c.S2 + 0x82U, (ushort)0);
                }
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 0x80U);
                c.S3 = 0U;
                // Leaving step 1: +0x80 is clamped, the countdown +0x7C is set to 0x20, +0x32 of
                // every primitive is zeroed and the step advances to 2.
                if ((int)c.V0 < 0) {
                    c.V1 = a.ReadU32(c.S2 + 0x64U);
                    c.V0 = 0x20;
                    a.WriteU16(c.S2 + 0x80U, (ushort)0);
                    a.WriteU16(c.S2 + 0x7CU, (ushort)c.V0);
                    // The primitive address is 0x80086FEC + 52 * (index at +0x64), built as
                    // ((3i)*4 + i)*4. For example, index 2 gives 0x80087054. The same formula
                    // recurs in step 2 and in the final loop.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 <<= 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 <<= 2;
                    c.V1 = 0x80080000U;
                    c.V1 += 0x6FEC;
                    c.S0 = c.V0 + c.V1;
                    // S3 starts at 1 and the test uses its value before the increment, so the body
                    // runs 14 times. Each pass follows the next pointer held in the primitive's
                    // first word.
                    c.S3 = c.S3 + 1U;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.S3 < 14 ? 1 : 0);
                        a.WriteU16(c.S0 + 0x32U, (ushort)0);
                        c.S0 = a.ReadU32(c.S0);
                        c.S3 = c.S3 + 1U;
                    } while (c.V0 != 0U);
                    c.V0 = a.ReadU16(c.S2 + 0x2CU);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S2 + 0x2CU, (ushort)c.V0);
                    c.S3 = 0U;
                }
            } else {
                // Step 0 requests 14 primitives of kind 4 and stores the returned index at +0x64.
                c.V0 = (int)c.V1 < 2 ? 1U : 0U;
                if (c.V0 != 0U) {
                    c.A0 = 4;
                    if (c.V1 != 0U) {
                        c.S3 = 0;
                    } else {
                        c.A1 = 0xE;
                        c.RA = 0x80121A14U;
                        AllocPrimitives(c, m);
                        c.V1 = 0xFFFFFFFFU;
                        a.WriteU32(c.S2 + 100U, c.V0);
                        // A return of -1 leaves the step at 0, so allocation is retried on the
                        // next call. The repositioning loop is skipped because +0x64 holds no
                        // usable index.
                        if (c.V0 == c.V1) {
                            updatePrimitives = false;
                        } else {
                            // On success: plays sound 0x687, writes 0x04830000 to +0x34 and spawns
                            // a factory with argument 0x4A002C. It then copies the halfwords at
                            // 0x800733DA and 0x800733DE (minus 0x30) to +2 and +6, the bases used
                            // by the final loop.
                            c.A0 = 0x687;
                            c.RA = 0x80121A28U;
                            PlaySfx(c, m);
                            c.A0 = c.S2;
                            c.A1 = 0x4A002C;
                            c.A2 = 0U;
                            c.V0 = 0x04830000U;
                            a.WriteU32(c.S2 + 52U, c.V0);
                            c.RA = 0x80121A44U;
                            CreateEntFactoryFromEntity_dra(c, m);
                            c.S3 = 0U;
                            // T1 is the last primitive index (13), and T2 is the byte forced into
                            // +0x24 of primitive 0. T0, A3 and A2 go to +0x1A, +0x26 and +0x32 of
                            // every primitive.
                            c.T2 = 0x80;
                            c.T1 = 0x0D;
                            c.T0 = 0x1C;
                            c.A3 = 0x1FE;
                            c.A2 = 0x35;
                            c.V0 = 0x80070000U;
                            c.V0 = a.ReadU16(c.V0 + 0x33DAU);
                            c.V1 = a.ReadU32(c.S2 + 100U);
                            c.A0 = 0x80080000U;
                            c.A0 += 0x6FEC;
                            a.WriteU16(c.S2 + 2U, (ushort)c.V0);
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 <<= 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 <<= 2;
                            c.V1 = 0x80070000U;
                            c.V1 = a.ReadU16(c.V1 + 0x33DEU);
                            c.S0 = c.V0 + c.A0;
                            c.V1 = c.V1 - 0x30;
                            a.WriteU16(c.S2 + 6U, (ushort)c.V1);
                            c.V1 = c.S3 << 3;
                            // Lays out primitive i (0..13), with every value truncated to a byte.
                            // +0x0C and +0x30 get 8i-0x80, +0x18 gets 8(i+1)-0x80 and +0x24 gets
                            // 8i-0x88. +0x0D and +0x19 get the table byte, and +0x25 and +0x31 get
                            // that byte plus 0x18. For example, i=1 gives 0x88, 0x90 and 0x80.
                            do {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V1 -= 0x80;
                                c.A1 = c.S3 + 1U;
                                c.V0 = c.A1 << 3;
                                c.A0 = a.ReadU8(c.S1 + 2U);
                                c.V0 -= 0x80;
                                a.WriteU8(c.S0 + 0x18U, (byte)c.V0);
                                c.V0 = c.S3 << 3;
                                c.V0 -= 0x88;
                                a.WriteU8(c.S0 + 0xCU, (byte)c.V1);
                                a.WriteU8(c.S0 + 0x24U, (byte)c.V0);
                                a.WriteU8(c.S0 + 0x30U, (byte)c.V1);
                                c.V0 = c.A0 + 0x18;
                                a.WriteU8(c.S0 + 0x19U, (byte)c.A0);
                                a.WriteU8(c.S0 + 0xDU, (byte)c.A0);
                                a.WriteU8(c.S0 + 0x31U, (byte)c.V0);
                                a.WriteU8(c.S0 + 0x25U, (byte)c.V0);
                                // Primitive 0 would get 0x78 at +0x24 because -0x88 wraps, so it
                                // is forced to 0x80. Primitive 13 would get 0xF0 at +0x18, so it
                                // copies its own +0x0C value, 0xE8, instead.
                                if (c.S3 == 0U) {
                                    a.WriteU8(c.S0 + 0x24U, (byte)c.T2);
                                }
                                if (c.S3 == c.T1) {
                                    c.V0 = a.ReadU8(c.S0 + 0xCU);
                                    a.WriteU8(c.S0 + 0x18U, (byte)c.V0);
                                }
                                a.WriteU16(c.S0 + 0x1AU, (ushort)c.T0);
                                c.V0 = a.ReadU16(c.S1);
                                c.S3 = c.A1;
                                a.WriteU16(c.S0 + 0x26U, (ushort)c.A3);
                                a.WriteU16(c.S0 + 0x32U, (ushort)c.A2);
                                a.WriteU16(c.S0 + 0xEU, (ushort)c.V0);
                                // S3 already holds i+1 here, so the loop stops after i = 13.
                                c.V0 = (uint)((int)c.S3 < 14 ? 1 : 0);
                                c.S0 = a.ReadU32(c.S0);
                                c.V1 = c.S3 << 3;
                            } while (c.V0 != 0U);
                            // Seeds the animation: both scales become 0x100, +0x7C and +0x7E are
                            // cleared, the speed at +0x84 becomes 0x40, the global counter is
                            // reset and the step advances to 1.
                            c.V1 = a.ReadU16(c.S2 + 0x2CU);
                            c.V0 = 0x100;
                            a.WriteU16(c.S2 + 0x80U, (ushort)c.V0);
                            a.WriteU16(c.S2 + 0x82U, (ushort)c.V0);
                            c.V0 = 0x40;
                            a.WriteU16(c.S2 + 0x7CU, (ushort)0);
                            a.WriteU16(c.S2 + 0x7EU, (ushort)0);
                            a.WriteU16(c.S2 + 0x84U, (ushort)c.V0);
                            c.At = 0x80140000U;
                            a.WriteU32(c.At - 0x7F70U, 0U);
                            c.V1 = c.V1 + 1;
                            a.WriteU16(c.S2 + 0x2CU, (ushort)c.V1);
                            c.S3 = 0U;
                        }
                    }
                } else {
                    // Step 2 pins the scales at 8 and 4 and counts +0x7C down. The 0x20 set in
                    // step 1 gives 32 frames before its low 16 bits reach 0.
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        c.V0 = 8;
                        a.WriteU16(c.S2 + 0x80U, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S2 + 0x7CU);
                        c.V1 = 4;
                        a.WriteU16(c.S2 + 0x82U, (ushort)c.V1);
                        c.V0 = c.V0 - 1;
                        a.WriteU16(c.S2 + 0x7CU, (ushort)c.V0);
                        c.V0 <<= 16;
                        c.S3 = 0U;
                        // When the countdown hits zero, this spawns a factory with argument
                        // 0xA0028. It restores 0x35 to +0x32 of all 14 primitives (step 1 zeroed
                        // it) and advances to step 3.
                        if (c.V0 == 0U) {
                            c.A0 = c.S2;
                            c.A1 = 0xA0028;
                            c.A2 = 0U;
                            c.RA = 0x80121C6CU;
                            CreateEntFactoryFromEntity_dra(c, m);
                            c.S3 = 0U;
                            c.V0 = a.ReadU32(c.S2 + 0x64U);
                            c.A0 = 0x35;
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V1 <<= 2;
                            c.V1 = c.V1 + c.V0;
                            c.V1 <<= 2;
                            c.V0 = 0x80080000U;
                            c.V0 += 0x6FEC;
                            c.S0 = c.V1 + c.V0;
                            c.S3 = c.S3 + 1U;
                            do {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = (uint)((int)c.S3 < 14 ? 1 : 0);
                                a.WriteU16(c.S0 + 0x32U, (ushort)c.A0);
                                c.S0 = a.ReadU32(c.S0);
                                c.S3 = c.S3 + 1U;
                            } while (c.V0 != 0U);
                            c.V0 = a.ReadU16(c.S2 + 0x2CU);
                            c.V0 = c.V0 + 1;
                            a.WriteU16(c.S2 + 0x2CU, (ushort)c.V0);
                            c.S3 = 0U;
                        }
                    } else {
                        // Step 3 grows +0x80 by 0x10 and +0x82 by 2 per frame while +0x7E drops by
                        // 6. +0x7E is clamped at 0 using the sign bit of its 16-bit result.
                        c.V0 = 3;
                        c.S3 = 0U;
                        if (c.V1 == c.V0) {
                            c.V0 = a.ReadU16(c.S2 + 0x80U);
                            c.V1 = a.ReadU16(c.S2 + 0x7EU);
                            c.V0 += 0x10;
                            a.WriteU16(c.S2 + 0x80U, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S2 + 0x82U);
                            c.V1 -= 6;
                            a.WriteU16(c.S2 + 0x7EU, (ushort)c.V1);
                            c.V1 <<= 16;
                            c.V0 += 2;
                            a.WriteU16(c.S2 + 0x82U, (ushort)c.V0);
                            if ((int)c.V1 < 0) {
                                a.WriteU16(c.S2 + 0x7EU, (ushort)0);
                            }
                            // Once +0x80 exceeds 512, the word at 0x80097420 is cleared, the
                            // entity is destroyed and repositioning is skipped. Starting from 8
                            // this takes 32 frames (8 + 32*16 = 520).
                            c.V0 = (uint)(short)a.ReadU16(c.S2 + 0x80U);
                            c.V0 = (uint)((int)c.V0 < 513 ? 1 : 0);
                            c.S3 = 0U;
                            if (c.V0 == 0U) {
                                c.At = 0x80090000U;
                                a.WriteU32(c.At + 0x7420U, 0U);
                                c.A0 = c.S2;
                                c.RA = 0x80121D18U;
                                DestroyEntity_dra(c, m);
                                updatePrimitives = false;
                            }
                        }
                    }
                }
            }
            if (updatePrimitives) {
                // S5 walks the halfword angle table at 0x800AE190, while SP+16 holds a pointer one
                // entry ahead. Primitive i therefore uses angles i and i+1: 15 entries are read
                // and 14 are advanced. FP holds +6, and S7 holds +2 minus 0xB0.
                c.V0 = 0x800B0000U;
                c.V0 -= 7792;
                c.S5 = c.V0;
                c.T3 = c.S5 + 2;
                a.WriteU32(c.SP + 16U, c.T3);
                c.FP = a.ReadU16(c.S2 + 6U);
                c.V0 = a.ReadU16(c.S2 + 2U);
                c.V1 = a.ReadU32(c.S2 + 0x64U);
                c.S7 = c.V0 - 0xB0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 <<= 2;
                c.V0 = c.V0 + c.V1;
                c.V0 <<= 2;
                c.V1 = 0x80080000U;
                c.V1 += 0x6FEC;
                c.S0 = c.V0 + c.V1;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // For angle a: S4 = -(rsin(a)>>5) * (+0x80) / 256 and S6 = (rcos(a)>>5) *
                    // (+0x82) / 256. Only LO of each 64-bit product is kept.
                    c.S1 = (uint)(short)a.ReadU16(c.S5);
                    c.A0 = c.S1;
                    c.RA = 0x80121D74U;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 5);
                    c.V1 = (uint)(short)a.ReadU16(c.S2 + 0x80U);
                    c.V0 = 0U - c.V0;
                    {
                        long temp = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)temp;
                        c.HI = (uint)(temp >> 32);
                    }
                    c.V0 = c.LO;
                    c.A0 = c.S1;
                    // Adding 0xFF to a negative product before the arithmetic shift makes >>8
                    // truncate toward zero like a division. For example, -300 gives -1, not the -2
                    // a plain shift would give.
                    if ((int)c.V0 < 0) {
                        c.V0 += 0xFF;
                    }
                    c.S4 = (uint)((int)c.V0 >> 8);
                    c.RA = 0x80121D9CU;
                    SoTN_main.rcos(c, m);
                    c.V1 = (uint)(short)a.ReadU16(c.S2 + 0x82U);
                    c.V0 = (uint)((int)c.V0 >> 5);
                    {
                        long temp = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)temp;
                        c.HI = (uint)(temp >> 32);
                    }
                    c.V1 = c.LO;
                    if ((int)c.V1 < 0) {
                        c.V1 += 0xFF;
                    }
                    // The same pair of offsets is computed for the next angle, read through the
                    // SP+16 pointer, and ends up in S1 and A0.
                    c.T3 = a.ReadU32(c.SP + 16U);
                    c.S1 = (uint)(short)a.ReadU16(c.T3);
                    c.S6 = (uint)((int)c.V1 >> 8);
                    c.A0 = c.S1;
                    c.RA = 0x80121DD0U;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 5);
                    c.V1 = (uint)(short)a.ReadU16(c.S2 + 0x80U);
                    c.V0 = 0U - c.V0;
                    {
                        long temp = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)temp;
                        c.HI = (uint)(temp >> 32);
                    }
                    c.V0 = c.LO;
                    c.A0 = c.S1;
                    if ((int)c.V0 < 0) {
                        c.V0 += 0xFF;
                    }
                    c.S1 = (uint)((int)c.V0 >> 8);
                    c.RA = 0x80121DF8U;
                    SoTN_main.rcos(c, m);
                    c.V1 = (uint)(short)a.ReadU16(c.S2 + 0x82U);
                    c.V0 = (uint)((int)c.V0 >> 5);
                    {
                        long temp = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)temp;
                        c.HI = (uint)(temp >> 32);
                    }
                    c.A0 = c.LO;
                    // +0x0A and +0x16 get FP plus the two sine offsets, and +0x22 and +0x2E get
                    // the same plus 0x18. +0x08 and +0x20 get S7 + their layout byte (+0x0C,
                    // +0x24) + S6. +0x14 and +0x2C get S7 + their layout byte (+0x18, +0x30) + the
                    // A0 offset.
                    c.V0 = c.FP + c.S4;
                    if ((int)c.A0 < 0) {
                        c.A0 += 0xFF;
                    }
                    a.WriteU16(c.S0 + 0xAU, (ushort)c.V0);
                    c.V0 = c.FP + c.S1;
                    a.WriteU16(c.S0 + 0x16U, (ushort)c.V0);
                    c.V0 = c.S4 + 0x18;
                    c.V0 = c.FP + c.V0;
                    a.WriteU16(c.S0 + 0x22U, (ushort)c.V0);
                    c.V0 = c.S1 + 0x18;
                    c.V0 = c.FP + c.V0;
                    c.V1 = a.ReadU8(c.S0 + 0xCU);
                    c.A0 = (uint)((int)c.A0 >> 8);
                    a.WriteU16(c.S0 + 0x2EU, (ushort)c.V0);
                    c.V0 = a.ReadU8(c.S0 + 0x18U);
                    c.V1 = c.S7 + c.V1;
                    c.V1 = c.S6 + c.V1;
                    c.V0 = c.S7 + c.V0;
                    a.WriteU16(c.S0 + 0x8U, (ushort)c.V1);
                    c.V1 = a.ReadU8(c.S0 + 0x24U);
                    c.V0 = c.A0 + c.V0;
                    a.WriteU16(c.S0 + 0x14U, (ushort)c.V0);
                    c.V0 = a.ReadU8(c.S0 + 0x30U);
                    c.V1 = c.S7 + c.V1;
                    c.V1 = c.S6 + c.V1;
                    c.V0 = c.S7 + c.V0;
                    c.A0 = c.A0 + c.V0;
                    a.WriteU16(c.S0 + 0x20U, (ushort)c.V1);
                    a.WriteU16(c.S0 + 0x2CU, (ushort)c.A0);
                    // Advances the look-ahead pointer, then copies the low byte of +0x7E into the
                    // byte triples at +0x04, +0x10, +0x1C and +0x28.
                    c.T3 = a.ReadU32(c.SP + 16U);
                    c.V0 = a.ReadU8(c.S2 + 0x7EU);
                    c.T3 = c.T3 + 2;
                    a.WriteU32(c.SP + 16U, c.T3);
                    a.WriteU8(c.S0 + 0x29U, (byte)c.V0);
                    a.WriteU8(c.S0 + 0x2AU, (byte)c.V0);
                    a.WriteU8(c.S0 + 0x28U, (byte)c.V0);
                    a.WriteU8(c.S0 + 0x1DU, (byte)c.V0);
                    a.WriteU8(c.S0 + 0x1EU, (byte)c.V0);
                    a.WriteU8(c.S0 + 0x1CU, (byte)c.V0);
                    a.WriteU8(c.S0 + 0x11U, (byte)c.V0);
                    a.WriteU8(c.S0 + 0x12U, (byte)c.V0);
                    a.WriteU8(c.S0 + 0x10U, (byte)c.V0);
                    a.WriteU8(c.S0 + 0x5U, (byte)c.V0);
                    a.WriteU8(c.S0 + 0x6U, (byte)c.V0);
                    a.WriteU8(c.S0 + 0x4U, (byte)c.V0);
                    // Angle i moves by the speed at +0x84 (0x40 from step 0), so the shape turns
                    // every frame. The 16-bit store lets the angle wrap.
                    c.V0 = a.ReadU16(c.S5);
                    c.V1 = a.ReadU16(c.S2 + 0x84U);
                    c.S3 = c.S3 + 1U;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.S5, (ushort)c.V0);
                    // S3 is 0 on every path into this loop, so the test after the increment stops
                    // it after 14 primitives.
                    c.V0 = (uint)((int)c.S3 < 14 ? 1 : 0);
                    c.S0 = a.ReadU32(c.S0);
                    c.S5 = c.S5 + 2;
                } while (c.V0 != 0U);
            }
            // Restores the saved registers and releases the 64-byte frame. Every path reaches this
            // point, including destruction and failed allocation.
            c.RA = a.ReadU32(c.SP + 60U);
            c.FP = a.ReadU32(c.SP + 56U);
            c.S7 = a.ReadU32(c.SP + 52U);
            c.S6 = a.ReadU32(c.SP + 48U);
            c.S5 = a.ReadU32(c.SP + 44U);
            c.S4 = a.ReadU32(c.SP + 40U);
            c.S3 = a.ReadU32(c.SP + 36U);
            c.S2 = a.ReadU32(c.SP + 32U);
            c.S1 = a.ReadU32(c.SP + 28U);
            c.S0 = a.ReadU32(c.SP + 24U);
            c.SP = c.SP + 64U;
        }
    }
}
