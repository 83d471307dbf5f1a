/*
 * Advances one entity per call through a small state machine kept in the entity's halfword at
 * +0x2C, building and then animating a chain of 52-byte records whose index is stored at +0x64.
 * Step 0 gets that index from an indirect call, seeds the angle fields at +0x7C, +0x80 and +0x82,
 * fills every record in the chain and moves to step 1. Step 1 sets the entity's words at +0x0/+0x4
 * from rsin/rcos offsets until an end flag is raised. Step 2 counts +0x90 down while jittering
 * those words, and destroys the entity at zero. Apart from the destroy path, every step ends in
 * the shared tail, which shifts the chain's contents down one record and computes fresh end values
 * for the last one. The end flag in S0 comes from the high byte of +0x30 with the counter at
 * +0x9C, or from a global halfword, and is only acted on in step 1.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_bo6 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO6_RicEntityHitByLightning(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            // The entity address arrives in A0 and is kept in S3 for the whole call, because S0–S6
            // survive the nested rand, rsin, rcos and indirect calls. Those registers and RA are
            // spilled into a 0x38-byte frame here and reloaded at L7, so every exit path must pass
            // through L7.
            c.SP -= 0x38;
            pm.WriteU32(c.SP + 0x24, c.S3);
            c.S3 = c.A0;
            pm.WriteU32(c.SP + 0x34, c.RA);
            pm.WriteU32(c.SP + 0x30, c.S6);
            pm.WriteU32(c.SP + 0x2C, c.S5);
            pm.WriteU32(c.SP + 0x28, c.S4);
            pm.WriteU32(c.SP + 0x20, c.S2);
            pm.WriteU32(c.SP + 0x1C, c.S1);
            pm.WriteU32(c.SP + 0x18, c.S0);

            // Chooses the end flag S0 by the high byte of the halfword at +0x30: 0x100 and 0x200
            // advance the counter at +0x9C on each call, and any other value defers to a global
            // halfword.
            c.V0 = (uint)pm.ReadU16(c.S3 + 0x30);
            c.V1 = c.V0 & 0xFF00;
            c.V0 = 0x100;
            if (c.V1 != c.V0) {
                c.S0 = 0;
            } else {
                c.S0 = 0;
                c.V0 = (uint)pm.ReadU16(c.S3 + 0x9C);
                c.V1 = 0xA80000;
                c.V0 = c.V0 + 1;
                c.A0 = c.V0 << 16;
                // The counter is compared in the upper half of a signed word. After incrementing
                // to 0xA9, 0xA90000 exceeds 0xA80000 and S0 becomes 1; at 0xA8 it stays 0. Any
                // count of 0x8000 or more makes the shifted value negative, so S0 is 0 again.
                c.S0 = (int)c.V1 < (int)c.A0 ? 1u : 0u;
                pm.WriteU16(c.S3 + 0x9C, (ushort)c.V0);
                goto L0;
            }
            c.V0 = 0x200;
            if (c.V1 != c.V0) {
                c.V0 = 0xB;
            } else {
                c.V0 = 0xB;
                c.V0 = (uint)pm.ReadU16(c.S3 + 0x9C);
                c.V0 = c.V0 + 1;
                pm.WriteU16(c.S3 + 0x9C, (ushort)c.V0);
                // Because the stored 16 bits are sign-extended, counts from 145 up to 0x7FFF set
                // S0, while a count that wraps past 0x7FFF reads as negative and leaves S0 at 0.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 145 ? 1u : 0u;
                if (c.V0 != 0) goto L0;

                c.S0 = 1;
                goto L0;
            }
            // Any other high byte sets S0 unless the global halfword at 0x80076304 equals 0xB. V0
            // still holds 0xB from the lines above for this comparison.
            c.V1 = 0x80070000;
            c.V1 = (uint)pm.ReadU16(c.V1 + 0x6304);
            if (c.V1 != c.V0) {
                c.S0 = 1;
            }
            L0:

            c.V1 = (uint)pm.ReadU16(c.S3 + 0x2C);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A0 = 4;
                        goto L1;
                    }
                    c.A0 = 4;
                    goto L5;
                }
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto L5;
                }
                goto L2;

                L1:
                c.V0 = 0x80040000;
                // Makes an indirect call through the word stored at 0x80040000 - 0x3848 with
                // arguments 4 and 6; RA is set first as the return address. The low 16 bits of the
                // result, sign-extended, become the chain index at +0x64. A result of -1 is stored
                // too, and then the entity is destroyed at L3.
                c.V0 = (uint)pm.ReadU32(c.V0 - 0x3848);
                c.A1 = 6;
                c.RA = 0x801BFDA4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 0xFFFFFFFF;
                if (c.V0 == c.V1) {
                    pm.WriteU32(c.S3 + 0x64, c.V0);
                    goto L3;
                }
                pm.WriteU32(c.S3 + 0x64, c.V0);
                c.V0 = 0x8800000;
                pm.WriteU32(c.S3 + 0x34, c.V0);
                c.RA = 0x801BFDC4;
                SoTN_main.rand(c, m);
                c.V1 = (uint)pm.ReadU16(c.S3 + 0x30);
                // +0x7C takes the low nibble of +0x30 shifted into bits 9–12 plus a random 0–63.
                // For nibble 3 and a random 10, that is 0x600 + 10 = 0x60A.
                c.V0 = c.V0 & 0x3F;
                c.V1 = c.V1 & 0xF;
                c.V1 = c.V1 << 9;
                c.V1 = c.V1 + c.V0;
                pm.WriteU16(c.S3 + 0x7C, (ushort)c.V1);
                c.RA = 0x801BFDE0;
                SoTN_main.rand(c, m);
                // +0x80 starts at a random value and +0x82 at a random 0x100–0x2FF. Steps 1 and 2
                // add +0x82 to +0x80 on every call.
                pm.WriteU16(c.S3 + 0x80, (ushort)c.V0);
                c.RA = 0x801BFDE8;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 0x1FF;
                c.V1 = (uint)pm.ReadU32(c.S3 + 0x64);
                c.V0 = c.V0 + 0x100;
                pm.WriteU16(c.S3 + 0x82, (ushort)c.V0);
                // Multiplies the index by 52 with shifts and adds: 3v, then 12v, 13v and 52v, so
                // index 2 lands 104 bytes past 0x80086FEC. Each record starts with the address of
                // the next, and the loop below stops on a zero link.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S2 = c.V0 + c.V1;
                if (c.S2 != 0) {
                    c.S1 = 0x80180000;
                    c.S1 = c.S1 + 0x1E74;
                    // S0 is reused here as the fill byte 0x80. The end flag it held is not needed
                    // on this path, which always ends at L5.
                    c.S0 = 0x80;
                    do {
                        Interrupts.Poll(c, m);
                        // Every record in the chain gets the entity's halfword at +0x2 in slots
                        // +0x8, +0x14, +0x20 and +0x2C, and the entity's +0x6 in the paired slots
                        // +0xA, +0x16, +0x22 and +0x2E, so each record starts with the same pair
                        // in all four places.
                        c.V0 = (uint)pm.ReadU16(c.S3 + 0x2);
                        pm.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                        pm.WriteU16(c.S2 + 0x20, (ushort)c.V0);
                        pm.WriteU16(c.S2 + 0x14, (ushort)c.V0);
                        pm.WriteU16(c.S2 + 0x8, (ushort)c.V0);
                        c.V1 = (uint)pm.ReadU16(c.S3 + 0x6);
                        c.V0 = 0x1A;
                        pm.WriteU16(c.S2 + 0x1A, (ushort)c.V0);
                        pm.WriteU16(c.S2 + 0x2E, (ushort)c.V1);
                        pm.WriteU16(c.S2 + 0x22, (ushort)c.V1);
                        pm.WriteU16(c.S2 + 0x16, (ushort)c.V1);
                        pm.WriteU16(c.S2 + 0xA, (ushort)c.V1);
                        c.RA = 0x801BFE64;
                        SoTN_main.rand(c, m);
                        // rand & 1 picks one of two consecutive halfwords in the table at
                        // 0x80181E74 for +0xE.
                        c.V0 = c.V0 & 1;
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.S1;
                        c.V0 = (uint)pm.ReadU16(c.V0);
                        pm.WriteU16(c.S2 + 0xE, (ushort)c.V0);
                        c.V1 = 0x80070000;
                        c.V1 = (uint)pm.ReadU16(c.V1 + 0x62FC);
                        c.V0 = 0x133;
                        pm.WriteU8(c.S2 + 0x2A, (byte)c.S0);
                        pm.WriteU8(c.S2 + 0x29, (byte)c.S0);
                        pm.WriteU8(c.S2 + 0x28, (byte)c.S0);
                        pm.WriteU8(c.S2 + 0x1E, (byte)c.S0);
                        pm.WriteU8(c.S2 + 0x1D, (byte)c.S0);
                        pm.WriteU8(c.S2 + 0x1C, (byte)c.S0);
                        pm.WriteU8(c.S2 + 0x12, (byte)c.S0);
                        pm.WriteU8(c.S2 + 0x11, (byte)c.S0);
                        pm.WriteU8(c.S2 + 0x10, (byte)c.S0);
                        pm.WriteU8(c.S2 + 0x6, (byte)c.S0);
                        pm.WriteU8(c.S2 + 0x5, (byte)c.S0);
                        pm.WriteU8(c.S2 + 0x4, (byte)c.S0);
                        pm.WriteU16(c.S2 + 0x32, (ushort)c.V0);
                        // +0x26 gets the global halfword at 0x800762FC minus 2. The tail later
                        // sets the last record's +0x26 to that global plus or minus 2, depending
                        // on +0x80.
                        c.V1 = c.V1 - 2;
                        pm.WriteU16(c.S2 + 0x26, (ushort)c.V1);
                        // Follows the link word at +0x0 to the next record.
                        c.S2 = (uint)pm.ReadU32(c.S2);
                    } while (c.S2 != 0);
                }

                // +0x92 is set to 1 only when the word at 0x800762E4 is nonzero and the halfword
                // at 0x80076304 is not 0x11; otherwise it keeps its value. Step 1 reads +0x92 to
                // decide whether the word at 0x801D1618 may end it.
                c.V0 = 0x80070000;
                c.V0 = (uint)pm.ReadU32(c.V0 + 0x62E4);
                if (c.V0 == 0) {
                    c.V0 = 0x11;
                } else {
                    c.V0 = 0x11;
                    c.V1 = 0x80070000;
                    c.V1 = (uint)pm.ReadU16(c.V1 + 0x6304);
                    if (c.V1 == c.V0) {
                        c.V0 = 1;
                    } else {
                        c.V0 = 1;
                        pm.WriteU16(c.S3 + 0x92, (ushort)c.V0);
                    }
                }
                // +0x94 starts at 16. Step 2 lowers it by one per call down to 0, and the tail
                // scales the spread of the end values by it.
                c.V0 = 16;
                pm.WriteU16(c.S3 + 0x94, (ushort)c.V0);
                c.V0 = 0x80040000;
                // Another indirect call, through the word at 0x80040000 - 0x3824 with argument
                // 0x6E4, made before the step advances to 1.
                c.V0 = (uint)pm.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x6E4;
                c.RA = 0x801BFF1C;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)pm.ReadU16(c.S3 + 0x2C);
                c.V0 = c.V0 + 1;
                pm.WriteU16(c.S3 + 0x2C, (ushort)c.V0);
                goto L5;
            }

            // Step 1 re-randomizes the low 9 bits of +0x7C, keeping the +0x30 nibble in bits 9–12.
            // rsin of +0x80 is taken before +0x80 is advanced by +0x82, so this call uses the
            // value left by the previous call.
            c.RA = 0x801BFF38;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 0x1FF;
            c.V1 = (uint)pm.ReadU16(c.S3 + 0x30);
            c.A0 = (uint)(short)pm.ReadU16(c.S3 + 0x80);
            c.V1 = c.V1 & 0xF;
            c.V1 = c.V1 << 9;
            c.V1 = c.V1 + c.V0;
            pm.WriteU16(c.S3 + 0x7C, (ushort)c.V1);
            c.RA = 0x801BFF58;
            SoTN_main.rsin(c, m);
            c.S2 = c.V0;
            c.V0 = (uint)pm.ReadU16(c.S3 + 0x80);
            c.V1 = (uint)pm.ReadU16(c.S3 + 0x82);
            c.A0 = (uint)(short)pm.ReadU16(c.S3 + 0x7C);
            c.V0 = c.V0 + c.V1;
            pm.WriteU16(c.S3 + 0x80, (ushort)c.V0);
            c.RA = 0x801BFF74;
            SoTN_main.rcos(c, m);
            // The first offset is rcos(+0x7C) times rsin(+0x80), shifted right 7 and multiplied by
            // 12 via (3v)<<2. A product of 0x2000 gives 64, then 768, which is added to the global
            // word at 0x800762D8 for +0x0.
            long hi = ((long)(int)c.V0) * ((long)(int)c.S2);
            c.LO = (uint)hi;
            c.HI = (uint)(hi >> 32);
            c.A0 = (uint)(short)pm.ReadU16(c.S3 + 0x7C);
            c.V1 = c.LO;
            c.V1 = (uint)((int)c.V1 >> 7);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.S1 = c.V0 << 2;
            c.RA = 0x801BFF94;
            SoTN_main.rsin(c, m);
            // The second offset is rsin(+0x7C) times the same factor, shifted right 7 and scaled
            // by -14 (v - 8v = -7v, then doubled). A product of 0x2000 gives 64, then -896, which
            // is added to the word at 0x800762DC for +0x4.
            hi = ((long)(int)c.V0) * ((long)(int)c.S2);
            c.LO = (uint)hi;
            c.HI = (uint)(hi >> 32);
            c.V0 = 0x80070000;
            c.V0 = (uint)pm.ReadU32(c.V0 + 0x62D8);
            c.V0 = c.S1 + c.V0;
            pm.WriteU32(c.S3 + 0x0, c.V0);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 7);
            c.V1 = c.V0 << 3;
            c.V0 = c.V0 - c.V1;
            c.A0 = c.V0 << 1;
            c.V0 = 0x80070000;
            c.V0 = (uint)pm.ReadU32(c.V0 + 0x62DC);
            c.V1 = (uint)(short)pm.ReadU16(c.S3 + 0x92);
            c.V0 = c.A0 + c.V0;
            // With +0x92 nonzero, any of bits 1–3 of the word at 0x801D1618 also sets the end
            // flag. When +0x92 is 0, that word is not read.
            if (c.V1 == 0) {
                pm.WriteU32(c.S3 + 0x4, c.V0);
            } else {
                pm.WriteU32(c.S3 + 0x4, c.V0);
                c.V0 = 0x801D0000;
                c.V0 = (uint)pm.ReadU32(c.V0 + 0x1618);
                c.V0 = c.V0 & 0xE;
                if (c.V0 != 0) {
                    c.S0 = 1;
                }
            }
            // Ending step 1 loads +0x90 with 16 plus a random 0–15 and advances the step to 2.
            // Step 2 then runs for 16 to 31 calls, the last of which destroys the entity.
            if (c.S0 == 0) {
                goto L5;
            }
            c.RA = 0x801C0004;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 0xF;
            c.V1 = (uint)pm.ReadU16(c.S3 + 0x2C);
            c.V0 = c.V0 + 16;
            pm.WriteU16(c.S3 + 0x90, (ushort)c.V0);
            c.V1 = c.V1 + 1;
            pm.WriteU16(c.S3 + 0x2C, (ushort)c.V1);
            goto L5;

            L2:
            c.V0 = (uint)pm.ReadU16(c.S3 + 0x90);
            c.V0 = c.V0 - 1;
            pm.WriteU16(c.S3 + 0x90, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L4;
            }

            L3:
            c.A0 = c.S3;
            c.RA = 0x801C0044;
            DestroyEntity_bo6(c, m);
            goto L7;

            L4:
            c.V0 = (uint)(short)pm.ReadU16(c.S3 + 0x94);
            if ((int)c.V0 <= 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                pm.WriteU16(c.S3 + 0x94, (ushort)c.V0);
            }
            c.RA = 0x801C006C;
            SoTN_main.rand(c, m);
            // Step 2 narrows the random part of +0x7C to 0–255 and advances +0x80 by +0x82, just
            // as step 1 does.
            c.V0 = c.V0 & 0xFF;
            c.V1 = (uint)pm.ReadU16(c.S3 + 0x30);
            c.A0 = (uint)(short)pm.ReadU16(c.S3 + 0x80);
            c.V1 = c.V1 & 0xF;
            c.V1 = c.V1 << 9;
            c.V1 = c.V1 + c.V0;
            pm.WriteU16(c.S3 + 0x7C, (ushort)c.V1);
            c.RA = 0x801C008C;
            SoTN_main.rsin(c, m);
            c.S2 = c.V0;
            c.V0 = (uint)pm.ReadU16(c.S3 + 0x80);
            c.V1 = (uint)pm.ReadU16(c.S3 + 0x82);
            c.A0 = (uint)(short)pm.ReadU16(c.S3 + 0x7C);
            c.V0 = c.V0 + c.V1;
            pm.WriteU16(c.S3 + 0x80, (ushort)c.V0);
            c.RA = 0x801C00A8;
            SoTN_main.rcos(c, m);
            c.S0 = c.V0;
            c.RA = 0x801C00B0;
            SoTN_main.rand(c, m);
            hi = ((long)(int)c.S0) * ((long)(int)c.S2);
            c.LO = (uint)hi;
            c.HI = (uint)(hi >> 32);
            c.V1 = c.V0;
            c.A0 = c.V1;
            c.V0 = c.LO;
            // V1 minus its truncated multiple of 8 is the signed remainder of rand by 8. Adding 7
            // before the arithmetic shift rounds negatives toward zero, so 13 gives 5 and -3 gives
            // -3. Adding 8 makes the first multiplier 1 to 15 for any input, so 13 becomes 13.
            if ((int)c.V1 >= 0) {
                c.A1 = (uint)((int)c.V0 >> 7);
            } else {
                c.A1 = (uint)((int)c.V0 >> 7);
                c.A0 = c.V1 + 7;
            }
            c.V0 = (uint)((int)c.A0 >> 3);
            c.V0 = c.V0 << 3;
            c.V0 = c.V1 - c.V0;
            c.V0 = c.V0 + 8;
            hi = ((long)(int)c.A1) * ((long)(int)c.V0);
            c.LO = (uint)hi;
            c.HI = (uint)(hi >> 32);
            c.A0 = (uint)(short)pm.ReadU16(c.S3 + 0x7C);
            c.S1 = c.LO;
            c.RA = 0x801C00F0;
            SoTN_main.rsin(c, m);
            c.S0 = c.V0;
            c.RA = 0x801C00F8;
            SoTN_main.rand(c, m);
            hi = ((long)(int)c.S0) * ((long)(int)c.S2);
            c.LO = (uint)hi;
            c.HI = (uint)(hi >> 32);
            c.V1 = c.V0;
            c.A0 = c.V1;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 7);
            // The same remainder plus 10 gives a multiplier of 3 to 17, applied to the negated
            // rsin(+0x7C) product. The two offsets therefore get independent random factors on
            // each call.
            if ((int)c.V1 >= 0) {
                c.A1 = 0 - c.V0;
            } else {
                c.A1 = 0 - c.V0;
                c.A0 = c.V1 + 7;
            }
            c.V0 = (uint)((int)c.A0 >> 3);
            c.V0 = c.V0 << 3;
            c.V0 = c.V1 - c.V0;
            c.V0 = c.V0 + 0xA;
            hi = ((long)(int)c.A1) * ((long)(int)c.V0);
            c.LO = (uint)hi;
            c.HI = (uint)(hi >> 32);
            // +0x98 drops by 0x8000 on every step 2 call. The value read before the drop is added
            // to the second offset, so the word at +0x4 drifts further each call on top of the
            // jitter.
            c.A0 = 0xFFFF8000;
            c.V0 = 0x80070000;
            c.V0 = (uint)pm.ReadU32(c.V0 + 0x62D8);
            c.A1 = (uint)pm.ReadU32(c.S3 + 0x98);
            c.V0 = c.S1 + c.V0;
            pm.WriteU32(c.S3 + 0x0, c.V0);
            c.V0 = (uint)pm.ReadU32(c.S3 + 0x98);
            c.V1 = 0x80070000;
            c.V1 = (uint)pm.ReadU32(c.V1 + 0x62DC);
            c.V0 = c.V0 + c.A0;
            pm.WriteU32(c.S3 + 0x98, c.V0);
            c.V0 = c.LO;
            c.A0 = c.V0 + c.A1;
            c.V1 = c.A0 + c.V1;
            pm.WriteU32(c.S3 + 0x4, c.V1);

            L5:
            c.S4 = 0;
            c.RA = 0x801C0170;
            SoTN_main.rand(c, m);
            c.V1 = (uint)pm.ReadU16(c.S3 + 0x2);
            c.V0 = c.V0 & 0x7;
            c.V1 = c.V1 + c.V0;
            c.S5 = c.V1 - 4;
            c.RA = 0x801C0184;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 31;
            c.S1 = (uint)pm.ReadU16(c.S3 + 0x94);
            c.V1 = (uint)pm.ReadU16(c.S3 + 0x6);
            c.A0 = (uint)(short)pm.ReadU16(c.S3 + 0x80);
            c.V1 = c.V1 + c.V0;
            c.S6 = c.V1 - 24;
            c.RA = 0x801C01A0;
            SoTN_main.rsin(c, m);
            // The spread is rsin(+0x80) times the signed +0x94, shifted right 12. Only its low 16
            // bits, sign-extended, are used below.
            c.V1 = c.S1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            hi = ((long)(int)c.V1) * ((long)(int)c.V0);
            c.LO = (uint)hi;
            c.HI = (uint)(hi >> 32);
            c.T3 = 192;
            c.V1 = (uint)pm.ReadU32(c.S3 + 0x64);
            c.T2 = 207;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S2 = c.V0 + c.V1;
            c.V0 = c.LO;
            c.S1 = c.V0 >> 12;

            // Walks five links from the record at index +0x64, copying each next record's 52 bytes
            // over the current one (three 16-byte blocks, then one word). This shifts the chain's
            // contents one record toward the head. The copy also overwrites the current link with
            // the next record's link, so the link is written back to the saved T0 address
            // afterward.
            while (true) {
                Interrupts.Poll(c, m);
                c.T0 = c.S2;
                c.S2 = (uint)pm.ReadU32(c.S2);
                c.A3 = c.T0;
                c.A2 = c.S2;
                c.T1 = c.S2 + 48;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)pm.ReadU32(c.A2);
                    c.V1 = (uint)pm.ReadU32(c.A2 + 0x4);
                    c.A0 = (uint)pm.ReadU32(c.A2 + 0x8);
                    c.A1 = (uint)pm.ReadU32(c.A2 + 0xC);
                    pm.WriteU32(c.A3, c.V0);
                    pm.WriteU32(c.A3 + 0x4, c.V1);
                    pm.WriteU32(c.A3 + 0x8, c.A0);
                    pm.WriteU32(c.A3 + 0xC, c.A1);
                    c.A2 = c.A2 + 16;
                    if (c.A2 == c.T1) {
                        break;
                    }
                    c.A3 = c.A3 + 16;
                }
                c.A3 = c.A3 + 16;
                c.V0 = (uint)pm.ReadU32(c.A2);
                pm.WriteU32(c.A3, c.V0);

                // For record k counted from 0, +0xC and +0x24 get 16k - 112 and +0x18 and +0x30
                // get 16k - 96, truncated to a byte. Record 0 gets 0x90 and 0xA0, and record 4
                // gets 0xD0 and 0xE0. +0xD and +0x19 get 192, and +0x25 and +0x31 get 207.
                c.A0 = c.S4 << 4;
                c.A0 = c.A0 - 112;
                c.V1 = c.S4 + 1;
                c.V0 = c.V1 << 4;
                c.V0 = c.V0 - 112;
                c.S4 = c.V1;
                pm.WriteU8(c.T0 + 0x30, (byte)c.V0);
                pm.WriteU8(c.T0 + 0x18, (byte)c.V0);
                c.V0 = (int)c.S4 < 5 ? 1u : 0u;
                pm.WriteU32(c.T0, c.S2);
                pm.WriteU8(c.T0 + 0x24, (byte)c.A0);
                pm.WriteU8(c.T0 + 0xC, (byte)c.A0);
                pm.WriteU8(c.T0 + 0x19, (byte)c.T3);
                pm.WriteU8(c.T0 + 0xD, (byte)c.T3);
                pm.WriteU8(c.T0 + 0x31, (byte)c.T2);
                if (c.V0 == 0) {
                    break;
                }
                // This writes +0x25 for the first four records; the break skips it on the fifth,
                // which is covered after the loop.
                pm.WriteU8(c.T0 + 0x25, (byte)c.T2);
            }
            pm.WriteU8(c.T0 + 0x25, (byte)c.T2);
            // S2 is now the sixth record, whose content is not replaced by a copy. Its old values
            // at +0x14/+0x16 and +0x2C/+0x2E move into +0x8/+0xA and +0x20/+0x22 before new ones
            // are computed.
            c.V0 = (uint)pm.ReadU16(c.S2 + 0x14);
            c.V1 = (uint)pm.ReadU16(c.S2 + 0x16);
            c.A0 = (uint)pm.ReadU16(c.S2 + 0x2C);
            c.A1 = (uint)pm.ReadU16(c.S2 + 0x2E);
            pm.WriteU16(c.S2 + 0x8, (ushort)c.V0);
            pm.WriteU16(c.S2 + 0xA, (ushort)c.V1);
            pm.WriteU16(c.S2 + 0x20, (ushort)c.A0);
            pm.WriteU16(c.S2 + 0x22, (ushort)c.A1);
            // The two new pairs use angle +0x7C plus and minus 1024, sign-extended to 16 bits.
            // Each is S5 + ((rcos>>4)*spread>>8) and S6 - ((rsin>>4)*spread>>8). With rcos 4096
            // and spread 32, (256*32)>>8 = 32, so +0x14 becomes S5 + 32.
            c.S0 = (uint)pm.ReadU16(c.S3 + 0x7C);
            c.S0 = c.S0 + 1024;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801C02AC;
            SoTN_main.rcos(c, m);

            c.V0 = (uint)((int)c.V0 >> 4);
            c.S1 = c.S1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            hi = ((long)(int)c.V0) * ((long)(int)c.S1);
            c.LO = (uint)hi;
            c.HI = (uint)(hi >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S5 + c.V0;
            pm.WriteU16(c.S2 + 0x14, (ushort)c.V0);
            c.RA = 0x801C02D4;
            SoTN_main.rsin(c, m);

            c.V0 = (uint)((int)c.V0 >> 4);
            hi = ((long)(int)c.V0) * ((long)(int)c.S1);
            c.LO = (uint)hi;
            c.HI = (uint)(hi >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 - c.V0;
            pm.WriteU16(c.S2 + 0x16, (ushort)c.V0);
            c.S0 = (uint)pm.ReadU16(c.S3 + 0x7C);
            c.S0 = c.S0 - 1024;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801C0308;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            hi = ((long)(int)c.V0) * ((long)(int)c.S1);
            c.LO = (uint)hi;
            c.HI = (uint)(hi >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S5 + c.V0;
            pm.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
            c.RA = 0x801C0328;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            hi = ((long)(int)c.V0) * ((long)(int)c.S1);
            c.LO = (uint)hi;
            c.HI = (uint)(hi >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 - c.V0;
            pm.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
            // The last record's +0x26 is the global halfword at 0x800762FC minus 2 when +0x80
            // modulo 4096 is from 1024 to 3071, and plus 2 otherwise. For example, 0x1400 gives
            // 1024 and so minus 2.
            c.V0 = (uint)pm.ReadU16(c.S3 + 0x80);
            c.V1 = c.V0 & 4095;
            c.V0 = (int)c.V1 < 1024 ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = (int)c.V1 < 3072 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 3072 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 0x80070000;
                    c.V0 = (uint)pm.ReadU16(c.V0 + 0x62FC);
                    c.V0 = c.V0 - 2;
                    goto L6;
                }
            }
            c.V0 = 0x80070000;
            c.V0 = (uint)pm.ReadU16(c.V0 + 0x62FC);
            c.V0 = c.V0 + 2;
            L6:
            pm.WriteU16(c.S2 + 0x26, (ushort)c.V0);
            // With S4 at 5 after the loop, the last record gets 0xE0 at +0xC/+0x24 and 0xF0 at
            // +0x18/+0x30, continuing the 16-per-record series, along with the same 192 and 207
            // bytes.
            c.V0 = c.S4 << 4;
            c.V0 = c.V0 - 112;
            c.V1 = c.S4 << 4;
            c.V1 = c.V1 - 96;
            pm.WriteU8(c.S2 + 0x24, (byte)c.V0);
            pm.WriteU8(c.S2 + 0xC, (byte)c.V0);
            c.V0 = 192;
            pm.WriteU8(c.S2 + 0x19, (byte)c.V0);
            pm.WriteU8(c.S2 + 0xD, (byte)c.V0);
            c.V0 = 207;
            pm.WriteU8(c.S2 + 0x30, (byte)c.V1);
            pm.WriteU8(c.S2 + 0x18, (byte)c.V1);
            pm.WriteU8(c.S2 + 0x31, (byte)c.V0);
            pm.WriteU8(c.S2 + 0x25, (byte)c.V0);

            L7:
            c.RA = pm.ReadU32(c.SP + 0x34);
            c.S6 = pm.ReadU32(c.SP + 0x30);
            c.S5 = pm.ReadU32(c.SP + 0x2C);
            c.S4 = pm.ReadU32(c.SP + 0x28);
            c.S3 = pm.ReadU32(c.SP + 0x24);
            c.S2 = pm.ReadU32(c.SP + 0x20);
            c.S1 = pm.ReadU32(c.SP + 0x1C);
            c.S0 = pm.ReadU32(c.SP + 0x18);
            c.SP += 0x38;
        }
    }
}
