/*
 * Two per-frame routines for the object whose pointer arrives in A0. Each is a small state machine
 * keyed on the halfword at +44: step 0 sets the object up and obtains a record index from a
 * routine called through a stored pointer, step 1 moves it, and every step then rewrites a chain
 * of 52-byte records from the object's position. Each frame also fades byte counters in those
 * records, and a counter running low (or, in the first routine, a position bound) calls
 * DestroyEntity_no4. The index is kept at +100 so later frames can recompute the chain head as
 * table base plus 52 times the index. Arguments and results pass through the shared CpuContext, so
 * each call's RA and argument registers are set just before it.
 */
namespace Recompiled {
    public static partial class SoTN_no4 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySurfacingWater_no4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Reserves a 56-byte frame holding RA and S0 to S4. They are restored at L5, which
            // every exit path passes through.
            c.SP = c.SP - 56u;
            a.WriteU32(c.SP + 32u, c.S0);
            // S0 holds the object pointer for the whole routine, and every +n offset below is
            // relative to it.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 52u, c.RA);
            a.WriteU32(c.SP + 48u, c.S4);
            a.WriteU32(c.SP + 44u, c.S3);
            a.WriteU32(c.SP + 40u, c.S2);
            a.WriteU32(c.SP + 36u, c.S1);
            // Step selector: 0 runs the setup below, 1 jumps to L0, and any other value skips
            // straight to the shared update at L1.
            c.V1 = a.ReadU16(c.S0 + 44u);
            // S4 is a fixed base address. Its +10 halfword enters the x bounds test and its +14
            // halfword is added to y.
            c.S4 = 2147942400u;
            c.S4 = c.S4 + 12420u;
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3040u;
            c.RA = 2149411936u;
            InitializeEntity_no4(c, m);
            // Calls the routine whose pointer is stored at a fixed word, with A0 = 4 and A1 = 2.
            // Its V0 result is sign-extended from 16 bits into S1, and -1 sends the object to
            // destruction at L2.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 2u;
            c.RA = 2149411960u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S1 == c.V0) {
                c.A0 = 8388608u;
                goto L2;
            }
            c.A0 = 8388608u;
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.V1 = a.ReadU32(c.S0 + 52u);
            // The returned index is kept at +100 so later frames find the same records. Bit
            // 0x800000 is also set in the word at +52.
            a.WriteU32(c.S0 + 100u, c.S1);
            // S2 = (signed x at +2 minus 120) >> 4, an arithmetic shift rounding toward minus
            // infinity, then clamped to -8..8. So x = 200 gives 5, x = 0 gives -8, and x = 300
            // gives 11, clamped to 8.
            c.V0 = c.V0 - 120u;
            c.V0 = (uint)((int)c.V0 >> 4);
            c.S2 = c.V0;
            c.V1 = c.V1 | c.A0;
            c.V0 = (uint)((int)c.V0 < -8 ? 1 : 0);
            if (c.V0 == 0u) {
                a.WriteU32(c.S0 + 52u, c.V1);
            } else {
                a.WriteU32(c.S0 + 52u, c.V1);
                c.S2 = 4294967288u;
            }
            c.V0 = c.S2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 == 0u) {
                c.S2 = 8u;
            }
            // If bit 15 of the halfword at +48 is clear, another pointer-dispatched routine gets a
            // fixed halfword, 127 and the clamped S2. Either way S3 becomes bits 8 to 14 of that
            // halfword.
            c.S3 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.S3 & 32768u;
            if (c.V0 != 0u) {
                c.V0 = c.S3 >> 8;
            } else {
                c.V0 = c.S3 >> 8;
                c.A1 = 127u;
                c.A2 = c.S2 << 16;
                c.A0 = 2149056512u;
                c.A0 = a.ReadU16(c.A0 + 3814u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14248u);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 2149412104u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.S3 >> 8;
            }
            c.S3 = c.V0 & 127u;
            // Shift-and-add computes S1 * 52 (3, 12, 13, then 52 times), so A1 points at record S1
            // of a table of 52-byte records. Each record's first word links to the next.
            c.V0 = c.S1 << 1;
            c.V0 = c.V0 + c.S1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.A3 = 0u;
            c.S1 = 30u;
            c.T7 = 96u;
            c.T6 = 124u;
            // T8 points at halfword entry S3 of a fixed table, used below as a divisor.
            c.T4 = c.S3 & 65535u;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 9488u;
            c.V0 = c.T4 << 1;
            c.T8 = c.V0 + c.V1;
            c.T1 = 255u;
            c.T0 = 128u;
            c.T5 = 119u;
            // Records span x - 9 to x + 9 around x at +2. +130 stores y plus the halfword at S4 +
            // 14, which the update compares against on later frames.
            c.A2 = a.ReadU16(c.S0 + 2u);
            c.T2 = a.ReadU16(c.S0 + 6u);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 12434u);
            c.T3 = c.A2 - 9u;
            c.A2 = c.A2 + 9u;
            c.V0 = c.T2 + c.V0;
            a.WriteU16(c.S0 + 130u, (ushort)c.V0);
            // Fills exactly two linked records, with A3 counting 0 and 1. +8/+32 get x - 9,
            // +20/+44 get x + 9, +34/+46 get y, and fixed values go to the other fields.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                a.WriteU8(c.A1 + 36u, (byte)0);
                a.WriteU8(c.A1 + 12u, (byte)0);
                a.WriteU8(c.A1 + 48u, (byte)c.S1);
                a.WriteU8(c.A1 + 24u, (byte)c.S1);
                a.WriteU8(c.A1 + 25u, (byte)c.T7);
                a.WriteU8(c.A1 + 13u, (byte)c.T7);
                a.WriteU8(c.A1 + 49u, (byte)c.T6);
                a.WriteU8(c.A1 + 37u, (byte)c.T6);
                a.WriteU16(c.A1 + 46u, (ushort)c.T2);
                a.WriteU16(c.A1 + 34u, (ushort)c.T2);
                a.WriteU16(c.A1 + 8u, (ushort)c.T3);
                a.WriteU16(c.A1 + 32u, (ushort)c.T3);
                a.WriteU16(c.A1 + 20u, (ushort)c.A2);
                // With a nonzero S3, the quotient 9 / table[S3] is added to +34 and taken from
                // +46, so a table value of 3 gives y + 3 and y - 3. A zero table value reaches
                // Bios.Break; the -2^31 / -1 case cannot occur because the dividend is 9.
                if (c.T4 == 0u) {
                    a.WriteU16(c.A1 + 44u, (ushort)c.A2);
                } else {
                    a.WriteU16(c.A1 + 44u, (ushort)c.A2);
                    c.V0 = (uint)(short)a.ReadU16(c.T8);
                    c.A0 = 9u;
                    if (c.V0 != 0u) {
                        if (c.A0 == 2147483648u && c.V0 == uint.MaxValue) {
                            c.LO = 2147483648u;
                            c.HI = 0u;
                        } else {
                            c.LO = (uint)((int)c.A0 / (int)c.V0);
                            c.HI = (uint)((int)c.A0 % (int)c.V0);
                        }
                    }
                    if (c.V0 == 0u) {
                        Bios.Break(c, m);
                    }
                    c.At = uint.MaxValue;
                    if (c.V0 != c.At) {
                        c.At = 2147483648u;
                    } else {
                        c.At = 2147483648u;
                        if (c.A0 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    c.A0 = c.LO;
                    c.S2 = c.V0;
                    c.V0 = a.ReadU16(c.A1 + 34u);
                    c.V1 = a.ReadU16(c.A1 + 46u);
                    c.V0 = c.V0 + c.A0;
                    c.V1 = c.V1 - c.A0;
                    a.WriteU16(c.A1 + 34u, (ushort)c.V0);
                    a.WriteU16(c.A1 + 46u, (ushort)c.V1);
                }
                // Both records get 354 at +14, 255 in six bytes and 128 in six others. The +4
                // byte, starting at 255, is the counter the update later lowers and tests.
                c.V0 = 354u;
                a.WriteU16(c.A1 + 14u, (ushort)c.V0);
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
                a.WriteU16(c.A1 + 26u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 36u);
                a.WriteU16(c.A1 + 50u, (ushort)c.T5);
                c.V0 = c.V0 + 2u;
                // The second record (A3 = 1) overwrites +14 with 353 and stores the halfword at
                // +36 plus 4 at +38, instead of plus 2.
                if (c.A3 == 0u) {
                    a.WriteU16(c.A1 + 38u, (ushort)c.V0);
                } else {
                    a.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 353u;
                    a.WriteU16(c.A1 + 14u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 36u);
                    a.WriteU16(c.A1 + 50u, (ushort)c.T5);
                    c.V0 = c.V0 + 4u;
                    a.WriteU16(c.A1 + 38u, (ushort)c.V0);
                }
                c.A1 = a.ReadU32(c.A1);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
            } while (c.V0 != 0u);
            c.RA = 2149412500u;
            // +134 becomes the halfword-table entry indexed by the low byte of +48, plus 12 or 13
            // chosen by the low bit of rand(). The update subtracts it from +34 and +46 to form
            // +10 and +22.
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 + 12u;
            c.V1 = a.ReadU8(c.S0 + 48u);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 138u);
            c.V1 = c.V1 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = a.ReadU16(c.At + 9552u);
            // The word at +8 is the signed halfword at +138 shifted left 4. When S3 is zero, +12
            // is left unchanged.
            c.A0 = c.A0 << 4;
            a.WriteU32(c.S0 + 8u, c.A0);
            c.V1 = c.V1 + c.V0;
            if (c.S3 == 0u) {
                a.WriteU16(c.S0 + 134u, (ushort)c.V1);
                goto L1;
            }
            a.WriteU16(c.S0 + 134u, (ushort)c.V1);
            // Otherwise +12 gets the magnitude of +8 divided by S2: +138 = 2 gives 32, and S2 = -4
            // gives -8, stored as 8. S2 is zero for x from 120 to 135, and that reaches
            // Bios.Break.
            c.V0 = c.S2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != 0u) {
                if (c.A0 == 2147483648u && c.V0 == uint.MaxValue) {
                    c.LO = 2147483648u;
                    c.HI = 0u;
                } else {
                    c.LO = (uint)((int)c.A0 / (int)c.V0);
                    c.HI = (uint)((int)c.A0 % (int)c.V0);
                }
            }
            if (c.V0 == 0u) {
                Bios.Break(c, m);
            }
            c.At = uint.MaxValue;
            if (c.V0 != c.At) {
                c.At = 2147483648u;
            } else {
                c.At = 2147483648u;
                if (c.A0 == c.At) {
                    Bios.Break(c, m);
                }
            }
            c.A0 = c.LO;
            if ((int)c.A0 >= 0) {
                a.WriteU32(c.S0 + 12u, c.A0);
                goto L1;
            }
            a.WriteU32(c.S0 + 12u, c.A0);
            c.V0 = 0u - c.A0;
            a.WriteU32(c.S0 + 12u, c.V0);
            goto L1;
            L0: ;
            // Step 1 subtracts 16384 from the word at +132 each frame before the shared update.
            c.V0 = a.ReadU32(c.S0 + 132u);
            c.V0 = c.V0 - 16384u;
            a.WriteU32(c.S0 + 132u, c.V0);
            L1: ;
            // After MoveEntity_no4, a zero word at +8 skips the bounds test and goes straight to
            // refreshing the records.
            c.A0 = c.S0;
            c.RA = 2149412652u;
            MoveEntity_no4(c, m);
            c.A3 = a.ReadU32(c.S0 + 8u);
            if (c.A3 == 0u) {
                goto L3;
            }
            // Bounds come from the halfword table indexed by +136, with t = table[i] and s =
            // S4[+10]. Moving left (negative +8) destroys the object once signed x < t + 6 - s;
            // moving right destroys it once x >= t + table[i+1] - s - 6. Both limits are truncated
            // to 16 signed bits.
            c.V0 = a.ReadU16(c.S0 + 136u);
            c.V1 = c.V0 << 1;
            c.V0 = 2149056512u;
            c.V0 = c.V0 + 3816u;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.A2 = a.ReadU16(c.At + 3816u);
            if ((int)c.A3 >= 0) {
                c.V0 = c.V0 + c.V1;
            } else {
                c.V0 = c.V0 + c.V1;
                c.V0 = a.ReadU16(c.S4 + 10u);
                c.V1 = c.A2 + 6u;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 16;
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.A3 = 0u;
                    goto L4;
                }
                c.A3 = 0u;
                goto L2;
            }
            c.V1 = a.ReadU16(c.S4 + 10u);
            c.V0 = a.ReadU16(c.V0 + 2u);
            c.V1 = c.V1 + 6u;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.A2 + c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 != 0u) {
                c.A3 = 0u;
                goto L4;
            }
            c.A3 = 0u;
            L2: ;
            // This destruction path skips the record refresh and the +130 update.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 2149412804u;
            DestroyEntity_no4(c, m);
            goto L5;
            L3: ;
            c.A3 = 0u;
            L4: ;
            // T2 is the stored +130 minus the current y plus S4[+14]. Subtracting it from +34 and
            // +46 moves both records by the change since it was stored. For example, y rising from
            // 100 to 104 with an unchanged offset gives T2 = -4 and adds 4.
            c.V0 = a.ReadU16(c.S0 + 130u);
            c.V1 = a.ReadU16(c.S0 + 6u);
            c.A2 = a.ReadU16(c.S0 + 2u);
            c.A0 = a.ReadU16(c.S4 + 14u);
            c.V0 = c.V0 - c.V1;
            c.T2 = c.V0 - c.A0;
            c.T0 = c.A2 - 9u;
            c.V1 = a.ReadU32(c.S0 + 100u);
            c.A2 = c.A2 + 9u;
            // A1 is recomputed from the index at +100 the same way as in setup.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.A1 + 34u);
                c.V1 = a.ReadU16(c.A1 + 46u);
                c.V0 = c.V0 - c.T2;
                a.WriteU16(c.A1 + 34u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.A1 + 34u);
                c.V1 = c.V1 - c.T2;
                a.WriteU16(c.A1 + 46u, (ushort)c.V1);
                // +10 and +22 become +34 and +46 minus the halfword at +134, and the x edges are
                // rewritten from the current x.
                c.V1 = a.ReadU16(c.S0 + 134u);
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.A0 = a.ReadU16(c.S0 + 134u);
                c.V0 = a.ReadU8(c.A1 + 18u);
                c.V1 = a.ReadU8(c.A1 + 42u);
                a.WriteU16(c.A1 + 8u, (ushort)c.T0);
                a.WriteU16(c.A1 + 32u, (ushort)c.T0);
                a.WriteU16(c.A1 + 20u, (ushort)c.A2);
                a.WriteU16(c.A1 + 44u, (ushort)c.A2);
                // Each frame the bytes at +4..+18 drop by 8 and those at +28..+42 by 4, wrapping
                // as bytes. Starting from 255, the +4 byte reads 247, 239 and so on, falling to 7
                // on the 31st update, which sends the object through L2.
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
                c.V0 = c.V0 - c.A0;
                c.V1 = (uint)(c.V1 < 9u ? 1 : 0);
                if (c.V1 != 0u) {
                    a.WriteU16(c.A1 + 22u, (ushort)c.V0);
                    goto L2;
                }
                a.WriteU16(c.A1 + 22u, (ushort)c.V0);
                c.A1 = a.ReadU32(c.A1);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
            } while (c.V0 != 0u);
            // +130 is stored only when both records survive, so the next frame's T2 is measured
            // from this frame.
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.V1 = a.ReadU16(c.S4 + 14u);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S0 + 130u, (ushort)c.V0);
            L5: ;
            c.RA = a.ReadU32(c.SP + 52u);
            c.S4 = a.ReadU32(c.SP + 48u);
            c.S3 = a.ReadU32(c.SP + 44u);
            c.S2 = a.ReadU32(c.SP + 40u);
            c.S1 = a.ReadU32(c.SP + 36u);
            c.S0 = a.ReadU32(c.SP + 32u);
            c.SP = c.SP + 56u;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySideWaterSplash_no4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Reserves a 48-byte frame for RA and S0 to S5, restored at L3. S4 holds the object
            // pointer throughout.
            c.SP = c.SP - 48u;
            a.WriteU32(c.SP + 32u, c.S4);
            c.S4 = c.A0;
            a.WriteU32(c.SP + 40u, c.RA);
            a.WriteU32(c.SP + 36u, c.S5);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            // Step dispatch on +44: 0 runs setup, 1 goes to L1 (move, then add +124 to +12), and
            // any other value only refreshes the records at L2.
            c.V1 = a.ReadU16(c.S4 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L2;
                }
                goto L1;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3040u;
            c.RA = 2149413196u;
            InitializeEntity_no4(c, m);
            // This pointer-dispatched call passes A1 = 1. A sign-extended result of -1 falls
            // through to L0 and destroys the object at once.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149413220u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                // Index * 52 selects the first record. The index goes to +100 and bit 0x800000 is
                // set at +52.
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
                if (c.A3 == 0u) {
                    a.WriteU32(c.S4 + 52u, c.V0);
                } else {
                    a.WriteU32(c.S4 + 52u, c.V0);
                    c.T0 = 240u;
                    c.A2 = 255u;
                    c.A1 = 15u;
                    c.T2 = 353u;
                    c.T1 = 26u;
                    c.A0 = 128u;
                    // Every record in the chain, up to a zero link, gets 353 at +14, 26 at +26, 55
                    // at +50, 128 in all twelve shading bytes, the halfword at +36 plus 2 at +38,
                    // and 0 in the size counter byte at +19.
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        a.WriteU8(c.A3 + 36u, (byte)c.T0);
                        a.WriteU8(c.A3 + 12u, (byte)c.T0);
                        a.WriteU8(c.A3 + 48u, (byte)c.A2);
                        a.WriteU8(c.A3 + 24u, (byte)c.A2);
                        a.WriteU8(c.A3 + 25u, (byte)0);
                        a.WriteU8(c.A3 + 13u, (byte)0);
                        a.WriteU8(c.A3 + 49u, (byte)c.A1);
                        a.WriteU8(c.A3 + 37u, (byte)c.A1);
                        a.WriteU16(c.A3 + 14u, (ushort)c.T2);
                        a.WriteU16(c.A3 + 26u, (ushort)c.T1);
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
                        a.WriteU8(c.A3 + 19u, (byte)0);
                        c.V1 = a.ReadU16(c.S4 + 36u);
                        c.V0 = 55u;
                        a.WriteU16(c.A3 + 50u, (ushort)c.V0);
                        c.V1 = c.V1 + 2u;
                        a.WriteU16(c.A3 + 38u, (ushort)c.V1);
                        c.A3 = a.ReadU32(c.A3);
                    } while (c.A3 != 0u);
                }
                // The low nibble of +48 selects an 8-byte entry of two words, w0 and w1; when it
                // is zero, a pointer-dispatched routine first gets a fixed halfword. Bits 4 to 7
                // select the halfword S2 from another table.
                c.S5 = a.ReadU16(c.S4 + 48u);
                c.S0 = c.S5 & 15u;
                if (c.S0 != 0u) {
                    c.V0 = c.S5 >> 3;
                } else {
                    c.V0 = c.S5 >> 3;
                    c.A0 = 2149056512u;
                    c.A0 = a.ReadU16(c.A0 + 3812u);
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14372u);
                    c.RA = 2149413492u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.S5 >> 3;
                }
                c.V0 = c.V0 & 30u;
                c.S0 = c.S0 << 3;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 9564u;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.S2 = (uint)(short)a.ReadU16(c.At + 9628u);
                c.S0 = c.S0 + c.V1;
                c.A0 = c.S2;
                c.RA = 2149413536u;
                // +8 = rcos(S2)*w0 + rsin(S2)*w1 + (+48 & 0xFF00) << 2, signed from bit 15, so
                // 0x0300 adds 3072 and 0xFF00 adds -1024. +12 = rsin(S2+2048)*w0 + rcos(S2)*w1.
                // Each product keeps only the low 32 bits of the signed 64-bit result.
                SoTN_main.rcos(c, m);
                c.V1 = a.ReadU32(c.S0);
                long b = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)b;
                c.HI = (uint)(b >> 32);
                c.S1 = c.LO;
                c.A0 = c.S2 + 2048u;
                c.RA = 2149413560u;
                SoTN_main.rsin(c, m);
                c.V1 = a.ReadU32(c.S0);
                long e = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)e;
                c.HI = (uint)(e >> 32);
                c.S0 = c.S0 + 4u;
                c.S3 = c.LO;
                c.A0 = c.S2;
                c.RA = 2149413588u;
                SoTN_main.rsin(c, m);
                c.V1 = a.ReadU32(c.S0);
                long f = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)f;
                c.HI = (uint)(f >> 32);
                c.A0 = c.S2;
                c.V0 = c.LO;
                c.S1 = c.S1 + c.V0;
                c.RA = 2149413616u;
                SoTN_main.rcos(c, m);
                c.V1 = a.ReadU32(c.S0);
                long g = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)g;
                c.HI = (uint)(g >> 32);
                c.V0 = c.S5 & 65280u;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 14);
                c.S1 = c.S1 + c.V0;
                c.V0 = 11264u;
                a.WriteU32(c.S4 + 8u, c.S1);
                // +124 = 11264 is added to +12 on every step-1 frame at L1.
                a.WriteU32(c.S4 + 124u, c.V0);
                c.V0 = c.LO;
                c.S3 = c.S3 + c.V0;
                a.WriteU32(c.S4 + 12u, c.S3);
                goto L2;
            }
            L0: ;
            // Destruction exit, reached when the call result is -1 or when a record's +18 byte is
            // below 3.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S4;
            c.RA = 2149413680u;
            DestroyEntity_no4(c, m);
            goto L3;
            L1: ;
            c.A0 = c.S4;
            c.RA = 2149413696u;
            MoveEntity_no4(c, m);
            c.V0 = a.ReadU32(c.S4 + 12u);
            c.V1 = a.ReadU32(c.S4 + 124u);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S4 + 12u, c.V0);
            L2: ;
            // Refresh: each record becomes a square centred on x (+2) and y (+6), with half side
            // (byte +19 >> 1) + 4. So +19 = 0 gives x - 4..x + 4, and +19 = 10 gives x - 9..x + 9.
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
            if (c.A3 != 0u) {
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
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
                    // The +18 byte is tested before it is lowered. Below 3 the object is
                    // destroyed, and later records in the chain are left untouched.
                    c.A2 = (uint)(c.A2 < 3u ? 1 : 0);
                    a.WriteU16(c.A3 + 32u, (ushort)c.A1);
                    a.WriteU16(c.A3 + 8u, (ushort)c.A1);
                    a.WriteU16(c.A3 + 44u, (ushort)c.A0);
                    a.WriteU16(c.A3 + 20u, (ushort)c.A0);
                    a.WriteU16(c.A3 + 22u, (ushort)c.V1);
                    a.WriteU16(c.A3 + 10u, (ushort)c.V1);
                    a.WriteU16(c.A3 + 46u, (ushort)c.V0);
                    if (c.A2 != 0u) {
                        a.WriteU16(c.A3 + 34u, (ushort)c.V0);
                        goto L0;
                    }
                    a.WriteU16(c.A3 + 34u, (ushort)c.V0);
                    // Bytes +4..+18 drop by 3 per pass: from 128 they read 2 after 42 passes, and
                    // the 43rd pass destroys. The +42 byte drops by 4 only while it is at least 4,
                    // so it stops at 0, and it is copied to +28..+41.
                    c.V0 = a.ReadU8(c.A3 + 18u);
                    c.V1 = a.ReadU8(c.A3 + 42u);
                    c.V0 = c.V0 + 253u;
                    a.WriteU8(c.A3 + 18u, (byte)c.V0);
                    c.V1 = (uint)(c.V1 < 4u ? 1 : 0);
                    a.WriteU8(c.A3 + 17u, (byte)c.V0);
                    a.WriteU8(c.A3 + 16u, (byte)c.V0);
                    a.WriteU8(c.A3 + 6u, (byte)c.V0);
                    a.WriteU8(c.A3 + 5u, (byte)c.V0);
                    if (c.V1 != 0u) {
                        a.WriteU8(c.A3 + 4u, (byte)c.V0);
                    } else {
                        a.WriteU8(c.A3 + 4u, (byte)c.V0);
                        c.V0 = a.ReadU8(c.A3 + 42u);
                        c.V0 = c.V0 + 252u;
                        a.WriteU8(c.A3 + 42u, (byte)c.V0);
                    }
                    // +19 grows by one per pass, so the half side grows by one every two passes.
                    c.V1 = a.ReadU8(c.A3 + 19u);
                    c.V0 = a.ReadU8(c.A3 + 42u);
                    c.V1 = c.V1 + 1u;
                    a.WriteU8(c.A3 + 41u, (byte)c.V0);
                    a.WriteU8(c.A3 + 40u, (byte)c.V0);
                    a.WriteU8(c.A3 + 30u, (byte)c.V0);
                    a.WriteU8(c.A3 + 29u, (byte)c.V0);
                    a.WriteU8(c.A3 + 28u, (byte)c.V0);
                    a.WriteU8(c.A3 + 19u, (byte)c.V1);
                    c.A3 = a.ReadU32(c.A3);
                } while (c.A3 != 0u);
            }
            L3: ;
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
