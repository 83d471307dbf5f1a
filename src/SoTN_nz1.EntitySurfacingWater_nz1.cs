/*
 * Two per-update entity routines that work on a CpuContext register set and PSMemory, each
 * branching on the halfword step at entity offset 44: step 0 sets the entity up, while later steps
 * move it and refresh its records. Both get a record index from a function pointer read at a fixed
 * address and keep it at entity offset 100. On later updates they rebuild the record address as a
 * base plus 52 times that index, then walk the records through the link word at each record's
 * start. Every update rewrites position halfwords and lowers repeated byte groups in each record,
 * and DestroyEntity_nz1 runs once a byte falls below a threshold, a bound is crossed or setup
 * fails. Callee-saved registers and RA are spilled on entry and reloaded at one exit label that
 * every path reaches.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_nz1
    {
        /// <summary>
        /// Updates one entity whose pointer arrives in A0 and stays in S0 for the whole call. Step
        /// 0 does setup and then continues into the common path in the same call. Step 1 first
        /// lowers the word at offset 132, and any other step goes straight to the common path. That
        /// path moves the entity, checks a horizontal limit and refreshes exactly two linked
        /// records.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySurfacingWater_nz1(CpuContext c, IMemory m)
        {
            PSMemory mem = ((PSMemory)m);
            // 56-byte frame: S0–S4 and RA go to offsets 32–52 and are reloaded at L5, the only
            // exit.
            c.SP = c.SP - 56u;
            mem.WriteU32(c.SP + 32u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 52u, c.RA);
            mem.WriteU32(c.SP + 48u, c.S4);
            mem.WriteU32(c.SP + 44u, c.S3);
            mem.WriteU32(c.SP + 40u, c.S2);
            mem.WriteU32(c.SP + 36u, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            // S4 keeps this fixed address for the whole call. Its halfwords at offsets 10 and 14
            // feed the limit test and the vertical tracking below, and the read at 12434 further
            // down is the same field as S4 offset 14.
            c.S4 = 2147942400u;
            c.S4 = c.S4 + 12420u;
            // Step 0 falls through to setup, step 1 jumps to L0 and any other value jumps to L1;
            // V0 is set to 1 on both sides only for the comparison.
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2940u;
            c.RA = 2149289332u;
            InitializeEntity_nz1(c, m);
            // The pointer is called with A0 = 4 and A1 = 2; the low 16 bits of its result,
            // sign-extended, become the record index in S1.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 2u;
            c.RA = 2149289356u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // A result of -1 means no index was obtained, so the entity is destroyed through L2 at
            // once.
            if (c.S1 == c.V0)
            {
                c.A0 = 8388608u;
                goto L2;
            }
            c.A0 = 8388608u;
            // S2 = (signed offset-2 halfword - 120) >> 4 arithmetic, clamped to -8..8. A value of
            // 200 gives 5, 0 gives -120 >> 4 = -8, and 300 gives 11, which is clamped to 8.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.V1 = mem.ReadU32(c.S0 + 52u);
            // The index is kept at offset 100 so later updates can find the records again, and bit
            // 0x800000 is set in the word at offset 52.
            mem.WriteU32(c.S0 + 100u, c.S1);
            c.V0 = c.V0 - 120u;
            c.V0 = (uint)((int)c.V0 >> 4);
            c.S2 = c.V0;
            c.V1 = c.V1 | c.A0;
            c.V0 = (uint)((int)c.V0 < -8 ? 1 : 0);
            if (c.V0 == 0u)
            {
                mem.WriteU32(c.S0 + 52u, c.V1);
            }
            else
            {
                mem.WriteU32(c.S0 + 52u, c.V1);
                c.S2 = 4294967288u;
            }
            c.V0 = c.S2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.S2 = 8u;
            }
            // S3 = offset-48 halfword. With its bit 15 clear, another function pointer is called
            // with A0 taken from a fixed table halfword, A1 = 127 and A2 = the clamped S2; with
            // bit 15 set the call is skipped.
            c.S3 = mem.ReadU16(c.S0 + 48u);
            c.V0 = c.S3 & 32768u;
            if (c.V0 != 0u)
            {
                c.V0 = c.S3 >> 8;
            }
            else
            {
                c.V0 = c.S3 >> 8;
                c.A1 = 127u;
                c.A2 = c.S2 << 16;
                c.A0 = 2149056512u;
                c.A0 = mem.ReadU16(c.A0 + 4302u);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14248u);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 2149289500u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.S3 >> 8;
            }
            // S3 keeps bits 8–14 of that halfword. It selects a halfword entry at T8, and a zero
            // value skips both the per-record split and the offset-12 division.
            c.S3 = c.V0 & 127u;
            // A1 = base + 52 * S1, built as ((S1*3)*4 + S1)*4, so index 3 lands 156 bytes past the
            // base. L4 rebuilds the same sum from offset 100.
            c.V0 = c.S1 << 1;
            c.V0 = c.V0 + c.S1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.A3 = 0u;
            // Constants stay in registers across the two passes. T3 and A2 become the offset-2
            // value minus and plus 9, and T2 holds the offset-6 value.
            c.S1 = 30u;
            c.T7 = 96u;
            c.T6 = 124u;
            c.T4 = c.S3 & 65535u;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 7732u;
            c.V0 = c.T4 << 1;
            c.T8 = c.V0 + c.V1;
            c.T1 = 255u;
            c.T0 = 128u;
            c.T5 = 119u;
            c.A2 = mem.ReadU16(c.S0 + 2u);
            c.T2 = mem.ReadU16(c.S0 + 6u);
            c.V0 = 2147942400u;
            // Offset 130 stores the offset-6 value plus the S4 offset-14 field, so L4 can later
            // shift the records by however much that sum has moved.
            c.V0 = mem.ReadU16(c.V0 + 12434u);
            c.T3 = c.A2 - 9u;
            c.A2 = c.A2 + 9u;
            c.V0 = c.T2 + c.V0;
            mem.WriteU16(c.S0 + 130u, (ushort)c.V0);
            // Runs exactly twice and follows each record's first word to the next one; A3 counts
            // passes and marks the second record.
            do
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.A1 + 36u, (byte)0);
                mem.WriteU8(c.A1 + 12u, (byte)0);
                mem.WriteU8(c.A1 + 48u, (byte)c.S1);
                mem.WriteU8(c.A1 + 24u, (byte)c.S1);
                mem.WriteU8(c.A1 + 25u, (byte)c.T7);
                mem.WriteU8(c.A1 + 13u, (byte)c.T7);
                mem.WriteU8(c.A1 + 49u, (byte)c.T6);
                mem.WriteU8(c.A1 + 37u, (byte)c.T6);
                mem.WriteU16(c.A1 + 46u, (ushort)c.T2);
                mem.WriteU16(c.A1 + 34u, (ushort)c.T2);
                // Each record's edges are set to the offset-2 value ±9 (offsets 8/32 and 20/44),
                // and offsets 34 and 46 both start at the offset-6 value.
                mem.WriteU16(c.A1 + 8u, (ushort)c.T3);
                mem.WriteU16(c.A1 + 32u, (ushort)c.T3);
                mem.WriteU16(c.A1 + 20u, (ushort)c.A2);
                // With S3 nonzero, 9 is divided by the signed table halfword at T8. The quotient
                // is added to offset 34 and subtracted from offset 46, so a table value of 3 gives
                // offset-6 value +3 and -3.
                if (c.T4 == 0u)
                {
                    mem.WriteU16(c.A1 + 44u, (ushort)c.A2);
                }
                else
                {
                    mem.WriteU16(c.A1 + 44u, (ushort)c.A2);
                    c.V0 = (uint)(short)mem.ReadU16(c.T8);
                    c.A0 = 9u;
                    // Signed division guard. A zero divisor leaves LO untouched and calls
                    // Bios.Break. A divisor of -1 with dividend 0x80000000 yields that dividend
                    // with remainder 0 and also calls Bios.Break. With a dividend of 9, only the
                    // zero case can arise.
                    if (c.V0 != 0u)
                    {
                        if (c.A0 == 2147483648u && c.V0 == uint.MaxValue)
                        {
                            c.LO = 2147483648u;
                            c.HI = 0u;
                        }
                        else
                        {
                            c.LO = (uint)((int)c.A0 / (int)c.V0);
                            c.HI = (uint)((int)c.A0 % (int)c.V0);
                        }
                    }
                    if (c.V0 == 0u)
                    {
                        Bios.Break(c, m);
                    }
                    c.At = uint.MaxValue;
                    if (c.V0 != c.At)
                    {
                        c.At = 2147483648u;
                    }
                    else
                    {
                        c.At = 2147483648u;
                        if (c.A0 == c.At)
                        {
                            Bios.Break(c, m);
                        }
                    }
                    c.A0 = c.LO;
                    // S2 is overwritten with the table value here, so the division after the loop
                    // uses this divisor and not the clamped offset-2 result.
                    c.S2 = c.V0;
                    c.V0 = mem.ReadU16(c.A1 + 34u);
                    c.V1 = mem.ReadU16(c.A1 + 46u);
                    c.V0 = c.V0 + c.A0;
                    c.V1 = c.V1 - c.A0;
                    mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 46u, (ushort)c.V1);
                }
                // Fills fields shared by both records: 354 at offset 14, 26 at offset 26, 119 at
                // offset 50, 255 in the six bytes from offset 4 and 128 in the six bytes from
                // offset 28.
                c.V0 = 354u;
                mem.WriteU16(c.A1 + 14u, (ushort)c.V0);
                c.V0 = 26u;
                mem.WriteU8(c.A1 + 18u, (byte)c.T1);
                mem.WriteU8(c.A1 + 17u, (byte)c.T1);
                mem.WriteU8(c.A1 + 16u, (byte)c.T1);
                mem.WriteU8(c.A1 + 6u, (byte)c.T1);
                mem.WriteU8(c.A1 + 5u, (byte)c.T1);
                mem.WriteU8(c.A1 + 4u, (byte)c.T1);
                mem.WriteU8(c.A1 + 42u, (byte)c.T0);
                mem.WriteU8(c.A1 + 41u, (byte)c.T0);
                mem.WriteU8(c.A1 + 40u, (byte)c.T0);
                mem.WriteU8(c.A1 + 30u, (byte)c.T0);
                mem.WriteU8(c.A1 + 29u, (byte)c.T0);
                mem.WriteU8(c.A1 + 28u, (byte)c.T0);
                mem.WriteU16(c.A1 + 26u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 36u);
                mem.WriteU16(c.A1 + 50u, (ushort)c.T5);
                c.V0 = c.V0 + 2u;
                // The second record (A3 = 1) gets 353 at offset 14, and its offset 38 is the
                // entity's offset-36 halfword plus 4 instead of plus 2.
                if (c.A3 == 0u)
                {
                    mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
                }
                else
                {
                    mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 353u;
                    mem.WriteU16(c.A1 + 14u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 36u);
                    mem.WriteU16(c.A1 + 50u, (ushort)c.T5);
                    c.V0 = c.V0 + 4u;
                    mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
                }
                c.A1 = mem.ReadU32(c.A1);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
            } while (c.V0 != 0u);
            c.RA = 2149289896u;
            // Offset 134 = a table halfword selected by the low byte of offset 48, plus 12 or 13
            // depending on the low bit of rand.
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 + 12u;
            c.V1 = mem.ReadU8(c.S0 + 48u);
            // Offset 8 = signed halfword at offset 138 times 16, so 6 gives 96. The value also
            // stays in A0 as the dividend below.
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 138u);
            c.V1 = c.V1 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU16(c.At + 7796u);
            c.A0 = c.A0 << 4;
            mem.WriteU32(c.S0 + 8u, c.A0);
            c.V1 = c.V1 + c.V0;
            // S3 zero skips the division, so offset 12 is not written in this call.
            if (c.S3 == 0u)
            {
                mem.WriteU16(c.S0 + 134u, (ushort)c.V1);
                goto L1;
            }
            mem.WriteU16(c.S0 + 134u, (ushort)c.V1);
            // Offset 12 = |offset-8 value / S2|, with S2 sign-extended from 16 bits: 96 / 4 stores
            // 24, and -96 / 4 also stores 24. Zero and overflow divisors take the same Bios.Break
            // guard as in the loop.
            c.V0 = c.S2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != 0u)
            {
                if (c.A0 == 2147483648u && c.V0 == uint.MaxValue)
                {
                    c.LO = 2147483648u;
                    c.HI = 0u;
                }
                else
                {
                    c.LO = (uint)((int)c.A0 / (int)c.V0);
                    c.HI = (uint)((int)c.A0 % (int)c.V0);
                }
            }
            if (c.V0 == 0u)
            {
                Bios.Break(c, m);
            }
            c.At = uint.MaxValue;
            if (c.V0 != c.At)
            {
                c.At = 2147483648u;
            }
            else
            {
                c.At = 2147483648u;
                if (c.A0 == c.At)
                {
                    Bios.Break(c, m);
                }
            }
            c.A0 = c.LO;
            // A negative quotient is stored and then replaced by its negation.
            if ((int)c.A0 >= 0)
            {
                mem.WriteU32(c.S0 + 12u, c.A0);
                goto L1;
            }
            mem.WriteU32(c.S0 + 12u, c.A0);
            c.V0 = 0u - c.A0;
            mem.WriteU32(c.S0 + 12u, c.V0);
            goto L1;
        // Step 1 only: the word at offset 132 drops by 16384 on each update before the common
        // path.
        L0:
            c.V0 = mem.ReadU32(c.S0 + 132u);
            c.V0 = c.V0 - 16384u;
            mem.WriteU32(c.S0 + 132u, c.V0);
        // MoveEntity_nz1 runs first, so the limit test sees the moved position. A zero word at
        // offset 8 skips the test entirely.
        L1:
            c.A0 = c.S0;
            c.RA = 2149290048u;
            MoveEntity_nz1(c, m);
            c.A3 = mem.ReadU32(c.S0 + 8u);
            if (c.A3 == 0u)
            {
                goto L3;
            }
            // A2 = entry 0 of a halfword table indexed by offset 136, and V0 points at that entry
            // so entry 1 is read at +2. The sign of offset 8 picks which limit applies.
            c.V0 = mem.ReadU16(c.S0 + 136u);
            c.V1 = c.V0 << 1;
            c.V0 = 2149056512u;
            c.V0 = c.V0 + 4304u;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.A2 = mem.ReadU16(c.At + 4304u);
            if ((int)c.A3 >= 0)
            {
                c.V0 = c.V0 + c.V1;
            }
            else
            {
                // Negative offset 8: the entity is destroyed when the offset-2 value is below
                // entry0 + 6 - S4 field 10, compared as signed 16 bits. Entry0 100 with field 0
                // gives a limit of 106.
                c.V0 = c.V0 + c.V1;
                c.V0 = mem.ReadU16(c.S4 + 10u);
                c.V1 = c.A2 + 6u;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 16;
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A3 = 0u;
                    goto L4;
                }
                c.A3 = 0u;
                goto L2;
            }
            // Non-negative offset 8: the entity survives only while the offset-2 value is below
            // entry0 + entry1 - (field 10 + 6). Entry0 100, entry1 200 and field 0 give 294, so
            // 294 or more destroys it.
            c.V1 = mem.ReadU16(c.S4 + 10u);
            c.V0 = mem.ReadU16(c.V0 + 2u);
            c.V1 = c.V1 + 6u;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.A2 + c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 2u);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 != 0u)
            {
                c.A3 = 0u;
                goto L4;
            }
            c.A3 = 0u;
        // Destroy path shared by failed setup, the limits and the fade check. It skips the record
        // refresh and the offset-130 update and goes straight to the exit.
        L2:
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 2149290200u;
            DestroyEntity_nz1(c, m);
            goto L5;
        L3:
            c.A3 = 0u;
        // T2 is how far the offset-6 value plus S4 field 14 has moved since offset 130 was stored.
        // Stored 150 and now 146 gives T2 = 4, so offsets 34 and 46 drop by 4.
        L4:
            c.V0 = mem.ReadU16(c.S0 + 130u);
            c.V1 = mem.ReadU16(c.S0 + 6u);
            c.A2 = mem.ReadU16(c.S0 + 2u);
            c.A0 = mem.ReadU16(c.S4 + 14u);
            c.V0 = c.V0 - c.V1;
            c.T2 = c.V0 - c.A0;
            c.T0 = c.A2 - 9u;
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.A2 = c.A2 + 9u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            // Again exactly two records. Offsets 10 and 22 become offsets 34 and 46 minus the
            // offset-134 value, and the ±9 edges are rewritten from the current position.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A1 + 34u);
                c.V1 = mem.ReadU16(c.A1 + 46u);
                c.V0 = c.V0 - c.T2;
                mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.A1 + 34u);
                c.V1 = c.V1 - c.T2;
                mem.WriteU16(c.A1 + 46u, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.S0 + 134u);
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.A0 = mem.ReadU16(c.S0 + 134u);
                c.V0 = mem.ReadU8(c.A1 + 18u);
                c.V1 = mem.ReadU8(c.A1 + 42u);
                mem.WriteU16(c.A1 + 8u, (ushort)c.T0);
                mem.WriteU16(c.A1 + 32u, (ushort)c.T0);
                mem.WriteU16(c.A1 + 20u, (ushort)c.A2);
                mem.WriteU16(c.A1 + 44u, (ushort)c.A2);
                // Adding 248 to a byte subtracts 8 modulo 256, and adding 252 subtracts 4; each
                // six-byte group is rewritten from its first byte.
                c.V0 = c.V0 + 248u;
                mem.WriteU8(c.A1 + 18u, (byte)c.V0);
                mem.WriteU8(c.A1 + 17u, (byte)c.V0);
                mem.WriteU8(c.A1 + 16u, (byte)c.V0);
                mem.WriteU8(c.A1 + 6u, (byte)c.V0);
                mem.WriteU8(c.A1 + 5u, (byte)c.V0);
                mem.WriteU8(c.A1 + 4u, (byte)c.V0);
                c.V0 = mem.ReadU16(c.A1 + 46u);
                c.V1 = c.V1 + 252u;
                mem.WriteU8(c.A1 + 42u, (byte)c.V1);
                mem.WriteU8(c.A1 + 41u, (byte)c.V1);
                mem.WriteU8(c.A1 + 40u, (byte)c.V1);
                mem.WriteU8(c.A1 + 30u, (byte)c.V1);
                mem.WriteU8(c.A1 + 29u, (byte)c.V1);
                mem.WriteU8(c.A1 + 28u, (byte)c.V1);
                // Starting at 255, the byte reaches 7 on the 31st pass (255 - 31*8), which is
                // below 9 and destroys the entity before the second record is touched. The
                // offset-42 group, starting at 128, is then at 4, so it never wraps.
                c.V1 = mem.ReadU8(c.A1 + 4u);
                c.V0 = c.V0 - c.A0;
                c.V1 = (uint)(c.V1 < 9u ? 1 : 0);
                if (c.V1 != 0u)
                {
                    mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
                    goto L2;
                }
                mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
                c.A1 = mem.ReadU32(c.A1);
                c.A3 = c.A3 + 1u;
                c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
            } while (c.V0 != 0u);
            // Stores the new baseline that the next update's T2 is measured against.
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V1 = mem.ReadU16(c.S4 + 14u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S0 + 130u, (ushort)c.V0);
        // Reloads the spilled registers and releases the 56-byte frame.
        L5:
            c.RA = mem.ReadU32(c.SP + 52u);
            c.S4 = mem.ReadU32(c.SP + 48u);
            c.S3 = mem.ReadU32(c.SP + 44u);
            c.S2 = mem.ReadU32(c.SP + 40u);
            c.S1 = mem.ReadU32(c.SP + 36u);
            c.S0 = mem.ReadU32(c.SP + 32u);
            c.SP = c.SP + 56u;
        }
        /// <summary>
        /// Updates another entity whose pointer stays in S4. Step 0 gets an index with A1 = 1,
        /// fills every record in the zero-terminated chain and derives the words at offsets 8 and
        /// 12 from table values and rcos/rsin. Step 1 moves the entity and adds offset 124 to
        /// offset 12, and any other step only refreshes the records. Refreshing widens each
        /// record's box and lowers a byte, and the entity is destroyed once that byte is below 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySideWaterSplash_nz1(CpuContext c, IMemory m)
        {
            PSMemory mem = ((PSMemory)m);
            // 48-byte frame holding S0–S5 and RA, reloaded at L3.
            c.SP = c.SP - 48u;
            mem.WriteU32(c.SP + 32u, c.S4);
            c.S4 = c.A0;
            mem.WriteU32(c.SP + 40u, c.RA);
            mem.WriteU32(c.SP + 36u, c.S5);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.V1 = mem.ReadU16(c.S4 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto L2;
                }
                goto L1;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2940u;
            c.RA = 2149290592u;
            InitializeEntity_nz1(c, m);
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149290616u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // -1 means no index: control falls past this if/else into L0, which destroys the
            // entity.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // A3 = base + 52 * index, as in the first routine. Offset 100 keeps the index, and
                // bit 0x800000 is set in the word at offset 52.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A3 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S4 + 52u);
                c.V1 = 8388608u;
                mem.WriteU32(c.S4 + 100u, c.A0);
                c.V0 = c.V0 | c.V1;
                if (c.A3 == 0u)
                {
                    mem.WriteU32(c.S4 + 52u, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S4 + 52u, c.V0);
                    c.T0 = 240u;
                    c.A2 = 255u;
                    c.A1 = 15u;
                    c.T2 = 353u;
                    c.T1 = 26u;
                    c.A0 = 128u;
                    // Walks the chain until a zero link word and writes the same values to every
                    // record: offset 19 starts at 0, offset 14 gets 353, offset 50 gets 55, and
                    // all twelve bytes of the two groups get 128.
                    do
                    {
                        Interrupts.Poll(c, m);
                        mem.WriteU8(c.A3 + 36u, (byte)c.T0);
                        mem.WriteU8(c.A3 + 12u, (byte)c.T0);
                        mem.WriteU8(c.A3 + 48u, (byte)c.A2);
                        mem.WriteU8(c.A3 + 24u, (byte)c.A2);
                        mem.WriteU8(c.A3 + 25u, (byte)0);
                        mem.WriteU8(c.A3 + 13u, (byte)0);
                        mem.WriteU8(c.A3 + 49u, (byte)c.A1);
                        mem.WriteU8(c.A3 + 37u, (byte)c.A1);
                        mem.WriteU16(c.A3 + 14u, (ushort)c.T2);
                        mem.WriteU16(c.A3 + 26u, (ushort)c.T1);
                        mem.WriteU8(c.A3 + 18u, (byte)c.A0);
                        mem.WriteU8(c.A3 + 17u, (byte)c.A0);
                        mem.WriteU8(c.A3 + 16u, (byte)c.A0);
                        mem.WriteU8(c.A3 + 6u, (byte)c.A0);
                        mem.WriteU8(c.A3 + 5u, (byte)c.A0);
                        mem.WriteU8(c.A3 + 4u, (byte)c.A0);
                        mem.WriteU8(c.A3 + 42u, (byte)c.A0);
                        mem.WriteU8(c.A3 + 41u, (byte)c.A0);
                        mem.WriteU8(c.A3 + 40u, (byte)c.A0);
                        mem.WriteU8(c.A3 + 30u, (byte)c.A0);
                        mem.WriteU8(c.A3 + 29u, (byte)c.A0);
                        mem.WriteU8(c.A3 + 28u, (byte)c.A0);
                        mem.WriteU8(c.A3 + 19u, (byte)0);
                        c.V1 = mem.ReadU16(c.S4 + 36u);
                        c.V0 = 55u;
                        mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
                        c.V1 = c.V1 + 2u;
                        mem.WriteU16(c.A3 + 38u, (ushort)c.V1);
                        c.A3 = mem.ReadU32(c.A3);
                    } while (c.A3 != 0u);
                }
                // S5 = offset-48 halfword. A zero low nibble triggers the function-pointer call
                // with a fixed table halfword in A0, and a nonzero nibble skips it.
                c.S5 = mem.ReadU16(c.S4 + 48u);
                c.S0 = c.S5 & 15u;
                if (c.S0 != 0u)
                {
                    c.V0 = c.S5 >> 3;
                }
                else
                {
                    c.V0 = c.S5 >> 3;
                    c.A0 = 2149056512u;
                    c.A0 = mem.ReadU16(c.A0 + 4300u);
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                    c.RA = 2149290888u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.S5 >> 3;
                }
                // (S5 >> 3) & 30 is bits 4–7 times two, a halfword index: 0x0035 gives 6 into the
                // table at 7872, whose signed entry becomes the angle S2. The low nibble times 8
                // selects a two-word entry at 7808.
                c.V0 = c.V0 & 30u;
                c.S0 = c.S0 << 3;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 7808u;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.S2 = (uint)(short)mem.ReadU16(c.At + 7872u);
                c.S0 = c.S0 + c.V1;
                c.A0 = c.S2;
                c.RA = 2149290932u;
                // S1 = rcos(S2)*word0 + rsin(S2)*word1 and S3 = rsin(S2+2048)*word0 +
                // rcos(S2)*word1, keeping only the low 32 bits of each product from LO.
                SoTN_main.rcos(c, m);
                c.V1 = mem.ReadU32(c.S0);
                long __s64_0 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)__s64_0;
                c.HI = (uint)(__s64_0 >> 32);
                c.S1 = c.LO;
                c.A0 = c.S2 + 2048u;
                c.RA = 2149290956u;
                SoTN_main.rsin(c, m);
                c.V1 = mem.ReadU32(c.S0);
                long __s64_1 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)__s64_1;
                c.HI = (uint)(__s64_1 >> 32);
                c.S0 = c.S0 + 4u;
                c.S3 = c.LO;
                c.A0 = c.S2;
                c.RA = 2149290984u;
                SoTN_main.rsin(c, m);
                c.V1 = mem.ReadU32(c.S0);
                long __s64_2 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)__s64_2;
                c.HI = (uint)(__s64_2 >> 32);
                c.A0 = c.S2;
                c.V0 = c.LO;
                c.S1 = c.S1 + c.V0;
                c.RA = 2149291012u;
                SoTN_main.rcos(c, m);
                c.V1 = mem.ReadU32(c.S0);
                long __s64_3 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)__s64_3;
                c.HI = (uint)(__s64_3 >> 32);
                // Adds the signed high byte of S5 times 1024 to the offset-8 value, so high byte
                // 0x02 adds 2048 and 0xFF adds -1024. Offset 124 is set to 11264.
                c.V0 = c.S5 & 65280u;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 14);
                c.S1 = c.S1 + c.V0;
                c.V0 = 11264u;
                mem.WriteU32(c.S4 + 8u, c.S1);
                mem.WriteU32(c.S4 + 124u, c.V0);
                c.V0 = c.LO;
                c.S3 = c.S3 + c.V0;
                mem.WriteU32(c.S4 + 12u, c.S3);
                // Setup skips MoveEntity_nz1 and goes straight to the record refresh.
                goto L2;
            }
        // Destroys the entity and leaves through L3 without touching the records.
        L0:
            Interrupts.Poll(c, m);
            c.A0 = c.S4;
            c.RA = 2149291076u;
            DestroyEntity_nz1(c, m);
            goto L3;
        // Step 1: after the move, offset 12 grows by the offset-124 word on each update, which is
        // 11264 as set up.
        L1:
            c.A0 = c.S4;
            c.RA = 2149291092u;
            MoveEntity_nz1(c, m);
            c.V0 = mem.ReadU32(c.S4 + 12u);
            c.V1 = mem.ReadU32(c.S4 + 124u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S4 + 12u, c.V0);
        // Rebuilds the chain start from offset 100; a zero address skips the refresh.
        L2:
            c.V0 = mem.ReadU32(c.S4 + 100u);
            c.T1 = mem.ReadU16(c.S4 + 2u);
            c.T0 = mem.ReadU16(c.S4 + 6u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.A3 = c.V1 + c.V0;
            if (c.A3 != 0u)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    // Each record becomes a square around the offset-2/offset-6 position with
                    // half-size (offset 19 / 2) + 4, so 0 gives ±4 and 10 gives ±9. Offset 19
                    // rises by one per pass, so the box widens every other update.
                    c.A1 = mem.ReadU8(c.A3 + 19u);
                    c.A0 = mem.ReadU8(c.A3 + 19u);
                    c.V1 = mem.ReadU8(c.A3 + 19u);
                    c.V0 = mem.ReadU8(c.A3 + 19u);
                    c.A2 = mem.ReadU8(c.A3 + 18u);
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
                    // The offset-18 byte is tested before it is lowered. From 128 it drops by 3
                    // (adding 253) to 2 after 42 updates, and the next update destroys the entity.
                    c.A2 = (uint)(c.A2 < 3u ? 1 : 0);
                    mem.WriteU16(c.A3 + 32u, (ushort)c.A1);
                    mem.WriteU16(c.A3 + 8u, (ushort)c.A1);
                    mem.WriteU16(c.A3 + 44u, (ushort)c.A0);
                    mem.WriteU16(c.A3 + 20u, (ushort)c.A0);
                    mem.WriteU16(c.A3 + 22u, (ushort)c.V1);
                    mem.WriteU16(c.A3 + 10u, (ushort)c.V1);
                    mem.WriteU16(c.A3 + 46u, (ushort)c.V0);
                    if (c.A2 != 0u)
                    {
                        mem.WriteU16(c.A3 + 34u, (ushort)c.V0);
                        goto L0;
                    }
                    mem.WriteU16(c.A3 + 34u, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.A3 + 18u);
                    c.V1 = mem.ReadU8(c.A3 + 42u);
                    c.V0 = c.V0 + 253u;
                    mem.WriteU8(c.A3 + 18u, (byte)c.V0);
                    // The offset-42 byte drops by 4 only while it is at least 4, so from 128 it
                    // reaches 0 after 32 updates and stays there.
                    c.V1 = (uint)(c.V1 < 4u ? 1 : 0);
                    mem.WriteU8(c.A3 + 17u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 16u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 6u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 5u, (byte)c.V0);
                    if (c.V1 != 0u)
                    {
                        mem.WriteU8(c.A3 + 4u, (byte)c.V0);
                    }
                    else
                    {
                        mem.WriteU8(c.A3 + 4u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.A3 + 42u);
                        c.V0 = c.V0 + 252u;
                        mem.WriteU8(c.A3 + 42u, (byte)c.V0);
                    }
                    c.V1 = mem.ReadU8(c.A3 + 19u);
                    c.V0 = mem.ReadU8(c.A3 + 42u);
                    c.V1 = c.V1 + 1u;
                    mem.WriteU8(c.A3 + 41u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 40u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 30u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 29u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 28u, (byte)c.V0);
                    mem.WriteU8(c.A3 + 19u, (byte)c.V1);
                    // Follows the link word; a zero link ends the refresh.
                    c.A3 = mem.ReadU32(c.A3);
                } while (c.A3 != 0u);
            }
        // Reloads the spilled registers and releases the 48-byte frame.
        L3:
            c.RA = mem.ReadU32(c.SP + 40u);
            c.S5 = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }
    }
}
