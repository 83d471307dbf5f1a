/*
 * Four routines that read and change a table of 188-byte entries, whose base pointer each routine
 * loads from the same fixed global word. func_80195868 walks a list of halfword indices and passes
 * each entry's address to RBO8_polarPlacePart. func_80195938 copies positions from three entries
 * into the object that entry 0's pointer at offset 124 refers to, then shifts that object by
 * scaled rcos and rsin results. func_80195AA0 sets offset 156 of two entries from the objects they
 * point to, and func_80195AD8 compares positions and random rolls to pick a value for
 * func_80195644. Each routine takes register state in CpuContext and casts IMemory to PSMemory;
 * the routines that make calls save S registers and RA in a frame carved from SP and restore them
 * before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo8
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80195868(CpuContext c, IMemory m)
		{
            PSMemory a = (PSMemory)m;
            // Reserves a 48-byte frame and saves S0 to S2 and RA at 32 to 44, because this routine
            // keeps its own values in those registers across calls to RBO8_polarPlacePart.
            c.SP = c.SP - 48u;
            a.WriteU32(c.SP + 36u, c.S1);
            // S1 keeps the list start so that the tail scan can begin 8 bytes in, after the four
            // fixed halfwords.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 40u, c.S2);
            c.S2 = 0u;
            a.WriteU32(c.SP + 32u, c.S0);
            c.S0 = c.S1;
            a.WriteU32(c.SP + 44u, c.RA);
            // The first four halfwords are handled with no check for 0 or 255, so each of them is
            // always placed.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 0u);
                c.S0 = c.S0 + 2u;
                c.S2 = c.S2 + 1u;
                // Builds index*188 with shifts and subtractions: for index 3 the steps give 6, 9,
                // 144, 141 and then 564, which is 3*188.
                c.A0 = (uint)((int)c.V0 << (int)(1 & 31));
                c.A0 = c.A0 + c.V0;
                c.A0 = (uint)((int)c.A0 << (int)(4 & 31));
                c.A0 = c.A0 - c.V0;
                c.V0 = 2147942400u;
                // Adding the table base makes A0 the address of entry v, which RBO8_polarPlacePart
                // receives.
                c.V0 = a.ReadU32(c.V0 - 15432u);
                c.A0 = (uint)((int)c.A0 << (int)(2 & 31));
                c.A0 = c.A0 + c.V0;
                c.RA = 2149144760u;
                RBO8_polarPlacePart(c, m);
                // S2 counts from 1, so the loop stops after exactly four calls.
                c.V0 = (((int)c.S2 < 4) ? 1u : 0u);
            } while (c.V0 != 0u);
            c.S1 = c.S1 + 8u;
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 0u);
            c.V1 = a.ReadU16(c.S1 + 0u);
            // A zero halfword ends the list; if the first tail value is 0, nothing beyond the four
            // fixed entries is placed.
            if (c.V0 == 0u)
            {
                c.S0 = 255u;
            }
            else
            {
                // S0 now holds 255, an index that the tail loop skips instead of placing.
                c.S0 = 255u;
                c.V0 = (uint)((int)c.V1 << (int)(16 & 31));
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Shifting left then right by 16 sign-extends the halfword so that it can be
                    // compared with 255.
                    c.V0 = (uint)((int)c.V0 >> (int)(16 & 31));
                    if (c.V0 == c.S0)
                    {
                        c.S1 = c.S1 + 2u;
                    }
                    else
                    {
                        c.S1 = c.S1 + 2u;
                        // Same index*188 address computation as the fixed loop.
                        c.A0 = (uint)((int)c.V0 << (int)(1 & 31));
                        c.A0 = c.A0 + c.V0;
                        c.A0 = (uint)((int)c.A0 << (int)(4 & 31));
                        c.A0 = c.A0 - c.V0;
                        c.V0 = 2147942400u;
                        c.V0 = a.ReadU32(c.V0 - 15432u);
                        c.A0 = (uint)((int)c.A0 << (int)(2 & 31));
                        c.A0 = c.A0 + c.V0;
                        c.RA = 2149144844u;
                        RBO8_polarPlacePart(c, m);
                    }
                    c.V0 = (uint)(short)a.ReadU16(c.S1 + 0u);
                    c.V1 = a.ReadU16(c.S1 + 0u);
                    // The loop ends at the first zero halfword; 255 entries only advance the
                    // pointer.
                    if (c.V0 == 0u) break;
                    c.V0 = (uint)((int)c.V1 << (int)(16 & 31));
                }
                c.V0 = (uint)((int)c.V1 << (int)(16 & 31));
            }
            // Restores the saved registers from the same slots, since the callee may have changed
            // them.
            c.RA = a.ReadU32(c.SP + 44u);
            c.S2 = a.ReadU32(c.SP + 40u);
            c.S1 = a.ReadU32(c.SP + 36u);
            c.S0 = a.ReadU32(c.SP + 32u);
            c.SP = c.SP + 48u;
            return;
		}
        /// <summary>
        /// Moves the object referenced at base+124 and sets bit 2 of its halfword at +50 from a
        /// comparison of two of its positions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80195938(CpuContext c, IMemory m)
		{
            PSMemory a = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            // S0 is the object that every write below targets.
            c.S0 = a.ReadU32(c.V0 + 124u);
            // Offsets 190/194, 2258/2262 and 2822/2826 lie 2 and 6 bytes into entries 1, 12 and
            // 15; they are copied to +8/+10, +20/+22 and +32/+34.
            c.V1 = a.ReadU16(c.V0 + 190u);
            a.WriteU16(c.S0 + 8u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.V0 + 194u);
            a.WriteU16(c.S0 + 10u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.V0 + 2258u);
            a.WriteU16(c.S0 + 20u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.V0 + 2262u);
            a.WriteU16(c.S0 + 22u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.V0 + 2822u);
            a.WriteU16(c.S0 + 32u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.V0 + 2826u);
            a.WriteU16(c.S0 + 34u, (ushort)c.V1);
            // The halfword at base+20 decides both the sign of the horizontal shift and which way
            // the final comparison runs.
            c.V1 = a.ReadU16(c.V0 + 20u);
            // S1 is the angle passed to rcos and rsin, taken from offset 156 of entry 15.
            c.S1 = a.ReadU16(c.V0 + 2976u);
            if (c.V1 != 0u)
            {
                c.A0 = (uint)((int)c.S1 << (int)(16 & 31));
                c.A0 = (uint)((int)c.A0 >> (int)(16 & 31));
                c.RA = 2149145016u;
                SoTN_main.rcos(c, m);
                // Computes 11*rcos >> 12 as 3v, 12v, then 11v; an rcos result of 2048 gives 22528
                // >> 12 = 5, which is subtracted from +32.
                c.V1 = (uint)((int)c.V0 << (int)(1 & 31));
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 << (int)(2 & 31));
                c.V1 = c.V1 - c.V0;
                c.V0 = a.ReadU16(c.S0 + 32u);
                c.V1 = (uint)((int)c.V1 >> (int)(12 & 31));
                c.V0 = c.V0 - c.V1;
            }
            else
            {
                c.A0 = (uint)((int)c.S1 << (int)(16 & 31));
                c.A0 = (uint)((int)c.A0 >> (int)(16 & 31));
                c.RA = 2149145060u;
                SoTN_main.rcos(c, m);
                c.V1 = (uint)((int)c.V0 << (int)(1 & 31));
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 << (int)(2 & 31));
                c.V1 = c.V1 - c.V0;
                c.V0 = a.ReadU16(c.S0 + 32u);
                c.V1 = (uint)((int)c.V1 >> (int)(12 & 31));
                // With the flag clear, the same scaled value is added instead, so the shift
                // mirrors with the flag.
                c.V0 = c.V0 + c.V1;
            }
            a.WriteU16(c.S0 + 32u, (ushort)c.V0);
            c.A0 = (uint)((int)c.S1 << (int)(16 & 31));
            c.A0 = (uint)((int)c.A0 >> (int)(16 & 31));
            c.RA = 2149145104u;
            SoTN_main.rsin(c, m);
            // Computes 10*rsin >> 12 as 5v, then 10v; a result of 2048 gives 20480 >> 12 = 5,
            // which is always added to +34, whatever the flag.
            c.V1 = (uint)((int)c.V0 << (int)(2 & 31));
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 << (int)(1 & 31));
            c.V1 = (uint)((int)c.V1 >> (int)(12 & 31));
            c.V0 = a.ReadU16(c.S0 + 34u);
            c.A0 = 2147942400u;
            // The base is loaded again because the rsin call overwrote V0.
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.V0 = c.V0 + c.V1;
            c.V1 = a.ReadU16(c.S0 + 50u);
            a.WriteU16(c.S0 + 34u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A0 + 22u);
            // Bit 2 of +50 is cleared and written before the test, so it ends up set only when the
            // test passes.
            c.A1 = c.V1 & 0xFFFB;
            // Only the low 12 bits of base+22 go to +14.
            c.V0 = c.V0 & 0xFFF;
            a.WriteU16(c.S0 + 50u, (ushort)c.A1);
            a.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A0 + 20u);
            // When the flag is set the test is +20 < +32, otherwise +32 < +20, both signed.
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 20u);
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 32u);
                c.V0 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
            }
            else
            {
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 20u);
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 32u);
                c.V0 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.A1 | 0x4;
            }
            else
            {
                c.V0 = c.A1 | 0x4;
                // Writes +50 again with bit 2 set; on the other path the cleared value written
                // earlier stays.
                a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            }
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
		}
        /// <summary>
        /// Each of two entries points, at offset 160, to an object; the entry's offset 156 becomes
        /// that object's offset 156 plus 256 for entry 7 and plus 384 for entry 11.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80195AA0(CpuContext c, IMemory m)
		{
            PSMemory a = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.A0 = a.ReadU32(c.V1 + 1476u);
            c.V0 = a.ReadU16(c.A0 + 156u);
            c.A0 = a.ReadU32(c.V1 + 2228u);
            c.V0 = c.V0 + 256u;
            a.WriteU16(c.V1 + 1472u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A0 + 156u);
            c.V0 = c.V0 + 384u;
            a.WriteU16(c.V1 + 2224u, (ushort)c.V0);
            return;
		}
        /// <summary>
        /// Measures distances, then calls func_80195644 with the chosen value in A0, from one to
        /// three times or not at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80195AD8(CpuContext c, IMemory m)
		{
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.A3 = 2147942400u;
            // A3 is a fixed record whose halfwords at +2 and +6 and word at +12 are read below.
            c.A3 = c.A3 + 13272u;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            // A byte of 1 at base+132 selects entry 14 at offset 2632; any other value selects
            // entry 17 at offset 3196.
            c.V1 = a.ReadU8(c.A0 + 132u);
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                c.V0 = c.A0 + 3196u;
            }
            else
            {
                c.V0 = c.A0 + 3196u;
                c.V0 = c.A0 + 2632u;
            }
            c.V1 = (uint)(short)a.ReadU16(c.V0 + 2u);
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.V0 = (uint)(short)a.ReadU16(c.A3 + 2u);
            c.A2 = a.ReadU16(c.A0 + 20u);
            // A1 is the chosen entry's +2 minus the record's +2, negated when base+20 is set: 200
            // and 150 give 50, or -50 when the flag is set.
            if (c.A2 == 0u)
            {
                c.A1 = c.V1 - c.V0;
            }
            else
            {
                c.A1 = c.V1 - c.V0;
                c.A1 = 0u - c.A1;
            }
            c.V1 = (uint)(short)a.ReadU16(c.A0 + 2u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 12430u);
            // S1 is base+2 plus a fixed halfword, mirrored as 512 - S1 when the flag is set; 100
            // and 50 give 150, or 362.
            if (c.A2 == 0u)
            {
                c.S1 = c.V1 + c.V0;
            }
            else
            {
                c.S1 = c.V1 + c.V0;
                c.V0 = 512u;
                c.S1 = c.V0 - c.S1;
            }
            // With A1 below -48, the routine calls with 11, sometimes with 7 when S1 < 320, and
            // with 12 only when the roll's low three bits are zero.
            c.V0 = (((int)c.A1 < -48) ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = (((int)c.S1 < 192) ? 1u : 0u);
            }
            else
            {
                c.V0 = (((int)c.S1 < 192) ? 1u : 0u);
                c.A0 = 11u;
                c.RA = 2149145440u;
                func_80195644(c, m);
                c.V0 = (((int)c.S1 < 320) ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.RA = 2149145460u;
                    Random_rbo8(c, m);
                    c.V0 = c.V0 & 3u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = 7u;
                        c.RA = 2149145480u;
                        func_80195644(c, m);
                    }
                }
                c.RA = 2149145488u;
                Random_rbo8(c, m);
                c.V0 = c.V0 & 7u;
                if (c.V0 != 0u)
                {
                    c.A0 = 12u;
                    goto exit;
                }
                c.A0 = 12u;
                goto setStep;
            }
            // When S1 < 192 the value 7 is passed straight away; otherwise S0 starts at 5.
            if (c.V0 == 0u)
            {
                c.S0 = 5u;
            }
            else
            {
                c.S0 = 5u;
                c.A0 = 7u;
                goto setStep;
            }
            c.V0 = (((int)c.S1 < 449) ? 1u : 0u);
            // S1 of 449 or more passes 5 straight away.
            if (c.V0 != 0u)
            {
                c.V0 = (((int)c.S1 < 384) ? 1u : 0u);
            }
            else
            {
                c.V0 = (((int)c.S1 < 384) ? 1u : 0u);
                c.A0 = 5u;
                goto setStep;
            }
            // After this, S0 is 7 when S1 < 384 and A1 < 128, and otherwise 5.
            if (c.V0 == 0u)
            {
                c.V0 = (((int)c.A1 < 128) ? 1u : 0u);
            }
            else
            {
                c.V0 = (((int)c.A1 < 128) ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    c.V0 = (((int)c.S1 < 257) ? 1u : 0u);
                    goto checkNear;
                }
                c.V0 = (((int)c.S1 < 257) ? 1u : 0u);
                c.S0 = 7u;
            }
            c.V0 = (((int)c.S1 < 257) ? 1u : 0u);
        // When S1 is 257 or more and A1 is 193 or more, S0 is set to 5.
        checkNear:
            if (c.V0 != 0u)
            {
                c.V0 = (((int)c.A1 < 193) ? 1u : 0u);
            }
            else
            {
                c.V0 = (((int)c.A1 < 193) ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    c.S0 = 5u;
                }
            }
            c.A2 = 2147942400u;
            // Bits 0-1 and bit 0x2000 of this fixed word choose among three ways of choosing S0.
            c.A2 = a.ReadU32(c.A2 + 12076u);
            c.V0 = c.A2 & 0x3;
            if (c.V0 == 0u)
            {
                c.V0 = c.A2 & 0x2000;
            }
            else
            {
                c.V0 = c.A2 & 0x2000;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 - 15432u);
                c.V0 = (uint)(short)a.ReadU16(c.A3 + 2u);
                // Measures both axes against entry 3 (offsets 566 and 570), with the horizontal
                // distance mirrored by the flag.
                c.A0 = (uint)(short)a.ReadU16(c.V1 + 566u);
                c.A1 = c.A0 - c.V0;
                c.A0 = (uint)(short)a.ReadU16(c.V1 + 570u);
                c.V0 = (uint)(short)a.ReadU16(c.A3 + 6u);
                c.V1 = a.ReadU16(c.V1 + 20u);
                if (c.V1 == 0u)
                {
                    c.A0 = c.A0 - c.V0;
                }
                else
                {
                    c.A0 = c.A0 - c.V0;
                    c.A1 = 0u - c.A1;
                }
                // The unsigned test treats a negative A1 as far; S0 becomes 9 only when both
                // distances are under 112 and bit 0 is set, and otherwise stays 22.
                c.V0 = ((c.A1 < 112u) ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    c.S0 = 22u;
                }
                else
                {
                    c.S0 = 22u;
                    if ((int)c.A0 >= 0)
                    {
                        c.V0 = c.A0;
                    }
                    else
                    {
                        c.V0 = c.A0;
                        c.V0 = 0u - c.V0;
                    }
                    c.V0 = (((int)c.V0 < 112) ? 1u : 0u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = c.A2 & 0x1;
                        if (c.V0 != 0u)
                        {
                            c.S0 = 9u;
                        }
                    }
                }
                c.RA = 2149145724u;
                Random_rbo8(c, m);
                c.V0 = c.V0 & 7u;
                // A roll whose low three bits are zero replaces S0 with 12 at maskRoll.
                goto maskRoll;
            }
            if (c.V0 != 0u)
            {
                // Under bit 0x2000, a record word at +12 that is zero or negative gives 12; a
                // positive one gives 22.
                c.V0 = a.ReadU32(c.A3 + 12u);
                if ((int)c.V0 <= 0)
                {
                    c.S0 = 12u;
                    goto fallbackRoll;
                }
                c.S0 = 12u;
                c.S0 = 22u;
                goto fallbackRoll;
            }
            c.V0 = (uint)(short)a.ReadU16(c.A3 + 6u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434u);
            // A vertical sum below 256 gives 12, or 22 when the roll's low bit is set.
            c.A0 = c.V0 + c.V1;
            c.V0 = (((int)c.A0 < 256) ? 1u : 0u);
            if (c.V0 == 0u)
            {
                c.V0 = (((int)c.S1 < 257) ? 1u : 0u);
            }
            else
            {
                c.V0 = (((int)c.S1 < 257) ? 1u : 0u);
                c.S0 = 12u;
                c.RA = 2149145804u;
                Random_rbo8(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    goto fallbackRoll;
                }
                c.S0 = 22u;
                goto fallbackRoll;
            }
            // Later tests override earlier ones: S1 of 257 or more gives 14, A1 < 112 gives 18,
            // and A1 < 64 gives 26.
            if (c.V0 != 0u)
            {
                c.V0 = (((int)c.A1 < 112) ? 1u : 0u);
            }
            else
            {
                c.V0 = (((int)c.A1 < 112) ? 1u : 0u);
                c.S0 = 14u;
            }
            if (c.V0 == 0u)
            {
                c.V0 = (((int)c.A1 < 64) ? 1u : 0u);
            }
            else
            {
                c.V0 = (((int)c.A1 < 64) ? 1u : 0u);
                c.S0 = 18u;
            }
            if (c.V0 != 0u)
            {
                c.S0 = 26u;
            }
            c.RA = 2149145868u;
            Random_rbo8(c, m);
            c.V0 = c.V0 & 3u;
        maskRoll:
            if (c.V0 == 0u)
            {
                c.S0 = 12u;
            }
        // A roll whose low four bits are zero forces S0 to 5, whichever path set it.
        fallbackRoll:
            c.RA = 2149145892u;
            Random_rbo8(c, m);
            c.V0 = c.V0 & 15u;
            if (c.V0 == 0u)
            {
                c.S0 = 5u;
            }
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            // When the halfword at base+44 is 5 or 7 and already equals S0, no call is made; every
            // other case passes S0 on.
            c.V1 = a.ReadU16(c.V0 + 44u);
            c.V0 = 5u;
            if (c.V1 == c.V0)
            {
                c.V0 = 7u;
            }
            else
            {
                c.V0 = 7u;
                if (c.V1 != c.V0)
                {
                    c.A0 = c.S0;
                    goto setStep;
                }
                c.A0 = c.S0;
            }
            if (c.S0 == c.V1)
            {
                c.A0 = c.S0;
                goto exit;
            }
            c.A0 = c.S0;
        setStep:
            c.RA = 2149145960u;
            func_80195644(c, m);
        exit:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
		}
    }
}
