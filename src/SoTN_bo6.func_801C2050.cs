/*
 * Updates a coordinate pair held in a record that register S1 points to, working on the passed CPU
 * context and emulated memory. First it optionally negates the step word at S1+8, then halves both
 * step words at S1+8 and S1+12. The pair at S1+0/S1+4 is then set in one of three ways: from S3/S5
 * when FP is 0, from the mean of two records 1504 and 1316 bytes below S1 when FP is 8 or more, or
 * else eased by the previous call's movement. In that last case the steps are also added, and the
 * result is held within a radius (the halfword at S1+140) of (S3, S5) using ratan2, rcos and rsin.
 * Afterwards the old and new pairs are copied into later fields, a 52-byte table entry may be
 * filled and a stack flag may restyle the record. It ends by restoring saved registers from a
 * 136-byte frame that must already be on the stack.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_bo6 {
        /// <summary>
        /// Stores V0's low halfword at S1+22, then does the same work as func_801C2058. On entry S1
        /// must point at the record, S3/S5 hold the centre, FP selects the mode and SP addresses a
        /// frame with saved registers at SP+96..132, a flag halfword at SP+64 and a spill slot at
        /// SP+56.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C2050(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException unless m is a PSMemory.
            PSMemory mem = (PSMemory)m;
            // This value survives only if the flag halfword at SP+64 is zero; otherwise the end of
            // the method overwrites S1+22 with 0x8160.
            mem.WriteU16((uint)((int)c.S1 + 22), (ushort)c.V0);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16((uint)((int)c.V0 + 25324));
            // When that global halfword is 0, the word at S1+8 changes sign before it is halved,
            // so 6 becomes -6 and then -3.
            if (c.V0 == 0) {
                c.V0 = mem.ReadU32((uint)((int)c.S1 + 8));
                c.V0 = 0u - c.V0;
                mem.WriteU32((uint)((int)c.S1 + 8), c.V0);
            }
            c.V0 = mem.ReadU32((uint)((int)c.S1 + 8));
            // Adding the sign bit before the arithmetic shift rounds the halving toward zero: -5
            // gives (-5+1)>>1 = -2, where a plain shift would give -3; 5 gives 2.
            c.V1 = c.V0 >> 31;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V1 = mem.ReadU32((uint)((int)c.S1 + 12));
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU32((uint)((int)c.S1 + 8), c.V0);
            // S1+12 is halved the same way, so both step words shrink on every call before
            // anything else reads them.
            c.V0 = c.V1 >> 31;
            c.V1 = (uint)((int)c.V1 + (int)c.V0);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU32((uint)((int)c.S1 + 12), c.V1);
            // The halfword at S1+140 is sign-extended into S2 further down and used as the radius
            // limit.
            c.A2 = mem.ReadU16((uint)((int)c.S1 + 140));
            // S6 and T0 keep the pair as it was before this call; the tail stores them at
            // S1+124/S1+128, where the next call reads them back as its previous position. T0 is
            // spilled to SP+56 because T0 is reused below.
            c.S6 = mem.ReadU32((uint)((int)c.S1 + 0));
            c.T0 = mem.ReadU32((uint)((int)c.S1 + 4));
            c.V0 = c.FP;
            // FP 0 places the pair exactly on (S3, S5) and skips both easing and clamping.
            if (c.V0 == 0) {
                mem.WriteU32((uint)((int)c.SP + 56), c.T0);
                mem.WriteU32((uint)((int)c.S1 + 0), c.S3);
                mem.WriteU32((uint)((int)c.S1 + 4), c.S5);
                goto L3B_4f6c;
            }
            mem.WriteU32((uint)((int)c.SP + 56), c.T0);
            // The comparison is signed, so only FP values of 8 or more take the averaging path;
            // negative FP values count as below 8 and take the easing path.
            c.V0 = (uint)((int)c.V0 < 8L ? 1 : 0);
            if (c.V0 == 0) {
                // The averaging path sets S1+0 to the mean of the words at S1-1504 and S1-1316,
                // rounded toward zero. For example, 10 and -3 give (7+0)>>1 = 3. The y mean is
                // left in V0 for the shared store after the branch, and S7 keeps the word from
                // S1-1312.
                c.S0 = mem.ReadU32((uint)((int)c.S1 + -1504));
                c.A2 = mem.ReadU32((uint)((int)c.S1 + -1500));
                c.A3 = mem.ReadU32((uint)((int)c.S1 + -1316));
                c.S7 = mem.ReadU32((uint)((int)c.S1 + -1312));
                c.V0 = (uint)((int)c.S0 + (int)c.A3);
                c.V1 = c.V0 >> 31;
                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                c.V0 = (uint)((int)c.V0 >> 1);
                mem.WriteU32((uint)((int)c.S1 + 0), c.V0);
                c.V0 = (uint)((int)c.A2 + (int)c.S7);
                c.V1 = c.V0 >> 31;
                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                c.V0 = (uint)((int)c.V0 >> 1);
            } else {
                // A3 and S7 are the movement since the previous call: the start-of-call pair minus
                // the start pair saved last time. For example, S6 = 100 with 90 at S1+124 gives A3
                // = 10.
                c.V0 = mem.ReadU32((uint)((int)c.S1 + 124));
                c.V1 = mem.ReadU32((uint)((int)c.S1 + 128));
                c.T0 = mem.ReadU32((uint)((int)c.SP + 56));
                c.A3 = (uint)((int)c.S6 - (int)c.V0);
                c.S7 = (uint)((int)c.T0 - (int)c.V1);
                c.V1 = mem.ReadU16((uint)((int)c.S1 + 44));
                c.V0 = 1;
                // Any value other than 1 in the halfword at S1+44 goes straight to the
                // three-quarter easing step below.
                if (c.V1 != c.V0) {
                    c.V0 = (uint)((int)c.A3 << 1);
                } else {
                    c.V0 = (uint)((int)c.A3 << 1);
                    c.V1 = mem.ReadU32((uint)((int)c.S1 + 12));
                    // A signed test: when S1+12 is at most 32767, negatives included, the full
                    // movement A3/S7 is added to both coordinates.
                    c.V0 = 32767;
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    c.V1 = (uint)((int)c.A3 + (int)c.S6);
                    if (c.V0 == 0) {
                        c.V0 = mem.ReadU32((uint)((int)c.S1 + 4));
                        mem.WriteU32((uint)((int)c.S1 + 0), c.V1);
                        c.V0 = (uint)((int)c.S7 + (int)c.V0);
                        mem.WriteU32((uint)((int)c.S1 + 4), c.V0);
                    }
                    c.V0 = mem.ReadU32((uint)((int)c.S1 + 12));
                    // Subtracting 0x8000 and comparing unsigned against 0xBFFF selects S1+12 in
                    // 0x8000..0x13FFF. In that range a further 15/16 of the movement is added.
                    c.V1 = 0xffff8000u;
                    c.V0 = (uint)((int)c.V0 + (int)c.V1);
                    c.V1 = 0xbfff;
                    c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
                    c.V0 = 0x10000;
                    if (c.V1 == 0) {
                        // 15*A3 is formed as (A3<<4)-A3. Adding 15 when it is negative makes the
                        // >>4 round toward zero: A3 = -16 gives (-240+15)>>4 = -15, and A3 = 16
                        // gives 15.
                        c.V0 = (uint)((int)c.A3 << 4);
                        c.A0 = (uint)((int)c.V0 - (int)c.A3);
                        c.V0 = (uint)((int)c.S7 << 4);
                        if ((int)c.A0 < 0) {
                            c.A0 = (uint)((int)c.A0 + 15);
                        }
                        c.A1 = (uint)((int)c.V0 - (int)c.S7);
                        c.V1 = mem.ReadU32((uint)((int)c.S1 + 0));
                        c.V0 = (uint)((int)c.A0 >> 4);
                        c.V0 = (uint)((int)c.V0 + (int)c.V1);
                        mem.WriteU32((uint)((int)c.S1 + 0), c.V0);
                        if ((int)c.A1 < 0) {
                            c.A1 = (uint)((int)c.A1 + 15);
                        }
                        c.V1 = mem.ReadU32((uint)((int)c.S1 + 4));
                        c.V0 = (uint)((int)c.A1 >> 4);
                        c.V0 = (uint)((int)c.V0 + (int)c.V1);
                        mem.WriteU32((uint)((int)c.S1 + 4), c.V0);
                        // V0 is reset so that the OR below forms the bound 0x13FFF.
                        c.V0 = 0x10000;
                    }
                    // This comparison is unsigned, so negative S1+12 values count as above
                    // 0x13FFF. Values up to 0x13FFF skip to the cap check; larger ones add 13/16
                    // of the movement.
                    c.V1 = mem.ReadU32((uint)((int)c.S1 + 12));
                    c.V0 = (uint)((int)c.V0 | 0x3fff);
                    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = (uint)((int)c.A3 << 1);
                        goto L5;
                    }
                    // 13*A3 is built as ((A3*2+A3)<<2)+A3; with A3 = 16 this gives 208, then 13
                    // after the rounded >>4.
                    c.V0 = (uint)((int)c.A3 << 1);
                    c.V0 = (uint)((int)c.V0 + (int)c.A3);
                    c.V0 = (uint)((int)c.V0 << 2);
                    c.A0 = (uint)((int)c.V0 + (int)c.A3);
                    c.V0 = (uint)((int)c.S7 << 1);
                    if ((int)c.A0 < 0) {
                        c.A0 = (uint)((int)c.A0 + 15);
                    }
                    c.V0 = (uint)((int)c.V0 + (int)c.S7);
                    c.V0 = (uint)((int)c.V0 << 2);
                    c.A1 = (uint)((int)c.V0 + (int)c.S7);
                    c.V1 = mem.ReadU32((uint)((int)c.S1 + 0));
                    c.V0 = (uint)((int)c.A0 >> 4);
                    c.V0 = (uint)((int)c.V0 + (int)c.V1);
                    mem.WriteU32((uint)((int)c.S1 + 0), c.V0);
                    if ((int)c.A1 < 0) {
                        c.A1 = (uint)((int)c.A1 + 15);
                    }
                    c.V1 = mem.ReadU32((uint)((int)c.S1 + 4));
                    c.V0 = (uint)((int)c.A1 >> 4);
                    goto L12;
                }
                // V0 already holds 2*A3, so this forms 3*A3; adding 3 for negatives makes >>2
                // round toward zero. A3 = 10 moves x by 7, and A3 = -10 moves it by -7.
                c.V0 = (uint)((int)c.V0 + (int)c.A3);
                if ((int)c.V0 < 0) {
                    c.V0 = (uint)((int)c.V0 + 3);
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = (uint)((int)c.V0 + (int)c.S6);
                mem.WriteU32((uint)((int)c.S1 + 0), c.V0);
                c.V0 = (uint)((int)c.S7 << 1);
                c.V0 = (uint)((int)c.V0 + (int)c.S7);
                if ((int)c.V0 < 0) {
                    c.V0 = (uint)((int)c.V0 + 3);
                }
                // On this path S1+4 has not been rewritten, so V1 is still the start-of-call y.
                c.V1 = mem.ReadU32((uint)((int)c.S1 + 4));
                c.V0 = (uint)((int)c.V0 >> 2);
            // Both easing paths join here to add their y offset to the current S1+4.
            L12:
                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                mem.WriteU32((uint)((int)c.S1 + 4), c.V0);
            L5:
                c.V0 = 0x70000;
                c.V1 = mem.ReadU32((uint)((int)c.S1 + 12));
                c.V0 = (uint)((int)c.V0 | 0xffff);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0) {
                    // Any value above 0x7FFFF is non-negative, so this inner branch is always
                    // taken once the outer test passes.
                    if ((int)c.V1 >= 0) {
                        c.V0 = (uint)((int)c.A2 << 16);
                        goto L17;
                    }
                    c.V0 = (uint)((int)c.A2 << 16);
                }
                c.V0 = (uint)((int)c.V1 + 2560);
                mem.WriteU32((uint)((int)c.S1 + 12), c.V0);
                c.V0 = (uint)((int)c.A2 << 16);
            // Keeps the low 16 bits of A2 sign-extended, so a stored 0xFFFF gives S2 = -1.
            L17:
                c.S2 = (uint)((int)c.V0 >> 16);
                {
                    // The 64-bit product is split into LO and HI, but only LO is read afterwards;
                    // S2 squared is at most 2^30, so it fits.
                    long rhs64 = (long)(int)(uint)c.S2 * (long)(int)(uint)c.S2;
                    c.LO = (uint)(rhs64 & 0xFFFFFFFFu);
                    c.HI = (uint)(rhs64 >> 32);
                }
                // A0 is the new y (current y plus the S1+12 step), and A2 is its offset from S5.
                // A0 is written back only after the radius test.
                c.A0 = mem.ReadU32((uint)((int)c.S1 + 4));
                c.V0 = mem.ReadU32((uint)((int)c.S1 + 12));
                c.A0 = (uint)((int)c.A0 + (int)c.V0);
                c.A1 = c.LO;
                c.A2 = (uint)((int)c.A0 - (int)c.S5);
                c.V0 = (uint)((int)c.A2 >> 16);
                {
                    // dy*(dy>>16) approximates a square in coarser units. Only the low 32 bits in
                    // LO are kept, so large offsets wrap.
                    long rhs64 = (long)(int)(uint)c.A2 * (long)(int)(uint)c.V0;
                    c.LO = (uint)(rhs64 & 0xFFFFFFFFu);
                    c.HI = (uint)(rhs64 >> 32);
                }
                // The x step at S1+8 is added and stored at once; S0 is then the new x offset from
                // S3.
                c.V1 = mem.ReadU32((uint)((int)c.S1 + 8));
                c.V0 = mem.ReadU32((uint)((int)c.S1 + 0));
                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                mem.WriteU32((uint)((int)c.S1 + 0), c.V0);
                c.V0 = mem.ReadU32((uint)((int)c.S1 + 0));
                c.V1 = c.LO;
                c.S0 = (uint)((int)c.V0 - (int)c.S3);
                c.V0 = (uint)((int)c.S0 >> 16);
                {
                    long rhs64 = (long)(int)(uint)c.S0 * (long)(int)(uint)c.V0;
                    c.LO = (uint)(rhs64 & 0xFFFFFFFFu);
                    c.HI = (uint)(rhs64 >> 32);
                }
                // Compares S2^2>>16 with the sum of both squared terms, each shifted right by 16.
                // With S2 = 768 the limit is 589824>>16 = 9, and dx = 0x30000, dy = 0 also gives
                // 9, so that point is not clamped.
                c.A1 = (uint)((int)c.A1 >> 16);
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = (uint)((int)c.V1 + (int)c.V0);
                c.A1 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
                if (c.A1 == 0) {
                    // Inside the radius, the new y is stored and the code goes straight to the
                    // shared tail.
                    mem.WriteU32((uint)((int)c.S1 + 4), c.A0);
                    goto L3B_4f6c;
                }
                mem.WriteU32((uint)((int)c.S1 + 4), c.A0);
                // Outside the radius, the angle comes from ratan2 with -dy and dx. S0, S2, S3 and
                // S5 are expected to hold across these calls, as saved registers under the MIPS
                // calling convention.
                c.A0 = 0u - c.A2;
                c.A1 = c.S0;
                c.RA = 0x801c22fc;
                SoTN_main.ratan2(c, m);
                // Only the low 16 bits of the ratan2 result are kept, sign-extended, and passed to
                // both rcos and rsin.
                c.S0 = (uint)((int)(c.V0 << 16) >> 16);
                c.A0 = c.S0;
                c.RA = 0x801c230c;
                SoTN_main.rcos(c, m);
                {
                    long rhs64 = (long)(int)(uint)c.V0 * (long)(int)(uint)c.S2;
                    c.LO = (uint)(rhs64 & 0xFFFFFFFFu);
                    c.HI = (uint)(rhs64 >> 32);
                }
                c.A0 = c.S0;
                c.V0 = c.LO;
                // The x offset is (rcos(angle)*S2)>>4 from the low 32 bits of the product; it is
                // added to S3 below.
                c.S0 = (uint)((int)c.V0 >> 4);
                c.RA = 0x801c2320;
                SoTN_main.rsin(c, m);
                {
                    long rhs64 = (long)(int)(uint)c.V0 * (long)(int)(uint)c.S2;
                    c.LO = (uint)(rhs64 & 0xFFFFFFFFu);
                    c.HI = (uint)(rhs64 >> 32);
                }
                c.V0 = (uint)((int)c.S3 + (int)c.S0);
                mem.WriteU32((uint)((int)c.S1 + 0), c.V0);
                // The sine product is negated to undo the -dy passed to ratan2; (-(rsin*S2))>>4 is
                // added to S5 to give the clamped y.
                c.V0 = 0u - c.LO;
                c.A2 = (uint)((int)c.V0 >> 4);
                c.V0 = (uint)((int)c.S5 + (int)c.A2);
            }
            // The y store shared by the averaging path and the clamped path.
            mem.WriteU32((uint)((int)c.S1 + 4), c.V0);
        // All paths meet here, including FP 0.
        L3B_4f6c:
            mem.WriteU32((uint)((int)c.S1 + 124), c.S6);
            c.T0 = mem.ReadU32((uint)((int)c.SP + 56));
            c.V0 = mem.ReadU32((uint)((int)c.S1 + 0));
            c.V1 = mem.ReadU32((uint)((int)c.S1 + 4));
            mem.WriteU32((uint)((int)c.S1 + 128), c.T0);
            mem.WriteU32((uint)((int)c.S1 + 160), c.S7);
            mem.WriteU32((uint)((int)c.S1 + 152), c.V0);
            mem.WriteU32((uint)((int)c.S1 + 156), c.V1);
            // With FP 0 only, S4 and the word at S1+136 are copied into two fixed global words.
            if (c.FP == 0) {
                c.V0 = mem.ReadU32((uint)((int)c.S1 + 136));
                c.At = 0x801d0000;
                mem.WriteU32((uint)((int)c.At + 2164), c.S4);
                c.At = 0x801d0000;
                mem.WriteU32((uint)((int)c.At + 2168), c.V0);
            }
            c.A0 = mem.ReadU32((uint)((int)c.S1 + 100));
            c.V0 = 0xffffffff;
            c.V1 = 0x800000;
            // The table entry is written only when S1+100 is not -1 and bit 0x800000 of S1+52 is
            // set.
            if (c.A0 != c.V0) {
                c.V0 = mem.ReadU32((uint)((int)c.S1 + 52));
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0) {
                    c.V0 = (uint)((int)c.A0 << 1);
                } else {
                    // Index times 52, built as ((A0*2+A0)<<2 + A0)<<2; index 3 gives byte offset
                    // 156 into the table.
                    c.V0 = (uint)((int)c.A0 << 1);
                    c.V0 = (uint)((int)c.V0 + (int)c.A0);
                    c.V0 = (uint)((int)c.V0 << 2);
                    c.V0 = (uint)((int)c.V0 + (int)c.A0);
                    c.V0 = (uint)((int)c.V0 << 2);
                    c.V1 = 0x80080000;
                    c.V1 = (uint)((int)c.V1 + 28652);
                    // Copies the halfwords at S1+2 and S1+6 (inside the new pair's words) and at
                    // S1+126 and S1+130 (inside the saved previous pair) into entry offsets 8, 10,
                    // 20 and 22. The short casts do not change the 16 bits written.
                    c.A0 = mem.ReadU16((uint)((int)c.S1 + 2));
                    c.A1 = (uint)((int)c.V0 + (int)c.V1);
                    mem.WriteU16((uint)((int)c.A1 + 8), (ushort)c.A0);
                    c.V0 = mem.ReadU16((uint)((int)c.S1 + 6));
                    mem.WriteU16((uint)((int)c.A1 + 10), (ushort)c.V0);
                    c.V0 = (uint)(short)mem.ReadU16((uint)((int)c.S1 + 126));
                    mem.WriteU16((uint)((int)c.A1 + 20), (ushort)c.V0);
                    c.V0 = (uint)(short)mem.ReadU16((uint)((int)c.S1 + 130));
                    mem.WriteU16((uint)((int)c.A1 + 22), (ushort)c.V0);
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU16((uint)((int)c.V1 + 25384));
                    c.V0 = 4;
                    // Entry offset 38 gets a global halfword plus 4 when another global halfword
                    // equals 4, and plus 2 otherwise.
                    if (c.V1 == c.V0) {
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU16((uint)((int)c.V0 + 25340));
                        c.V0 = (uint)((int)c.V0 + 4);
                    } else {
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU16((uint)((int)c.V0 + 25340));
                        c.V0 = (uint)((int)c.V0 + 2);
                    }
                    mem.WriteU16((uint)((int)c.A1 + 38), (ushort)c.V0);
                }
            }
            // The flag halfword sits in the caller's frame at SP+64.
            c.T0 = mem.ReadU16((uint)((int)c.SP + 64));
            c.V1 = c.FP;
            if (c.T0 != 0) {
                c.V0 = 7;
                // FP 7 skips the sine-driven byte update but still gets the 0x8160 store.
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 << 1);
                } else {
                    c.V0 = (uint)((int)c.V1 << 1);
                    c.A0 = 0x80040000u;
                    // ((word>>2)&7) gives 0..7, which is added to a halfword from a table indexed
                    // by FP*2. Shifting left 25 then arithmetic right 16 keeps the sum's low 7
                    // bits times 512, sign-extended from bit 6: a sum of 3 gives 1536, and 64
                    // gives -32768.
                    c.A0 = mem.ReadU32((uint)((int)c.A0 + -14140));
                    c.At = 0x80180000;
                    c.At = (uint)((int)c.At + (int)c.V0);
                    c.V0 = mem.ReadU16((uint)((int)c.At + 10200));
                    c.A0 = (uint)((int)c.A0 >> 2);
                    c.A0 = (uint)((int)c.A0 & 7);
                    c.A0 = (uint)((int)c.A0 + (int)c.V0);
                    c.A0 = (uint)((int)c.A0 << 25);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801c2464;
                    SoTN_main.rsin(c, m);
                    // The rsin result shifted right by 6, minus 128, is stored as its low 8 bits
                    // in the byte at S1+108.
                    c.V0 = (uint)((int)c.V0 >> 6);
                    c.V0 = (uint)((int)c.V0 - 128);
                    mem.WriteU8((uint)((int)c.S1 + 108), (byte)c.V0);
                    // Sets S1+24 to 0x30 and ORs bit 8 into S1+25, keeping the other bits of
                    // S1+25.
                    c.V0 = mem.ReadU8((uint)((int)c.S1 + 25));
                    c.V1 = 0x30;
                    mem.WriteU8((uint)((int)c.S1 + 24), (byte)c.V1);
                    c.V0 = (uint)((int)c.V0 | 8);
                    mem.WriteU8((uint)((int)c.S1 + 25), (byte)c.V0);
                }
                // Whenever the flag is non-zero, S1+22 is set to 0x8160, replacing whatever was
                // there.
                c.V0 = 0x8160;
                mem.WriteU16((uint)((int)c.S1 + 22), (ushort)c.V0);
            }
            // Restores RA, FP and S7..S0 from SP+96..132 and releases 136 bytes. A frame of
            // exactly this layout must be on the stack before entry, or the caller's registers
            // come back corrupted.
            c.RA = mem.ReadU32((uint)((int)c.SP + 132));
            c.FP = mem.ReadU32((uint)((int)c.SP + 128));
            c.S7 = mem.ReadU32((uint)((int)c.SP + 124));
            c.S6 = mem.ReadU32((uint)((int)c.SP + 120));
            c.S5 = mem.ReadU32((uint)((int)c.SP + 116));
            c.S4 = mem.ReadU32((uint)((int)c.SP + 112));
            c.S3 = mem.ReadU32((uint)((int)c.SP + 108));
            c.S2 = mem.ReadU32((uint)((int)c.SP + 104));
            c.S1 = mem.ReadU32((uint)((int)c.SP + 100));
            c.S0 = mem.ReadU32((uint)((int)c.SP + 96));
            c.SP = (uint)(c.SP + 136);
            return;
        }

        /// <summary>
        /// Performs every step of func_801C2050 except the first store of V0 at S1+22, so here
        /// S1+22 changes only when the SP+64 flag is set. It needs the same register and stack
        /// state on entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C2058(CpuContext c, IMemory m) {
            // m must be a PSMemory; otherwise the cast throws.
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16((uint)((int)c.V0 + 25324));
            // A zero global halfword flips the sign of S1+8 before both step words are halved
            // toward zero.
            if (c.V0 == 0) {
                c.V0 = mem.ReadU32((uint)((int)c.S1 + 8));
                c.V0 = 0u - c.V0;
                mem.WriteU32((uint)((int)c.S1 + 8), c.V0);
            }
            c.V0 = mem.ReadU32((uint)((int)c.S1 + 8));
            c.V1 = c.V0 >> 31;
            c.V0 = (uint)((int)c.V0 + (int)c.V1);
            c.V1 = mem.ReadU32((uint)((int)c.S1 + 12));
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU32((uint)((int)c.S1 + 8), c.V0);
            c.V0 = c.V1 >> 31;
            c.V1 = (uint)((int)c.V1 + (int)c.V0);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU32((uint)((int)c.S1 + 12), c.V1);
            // S2 is derived from this halfword later, and S6/T0 keep the start-of-call pair for
            // the tail.
            c.A2 = mem.ReadU16((uint)((int)c.S1 + 140));
            c.S6 = mem.ReadU32((uint)((int)c.S1 + 0));
            c.T0 = mem.ReadU32((uint)((int)c.S1 + 4));
            c.V0 = c.FP;
            // FP 0 pins the pair to (S3, S5); FP of 8 or more averages the two records below S1.
            if (c.V0 == 0) {
                mem.WriteU32((uint)((int)c.SP + 56), c.T0);
                mem.WriteU32((uint)((int)c.S1 + 0), c.S3);
                mem.WriteU32((uint)((int)c.S1 + 4), c.S5);
                goto L37;
            }
            mem.WriteU32((uint)((int)c.SP + 56), c.T0);
            c.V0 = (uint)((int)c.V0 < 8L ? 1 : 0);
            if (c.V0 == 0) {
                c.S0 = mem.ReadU32((uint)((int)c.S1 + -1504));
                c.A2 = mem.ReadU32((uint)((int)c.S1 + -1500));
                c.A3 = mem.ReadU32((uint)((int)c.S1 + -1316));
                c.S7 = mem.ReadU32((uint)((int)c.S1 + -1312));
                c.V0 = (uint)((int)c.S0 + (int)c.A3);
                c.V1 = c.V0 >> 31;
                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                c.V0 = (uint)((int)c.V0 >> 1);
                mem.WriteU32((uint)((int)c.S1 + 0), c.V0);
                c.V0 = (uint)((int)c.A2 + (int)c.S7);
                c.V1 = c.V0 >> 31;
                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                c.V0 = (uint)((int)c.V0 >> 1);
            } else {
                // The movement since the previous call is taken against the pair saved at
                // S1+124/S1+128 on the last call.
                c.V0 = mem.ReadU32((uint)((int)c.S1 + 124));
                c.V1 = mem.ReadU32((uint)((int)c.S1 + 128));
                c.T0 = mem.ReadU32((uint)((int)c.SP + 56));
                c.A3 = (uint)((int)c.S6 - (int)c.V0);
                c.S7 = (uint)((int)c.T0 - (int)c.V1);
                c.V1 = mem.ReadU16((uint)((int)c.S1 + 44));
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    c.V0 = (uint)((int)c.A3 << 1);
                } else {
                    c.V0 = (uint)((int)c.A3 << 1);
                    // When the halfword at S1+44 is 1, which easing terms apply depends on S1+12:
                    // the full movement if it is at most 32767 signed, 15/16 for 0x8000..0x13FFF,
                    // and 13/16 above 0x13FFF unsigned.
                    c.V1 = mem.ReadU32((uint)((int)c.S1 + 12));
                    c.V0 = 32767;
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    c.V1 = (uint)((int)c.A3 + (int)c.S6);
                    if (c.V0 == 0) {
                        c.V0 = mem.ReadU32((uint)((int)c.S1 + 4));
                        mem.WriteU32((uint)((int)c.S1 + 0), c.V1);
                        c.V0 = (uint)((int)c.S7 + (int)c.V0);
                        mem.WriteU32((uint)((int)c.S1 + 4), c.V0);
                    }
                    c.V0 = mem.ReadU32((uint)((int)c.S1 + 12));
                    c.V1 = 0xffff8000u;
                    c.V0 = (uint)((int)c.V0 + (int)c.V1);
                    c.V1 = 0xbfff;
                    c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
                    c.V0 = 0x10000;
                    if (c.V1 == 0) {
                        c.V0 = (uint)((int)c.A3 << 4);
                        c.A0 = (uint)((int)c.V0 - (int)c.A3);
                        c.V0 = (uint)((int)c.S7 << 4);
                        if ((int)c.A0 < 0) {
                            c.A0 = (uint)((int)c.A0 + 15);
                        }
                        c.A1 = (uint)((int)c.V0 - (int)c.S7);
                        c.V1 = mem.ReadU32((uint)((int)c.S1 + 0));
                        c.V0 = (uint)((int)c.A0 >> 4);
                        c.V0 = (uint)((int)c.V0 + (int)c.V1);
                        mem.WriteU32((uint)((int)c.S1 + 0), c.V0);
                        if ((int)c.A1 < 0) {
                            c.A1 = (uint)((int)c.A1 + 15);
                        }
                        c.V1 = mem.ReadU32((uint)((int)c.S1 + 4));
                        c.V0 = (uint)((int)c.A1 >> 4);
                        c.V0 = (uint)((int)c.V0 + (int)c.V1);
                        mem.WriteU32((uint)((int)c.S1 + 4), c.V0);
                        c.V0 = 0x10000;
                    }
                    c.V1 = mem.ReadU32((uint)((int)c.S1 + 12));
                    c.V0 = (uint)((int)c.V0 | 0x3fff);
                    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = (uint)((int)c.A3 << 1);
                        goto L4;
                    }
                    c.V0 = (uint)((int)c.A3 << 1);
                    c.V0 = (uint)((int)c.V0 + (int)c.A3);
                    c.V0 = (uint)((int)c.V0 << 2);
                    c.A0 = (uint)((int)c.V0 + (int)c.A3);
                    c.V0 = (uint)((int)c.S7 << 1);
                    if ((int)c.A0 < 0) {
                        c.A0 = (uint)((int)c.A0 + 15);
                    }
                    c.V0 = (uint)((int)c.V0 + (int)c.S7);
                    c.V0 = (uint)((int)c.V0 << 2);
                    c.A1 = (uint)((int)c.V0 + (int)c.S7);
                    c.V1 = mem.ReadU32((uint)((int)c.S1 + 0));
                    c.V0 = (uint)((int)c.A0 >> 4);
                    c.V0 = (uint)((int)c.V0 + (int)c.V1);
                    mem.WriteU32((uint)((int)c.S1 + 0), c.V0);
                    if ((int)c.A1 < 0) {
                        c.A1 = (uint)((int)c.A1 + 15);
                    }
                    c.V1 = mem.ReadU32((uint)((int)c.S1 + 4));
                    c.V0 = (uint)((int)c.A1 >> 4);
                    goto L12;
                }
                // The three-quarter easing used when S1+44 is not 1, rounded toward zero.
                c.V0 = (uint)((int)c.V0 + (int)c.A3);
                if ((int)c.V0 < 0) {
                    c.V0 = (uint)((int)c.V0 + 3);
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = (uint)((int)c.V0 + (int)c.S6);
                mem.WriteU32((uint)((int)c.S1 + 0), c.V0);
                c.V0 = (uint)((int)c.S7 << 1);
                c.V0 = (uint)((int)c.V0 + (int)c.S7);
                if ((int)c.V0 < 0) {
                    c.V0 = (uint)((int)c.V0 + 3);
                }
                c.V1 = mem.ReadU32((uint)((int)c.S1 + 4));
                c.V0 = (uint)((int)c.V0 >> 2);
            L12:
                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                mem.WriteU32((uint)((int)c.S1 + 4), c.V0);
            L4:
                c.V0 = 0x70000;
                c.V1 = mem.ReadU32((uint)((int)c.S1 + 12));
                c.V0 = (uint)((int)c.V0 | 0xffff);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0) {
                    if ((int)c.V1 >= 0) {
                        c.V0 = (uint)((int)c.A2 << 16);
                        goto L17;
                    }
                    c.V0 = (uint)((int)c.A2 << 16);
                }
                c.V0 = (uint)((int)c.V1 + 2560);
                mem.WriteU32((uint)((int)c.S1 + 12), c.V0);
                c.V0 = (uint)((int)c.A2 << 16);
            L17:
                c.S2 = (uint)((int)c.V0 >> 16);
                {
                    // From here the new pair is tested against the S1+140 radius around (S3, S5)
                    // as in func_801C2050, and clamped onto it through ratan2, rcos and rsin when
                    // outside.
                    long rhs64 = (long)(int)(uint)c.S2 * (long)(int)(uint)c.S2;
                    c.LO = (uint)(rhs64 & 0xFFFFFFFFu);
                    c.HI = (uint)(rhs64 >> 32);
                }
                c.A0 = mem.ReadU32((uint)((int)c.S1 + 4));
                c.V0 = mem.ReadU32((uint)((int)c.S1 + 12));
                c.A0 = (uint)((int)c.A0 + (int)c.V0);
                c.A1 = c.LO;
                c.A2 = (uint)((int)c.A0 - (int)c.S5);
                c.V0 = (uint)((int)c.A2 >> 16);
                {
                    long rhs64 = (long)(int)(uint)c.A2 * (long)(int)(uint)c.V0;
                    c.LO = (uint)(rhs64 & 0xFFFFFFFFu);
                    c.HI = (uint)(rhs64 >> 32);
                }
                c.V1 = mem.ReadU32((uint)((int)c.S1 + 8));
                c.V0 = mem.ReadU32((uint)((int)c.S1 + 0));
                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                mem.WriteU32((uint)((int)c.S1 + 0), c.V0);
                c.V0 = mem.ReadU32((uint)((int)c.S1 + 0));
                c.V1 = c.LO;
                c.S0 = (uint)((int)c.V0 - (int)c.S3);
                c.V0 = (uint)((int)c.S0 >> 16);
                {
                    long rhs64 = (long)(int)(uint)c.S0 * (long)(int)(uint)c.V0;
                    c.LO = (uint)(rhs64 & 0xFFFFFFFFu);
                    c.HI = (uint)(rhs64 >> 32);
                }
                c.A1 = (uint)((int)c.A1 >> 16);
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = (uint)((int)c.V1 + (int)c.V0);
                c.A1 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
                // Within the radius only the new y is stored before the tail.
                if (c.A1 == 0) {
                    mem.WriteU32((uint)((int)c.S1 + 4), c.A0);
                    goto L37;
                }
                mem.WriteU32((uint)((int)c.S1 + 4), c.A0);
                c.A0 = 0u - c.A2;
                c.A1 = c.S0;
                c.RA = 0x801c22fc;
                SoTN_main.ratan2(c, m);
                c.S0 = (uint)((int)(c.V0 << 16) >> 16);
                c.A0 = c.S0;
                c.RA = 0x801c230c;
                SoTN_main.rcos(c, m);
                {
                    long rhs64 = (long)(int)(uint)c.V0 * (long)(int)(uint)c.S2;
                    c.LO = (uint)(rhs64 & 0xFFFFFFFFu);
                    c.HI = (uint)(rhs64 >> 32);
                }
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.S0 = (uint)((int)c.V0 >> 4);
                c.RA = 0x801c2320;
                SoTN_main.rsin(c, m);
                {
                    long rhs64 = (long)(int)(uint)c.V0 * (long)(int)(uint)c.S2;
                    c.LO = (uint)(rhs64 & 0xFFFFFFFFu);
                    c.HI = (uint)(rhs64 >> 32);
                }
                c.V0 = (uint)((int)c.S3 + (int)c.S0);
                mem.WriteU32((uint)((int)c.S1 + 0), c.V0);
                c.V0 = 0u - c.LO;
                c.A2 = (uint)((int)c.V0 >> 4);
                c.V0 = (uint)((int)c.S5 + (int)c.A2);
            }
            // Shared y store for the averaging and clamped paths.
            mem.WriteU32((uint)((int)c.S1 + 4), c.V0);
        L37:
            mem.WriteU32((uint)((int)c.S1 + 124), c.S6);
            c.T0 = mem.ReadU32((uint)((int)c.SP + 56));
            c.V0 = mem.ReadU32((uint)((int)c.S1 + 0));
            c.V1 = mem.ReadU32((uint)((int)c.S1 + 4));
            mem.WriteU32((uint)((int)c.S1 + 128), c.T0);
            mem.WriteU32((uint)((int)c.S1 + 160), c.S7);
            mem.WriteU32((uint)((int)c.S1 + 152), c.V0);
            mem.WriteU32((uint)((int)c.S1 + 156), c.V1);
            // FP 0 also copies S4 and S1+136 into two global words.
            if (c.FP == 0) {
                c.V0 = mem.ReadU32((uint)((int)c.S1 + 136));
                c.At = 0x801d0000;
                mem.WriteU32((uint)((int)c.At + 2164), c.S4);
                c.At = 0x801d0000;
                mem.WriteU32((uint)((int)c.At + 2168), c.V0);
            }
            c.A0 = mem.ReadU32((uint)((int)c.S1 + 100));
            c.V0 = 0xffffffff;
            c.V1 = 0x800000;
            // Fills the 52-byte table entry only for an index other than -1 with bit 0x800000 of
            // S1+52 set.
            if (c.A0 != c.V0) {
                c.V0 = mem.ReadU32((uint)((int)c.S1 + 52));
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0) {
                    c.V0 = (uint)((int)c.A0 << 1);
                } else {
                    c.V0 = (uint)((int)c.A0 << 1);
                    c.V0 = (uint)((int)c.V0 + (int)c.A0);
                    c.V0 = (uint)((int)c.V0 << 2);
                    c.V0 = (uint)((int)c.V0 + (int)c.A0);
                    c.V0 = (uint)((int)c.V0 << 2);
                    c.V1 = 0x80080000;
                    c.V1 = (uint)((int)c.V1 + 28652);
                    c.A0 = mem.ReadU16((uint)((int)c.S1 + 2));
                    c.A1 = (uint)((int)c.V0 + (int)c.V1);
                    mem.WriteU16((uint)((int)c.A1 + 8), (ushort)c.A0);
                    c.V0 = mem.ReadU16((uint)((int)c.S1 + 6));
                    mem.WriteU16((uint)((int)c.A1 + 10), (ushort)c.V0);
                    c.V0 = (uint)(short)mem.ReadU16((uint)((int)c.S1 + 126));
                    mem.WriteU16((uint)((int)c.A1 + 20), (ushort)c.V0);
                    c.V0 = (uint)(short)mem.ReadU16((uint)((int)c.S1 + 130));
                    mem.WriteU16((uint)((int)c.A1 + 22), (ushort)c.V0);
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU16((uint)((int)c.V1 + 25384));
                    c.V0 = 4;
                    if (c.V1 == c.V0) {
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU16((uint)((int)c.V0 + 25340));
                        c.V0 = (uint)((int)c.V0 + 4);
                    } else {
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU16((uint)((int)c.V0 + 25340));
                        c.V0 = (uint)((int)c.V0 + 2);
                    }
                    mem.WriteU16((uint)((int)c.A1 + 38), (ushort)c.V0);
                }
            }
            // A non-zero SP+64 flag sets S1+22 to 0x8160. Unless FP is 7, it also updates the
            // bytes at S1+108, S1+24 and S1+25 from rsin.
            c.T0 = mem.ReadU16((uint)((int)c.SP + 64));
            c.V1 = c.FP;
            if (c.T0 != 0) {
                c.V0 = 7;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 << 1);
                } else {
                    c.V0 = (uint)((int)c.V1 << 1);
                    c.A0 = 0x80040000u;
                    c.A0 = mem.ReadU32((uint)((int)c.A0 + -14140));
                    c.At = 0x80180000;
                    c.At = (uint)((int)c.At + (int)c.V0);
                    c.V0 = mem.ReadU16((uint)((int)c.At + 10200));
                    c.A0 = (uint)((int)c.A0 >> 2);
                    c.A0 = (uint)((int)c.A0 & 7);
                    c.A0 = (uint)((int)c.A0 + (int)c.V0);
                    c.A0 = (uint)((int)c.A0 << 25);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801c2464;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 6);
                    c.V0 = (uint)((int)c.V0 - 128);
                    mem.WriteU8((uint)((int)c.S1 + 108), (byte)c.V0);
                    c.V0 = mem.ReadU8((uint)((int)c.S1 + 25));
                    c.V1 = 0x30;
                    mem.WriteU8((uint)((int)c.S1 + 24), (byte)c.V1);
                    c.V0 = (uint)((int)c.V0 | 8);
                    mem.WriteU8((uint)((int)c.S1 + 25), (byte)c.V0);
                }
                c.V0 = 0x8160;
                mem.WriteU16((uint)((int)c.S1 + 22), (ushort)c.V0);
            }
            // Restores the saved registers and pops the 136-byte frame, the same as the other
            // method.
            c.RA = mem.ReadU32((uint)((int)c.SP + 132));
            c.FP = mem.ReadU32((uint)((int)c.SP + 128));
            c.S7 = mem.ReadU32((uint)((int)c.SP + 124));
            c.S6 = mem.ReadU32((uint)((int)c.SP + 120));
            c.S5 = mem.ReadU32((uint)((int)c.SP + 116));
            c.S4 = mem.ReadU32((uint)((int)c.SP + 112));
            c.S3 = mem.ReadU32((uint)((int)c.SP + 108));
            c.S2 = mem.ReadU32((uint)((int)c.SP + 104));
            c.S1 = mem.ReadU32((uint)((int)c.SP + 100));
            c.S0 = mem.ReadU32((uint)((int)c.SP + 96));
            c.SP = (uint)(c.SP + 136);
            return;
        }

    }
}
