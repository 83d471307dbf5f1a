/*
 * Two handlers update a record passed in A0, each chosen by the step halfword at +44. In step 0,
 * each handler calls RNO3_InitializeEntity and asks a routine loaded from memory for a block
 * index, where −1 means none. It stores that index at +100 and fills the chain of 52-byte blocks
 * it selects. Later calls rebuild those blocks around the record's x (+2) and y (+6) and lower
 * their byte values. When the request fails or a byte runs low, the record goes to the routine at
 * 2149282504. Registers live in the shared CpuContext, memory goes through PSMemory, and saved
 * registers sit on a stack frame that is restored on the single exit.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System;
using System.Runtime.CompilerServices;

#pragma warning disable CS0114

namespace Recompiled {
    public static partial class SoTN_rno3 {

        /// <summary>
        /// Step 0 sets the record up and then continues as a later step. Step 1 first adds 16384 to
        /// the word at +132. Every step then calls func_801B767C and checks x against a limit that
        /// depends on the sign of the word at +8. The record then either moves and lowers its two
        /// blocks or goes to the routine at 2149282504.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C7DF0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Reserves a 56-byte frame and saves RA and S0–S4 in it. Every path leaves through L5,
            // which restores them.
            c.SP = c.SP - 56u;
            a.WriteU32(c.SP + 32u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 52u, c.RA);
            a.WriteU32(c.SP + 48u, c.S4);
            a.WriteU32(c.SP + 44u, c.S3);
            a.WriteU32(c.SP + 40u, c.S2);
            a.WriteU32(c.SP + 36u, c.S1);
            // The step halfword decides the path: 0 falls into setup, 1 jumps to L0, and any other
            // value jumps to L1.
            c.V1 = a.ReadU16(c.S0 + 44u);
            // S4 points at a global structure whose halfwords at +10 and +14 feed the limits and
            // vertical offsets below. The global read a few lines below, at 12434 past the same
            // base, is its +14 field.
            c.S4 = 2147942400u;
            c.S4 = c.S4 + 12420u;
            if (/*bc*/ c.V1 == 0u) {
                c.V0 = 1u;
            }
            else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2336u;
            c.RA = 2149350980u;
            // RNO3_InitializeEntity is called with a constant address in A0.
            RNO3_InitializeEntity(c, m);
            c.A0 = 4u;
            c.V0 = 2147745792u;
            // Calls the routine whose address is stored in memory, with A0 = 4 and A1 = 2. Its V0
            // result is sign-extended from 16 bits into S1. A result of −1 sends the record to L2,
            // which hands it on and returns.
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 2u;
            c.RA = 2149351004u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int) c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (/*bc*/ c.S1 == c.V0) {
                c.A0 = 8388608u;
                goto L2;
            }
            c.A0 = 8388608u;
            // Keeps the block index at +100 for later steps and ORs bit 0x800000 (in A0) into the
            // word at +52.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.V1 = a.ReadU32(c.S0 + 52u);
            a.WriteU32(c.S0 + 100u, c.S1);
            // S2 = (x − 120) >> 4 with a signed shift, then clamped to −8..8. For x = 40 this
            // gives −5; for x = 0 the shift floors −7.5 to −8; x = 300 gives 11, which the clamp
            // turns into 8.
            c.V0 = c.V0 - 120u;
            c.V0 = (uint)(((int) c.V0) >> (int)(0x00000004));
            c.S2 = c.V0;
            c.V1 = c.V1 | c.A0;
            c.V0 = (uint) ((int) c.V0 < -8 ? 1 : 0);
            if (/*bc*/ c.V0 == c.Zero) {
                a.WriteU32(c.S0 + 52u, c.V1);
            }
            else {
                a.WriteU32(c.S0 + 52u, c.V1);
                c.S2 = 4294967288u;
            }
            // The upper clamp tests the low 16 bits sign-extended, so only values below 9 survive
            // it.
            c.V0 = c.S2 << 16;
            c.V0 = (uint)(((int) c.V0) >> (int)(0x00000010));
            c.V0 = (uint) ((int) c.V0 < 9 ? 1 : 0);
            if (/*bc*/ c.V0 == c.Zero) {
                c.S2 = 8u;
            }
            // If bit 15 of the halfword at +48 is clear, a routine loaded from memory is called
            // with a halfword from a constant address in A0, 127 in A1 and the clamped S2 in A2.
            // Either way, S3 then becomes bits 8–14 of that halfword.
            c.S3 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.S3 & 32768u;
            if (/*bc*/ c.V0 != c.Zero) {
                c.V0 = c.S3 >> 8;
            }
            else {
                c.V0 = c.S3 >> 8;
                c.A1 = 127u;
                c.A2 = c.S2 << 16;
                c.A0 = 2149056512u;
                c.A0 = a.ReadU16(c.A0 + 4346u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14248u);
                c.A2 = (uint)(((int) c.A2) >> (int)(0x00000010));
                c.RA = 2149351148u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.S3 >> 8;
            }
            c.S3 = c.V0 & 127u;
            // The block address is base + index × 52, built as ((3i << 2) + i) << 2, so index 3
            // gives offset 156.
            c.V0 = c.S1 << 1;
            c.V0 = c.V0 + c.S1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            // A3 counts the two blocks handled. S1, T7, T6, T1, T0 and T5 hold constants written
            // into both blocks.
            c.A3 = 0u;
            c.S1 = 30u;
            c.T7 = 96u;
            c.T6 = 124u;
            // T8 points into a halfword table indexed by S3 (S3 × 2 bytes), which is read per
            // block only when S3 is nonzero.
            c.T4 = c.S3 & 65535u;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 10804u;
            c.V0 = c.T4 << 1;
            c.T8 = c.V0 + c.V1;
            c.T1 = 255u;
            c.T0 = 128u;
            c.T5 = 119u;
            // Both blocks span x − 9 to x + 9. The halfword at +130 is set to y plus S4's +14
            // field, so L4 can measure how that sum changes.
            c.A2 = a.ReadU16(c.S0 + 2u);
            c.T2 = a.ReadU16(c.S0 + 6u);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 12434u);
            c.T3 = c.A2 - 9u;
            c.A2 = c.A2 + 9u;
            c.V0 = c.T2 + c.V0;
            a.WriteU16(c.S0 + 130u, (ushort) c.V0);
            do {
                Interrupts.Poll(c, m);
                a.WriteU8(c.A1 + 36u, (byte)0);
                a.WriteU8(c.A1 + 12u, (byte)0);
                a.WriteU8(c.A1 + 48u, (byte)c.S1);
                a.WriteU8(c.A1 + 24u, (byte)c.S1);
                a.WriteU8(c.A1 + 25u, (byte)c.T7);
                a.WriteU8(c.A1 + 13u, (byte)c.T7);
                a.WriteU8(c.A1 + 49u, (byte)c.T6);
                a.WriteU8(c.A1 + 37u, (byte)c.T6);
                a.WriteU16(c.A1 + 46u, (ushort) c.T2);
                a.WriteU16(c.A1 + 34u, (ushort) c.T2);
                a.WriteU16(c.A1 + 8u, (ushort) c.T3);
                a.WriteU16(c.A1 + 32u, (ushort) c.T3);
                a.WriteU16(c.A1 + 20u, (ushort) c.A2);
                // When S3 is nonzero, 9 is divided by the signed table entry, and the quotient is
                // added to +34 and subtracted from +46. An entry of 3 turns y, y into y + 3, y −
                // 3. The entry also replaces the clamped S2 and becomes the divisor for the word
                // at +12 below.
                if (/*bc*/ c.T4 == 0u) {
                    a.WriteU16(c.A1 + 44u, (ushort) c.A2);
                }
                else {
                    a.WriteU16(c.A1 + 44u, (ushort) c.A2);
                    c.V0 = (uint)(short)a.ReadU16(c.T8);
                    c.A0 = 9u;
                    // The quotient goes to LO and the remainder to HI. The most negative dividend
                    // over −1 yields LO 0x80000000, and a zero divisor skips the division and
                    // calls Bios.Break.
                    if (/*bc*/ c.V0 != c.Zero) {
                        if (c.A0 == 0x80000000u && c.V0 == UInt32.MaxValue) {
                            c.LO = 0x80000000u;
                            c.HI = 0;
                        }
                        else {
                            c.LO = (uint)((int) c.A0 / (int) c.V0);
                            c.HI = (uint)((int) c.A0 % (int) c.V0);
                        }
                    }
                    if (/*bc*/ c.V0 == c.Zero) {
                        Bios.Break(c,m);
                    }
                    c.At = UInt32.MaxValue;
                    if (/*bc*/ c.V0 != c.At) {
                        c.At = 0x80000000u;
                    }
                    else {
                        c.At = 0x80000000u;
                        if (/*bc*/ c.A0 == c.At) {
                            Bios.Break(c,m);
                        }
                    }
                    c.A0 = c.LO;
                    c.S2 = c.V0;
                    c.V0 = a.ReadU16(c.A1 + 34u);
                    c.V1 = a.ReadU16(c.A1 + 46u);
                    c.V0 = c.V0 + c.A0;
                    c.V1 = c.V1 - c.A0;
                    a.WriteU16(c.A1 + 34u, (ushort) c.V0);
                    a.WriteU16(c.A1 + 46u, (ushort) c.V1);
                }
                // The first block gets 354 at +14 and +36's halfword + 2 at +38. The second block
                // gets 353 and + 4.
                c.V0 = 354u;
                a.WriteU16(c.A1 + 14u, (ushort) c.V0);
                c.V0 = 26u;
                a.WriteU8(c.A1 + 18u, (byte)c.T1);
                a.WriteU8(c.A1 + 17u, (byte)c.T1);
                a.WriteU8(c.A1 + 16u, (byte)c.T1);
                a.WriteU8(c.A1 + 6u, (byte)c.T1);
                a.WriteU8(c.A1 + 5u, (byte)c.T1);
                a.WriteU8(c.A1 + 4u, (byte)c.T1);
                a.WriteU8(c.A1 + 42u, (byte)c.T0);
                a.WriteU8(c.A1 + 41u, (byte)c.T0);
                a.WriteU8(c.A1 + 40u, (byte)c.T0);
                a.WriteU8(c.A1 + 30u, (byte)c.T0);
                a.WriteU8(c.A1 + 29u, (byte)c.T0);
                a.WriteU8(c.A1 + 28u, (byte)c.T0);
                a.WriteU16(c.A1 + 26u, (ushort) c.V0);
                c.V0 = a.ReadU16(c.S0 + 36u);
                a.WriteU16(c.A1 + 50u, (ushort) c.T5);
                c.V0 = c.V0 + 2u;
                if (/*bc*/ c.A3 == c.Zero) {
                    a.WriteU16(c.A1 + 38u, (ushort) c.V0);
                }
                else {
                    a.WriteU16(c.A1 + 38u, (ushort) c.V0);
                    c.V0 = 353u;
                    a.WriteU16(c.A1 + 14u, (ushort) c.V0);
                    c.V0 = a.ReadU16(c.S0 + 36u);
                    a.WriteU16(c.A1 + 50u, (ushort) c.T5);
                    c.V0 = c.V0 + 4u;
                    a.WriteU16(c.A1 + 38u, (ushort) c.V0);
                }
                // Follows the link word at +0 to the next block. The loop stops after two blocks
                // whatever the links hold.
                c.A1 = a.ReadU32(c.A1);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint) ((int) c.A3 < 2 ? 1 : 0);
            } while (/*bc*/ c.V0 != c.Zero);
            // rand() & 1 adds 12 or 13 to a table entry indexed by the low byte of +48 (× 2), and
            // the negated sum is stored at +134.
            c.RA = 2149351544u;
            SoTN_main.rand(c,m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 + 12u;
            c.V1 = a.ReadU8(c.S0 + 48u);
            // The word at +8 = −(signed halfword at +138) << 4, so a halfword of 10 gives −160.
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 138u);
            c.V1 = c.V1 << 1;
            c.A0 = (0u - c.A0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = a.ReadU16(c.At + 10868u);
            c.A0 = c.A0 << 4;
            a.WriteU32(c.S0 + 8u, c.A0);
            c.V1 = c.V1 + c.V0;
            c.V1 = (0u - c.V1);
            // If S3 is zero, +12 is left alone. Otherwise +12 becomes +8 divided by S2 (the table
            // entry), negated when positive so it ends at or below zero. For example, −160 / 4 =
            // −40 is kept, and −160 / −4 = 40 is stored as −40.
            if (/*bc*/ c.S3 == c.Zero) {
                a.WriteU16(c.S0 + 134u, (ushort) c.V1);
                goto L1;
            }
            a.WriteU16(c.S0 + 134u, (ushort) c.V1);
            c.V0 = c.S2 << 16;
            c.V0 = (uint)(((int) c.V0) >> (int)(0x00000010));
            if (/*bc*/ c.V0 != c.Zero) {
                if (c.A0 == 0x80000000u && c.V0 == UInt32.MaxValue) {
                    c.LO = 0x80000000u;
                    c.HI = 0;
                }
                else {
                    c.LO = (uint)((int) c.A0 / (int) c.V0);
                    c.HI = (uint)((int) c.A0 % (int) c.V0);
                }
            }
            if (/*bc*/ c.V0 == c.Zero) {
                Bios.Break(c,m);
            }
            c.At = UInt32.MaxValue;
            if (/*bc*/ c.V0 != c.At) {
                c.At = 0x80000000u;
            }
            else {
                c.At = 0x80000000u;
                if (/*bc*/ c.A0 == c.At) {
                    Bios.Break(c,m);
                }
            }
            c.A0 = c.LO;
            if ((int) c.A0 <= (int)(0)) {
                a.WriteU32(c.S0 + 12u, c.A0);
                goto L1;
            }
            a.WriteU32(c.S0 + 12u, c.A0);
            c.V0 = (0u - c.A0);
            a.WriteU32(c.S0 + 12u, c.V0);
            goto L1;
            L0:
            c.V0 = a.ReadU32(c.S0 + 132u);
            c.V0 = c.V0 + 16384u;
            a.WriteU32(c.S0 + 132u, c.V0);
            L1:
            c.A0 = c.S0;
            c.RA = 2149351704u;
            // This is the shared update for every step. After func_801B767C, a zero word at +8
            // skips the limit check and goes straight to L4.
            func_801B767C(c,m);
            c.A3 = a.ReadU32(c.S0 + 8u);
            if (/*bc*/ c.A3 == c.Zero) {
                goto L3;
            }
            // A0 and A1 come from a table of halfword pairs indexed by +136, and V1 from a global
            // halfword g. When +8 is positive, the record continues while x < g − A0 − S4[+10] −
            // 6. When +8 is negative, it continues while x ≥ g − A0 − A1 − S4[+10] + 6. Otherwise
            // it goes to L2. With g = 300, A0 = 100, A1 = 40 and S4[+10] = 50, the limits are 144
            // and 116.
            c.V0 = a.ReadU16(c.S0 + 136u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12488u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = a.ReadU16(c.At + 4348u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A1 = a.ReadU16(c.At + 4350u);
            c.V1 = c.V1 - c.A0;
            if ((int) c.A3 >= (int)(c.Zero)) {
                c.V1 = c.V1 - c.A1;
            }
            else {
                c.V1 = c.V1 - c.A1;
                c.V0 = a.ReadU16(c.S4 + 10u);
                c.V1 = c.V1 + 6u;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 16;
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                c.V1 = (uint)(((int) c.V1) >> (int)(0x00000010));
                c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
                if (/*bc*/ c.V0 == c.Zero) {
                    c.A3 = c.Zero;
                    goto L4;
                }
                c.A3 = c.Zero;
                goto L2;
            }
            c.V0 = a.ReadU16(c.S4 + 10u);
            c.V0 = c.V0 + 6u;
            c.V0 = c.A1 - c.V0;
            c.V0 = c.V1 + c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.V0 = (uint)(((int) c.V0) >> (int)(0x00000010));
            c.V1 = (uint) ((int) c.V1 < (int) c.V0 ? 1 : 0);
            if (/*bc*/ c.V1 != c.Zero) {
                c.A3 = c.Zero;
                goto L4;
            }
            c.A3 = c.Zero;
            // Hands the record in A0 to the routine at 2149282504 and returns without touching the
            // blocks.
            L2:
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 2149351868u;
            Dispatcher.Call(c, m, 2149282504u);
            goto L5;
            L3:
            c.A3 = c.Zero;
            L4:
            c.V0 = a.ReadU16(c.S0 + 130u);
            c.V1 = a.ReadU16(c.S0 + 6u);
            c.A2 = a.ReadU16(c.S0 + 2u);
            c.A0 = a.ReadU16(c.S4 + 14u);
            c.V0 = c.V0 - c.V1;
            c.T2 = c.V0 - c.A0;
            c.T0 = c.A2 - 9u;
            c.V1 = a.ReadU32(c.S0 + 100u);
            c.A2 = c.A2 + 9u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            // On each pass, +10 and +22 become +34 and +46 minus +134 and the x spans are
            // refreshed. The bytes at 4–6 and 16–18 drop by 8 and those at 28–30 and 40–42 by 4,
            // modulo 256.
            do {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.A1 + 34u);
                c.V1 = a.ReadU16(c.A1 + 46u);
                c.V0 = c.V0 - c.T2;
                a.WriteU16(c.A1 + 34u, (ushort) c.V0);
                c.V0 = a.ReadU16(c.A1 + 34u);
                c.V1 = c.V1 - c.T2;
                a.WriteU16(c.A1 + 46u, (ushort) c.V1);
                c.V1 = a.ReadU16(c.S0 + 134u);
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.A1 + 10u, (ushort) c.V0);
                c.A0 = a.ReadU16(c.S0 + 134u);
                c.V0 = a.ReadU8(c.A1 + 18u);
                c.V1 = a.ReadU8(c.A1 + 42u);
                a.WriteU16(c.A1 + 8u, (ushort) c.T0);
                a.WriteU16(c.A1 + 32u, (ushort) c.T0);
                a.WriteU16(c.A1 + 20u, (ushort) c.A2);
                a.WriteU16(c.A1 + 44u, (ushort) c.A2);
                c.V0 = c.V0 + 248u;
                a.WriteU8(c.A1 + 18u, (byte)c.V0);
                a.WriteU8(c.A1 + 17u, (byte)c.V0);
                a.WriteU8(c.A1 + 16u, (byte)c.V0);
                a.WriteU8(c.A1 + 6u, (byte)c.V0);
                a.WriteU8(c.A1 + 5u, (byte)c.V0);
                a.WriteU8(c.A1 + 4u, (byte)c.V0);
                c.V0 = a.ReadU16(c.A1 + 46u);
                c.V1 = c.V1 + 252u;
                a.WriteU8(c.A1 + 42u, (byte)c.V1);
                a.WriteU8(c.A1 + 41u, (byte)c.V1);
                a.WriteU8(c.A1 + 40u, (byte)c.V1);
                a.WriteU8(c.A1 + 30u, (byte)c.V1);
                a.WriteU8(c.A1 + 29u, (byte)c.V1);
                a.WriteU8(c.A1 + 28u, (byte)c.V1);
                c.V1 = a.ReadU8(c.A1 + 4u);
                // Once a block's byte at +4 falls below 9, the record goes to L2 at once. Starting
                // from 255, that happens on the 31st call (255 − 8 × 31 = 7). By then the bytes
                // that started at 128 are at 8 or 4, so they have not wrapped.
                c.V0 = c.V0 - c.A0;
                c.V1 = (uint) (c.V1 < 9u ? 1 : 0);
                if (/*bc*/ c.V1 != c.Zero) {
                    a.WriteU16(c.A1 + 22u, (ushort) c.V0);
                    goto L2;
                }
                a.WriteU16(c.A1 + 22u, (ushort) c.V0);
                c.A1 = a.ReadU32(c.A1);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint) ((int) c.A3 < 2 ? 1 : 0);
            } while (/*bc*/ c.V0 != c.Zero);
            // Rewrites +130 as y + S4[+14], so the next call measures movement from this one.
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.V1 = a.ReadU16(c.S4 + 14u);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S0 + 130u, (ushort) c.V0);
            L5:
            c.RA = a.ReadU32(c.SP + 52u);
            c.S4 = a.ReadU32(c.SP + 48u);
            c.S3 = a.ReadU32(c.SP + 44u);
            c.S2 = a.ReadU32(c.SP + 40u);
            c.S1 = a.ReadU32(c.SP + 36u);
            c.S0 = a.ReadU32(c.SP + 32u);
            c.SP = c.SP + 56u;
        }

        /// <summary>
        /// Step 0 fills every block in the chain and derives signed words at +8 and +12 from rsin
        /// and rcos of a table angle. Step 1 calls func_801B767C and subtracts +124 from +12. Every
        /// step except a failed setup then resizes each block around (x, y) and lowers its byte
        /// values. When a block's +18 byte drops below 3, the record goes to the routine at
        /// 2149282504.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C82F0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 48u;
            a.WriteU32(c.SP + 32u, c.S4);
            c.S4 = c.A0;
            a.WriteU32(c.SP + 40u, c.RA);
            a.WriteU32(c.SP + 36u, c.S5);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            // Step 0 goes to setup, 1 to L1, and any other value directly to L2, so func_801B767C
            // runs only in step 1.
            c.V1 = a.ReadU16(c.S4 + 44u);
            if (/*bc*/ c.V1 == 0u) {
                c.V0 = 1u;
            }
            else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L2;
                }
                goto L1;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2336u;
            c.RA = 2149352260u;
            RNO3_InitializeEntity(c, m);
            c.A0 = 4u;
            c.V0 = 2147745792u;
            // Makes the same index request as above but with A1 = 1. A result of −1 sends the
            // record to L0.
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149352284u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int) c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (/*bc*/ c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L0;
            }
            // The block address is base + index × 52 as above. The index is stored at +100 and bit
            // 0x800000 is ORed into +52.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S4 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S4 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            // This loop follows the +0 links until a zero link, so every block in the chain is
            // filled. A zero first address skips it.
            if (/*bc*/ c.A3 == c.Zero) {
                a.WriteU32(c.S4 + 52u, c.V0);
            }
            else {
                a.WriteU32(c.S4 + 52u, c.V0);
                c.T0 = 240u;
                c.A2 = 255u;
                c.A1 = 15u;
                c.T2 = 353u;
                c.T1 = 26u;
                c.A0 = 128u;
                do {
                    Interrupts.Poll(c, m);
                    a.WriteU8(c.A3 + 36u, (byte)c.T0);
                    a.WriteU8(c.A3 + 12u, (byte)c.T0);
                    a.WriteU8(c.A3 + 48u, (byte)c.A2);
                    a.WriteU8(c.A3 + 24u, (byte)c.A2);
                    a.WriteU8(c.A3 + 25u, (byte)c.Zero);
                    a.WriteU8(c.A3 + 13u, (byte)c.Zero);
                    a.WriteU8(c.A3 + 49u, (byte)c.A1);
                    a.WriteU8(c.A3 + 37u, (byte)c.A1);
                    a.WriteU16(c.A3 + 14u, (ushort) c.T2);
                    a.WriteU16(c.A3 + 26u, (ushort) c.T1);
                    a.WriteU8(c.A3 + 18u, (byte)c.A0);
                    a.WriteU8(c.A3 + 17u, (byte)c.A0);
                    a.WriteU8(c.A3 + 16u, (byte)c.A0);
                    a.WriteU8(c.A3 + 6u, (byte)c.A0);
                    a.WriteU8(c.A3 + 5u, (byte)c.A0);
                    a.WriteU8(c.A3 + 4u, (byte)c.A0);
                    a.WriteU8(c.A3 + 42u, (byte)c.A0);
                    a.WriteU8(c.A3 + 41u, (byte)c.A0);
                    a.WriteU8(c.A3 + 40u, (byte)c.A0);
                    a.WriteU8(c.A3 + 30u, (byte)c.A0);
                    a.WriteU8(c.A3 + 29u, (byte)c.A0);
                    a.WriteU8(c.A3 + 28u, (byte)c.A0);
                    // The byte at +19 starts at 0. L2 derives each block's half-size from it and
                    // adds 1 per call.
                    a.WriteU8(c.A3 + 19u, (byte)c.Zero);
                    c.V1 = a.ReadU16(c.S4 + 36u);
                    c.V0 = 55u;
                    a.WriteU16(c.A3 + 50u, (ushort) c.V0);
                    c.V1 = c.V1 + 2u;
                    a.WriteU16(c.A3 + 38u, (ushort) c.V1);
                    c.A3 = a.ReadU32(c.A3);
                } while (/*bc*/ c.A3 != c.Zero);
            }
            // Bits 0–3 of +48 pick an 8-byte pair of words from a constant table, and bits 4–7
            // pick a signed angle halfword. For +48 = 0x0123 that is pair 3 (offset 24) and angle
            // entry 2 (offset 4). When bits 0–3 are zero, a routine loaded from memory is called
            // first with a halfword from a constant address.
            c.S5 = a.ReadU16(c.S4 + 48u);
            c.S0 = c.S5 & 15u;
            if (/*bc*/ c.S0 != c.Zero) {
                c.V0 = c.S5 >> 3;
            }
            else {
                c.V0 = c.S5 >> 3;
                c.A0 = 2149056512u;
                c.A0 = a.ReadU16(c.A0 + 4344u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372u);
                c.RA = 2149352556u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.S5 >> 3;
            }
            c.V0 = c.V0 & 30u;
            c.S0 = c.S0 << 3;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 10880u;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.S2 = (uint)(short)a.ReadU16(c.At + 10944u);
            c.S0 = c.S0 + c.V1;
            c.A0 = c.S2;
            c.RA = 2149352600u;
            // With angle a and words w0, w1: +8 = −(rcos(a)·w0 + rsin(a)·w1 + h) and +12 =
            // −(rsin(a + 2048)·w0 + rcos(a)·w1). Each product keeps only its low 32 bits, and h is
            // derived from the high byte of +48.
            SoTN_main.rcos(c, m);
            c.V1 = a.ReadU32(c.S0);
            long b3996 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)(b3996);
            c.HI = (uint)(b3996 >> 32);
            c.S1 = c.LO;
            c.A0 = c.S2 + 2048u;
            c.RA = 2149352624u;
            SoTN_main.rsin(c, m);
            c.V1 = a.ReadU32(c.S0);
            long b4003 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)(b4003);
            c.HI = (uint)(b4003 >> 32);
            c.S0 = c.S0 + 4u;
            c.S3 = c.LO;
            c.A0 = c.S2;
            c.RA = 2149352652u;
            SoTN_main.rsin(c, m);
            c.V1 = a.ReadU32(c.S0);
            long b4009 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)(b4009);
            c.HI = (uint)(b4009 >> 32);
            c.A0 = c.S2;
            c.V0 = c.LO;
            c.S1 = c.S1 + c.V0;
            c.RA = 2149352680u;
            SoTN_main.rcos(c, m);
            c.V1 = a.ReadU32(c.S0);
            long b4015 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)(b4015);
            c.HI = (uint)(b4015 >> 32);
            // (+48 & 0xFF00) << 16 followed by an arithmetic >> 14 leaves the signed high byte
            // times 1024, so 0x02 gives 2048 and 0x80 gives −131072.
            c.V0 = c.S5 & 65280u;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int) c.V0) >> (int)(0x0000000E));
            c.S1 = c.S1 + c.V0;
            c.S1 = (0u - c.S1);
            // 11264 is stored at +124, and step 1 subtracts it from +12 on each call.
            c.V0 = 11264u;
            a.WriteU32(c.S4 + 8u, c.S1);
            a.WriteU32(c.S4 + 124u, c.V0);
            c.V0 = c.LO;
            c.S3 = c.S3 + c.V0;
            c.S3 = (0u - c.S3);
            a.WriteU32(c.S4 + 12u, c.S3);
            goto L2;
            L0:
            Interrupts.Poll(c, m);
            c.A0 = c.S4;
            c.RA = 2149352752u;
            Dispatcher.Call(c, m, 2149282504u);
            goto L3;
            L1:
            c.A0 = c.S4;
            c.RA = 2149352768u;
            func_801B767C(c,m);
            c.V0 = a.ReadU32(c.S4 + 12u);
            c.V1 = a.ReadU32(c.S4 + 124u);
            c.V0 = c.V0 - c.V1;
            a.WriteU32(c.S4 + 12u, c.V0);
            L2:
            c.V0 = a.ReadU32(c.S4 + 100u);
            c.T1 = a.ReadU16(c.S4 + 2u);
            c.T0 = a.ReadU16(c.S4 + 6u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.A3 = c.V1 + c.V0;
            if (/*bc*/ c.A3 == c.Zero) {
                goto L3;
            }
            do {
                Interrupts.Poll(c, m);
                // half = +19 >> 1. Left and right are x ∓ (half + 4), top and bottom are y ∓ (half
                // + 4), so +19 of 10 gives x − 9 to x + 9.
                c.A1 = a.ReadU8(c.A3 + 19u);
                c.A0 = a.ReadU8(c.A3 + 19u);
                c.V1 = a.ReadU8(c.A3 + 19u);
                c.V0 = a.ReadU8(c.A3 + 19u);
                c.A2 = a.ReadU8(c.A3 + 18u);
                c.A1 = c.A1 >> 1;
                c.A1 = c.T1 - c.A1;
                c.A1 = c.A1 - 4u;
                c.A0 = c.A0 >> 1;
                c.A0 = c.T1 + c.A0;
                c.A0 = c.A0 + 4u;
                c.V1 = c.V1 >> 1;
                c.V1 = c.T0 - c.V1;
                c.V1 = c.V1 - 4u;
                c.V0 = c.V0 >> 1;
                c.V0 = c.T0 + c.V0;
                c.V0 = c.V0 + 4u;
                // A +18 byte below 3 sends the record to L0 before the byte is lowered. Otherwise
                // the bytes at 16–18 and 4–6 drop by 3, so 128 reaches 2 after 42 calls and the
                // record is handed on the call after.
                c.A2 = (uint) (c.A2 < 3u ? 1 : 0);
                a.WriteU16(c.A3 + 32u, (ushort) c.A1);
                a.WriteU16(c.A3 + 8u, (ushort) c.A1);
                a.WriteU16(c.A3 + 44u, (ushort) c.A0);
                a.WriteU16(c.A3 + 20u, (ushort) c.A0);
                a.WriteU16(c.A3 + 22u, (ushort) c.V1);
                a.WriteU16(c.A3 + 10u, (ushort) c.V1);
                a.WriteU16(c.A3 + 46u, (ushort) c.V0);
                if (/*bc*/ c.A2 != c.Zero) {
                    a.WriteU16(c.A3 + 34u, (ushort) c.V0);
                    goto L0;
                }
                a.WriteU16(c.A3 + 34u, (ushort) c.V0);
                c.V0 = a.ReadU8(c.A3 + 18u);
                c.V1 = a.ReadU8(c.A3 + 42u);
                c.V0 = c.V0 + 253u;
                a.WriteU8(c.A3 + 18u, (byte)c.V0);
                // The +42 byte drops by 4 only while it is 4 or more, so from 128 it stops at 0
                // without wrapping. Its value is then copied to 28–30 and 40–41.
                c.V1 = (uint) (c.V1 < 4u ? 1 : 0);
                a.WriteU8(c.A3 + 17u, (byte)c.V0);
                a.WriteU8(c.A3 + 16u, (byte)c.V0);
                a.WriteU8(c.A3 + 6u, (byte)c.V0);
                a.WriteU8(c.A3 + 5u, (byte)c.V0);
                if (/*bc*/ c.V1 != c.Zero) {
                    a.WriteU8(c.A3 + 4u, (byte)c.V0);
                }
                else {
                    a.WriteU8(c.A3 + 4u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A3 + 42u);
                    c.V0 = c.V0 + 252u;
                    a.WriteU8(c.A3 + 42u, (byte)c.V0);
                }
                c.V1 = a.ReadU8(c.A3 + 19u);
                c.V0 = a.ReadU8(c.A3 + 42u);
                // +19 grows by 1 per call, so each side of the bounds widens by 1 every second
                // call.
                c.V1 = c.V1 + 1u;
                a.WriteU8(c.A3 + 41u, (byte)c.V0);
                a.WriteU8(c.A3 + 40u, (byte)c.V0);
                a.WriteU8(c.A3 + 30u, (byte)c.V0);
                a.WriteU8(c.A3 + 29u, (byte)c.V0);
                a.WriteU8(c.A3 + 28u, (byte)c.V0);
                a.WriteU8(c.A3 + 19u, (byte)c.V1);
                c.A3 = a.ReadU32(c.A3);
            } while (/*bc*/ c.A3 != c.Zero);
            L3:
            c.RA = a.ReadU32(c.SP + 40u);
            c.S5 = a.ReadU32(c.SP + 36u);
            c.S4 = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }

    }
    }
#pragma warning restore CS0114
