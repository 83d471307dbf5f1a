/*
 * Runs per-call entity behaviour on a register context: each routine receives an entity record
 * address in A0 and works through typed reads and writes on the shared memory. The three routines
 * with a stack frame keep A0 in S0 and save the registers they use in a frame carved from SP,
 * which a single epilogue restores. Each of those three treats the halfword at offset 44 as a
 * stage counter: zero runs one-time setup, and setup advances the counter so later calls take
 * another path. They share DestroyEntity_rbo5 for removal, SoTN_main.rand for jitter, and global
 * tables read at fixed offsets from a few common base addresses. The last routine scans an array
 * of 188-byte records for another record whose fields at offsets 38 and 48 match the caller's, and
 * returns 1 or 0 in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo5
    {
        /// <summary>
        /// Keeps the entity only while a global word equals 0x30006 and destroys it otherwise. When
        /// offset 44 is zero it first calls InitializeEntity_rbo5, may halve the signed halfword at
        /// 64, and sets halfword 16 to 4. On every call that does not destroy the entity, it
        /// rewrites word 52 and copies three global halfwords into offsets 20, 6 and 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C9D58(CpuContext c, IMemory m)
        {
            // The typed ReadU16/WriteU32 helpers need the concrete PSMemory; any other IMemory
            // makes this cast throw InvalidCastException.
            var ram = (PSMemory)m;
            // Reserves a 24-byte frame: S0 goes to SP+16 and RA to SP+20, and both are reloaded at
            // L_0 on every exit.
            c.SP = c.SP - 24u;
            ram.WriteU32(c.SP + 16u, c.S0); c.S0 = c.A0;
            // V1 is built as 0x30000 | 6 = 0x30006 and compared with a global word; any other
            // value sends the entity to DestroyEntity_rbo5.
            c.V1 = 196608u;
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU32(c.V0 + 25348u);
            c.V1 |= 6u;
            if (c.V0 == c.V1)
            {
                // RA is stored on both paths because the shared epilogue reloads it from SP+20
                // whichever branch runs.
                ram.WriteU32(c.SP + 20u, c.RA);
            }
            else
            {
                ram.WriteU32(c.SP + 20u, c.RA);
                c.RA = 0x801C9D84u;
                // A0 still holds the incoming entity address here, so the entity destroys itself
                // and then jumps to the epilogue, skipping every field write below.
                DestroyEntity_rbo5(c, m);
                goto L_0;
            }
            // A nonzero counter at offset 44 means setup already ran, so this path goes straight
            // to the per-call writes with V0 preloaded as 0x19000000.
            c.V0 = ram.ReadU16(c.S0 + 44u);
            if (c.V0 != 0u)
            {
                c.V0 = 419430400u;
            }
            else
            {
                c.V0 = 419430400u;
                // A0 is replaced by an address in the shared table area for InitializeEntity_rbo5;
                // the entity pointer stays in S0, which the MIPS calling convention these routines
                // follow treats as callee-saved.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1096u;
                c.RA = 0x801C9DACu;
                InitializeEntity_rbo5(c, m);
                // When bit 0x4000 of a global word is set, the signed halfword at 64 is halved
                // toward zero. Shifting left 16 and then arithmetically right 16 sign-extends it,
                // and adding the sign bit before the final shift fixes negatives: -5 becomes -4 >>
                // 1 = -2, not -3.
                c.V0 = 2149384192u;
                c.V0 = ram.ReadU32(c.V0 + 17228u);
                c.V0 &= 16384u;
                if (c.V0 != 0)
                {
                    c.V0 = ram.ReadU16(c.S0 + 64u);
                    c.V0 = (uint)(c.V0 << 16);
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 1);
                    ram.WriteU16(c.S0 + 64u, (ushort)c.V1);
                }
                // Setup ends by writing 4 to halfword 16 and incrementing the counter at 44 so
                // later calls skip this block; the 16-bit store wraps on overflow.
                c.V0 = ram.ReadU16(c.S0 + 44u);
                c.V1 = 4u;
                ram.WriteU16(c.S0 + 16u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
                c.V0 = 419430400u;
            }
            // Every call that keeps the entity reaches this point, after setup or not: word 52
            // gets 0x19000000 and three global halfwords are mirrored into offsets 20, 6 and 2.
            ram.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU16(c.V0 + 25324u);
            ram.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU16(c.V0 + 25310u);
            ram.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU16(c.V0 + 25306u);
            ram.WriteU16(c.S0 + 2u, (ushort)c.V0);
        // Both the destroy path and the normal path join here to restore RA and S0 and release the
        // 24-byte frame.
        L_0:
            c.RA = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Two-stage entity driven by the counter at offset 44. At 0 it configures itself from the
        /// halfword at offset 48, whose high byte selects a variant (kept in S4) and whose low byte
        /// indexes tables (kept in S2). At 1 it adds word 12 into word 4 and word 8 into word 0.
        /// Any other counter value returns at once. The variant decides the horizontal offset in
        /// S1, optional random spread, and which table entries fill words 12 and halfwords 26/28.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySmokePuff_rbo5(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            // The 88-byte frame holds S0 at SP+64, S1–S4 at SP+68..80 and RA at SP+84; every exit,
            // including the destroy paths, restores them at L_7.
            c.SP = c.SP - 88u;
            ram.WriteU32(c.SP + 64u, c.S0); c.S0 = c.A0;
            ram.WriteU32(c.SP + 84u, c.RA);
            ram.WriteU32(c.SP + 80u, c.S4);
            ram.WriteU32(c.SP + 76u, c.S3);
            ram.WriteU32(c.SP + 72u, c.S2);
            ram.WriteU32(c.SP + 68u, c.S1);
            // Dispatch on the counter: 0 falls into setup below, 1 jumps to L_5, and anything else
            // goes straight to the epilogue.
            c.V1 = ram.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto L_7;
                }

                goto L_5;
            }

            // Setup writes fixed values to offsets 84, 76 (an address in the shared table area),
            // 52, 22, 24 and 25, and sets halfword 36 to a global halfword plus 2.
            c.V0 = 5u;
            ram.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 2149056512u;
            c.V0 = c.V0 + 6196u;
            ram.WriteU32(c.S0 + 76u, c.V0);
            c.A0 = 2147942400u;
            c.A0 = ram.ReadU16(c.A0 + 25340u);
            // The byte at 48 is the low byte of the parameter halfword; it becomes S2, and twice
            // it indexes the 2-byte table at base+6148 to give the starting offset in S1.
            c.V1 = ram.ReadU8(c.S0 + 48u);
            c.V0 = 671088640u;
            ram.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 33173u;
            ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 16u;
            ram.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 3u;
            ram.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = ram.ReadU16(c.S0 + 48u);
            c.S2 = c.V1;
            c.A0 = c.A0 + 2u;
            c.V1 = (uint)(c.V1 << 1);
            // The parameter halfword shifted right by 8 gives the variant number, saved in S4 and
            // reloaded into V1 before each comparison below.
            c.V0 = (uint)((int)c.V0 >> 8);
            ram.WriteU16(c.S0 + 36u, (ushort)c.A0);
            c.At = 2149056512u;
            c.At += c.V1;
            c.S1 = ram.ReadU16(c.At + 6148u);
            c.V1 = c.V0;
            if (c.V1 != 0)
            {
                c.S4 = c.V0;
            }
            else
            {
                c.S4 = c.V0;
                c.S1 = c.S1 + 6u;
            }

            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                c.V0 = 2u;
            }
            else
            {
                c.V0 = 2u;
                c.S1 = c.S1 + 4294967288u;
            }

            if (c.V1 == c.V0)
            {
                c.V0 = 10u;
            }
            else
            {
                c.V0 = 10u;
                if (c.V1 != c.V0)
                {
                    c.V1 = c.S4;
                    goto L_0;
                }

                c.V1 = c.S4;
            }

            // Only variants 2 and 10 reach this line; every other variant jumped to L_0.
            c.S1 = c.S1 + 4294967294u;
            c.V1 = c.S4;
        L_0:
            c.V0 = 5u;
            if (c.V1 != c.V0)
            {
                c.V0 = 6u;
            }
            else
            {
                c.V0 = 6u;
                c.S1 = 4294967290u;
            }

            if (c.V1 != c.V0)
            {
                c.V0 = 3u;
            }
            else
            {
                c.V0 = 3u;
                c.S1 = 4294967272u;
            }

            if (c.V1 != c.V0)
            {
                c.V1 = c.S4;
            }
            else
            {
                // Variant 3 randomises three values: S1 becomes rand mod 30 minus 14, S2 becomes 2
                // plus (rand & 3), and halfword 6 drops by rand mod 4.
                c.V1 = c.S4;
                c.RA = 0x801C9F4Cu;
                SoTN_main.rand(c, m);
                // 0x88888889 is a reciprocal multiplier: HI plus the dividend, shifted right 4 and
                // corrected by the sign, gives rand / 30, and subtracting 30q (q*16 - q, doubled)
                // leaves the remainder. For rand = 100, q = 3 and the remainder is 10, so S1 = -4.
                // For a non-negative rand, S1 lies in -14..15.
                c.V1 = 2290614272u;
                c.V1 = c.V1 | 34953u;
                {
                    long _p = (long)((int)c.V0) * (long)((int)c.V1);
                    c.LO = (uint)_p;
                    c.HI = (uint)(_p >> 32);
                }
                c.A0 = (uint)((int)c.V0 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 >> 4);
                c.V1 = c.V1 - c.A0;
                c.A0 = (uint)(c.V1 << 4);
                c.A0 = c.A0 - c.V1;
                c.A0 = (uint)(c.A0 << 1);
                c.V0 = c.V0 - c.A0;
                c.S1 = c.V0 + 4294967282u;
                c.RA = 0x801C9F84u;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 3u;
                c.S2 = c.V0 + 2u;
                c.RA = 0x801C9F90u;
                SoTN_main.rand(c, m);
                // Remainder by 4 with C-style truncation: a negative value is biased by 3 before
                // the shift so the quotient rounds toward zero, and A0 - 4q keeps the dividend's
                // sign. For rand = 7 the remainder is 3, so halfword 6 drops by 3.
                c.A0 = c.V0;
                if ((int)c.A0 >= 0)
                {
                    c.V0 = (uint)((int)c.V0 >> 2);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = c.A0 + 3u;
                    c.V0 = (uint)((int)c.V0 >> 2);
                }

                c.V0 = (uint)(c.V0 << 2);
                c.V1 = ram.ReadU16(c.S0 + 6u);
                c.V0 = c.A0 - c.V0;
                c.V1 = c.V1 - c.V0;
                ram.WriteU16(c.S0 + 6u, (ushort)c.V1);
                c.V1 = c.S4;
            }

            c.V0 = 7u;
            if (c.V1 != c.V0)
            {
                c.V1 = c.S4;
            }
            else
            {
                c.V1 = c.S4;
                // Variant 7 uses the same multiplier but shifts by 5, which divides by 60. The
                // remainder minus 30 gives S1 in -30..29 for a non-negative rand: rand = 100 gives
                // q = 1, remainder 40, S1 = 10.
                c.RA = 0x801C9FD0u;
                SoTN_main.rand(c, m);
                c.V1 = 2290614272u;
                c.V1 = c.V1 | 34953u;
                {
                    long _p = (long)((int)c.V0) * (long)((int)c.V1);
                    c.LO = (uint)_p;
                    c.HI = (uint)(_p >> 32);
                }
                c.A0 = (uint)((int)c.V0 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 >> 5);
                c.V1 = c.V1 - c.A0;
                c.A0 = (uint)(c.V1 << 4);
                c.A0 = c.A0 - c.V1;
                c.A0 = (uint)(c.A0 << 2);
                c.V0 = c.V0 - c.A0;
                c.S1 = c.V0 + 4294967266u;
                c.RA = 0x801CA008u;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 3u;
                c.S2 = c.V0 + 2u;
                c.RA = 0x801CA014u;
                SoTN_main.rand(c, m);
                c.A0 = c.V0;
                if ((int)c.A0 >= 0)
                {
                    c.V0 = (uint)((int)c.V0 >> 2);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = c.A0 + 3u;
                    c.V0 = (uint)((int)c.V0 >> 2);
                }

                c.V0 = (uint)(c.V0 << 2);
                c.V1 = ram.ReadU16(c.S0 + 6u);
                c.V0 = c.A0 - c.V0;
                c.V1 = c.V1 - c.V0;
                ram.WriteU16(c.S0 + 6u, (ushort)c.V1);
                c.V1 = c.S4;
            }

            c.V0 = 9u;
            if (c.V1 != c.V0)
            {
                c.V1 = c.S4;
            }
            else
            {
                c.V1 = c.S4;
                // Variant 9 sets S1 to rand mod 16 minus 8 (-8..7 for a non-negative rand) and S2
                // to 2..5. It lowers halfword 6 by 20 plus rand mod 4.
                c.RA = 0x801CA054u;
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                if ((int)c.V1 >= 0)
                {
                    c.V0 = (uint)((int)c.V0 >> 4);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = c.V1 + 15u;
                    c.V0 = (uint)((int)c.V0 >> 4);
                }

                c.V0 = (uint)(c.V0 << 4);
                c.V0 = c.V1 - c.V0;
                c.S1 = c.V0 + 4294967288u;
                c.RA = 0x801CA078u;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 3u;
                c.S2 = c.V0 + 2u;
                c.RA = 0x801CA084u;
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                c.V0 = ram.ReadU16(c.S0 + 6u);
                c.A0 = c.V1;
                // A1 = halfword 6 - 20 is set on both paths; the branch only decides whether A0
                // gets the +3 bias that makes the shift truncate toward zero.
                if ((int)c.V1 >= 0)
                {
                    c.A1 = c.V0 + 4294967276u;
                }
                else
                {
                    c.A1 = c.V0 + 4294967276u;
                    c.A0 = c.V1 + 3u;
                }

                c.V0 = (uint)((int)c.A0 >> 2);
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = c.V1 - c.V0;
                c.V0 = c.A1 - c.V0;
                ram.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V1 = c.S4;
            }

            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                c.V0 = 8u;
            }
            else
            {
                // Variant 4 scans a byte table at base+6296 from index 2*S2 up to 13. Each byte
                // times 36 (v*8 + v, then *4) picks a 36-byte record in a second array. The scan
                // stops at the first record whose word at +16656 has either of its low two bits
                // set.
                c.V0 = 8u;
                c.A0 = (uint)(c.S2 << 1);
                c.V0 = (uint)((int)c.A0 < 14 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 14u;
                }
                else
                {
                    c.V0 = 14u;
                    for (; ; )
                    {
                        // The runtime's interrupt hook is polled on each pass of the scan loop.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.At = 2149056512u;
                        c.At += c.A0;
                        c.V0 = ram.ReadU8(c.At + 6296u);
                        c.V1 = (uint)(c.V0 << 3);
                        c.V1 = c.V1 + c.V0;
                        c.V1 = (uint)(c.V1 << 2);
                        c.At = 2149384192u;
                        c.At += c.V1;
                        c.V0 = ram.ReadU32(c.At + 16656u);
                        c.V0 = c.V0 & 3u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 14u;
                            break;
                        }

                        c.V0 = 14u;
                        c.A0 = c.A0 + 1u;
                        c.V0 = (uint)((int)c.A0 < 14 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            goto L_3;
                        }

                        c.V0 = 14u;
                    }

                    c.V0 = 14u;
                L_3: ;
                }

                // A scan that runs off the end at index 14 without a hit destroys the entity
                // through L_6.
                if (c.A0 == c.V0)
                {
                    goto L_6;
                }

                // On a hit, the found byte times 4 indexes 4-byte entries at base+4920. The first
                // halfword is added to one global halfword to set offset 2, and the second, at
                // +4922, is added to another to set offset 6.
                c.At = 2149056512u;
                c.At += c.A0;
                c.V0 = ram.ReadU8(c.At + 6296u);
                c.V1 = 2147942400u;
                c.V1 = ram.ReadU16(c.V1 + 25306u);
                c.V0 = (uint)(c.V0 << 2);
                c.At = 2149056512u;
                c.At += c.V0;
                c.V0 = ram.ReadU16(c.At + 4920u);
                c.V1 = c.V1 + c.V0;
                ram.WriteU16(c.S0 + 2u, (ushort)c.V1);
                c.At = 2149056512u;
                c.At += c.A0;
                c.V0 = ram.ReadU8(c.At + 6296u);
                c.V1 = 2147942400u;
                c.V1 = ram.ReadU16(c.V1 + 25310u);
                c.V0 = (uint)(c.V0 << 2);
                c.At = 2149056512u;
                c.At += c.V0;
                c.A0 = ram.ReadU16(c.At + 4922u);
                // Word 12 becomes 0xFFFFC000 (-16384) and the counter advances to 1. Halfwords 26
                // and 28 both receive a table halfword plus 64 through L_2.
                c.V0 = 4294950912u;
                ram.WriteU32(c.S0 + 12u, c.V0);
                c.V0 = ram.ReadU16(c.S0 + 44u);
                c.V1 = c.V1 + c.A0;
                ram.WriteU16(c.S0 + 6u, (ushort)c.V1);
                c.V1 = 2149056512u;
                c.V1 = ram.ReadU16(c.V1 + 6186u);
                c.V0 = c.V0 + 1u;
                ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
                c.V1 = c.V1 + 64u;
                goto L_2;
            }

            // Variant 8 repeats the scan with the byte table at base+6312 and a limit of 10. On a
            // hit it sets offsets 2 and 6 the same way, then takes word 12 from the 4-byte table
            // at base+6160 and halfword 26/28 from the table at base+6184 plus 32, both indexed by
            // S2.
            if (c.V1 != c.V0)
            {
                c.V0 = 1u;
                goto L_4;
            }

            c.V0 = 1u;
            c.A0 = (uint)(c.S2 << 1);
            c.V0 = (uint)((int)c.A0 < 10 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 10u;
            }
            else
            {
                c.V0 = 10u;
                for (; ; )
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.At = 2149056512u;
                    c.At += c.A0;
                    c.V0 = ram.ReadU8(c.At + 6312u);
                    c.V1 = (uint)(c.V0 << 3);
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)(c.V1 << 2);
                    c.At = 2149384192u;
                    c.At += c.V1;
                    c.V0 = ram.ReadU32(c.At + 16656u);
                    c.V0 = c.V0 & 3u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 10u;
                        break;
                    }

                    c.V0 = 10u;
                    c.A0 = c.A0 + 1u;
                    c.V0 = (uint)((int)c.A0 < 10 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        goto L_1;
                    }

                    c.V0 = 10u;
                }

                c.V0 = 10u;
            L_1: ;
            }

            // Running off the end at index 10 destroys the entity.
            if (c.A0 == c.V0)
            {
                goto L_6;
            }

            c.At = 2149056512u;
            c.At += c.A0;
            c.V0 = ram.ReadU8(c.At + 6312u);
            c.V1 = 2147942400u;
            c.V1 = ram.ReadU16(c.V1 + 25306u);
            c.V0 = (uint)(c.V0 << 2);
            c.At = 2149056512u;
            c.At += c.V0;
            c.V0 = ram.ReadU16(c.At + 4920u);
            c.V1 = c.V1 + c.V0;
            ram.WriteU16(c.S0 + 2u, (ushort)c.V1);
            c.At = 2149056512u;
            c.At += c.A0;
            c.V0 = ram.ReadU8(c.At + 6312u);
            c.V1 = 2147942400u;
            c.V1 = ram.ReadU16(c.V1 + 25310u);
            c.V0 = (uint)(c.V0 << 2);
            c.At = 2149056512u;
            c.At += c.V0;
            c.V0 = ram.ReadU16(c.At + 4922u);
            c.V1 = c.V1 + c.V0;
            ram.WriteU16(c.S0 + 6u, (ushort)c.V1);
            c.V1 = c.S2;
            c.V0 = (uint)(c.V1 << 2);
            c.At = 2149056512u;
            c.At += c.V0;
            c.V0 = ram.ReadU32(c.At + 6160u);
            c.V1 = (uint)(c.V1 << 1);
            ram.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = ram.ReadU16(c.S0 + 44u);
            c.At = 2149056512u;
            c.At += c.V1;
            c.V1 = ram.ReadU16(c.At + 6184u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 + 32u;
            ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
        // Common tail for variants 4 and 8: both halfwords 26 and 28 receive V1 before the routine
        // returns.
        L_2:
            ram.WriteU16(c.S0 + 26u, (ushort)c.V1);
            ram.WriteU16(c.S0 + 28u, (ushort)c.V1);
            goto L_7;
        // Every variant except 4 and 8 arrives here with V0 = 1. For variant 1 with bit 0x8000 of
        // a global word set, S1 is halved. The final shift is logical, but only the low halfword
        // of S1 is ever stored, so S1 = -8 becomes -7 >> 1 = 0x7FFFFFFC, whose low halfword is -4.
        L_4:
            if (c.V1 == c.V0)
            {
                c.V0 = 2149384192u;
                c.V0 = ram.ReadU32(c.V0 + 17216u);
                c.V0 = c.V0 & 32768u;
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(c.S1 << 16);
                }
                else
                {
                    c.V0 = (uint)(c.S1 << 16);
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.S1 = c.V1 >> 1;
                }
            }

            // Variant 6 negates S1 when a global signed word is positive; every other variant
            // negates it when halfword 20 is nonzero. The result is added to halfword 2, and
            // halfword 6 grows by 24.
            c.V1 = c.S4;
            c.V0 = 6u;
            if (c.V1 == c.V0)
            {
                c.V0 = 2147942400u;
                c.V0 = ram.ReadU32(c.V0 + 25312u);
                if ((int)c.V0 > 0)
                {
                    c.S1 = 0u - c.S1;
                }
            }
            else
            {
                c.V0 = ram.ReadU16(c.S0 + 20u);
                if (c.V0 != 0u)
                {
                    c.S1 = 0u - c.S1;
                }
            }

            c.V0 = ram.ReadU16(c.S0 + 2u);
            c.V1 = ram.ReadU16(c.S0 + 6u);
            c.V0 = c.S1 + c.V0;
            c.V1 = c.V1 + 24u;
            ram.WriteU16(c.S0 + 6u, (ushort)c.V1);
            // S2 is the low parameter byte, or 2..5 for the random variants. It indexes the
            // halfword table at base+6184 (halfword 26 = entry + 64) and the word table at
            // base+6160 (word 12). S2 is then reused to hold that word table's base address, and
            // S1 to hold the variant.
            c.V1 = c.S2;
            c.S3 = (uint)(c.V1 << 1);
            c.V1 = (uint)(c.V1 << 2);
            ram.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.At = 2149056512u;
            c.At += c.S3;
            c.V0 = ram.ReadU16(c.At + 6184u);
            c.S2 = 2149056512u;
            c.S2 = c.S2 + 6160u;
            c.V0 = c.V0 + 64u;
            ram.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.At = 2149056512u;
            c.At += c.V1;
            c.V0 = ram.ReadU32(c.At + 6160u);
            c.S1 = c.S4;
            ram.WriteU32(c.S0 + 12u, c.V0);
            // Variant 1 overrides word 12 with -16384 and calls SetSpeedX_rbo5 with A0 =
            // 0xFFFFD000 (-12288). Halfword 26 comes from a fixed table entry plus 64 instead.
            c.V0 = 1u;
            if (c.S1 != c.V0)
            {
                c.V0 = 5u;
            }
            else
            {
                c.V0 = 5u;
                c.A0 = 4294955008u;
                c.V0 = 4294950912u;
                ram.WriteU32(c.S0 + 12u, c.V0);
                c.RA = 0x801CA38Cu;
                SetSpeedX_rbo5(c, m);
                c.V0 = 2149056512u;
                c.V0 = ram.ReadU16(c.V0 + 6186u);
                c.V0 = c.V0 + 64u;
                ram.WriteU16(c.S0 + 26u, (ushort)c.V0);
                c.V0 = 5u;
            }

            if (c.S1 != c.V0)
            {
                c.V0 = 4u;
            }
            else
            {
                // Variant 5 reads word 12 from entry 4 - 2*S2 of the base+6160 table, computed as
                // (4 - S3) * 4 plus the base now held in S2; for example, S2 = 1 picks entry 2.
                c.V0 = 4u;
                c.V0 = c.V0 - c.S3;
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = c.V0 + c.S2;
                c.V0 = ram.ReadU32(c.V0);
                ram.WriteU32(c.S0 + 12u, c.V0);
            }

            // Halfword 28 copies the final halfword 26, variant 10 lowers halfword 6 by 6, and the
            // counter then moves to 1.
            c.V0 = ram.ReadU16(c.S0 + 26u);
            ram.WriteU16(c.S0 + 28u, (ushort)c.V0);
            c.V0 = 10u;
            if (c.S1 == c.V0)
            {
                c.V0 = ram.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 + 4294967290u;
                ram.WriteU16(c.S0 + 6u, (ushort)c.V0);
            }

            c.V0 = ram.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_7;
        // At counter 1, each call adds word 12 into word 4 and word 8 into word 0. Word 0 is
        // stored on both paths before a negative signed halfword at 82 sends the entity to the
        // destroy path.
        L_5:
            c.V0 = ram.ReadU32(c.S0 + 4u);
            c.V1 = ram.ReadU32(c.S0 + 12u);
            c.V0 = c.V0 + c.V1;
            ram.WriteU32(c.S0 + 4u, c.V0);
            c.V0 = ram.ReadU32(c.S0 + 0u);
            c.V1 = ram.ReadU32(c.S0 + 8u);
            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 82u);
            c.V0 = c.V0 + c.V1;
            if ((int)c.A0 >= 0)
            {
                ram.WriteU32(c.S0 + 0u, c.V0);
                goto L_7;
            }

            ram.WriteU32(c.S0 + 0u, c.V0);
        // This destroy path is shared by the failed scans and the update stage; A0 is reloaded
        // from S0 because the scans overwrote it.
        L_6:
            c.A0 = c.S0;
            c.RA = 0x801CA434u;
            DestroyEntity_rbo5(c, m);
        // Restores RA and S0–S4 from the slots the prologue used and releases the 88-byte frame.
        L_7:
            c.RA = ram.ReadU32(c.SP + 84u);
            c.S4 = ram.ReadU32(c.SP + 80u);
            c.S3 = ram.ReadU32(c.SP + 76u);
            c.S2 = ram.ReadU32(c.SP + 72u);
            c.S1 = ram.ReadU32(c.SP + 68u);
            c.S0 = ram.ReadU32(c.SP + 64u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// Two-stage entity driven by the counter at 44. At 0 it jitters halfwords 6 and 2 by
        /// random amounts and gives word 12 a random negative value. It also sets byte 24 by the
        /// parity of a global counter. At 1 it lowers byte 108 and grows halfwords 26 and 28 by 8
        /// each call. It also adds word 12 into word 4, until the signed halfword at 82 goes
        /// negative and the entity is destroyed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DopEntityHitByDark_rbo5(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.SP = c.SP - 24u;
            ram.WriteU32(c.SP + 16u, c.S0); c.S0 = c.A0;
            ram.WriteU32(c.SP + 20u, c.RA);
            // Same dispatch as above: 0 runs setup, 1 jumps to L_1, and other values return.
            c.V1 = ram.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto L_2;
                }

                goto L_1;
            }

            // Fixed setup fields: word 52, halfwords 90, 84 and 22, and halfword 36 set to a
            // global halfword plus 2.
            c.V0 = 671088640u;
            ram.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 121u;
            ram.WriteU16(c.S0 + 90u, (ushort)c.V0);
            c.V0 = 14u;
            ram.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V1 = 2147942400u;
            c.V1 = ram.ReadU16(c.V1 + 25340u);
            c.V0 = 33183u;
            ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
            // The low bit of a global word at +13172 picks byte 24: 112 when it is odd, 16 when it
            // is even. That word is incremented below, so successive setups alternate between the
            // two.
            c.V0 = 2149384192u;
            c.V0 = ram.ReadU32(c.V0 + 13172u);
            c.V1 = c.V1 + 2u;
            c.V0 &= 1u;
            if (c.V0 == 0)
            {
                ram.WriteU16(c.S0 + 36u, (ushort)c.V1);
            }
            else
            {
                ram.WriteU16(c.S0 + 36u, (ushort)c.V1);
                c.V0 = 112u;
                goto L_0;
            }

            c.V0 = 16u;
        L_0:
            ram.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 64u;
            ram.WriteU16(c.S0 + 28u, (ushort)c.V0);
            ram.WriteU16(c.S0 + 26u, (ushort)c.V0);
            // The global word is reread and incremented after the check, so its state is shared by
            // every entity that runs this setup. Word 76 receives an address in the shared table
            // area.
            c.V0 = 2149384192u;
            c.V0 = ram.ReadU32(c.V0 + 13172u);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 6324u;
            ram.WriteU32(c.S0 + 76u, c.V1);
            c.V0 = c.V0 + 1u;
            c.At = 2149384192u;
            ram.WriteU32(c.At + 13172u, c.V0);
            // Byte 108 starts at 255 and is lowered step by step in the update stage.
            c.V0 = 255u;
            ram.WriteU8(c.S0 + 108u, (byte)c.V0);
            c.V0 = 51u;
            ram.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.RA = 0x801CA518u;
            SoTN_main.rand(c, m);
            // 0xEA0EA0EB with a shift of 5 divides by 35, and 35q is built as (q*8 + q)*4 - q.
            // Halfword 6 moves by rand mod 35 minus 15, which is -15..19 for a non-negative rand:
            // rand = 100 gives q = 2, remainder 30, a move of +15.
            c.V1 = 3926786048u;
            c.V1 = c.V1 | 41195u;
            {
                long _p = (long)((int)c.V0) * (long)((int)c.V1);
                c.LO = (uint)_p;
                c.HI = (uint)(_p >> 32);
            }
            c.A1 = ram.ReadU16(c.S0 + 6u);
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A1 = c.A1 + 4294967281u;
            c.A0 = c.HI;
            c.A0 = c.A0 + c.V0;
            c.A0 = (uint)((int)c.A0 >> 5);
            c.A0 = c.A0 - c.V1;
            c.V1 = (uint)(c.A0 << 3);
            c.V1 = c.V1 + c.A0;
            c.V1 = (uint)(c.V1 << 2);
            c.V1 = c.V1 - c.A0;
            c.V0 = c.V0 - c.V1;
            c.A1 = c.A1 + c.V0;
            ram.WriteU16(c.S0 + 6u, (ushort)c.A1);
            c.RA = 0x801CA560u;
            SoTN_main.rand(c, m);
            // 0x66666667 with HI >> 3 divides by 20, and 20q is (q*4 + q)*4. Halfword 2 moves by
            // rand mod 20 minus 10, which is -10..9: rand = 100 gives remainder 0 and a move of
            // -10.
            c.V1 = 1717960704u;
            c.V1 = c.V1 | 26215u;
            {
                long _p = (long)((int)c.V0) * (long)((int)c.V1);
                c.LO = (uint)_p;
                c.HI = (uint)(_p >> 32);
            }
            c.A1 = ram.ReadU16(c.S0 + 2u);
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A1 = c.A1 + 4294967286u;
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 3);
            c.A0 = c.A0 - c.V1;
            c.V1 = (uint)(c.A0 << 2);
            c.V1 = c.V1 + c.A0;
            c.V1 = (uint)(c.V1 << 2);
            c.V0 = c.V0 - c.V1;
            c.A1 = c.A1 + c.V0;
            ram.WriteU16(c.S0 + 2u, (ushort)c.A1);
            c.RA = 0x801CA5A0u;
            SoTN_main.rand(c, m);
            // Word 12 becomes 0xFFFFA000 minus (rand & 0x3FFF), a value from -24576 down to
            // -40959. The counter then advances and the routine returns without an update on this
            // call.
            c.V0 = c.V0 & 16383u;
            c.V1 = 4294942720u;
            c.A0 = ram.ReadU16(c.S0 + 44u);
            c.V1 = c.V1 - c.V0;
            ram.WriteU32(c.S0 + 12u, c.V1);
            c.A0 = c.A0 + 1u;
            ram.WriteU16(c.S0 + 44u, (ushort)c.A0);
            goto L_2;
        L_1:
            c.V0 = ram.ReadU8(c.S0 + 108u);
            c.V0 = (uint)(c.V0 < 17u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = ram.ReadU8(c.S0 + 108u);
                c.V0 = c.V0 + 248u;
                ram.WriteU8(c.S0 + 108u, (byte)c.V0);
            }

            // Word 12 is added into word 4, and halfwords 26 and 28 each grow by 8. Halfword 28 is
            // stored on both paths before a negative signed halfword at 82 triggers
            // DestroyEntity_rbo5 with the entity in A0.
            c.V0 = ram.ReadU32(c.S0 + 4u);
            c.A0 = ram.ReadU32(c.S0 + 12u);
            c.V1 = ram.ReadU16(c.S0 + 26u);
            c.V0 = c.V0 + c.A0;
            ram.WriteU32(c.S0 + 4u, c.V0);
            c.V0 = ram.ReadU16(c.S0 + 28u);
            c.V1 = c.V1 + 8u;
            ram.WriteU16(c.S0 + 26u, (ushort)c.V1);
            c.V1 = (uint)(short)ram.ReadU16(c.S0 + 82u);
            c.V0 = c.V0 + 8u;
            if ((int)c.V1 >= 0)
            {
                ram.WriteU16(c.S0 + 28u, (ushort)c.V0);
            }
            else
            {
                ram.WriteU16(c.S0 + 28u, (ushort)c.V0);
                c.A0 = c.S0;
                c.RA = 0x801CA61Cu;
                DestroyEntity_rbo5(c, m);
            }

        // Restores RA and S0 and releases the 24-byte frame on every path.
        L_2:
            c.RA = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Leaf routine with no stack frame. It returns V0 = 1 if another record in an array of 64
        /// records spaced 188 bytes apart has the same halfwords at offsets 38 and 48 as the record
        /// in A0, and V0 = 0 otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8011BD48_rbo5(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            // A1 counts from 80 to 143, giving 64 passes. V1 points at offset 48 of the current
            // record, so V1 - 10 (adding 0xFFFFFFF6) reaches that record's offset 38.
            c.A1 = 80u;
            c.V1 = 2147942400u;
            c.V1 = c.V1 + 28360u;
            // A3 holds the address of the caller record's own offset-48 field, so the caller
            // itself can be skipped when it lies in the array.
            c.A3 = c.A0 + 48u;
            c.A2 = (uint)(short)ram.ReadU16(c.A0 + 38u);
            c.A0 = (uint)(short)ram.ReadU16(c.A0 + 48u);
            for (; ; )
            {
                // The interrupt hook is polled once per record examined.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = ram.ReadU16(c.V1 + 4294967286u);
                if (c.A2 == c.V0)
                {
                    c.V0 = ram.ReadU16(c.V1 + 0u);
                    if (c.A0 == c.V0)
                    {
                        // A match on both keys counts only when V1 is not the caller's own field
                        // address; matching the caller itself just continues the scan.
                        if (c.V1 != c.A3)
                        {
                            c.V0 = 1u;
                            goto L_1;
                        }

                        c.V0 = 1u;
                    }
                }

                c.A1 = c.A1 + 1u;
                c.V0 = (uint)((int)c.A1 < 144 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }

                c.V1 = c.V1 + 188u;
            }

            c.V1 = c.V1 + 188u;
            // After all 64 records without a match, V0 is cleared to report none.
            c.V0 = 0u;
        L_1: ;
        }
    }
}
