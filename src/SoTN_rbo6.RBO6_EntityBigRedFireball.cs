/*
 * Two routines run on a register-and-memory model. Every value passes through CpuContext registers
 * and PSMemory bytes, arguments come in A0–A3 and beyond four on the stack from SP+16, and results
 * return in V0. Each routine saves the S registers and RA it uses in its own stack frame and
 * restores them on exit. RBO6_EntityBigRedFireball sets up an entity record once, turns a 12-bit
 * angle and a multiplier into two velocity-like words, may scale them down, then passes the record
 * to helpers and destroys it when animation reports zero. RBO6_UnkRecursivePrimFunc1 halves a quad
 * into four sub-quads and recurses to a given depth, filling 52-byte records.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static partial class SoTN_rbo6
    {
        /// <summary>
        /// Per-call update for the entity record whose address arrives in A0. The record is kept in
        /// S1 for the whole call because every helper overwrites A0 and the temporaries. Fields
        /// used: halfword 44 gates setup, halfword 128 holds an angle, byte 133 a multiplier, and
        /// words 8 and 12 the pair built from sine and negated cosine; halfword 80 is compared with
        /// 13.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_EntityBigRedFireball(CpuContext c, IMemory m)
        {
            PSMemory d = (PSMemory)m;
            // Opens a 32-byte frame. S0, S1 and RA go to SP+16, +20 and +24 and are reloaded in
            // the epilogue, so the caller sees them unchanged.
            c.SP = c.SP - 32;
            d.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            d.WriteU32(c.SP + 24, c.RA);
            d.WriteU32(c.SP + 16, c.S0);
            c.V0 = d.ReadU16(c.S1 + 44);
            // Setup runs only on a call where halfword 44 reads zero. The A0 passed to
            // RBO6_InitializeEntity is a fixed address built from two constants.
            if (c.V0 == 0) {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1248;
                c.RA = 2149243152;
                RBO6_InitializeEntity(c, m);
                // Byte 24 is read after RBO6_InitializeEntity returns, so the OR with 48 below
                // keeps whatever bits that call left there.
                c.V1 = d.ReadU8(c.S1 + 24);
                c.V0 = 2;
                d.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = 33206;
                d.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = 112;
                d.WriteU8(c.S1 + 108, (byte)c.V0);
                c.V0 = 192;
                d.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.V0 = d.ReadU8(c.S1 + 25);
                // These steps only set bits, 48 in byte 24 and 12 in byte 25; no bit is cleared.
                c.V1 = c.V1 | 48;
                d.WriteU8(c.S1 + 24, (byte)c.V1);
                c.V1 = d.ReadU8(c.S1 + 132);
                c.V0 = c.V0 | 12;
                d.WriteU8(c.S1 + 25, (byte)c.V0);
                c.V0 = 1;
                // Byte 132 picks the angle change. A value of 1 may subtract 2048 and lower byte
                // 133 by 3, a value of 2 adds byte 133 times 192, and any other value leaves the
                // angle alone. All paths load the same upper half into A0 before the multiply.
                if (c.V1 == c.V0) {
                    c.V0 = 2;
                }
                else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.A0 = 715784192;
                        goto L_rbo6_80069258_0;
                    }
                    c.A0 = 715784192;
                    goto L_rbo6_80069254_0;
                }
                c.V0 = d.ReadU8(c.S1 + 133);
                // When byte 133 is below 4 nothing changes, so this step can bring it no lower
                // than 1. At 4 or more it loses 3, since adding 253 to a byte subtracts 3 mod 256,
                // and the angle moves by 2048, half of the 4096-step range kept by the mask below.
                c.V0 = (c.V0 < 4) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.A0 = 715784192;
                    goto L_rbo6_80069254_0;
                }
                c.A0 = 715784192;
                c.V0 = d.ReadU8(c.S1 + 133);
                c.V1 = d.ReadU16(c.S1 + 128);
                c.V0 = c.V0 + 253;
                c.V1 = c.V1 - 2048;
                d.WriteU8(c.S1 + 133, (byte)c.V0);
                d.WriteU16(c.S1 + 128, (ushort)c.V1);
                goto L_rbo6_80069254_0;
            L_rbo6_80069258_0:
                c.V0 = d.ReadU8(c.S1 + 133);
                // Computes byte133 × 3 × 64 with shifts and adds. Byte 133 = 2 gives V1 = 384,
                // which is added to halfword 128; any carry past 4095 is cut off by the mask
                // below.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = d.ReadU16(c.S1 + 128);
                c.V1 = c.V1 << 6;
                c.V0 = c.V0 + c.V1;
                d.WriteU16(c.S1 + 128, (ushort)c.V0);
            L_rbo6_80069254_0:
                c.V0 = d.ReadU8(c.S1 + 133);
                // A0 becomes the fixed multiplier for the multiply-high below, and V1 becomes
                // byte133 × 5 × 64, that is × 320.
                c.A0 = c.A0 | 43691;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                {
                    // Only HI of this product is kept. S0 is HI shifted right by 2 minus the sign
                    // of V1, which rounds toward zero. Example: byte 133 = 3 gives V1 = 960, HI =
                    // 160 and S0 = 40.
                    long result = (long)(int)c.V1 * (long)(int)c.A0;
                    c.LO = (uint)result;
                    c.HI = (uint)(result >> 32);
                }
                c.V0 = d.ReadU16(c.S1 + 128);
                // Keeps the angle in 0..4095 and copies it to halfword 30. The mask clears bit 15,
                // so the sign-extended A0 passed to rsin is never negative.
                c.V0 = c.V0 & 4095;
                d.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.A0 = (uint)(short)d.ReadU16(c.S1 + 128);
                c.V1 = (uint)((int)c.V1 >> 31);
                d.WriteU16(c.S1 + 30, (ushort)c.V0);
                c.S0 = c.HI;
                c.S0 = (uint)((int)c.S0 >> 2);
                c.S0 = c.S0 - c.V1;
                c.RA = 2149243388;
                // SoTN_main.rsin and rcos take the angle in A0 and return in V0. S0 is a saved
                // register, so it survives both calls and scales each result. Word 8 gets the low
                // 32 bits of S0 × sine, and word 12 the negated low 32 bits of S0 × cosine.
                SoTN_main.rsin(c, m);
                {
                    long result = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)result;
                    c.HI = (uint)(result >> 32);
                }
                c.A0 = (uint)(short)d.ReadU16(c.S1 + 128);
                c.V0 = c.LO;
                d.WriteU32(c.S1 + 8, c.V0);
                c.RA = 2149243408;
                SoTN_main.rcos(c, m);
                {
                    long result = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)result;
                    c.HI = (uint)(result >> 32);
                }
                c.V0 = c.LO;
                c.V0 = 0 - c.V0;
                d.WriteU32(c.S1 + 12, c.V0);
            }
            // When halfword 80 is 13 or more, words 8 and 12 are each cut to three quarters. Each
            // is divided by 4 with rounding toward zero (3 is added to a negative value before the
            // shift), then multiplied by 3. Example: 10 becomes 6, and -10 goes to -7, shifts to
            // -2 and ends as -6.
            c.V0 = d.ReadU16(c.S1 + 80);
            c.V0 = (c.V0 < 13) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V1 = d.ReadU32(c.S1 + 8);
                if ((int)c.V1 < 0) {
                    c.V1 = c.V1 + 3;
                }
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V1 << 1;
                c.A0 = d.ReadU32(c.S1 + 12);
                c.V0 = c.V0 + c.V1;
                // Both arms store word 8 first; only the negative arm adds 3 to word 12's value
                // before its shift.
                if ((int)c.A0 >= 0) {
                    d.WriteU32(c.S1 + 8, c.V0);
                }
                else {
                    d.WriteU32(c.S1 + 8, c.V0);
                    c.A0 = c.A0 + 3;
                }
                c.V1 = (uint)((int)c.A0 >> 2);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                d.WriteU32(c.S1 + 12, c.V0);
            }
            c.RA = 2149243516;
            func_801A8C88(c, m);
            // RBO6_AnimateEntity gets a fixed table address in A0 and the entity in A1. A zero in
            // V0 on return sends the entity to DestroyEntity_rbo6.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 4512;
            c.A1 = c.S1;
            c.RA = 2149243532;
            RBO6_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.A0 = c.S1;
                c.RA = 2149243548;
                DestroyEntity_rbo6(c, m);
            }
            // Restores RA, S1 and S0 from the frame and releases its 32 bytes.
            c.RA = d.ReadU32(c.SP + 24);
            c.S1 = d.ReadU32(c.SP + 20);
            c.S0 = d.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Recursive subdivider. A0–A3 point at four 8-byte entries, each holding three signed
        /// halfwords. The stack arguments are a 52-byte source record, a depth, a pointer that is
        /// advanced and returned in V0, and a scratch buffer. If the seventh argument is zero it
        /// returns 0 at once; otherwise it returns that pointer's last value after all four
        /// sub-quads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_UnkRecursivePrimFunc1(CpuContext c, IMemory m)
        {
            PSMemory d = (PSMemory)m;
            // Stack arguments at SP+144, +152 and +156 are read right after the 128-byte frame
            // opens; these are the caller's SP+16, +24 and +28. The depth at SP+148 is reread each
            // time it is needed. RA, FP and S0–S7 go to SP+88..124.
            c.SP = c.SP - 128;
            c.T0 = c.A0;
            c.T3 = d.ReadU32(c.SP + 152);
            c.T4 = d.ReadU32(c.SP + 156);
            c.T5 = d.ReadU32(c.SP + 144);
            c.T1 = c.A1;
            d.WriteU32(c.SP + 124, c.RA);
            d.WriteU32(c.SP + 120, c.FP);
            d.WriteU32(c.SP + 116, c.S7);
            d.WriteU32(c.SP + 112, c.S6);
            d.WriteU32(c.SP + 108, c.S5);
            d.WriteU32(c.SP + 104, c.S4);
            d.WriteU32(c.SP + 100, c.S3);
            d.WriteU32(c.SP + 96, c.S2);
            d.WriteU32(c.SP + 92, c.S1);
            // A zero seventh argument returns 0 without touching the buffer. S0 is stored on both
            // arms because the epilogue reloads it on either path.
            if (c.T3 == 0) {
                d.WriteU32(c.SP + 88, c.S0);
                goto L_rbo6_8006A0E0_0;
            }
            d.WriteU32(c.SP + 88, c.S0);
            // Layout of the scratch buffer T2 (eighth argument): bytes 0..51 take a copy of the
            // source record, S5 = T2+52 holds a 3×3 grid of 8-byte entries (72 bytes), and S6 =
            // T2+124 a 3×3 grid of byte pairs in a 20-byte slot. T4 = T2+144 is passed to the next
            // depth as its buffer.
            c.T2 = c.T4;
            c.T4 = c.T4 + 52;
            c.S5 = c.T4;
            c.T4 = c.T4 + 72;
            // The four corner entries are copied whole, 8 bytes each, to grid slots 0, 2, 6 and 8
            // (offsets 0, 16, 48 and 64). Unaligned left/right word pairs are used, so the sources
            // need not be word-aligned.
            c.V0 = d.ReadWordLeft(c.V0, c.T0 + 3);
            c.V0 = d.ReadWordRight(c.V0, c.T0);
            c.V1 = d.ReadWordLeft(c.V1, c.T0 + 7);
            c.V1 = d.ReadWordRight(c.V1, c.T0 + 4);
            d.WriteWordLeft(c.S5 + 3, c.V0);
            d.WriteWordRight(c.S5, c.V0);
            d.WriteWordLeft(c.S5 + 7, c.V1);
            d.WriteWordRight(c.S5 + 4, c.V1);
            c.V0 = d.ReadWordLeft(c.V0, c.T1 + 3);
            c.V0 = d.ReadWordRight(c.V0, c.T1);
            c.V1 = d.ReadWordLeft(c.V1, c.T1 + 7);
            c.V1 = d.ReadWordRight(c.V1, c.T1 + 4);
            d.WriteWordLeft(c.S5 + 19, c.V0);
            d.WriteWordRight(c.S5 + 16, c.V0);
            d.WriteWordLeft(c.S5 + 23, c.V1);
            d.WriteWordRight(c.S5 + 20, c.V1);
            c.V0 = d.ReadWordLeft(c.V0, c.A2 + 3);
            c.V0 = d.ReadWordRight(c.V0, c.A2);
            c.V1 = d.ReadWordLeft(c.V1, c.A2 + 7);
            c.V1 = d.ReadWordRight(c.V1, c.A2 + 4);
            d.WriteWordLeft(c.S5 + 51, c.V0);
            d.WriteWordRight(c.S5 + 48, c.V0);
            d.WriteWordLeft(c.S5 + 55, c.V1);
            d.WriteWordRight(c.S5 + 52, c.V1);
            c.V0 = d.ReadWordLeft(c.V0, c.A3 + 3);
            c.V0 = d.ReadWordRight(c.V0, c.A3);
            c.V1 = d.ReadWordLeft(c.V1, c.A3 + 7);
            c.V1 = d.ReadWordRight(c.V1, c.A3 + 4);
            d.WriteWordLeft(c.S5 + 67, c.V0);
            d.WriteWordRight(c.S5 + 64, c.V0);
            d.WriteWordLeft(c.S5 + 71, c.V1);
            d.WriteWordRight(c.S5 + 68, c.V1);
            c.S6 = c.T4;
            c.T4 = c.T4 + 20;
            c.A3 = c.T2;
            c.A2 = c.T5;
            c.T0 = c.A2 + 48;
            // Each midpoint is (a + b + 1) >> 1 per signed halfword, so halves round upward: 3 and
            // 4 give 4, and -3 and -4 give -3. Only the first three halfwords are averaged. Slot 1
            // = avg(0,2), 7 = avg(6,8), 3 = avg(0,6) and 5 = avg(2,8). The centre, slot 4 =
            // avg(3,5), must come last because it reads slots 3 and 5.
            c.V0 = (uint)(short)d.ReadU16(c.S5);
            c.V1 = (uint)(short)d.ReadU16(c.S5 + 16);
            c.A0 = (uint)(short)d.ReadU16(c.S5 + 18);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short)d.ReadU16(c.S5 + 2);
            c.V0 = (uint)((int)c.V0 >> 1);
            d.WriteU16(c.S5 + 8, (ushort)c.V0);
            c.V0 = (uint)(short)d.ReadU16(c.S5 + 4);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)d.ReadU16(c.S5 + 20);
            c.V1 = (uint)((int)c.V1 >> 1);
            d.WriteU16(c.S5 + 10, (ushort)c.V1);
            c.V1 = (uint)(short)d.ReadU16(c.S5 + 48);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)d.ReadU16(c.S5 + 64);
            c.V0 = (uint)((int)c.V0 >> 1);
            d.WriteU16(c.S5 + 12, (ushort)c.V0);
            c.V0 = (uint)(short)d.ReadU16(c.S5 + 50);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)d.ReadU16(c.S5 + 66);
            c.V1 = (uint)((int)c.V1 >> 1);
            d.WriteU16(c.S5 + 56, (ushort)c.V1);
            c.V1 = (uint)(short)d.ReadU16(c.S5 + 52);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)d.ReadU16(c.S5 + 68);
            c.V0 = (uint)((int)c.V0 >> 1);
            d.WriteU16(c.S5 + 58, (ushort)c.V0);
            c.V0 = (uint)(short)d.ReadU16(c.S5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)d.ReadU16(c.S5 + 48);
            c.V1 = (uint)((int)c.V1 >> 1);
            d.WriteU16(c.S5 + 60, (ushort)c.V1);
            c.V1 = (uint)(short)d.ReadU16(c.S5 + 2);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)d.ReadU16(c.S5 + 50);
            c.V0 = (uint)((int)c.V0 >> 1);
            d.WriteU16(c.S5 + 24, (ushort)c.V0);
            c.V0 = (uint)(short)d.ReadU16(c.S5 + 4);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)d.ReadU16(c.S5 + 52);
            c.V1 = (uint)((int)c.V1 >> 1);
            d.WriteU16(c.S5 + 26, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            d.WriteU16(c.S5 + 28, (ushort)c.V0);
            c.V0 = (uint)(short)d.ReadU16(c.S5 + 16);
            c.V1 = (uint)(short)d.ReadU16(c.S5 + 64);
            c.A0 = (uint)(short)d.ReadU16(c.S5 + 66);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short)d.ReadU16(c.S5 + 18);
            c.V0 = (uint)((int)c.V0 >> 1);
            d.WriteU16(c.S5 + 40, (ushort)c.V0);
            c.V0 = (uint)(short)d.ReadU16(c.S5 + 20);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)d.ReadU16(c.S5 + 68);
            c.V1 = (uint)((int)c.V1 >> 1);
            d.WriteU16(c.S5 + 42, (ushort)c.V1);
            c.V1 = (uint)(short)d.ReadU16(c.S5 + 24);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)d.ReadU16(c.S5 + 40);
            c.V0 = (uint)((int)c.V0 >> 1);
            d.WriteU16(c.S5 + 44, (ushort)c.V0);
            c.V0 = (uint)(short)d.ReadU16(c.S5 + 42);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)d.ReadU16(c.S5 + 26);
            c.V1 = (uint)((int)c.V1 >> 1);
            d.WriteU16(c.S5 + 32, (ushort)c.V1);
            c.V1 = (uint)(short)d.ReadU16(c.S5 + 44);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = (uint)(short)d.ReadU16(c.S5 + 28);
            c.A0 = (uint)((int)c.A0 >> 1);
            d.WriteU16(c.S5 + 34, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            d.WriteU16(c.S5 + 36, (ushort)c.V0);
            // Byte pairs at source offsets 12, 24, 36 and 48 fill byte-grid slots 0, 2, 6 and 8
            // (offsets 0, 4, 12 and 16). Midpoints are then averaged the same way, with bytes read
            // as unsigned; for example, 10 and 13 give 12.
            c.V0 = (uint)(sbyte)d.ReadU8(c.T5 + 12);
            c.V1 = (uint)(sbyte)d.ReadU8(c.T5 + 13);
            d.WriteU8(c.S6, (byte)c.V0);
            d.WriteU8(c.S6 + 1, (byte)c.V1);
            c.V0 = (uint)(sbyte)d.ReadU8(c.T5 + 24);
            c.V1 = (uint)(sbyte)d.ReadU8(c.T5 + 25);
            d.WriteU8(c.S6 + 4, (byte)c.V0);
            d.WriteU8(c.S6 + 5, (byte)c.V1);
            c.V0 = (uint)(sbyte)d.ReadU8(c.T5 + 36);
            c.V1 = (uint)(sbyte)d.ReadU8(c.T5 + 37);
            d.WriteU8(c.S6 + 12, (byte)c.V0);
            d.WriteU8(c.S6 + 13, (byte)c.V1);
            c.V0 = (uint)(sbyte)d.ReadU8(c.T5 + 48);
            c.V1 = (uint)(sbyte)d.ReadU8(c.T5 + 49);
            d.WriteU8(c.S6 + 16, (byte)c.V0);
            d.WriteU8(c.S6 + 17, (byte)c.V1);
            c.V0 = d.ReadU8(c.S6);
            c.V1 = d.ReadU8(c.S6 + 4);
            c.A0 = d.ReadU8(c.S6 + 5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = d.ReadU8(c.S6 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            d.WriteU8(c.S6 + 2, (byte)c.V0);
            c.V0 = d.ReadU8(c.S6 + 12);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = d.ReadU8(c.S6 + 16);
            c.V1 = (uint)((int)c.V1 >> 1);
            d.WriteU8(c.S6 + 3, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            d.WriteU8(c.S6 + 14, (byte)c.V0);
            c.V0 = d.ReadU8(c.S6 + 13);
            c.V1 = d.ReadU8(c.S6 + 17);
            c.A0 = d.ReadU8(c.S6 + 12);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = d.ReadU8(c.S6);
            c.V0 = (uint)((int)c.V0 >> 1);
            d.WriteU8(c.S6 + 15, (byte)c.V0);
            c.V0 = d.ReadU8(c.S6 + 1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = d.ReadU8(c.S6 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            d.WriteU8(c.S6 + 6, (byte)c.V1);
            c.V1 = d.ReadU8(c.S6 + 4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = d.ReadU8(c.S6 + 16);
            c.V0 = (uint)((int)c.V0 >> 1);
            d.WriteU8(c.S6 + 7, (byte)c.V0);
            c.V0 = d.ReadU8(c.S6 + 5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = d.ReadU8(c.S6 + 17);
            c.V1 = (uint)((int)c.V1 >> 1);
            d.WriteU8(c.S6 + 10, (byte)c.V1);
            // As in the halfword grid, the centre pair at offsets 8 and 9 is computed last, from
            // slots 3 and 5 (offsets 6..7 and 10..11).
            c.V1 = d.ReadU8(c.S6 + 6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = d.ReadU8(c.S6 + 10);
            c.V0 = (uint)((int)c.V0 >> 1);
            d.WriteU8(c.S6 + 11, (byte)c.V0);
            c.V0 = d.ReadU8(c.S6 + 7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = d.ReadU8(c.S6 + 11);
            c.V1 = (uint)((int)c.V1 >> 1);
            d.WriteU8(c.S6 + 8, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            d.WriteU8(c.S6 + 9, (byte)c.V0);
        // Copies the source record to the start of the scratch buffer 16 bytes per pass until A2
        // reaches source+48, then copies one last word. That makes 52 bytes in all and leaves the
        // grids from T2+52 onward intact.
        L_rbo6_80069F30_0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = d.ReadU32(c.A2);
            c.V1 = d.ReadU32(c.A2 + 4);
            c.A0 = d.ReadU32(c.A2 + 8);
            c.A1 = d.ReadU32(c.A2 + 12);
            d.WriteU32(c.A3, c.V0);
            d.WriteU32(c.A3 + 4, c.V1);
            d.WriteU32(c.A3 + 8, c.A0);
            d.WriteU32(c.A3 + 12, c.A1);
            c.A2 = c.A2 + 16;
            if (c.A2 == c.T0) {
                goto L_rbo6_80069F30_break;
            }
            c.A3 = c.A3 + 16;
            goto L_rbo6_80069F30_0;
        L_rbo6_80069F30_break:
            c.A3 = c.A3 + 16;
            c.V0 = d.ReadU32(c.A2);
            d.WriteU32(c.A3, c.V0);
            // S4 walks a fixed table of signed halfword grid indices: four per sub-quad, sixteen
            // over the whole call. SP+48 counts sub-quads 0..3, and SP+56 keeps T2+48 as the end
            // address for the later copy loop.
            c.S4 = 2149056512;
            c.S4 = c.S4 + 4880;
            d.WriteU32(c.SP + 48, 0);
            c.T6 = c.T2 + 48;
            d.WriteU32(c.SP + 56, c.T6);
        L_rbo6_80069FA0_0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Each index i selects grid entry S5 + i×8 for the transform and byte pair S6 + i×2
            // for the copy; index 4, for example, means offsets 32 and 8.
            c.S0 = (uint)(short)d.ReadU16(c.S4);
            c.S4 = c.S4 + 2;
            c.S1 = (uint)(short)d.ReadU16(c.S4);
            c.S4 = c.S4 + 2;
            c.S2 = (uint)(short)d.ReadU16(c.S4);
            c.S4 = c.S4 + 2;
            c.S3 = (uint)(short)d.ReadU16(c.S4);
            c.S4 = c.S4 + 2;
            // Arguments five to ten for SoTN_main.RotTransPers4 go to SP+16..36: record addresses
            // T2+8, +20, +32 and +44, then SP+40 and SP+44 in this frame. T0–T4 are parked at
            // SP+64..80 because the call may overwrite them.
            c.V0 = c.T2 + 8;
            d.WriteU32(c.SP + 16, c.V0);
            c.V0 = c.T2 + 20;
            d.WriteU32(c.SP + 20, c.V0);
            c.V0 = c.T2 + 32;
            d.WriteU32(c.SP + 24, c.V0);
            c.V0 = c.T2 + 44;
            d.WriteU32(c.SP + 28, c.V0);
            c.V0 = c.SP + 40;
            d.WriteU32(c.SP + 32, c.V0);
            c.V0 = c.SP + 44;
            d.WriteU32(c.SP + 36, c.V0);
            d.WriteU32(c.SP + 72, c.T2);
            d.WriteU32(c.SP + 76, c.T3);
            d.WriteU32(c.SP + 80, c.T4);
            c.V0 = c.S0 << 3;
            c.T1 = c.S5 + c.V0;
            c.A0 = c.T1;
            c.V0 = c.S1 << 3;
            c.T0 = c.S5 + c.V0;
            c.A1 = c.T0;
            c.V0 = c.S2 << 3;
            c.FP = c.S5 + c.V0;
            c.A2 = c.FP;
            c.V0 = c.S3 << 3;
            c.S7 = c.S5 + c.V0;
            c.A3 = c.S7;
            d.WriteU32(c.SP + 64, c.T0);
            d.WriteU32(c.SP + 68, c.T1);
            c.RA = 2149244696;
            SoTN_main.RotTransPers4(c, m);
            c.S0 = c.S0 << 1;
            c.S0 = c.S0 + c.S6;
            c.S1 = c.S1 << 1;
            c.S1 = c.S1 + c.S6;
            c.S2 = c.S2 << 1;
            c.S2 = c.S2 + c.S6;
            c.S3 = c.S3 << 1;
            c.T2 = d.ReadU32(c.SP + 72);
            c.S3 = c.S3 + c.S6;
            // The four chosen byte pairs overwrite record offsets 12, 24, 36 and 48, the same
            // places the corners were read from. A child call that uses T2 as its source therefore
            // splits this sub-quad's pairs, not the parent's.
            c.V1 = (uint)(sbyte)d.ReadU8(c.S0);
            c.A0 = (uint)(sbyte)d.ReadU8(c.S0 + 1);
            d.WriteU8(c.T2 + 12, (byte)c.V1);
            d.WriteU8(c.T2 + 13, (byte)c.A0);
            c.V1 = (uint)(sbyte)d.ReadU8(c.S1);
            c.A0 = (uint)(sbyte)d.ReadU8(c.S1 + 1);
            d.WriteU8(c.T2 + 24, (byte)c.V1);
            d.WriteU8(c.T2 + 25, (byte)c.A0);
            c.V1 = (uint)(sbyte)d.ReadU8(c.S2);
            c.A0 = (uint)(sbyte)d.ReadU8(c.S2 + 1);
            d.WriteU8(c.T2 + 36, (byte)c.V1);
            d.WriteU8(c.T2 + 37, (byte)c.A0);
            c.V1 = (uint)(sbyte)d.ReadU8(c.S3);
            c.A0 = (uint)(sbyte)d.ReadU8(c.S3 + 1);
            d.WriteU8(c.T2 + 48, (byte)c.V1);
            d.WriteU8(c.T2 + 49, (byte)c.A0);
            // V1 keeps the value RotTransPers4 returned; it is consulted only at depth 1.
            c.V1 = c.V0;
            c.V0 = 1;
            c.T0 = d.ReadU32(c.SP + 64);
            c.T1 = d.ReadU32(c.SP + 68);
            c.T3 = d.ReadU32(c.SP + 76);
            c.T6 = d.ReadU32(c.SP + 148);
            c.T4 = d.ReadU32(c.SP + 80);
            // Any depth other than 1 recurses into this sub-quad; only depth 1 writes records to
            // the T3 chain.
            if (c.T6 != c.V0) {
                c.A0 = c.T1;
                goto L_rbo6_8006A138_0;
            }
            c.A0 = c.T1;
            // At depth 1, a sub-quad whose RotTransPers4 result is zero or negative is skipped,
            // and T3 is left unchanged.
            if ((int)c.V1 <= 0) {
                c.A3 = c.T3;
                goto L_rbo6_8006A0E8_0;
            }
            c.A3 = c.T3;
            // The first word at T3 is saved in T0, the 52-byte record is copied over T3, then that
            // word is put back and T3 moves to the address it held. If that address is zero, the
            // whole call ends with 0, even when sub-quads remain.
            c.T0 = d.ReadU32(c.T3);
            c.A2 = c.T2;
        L_rbo6_8006A0BC_0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = d.ReadU32(c.A2);
            c.V1 = d.ReadU32(c.A2 + 4);
            c.A0 = d.ReadU32(c.A2 + 8);
            c.A1 = d.ReadU32(c.A2 + 12);
            d.WriteU32(c.A3, c.V0);
            d.WriteU32(c.A3 + 4, c.V1);
            d.WriteU32(c.A3 + 8, c.A0);
            d.WriteU32(c.A3 + 12, c.A1);
            c.A2 = c.A2 + 16;
            c.T6 = d.ReadU32(c.SP + 56);
            if (c.A2 == c.T6) {
                goto L_rbo6_8006A0BC_break;
            }
            c.A3 = c.A3 + 16;
            goto L_rbo6_8006A0BC_0;
        L_rbo6_8006A0BC_break:
            c.A3 = c.A3 + 16;
            c.V0 = d.ReadU32(c.A2);
            d.WriteU32(c.A3, c.V0);
            d.WriteU32(c.T3, c.T0);
            c.T3 = c.T0;
            if (c.T3 != 0) {
                goto L_rbo6_8006A0E8_0;
            }
        L_rbo6_8006A0E0_0:
            c.V0 = 0;
            goto L_rbo6_8006A128_break;
        L_rbo6_8006A138_0:
            c.A1 = c.T0;
            c.A2 = c.FP;
            c.T6 = d.ReadU32(c.SP + 148);
            c.A3 = c.S7;
            d.WriteU32(c.SP + 16, c.T2);
            d.WriteU32(c.SP + 24, c.T3);
            d.WriteU32(c.SP + 28, c.T4);
            d.WriteU32(c.SP + 72, c.T2);
            d.WriteU32(c.SP + 80, c.T4);
            c.V0 = c.T6 - 1;
            d.WriteU32(c.SP + 20, c.V0);
            c.RA = 2149244984;
            RBO6_UnkRecursivePrimFunc1(c, m);
            c.T3 = c.V0;
            c.T4 = d.ReadU32(c.SP + 80);
            c.T2 = d.ReadU32(c.SP + 72);
        L_rbo6_8006A0E8_0:
            c.T6 = d.ReadU32(c.SP + 48);
            c.T6 = c.T6 + 1;
            c.V0 = ((int)c.T6 < 4) ? 1u : 0u;
            if (c.V0 != 0) {
                d.WriteU32(c.SP + 48, c.T6);
                goto L_rbo6_80069FA0_0;
            }
            d.WriteU32(c.SP + 48, c.T6);
            c.V0 = c.T3;
        L_rbo6_8006A128_break:
            c.RA = d.ReadU32(c.SP + 124);
            c.FP = d.ReadU32(c.SP + 120);
            c.S7 = d.ReadU32(c.SP + 116);
            c.S6 = d.ReadU32(c.SP + 112);
            c.S5 = d.ReadU32(c.SP + 108);
            c.S4 = d.ReadU32(c.SP + 104);
            c.S3 = d.ReadU32(c.SP + 100);
            c.S2 = d.ReadU32(c.SP + 96);
            c.S1 = d.ReadU32(c.SP + 92);
            c.S0 = d.ReadU32(c.SP + 88);
            c.SP = c.SP + 128;
        }
    }
}
