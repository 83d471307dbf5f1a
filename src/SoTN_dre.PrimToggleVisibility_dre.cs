/*
 * Works on linked records in emulated memory through a CPU register context: arguments arrive in
 * A0–A2, results leave in V0, and SP and any saved S registers are put back before each return.
 * Records are linked through a 32-bit pointer at offset 0, so routines fill or test a record and
 * then move to its successor. The Draw routines turn one-byte indices into 32-bit words from a
 * table at a fixed base and pass the first three to SoTN_main.NormalClip. When the result is
 * positive they fill two or four records and return the record after the last one filled, so calls
 * can be chained. The other routines reset, mark or toggle the fields at +7, +43 and +50, and
 * PrimDecreaseBrightness lowers the byte triples at +4, +16, +28 and +40 that the Draw routines
 * fill.
 */
using Recompiled;
using global::ZalriVel.Runtime.Memory;

using System;
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Runtime;
using System.Runtime.CompilerServices;
using global::System.Runtime.Versioning;
using uint8_t = byte;
using uint16_t = ushort;
using uint32_t = uint;
using uint64_t = ulong;
using int8_t = sbyte;
using int16_t = short;
using int32_t = int;
using int64_t = long;
using global::ZalriVel.Runtime;
using global::ZalriVel.Runtime.Context;
using global::ZalriVel.Runtime.Dispatch;
using global::ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_dre
    {
        /// <summary>
        /// Takes a record in A0 and a count in A1 and flips the byte at +43 of the first record. It
        /// then walks up to A1 records, setting bit value 8 in each record's halfword at +50 when
        /// its +43 byte is zero and clearing that bit otherwise, and writes the opposite state into
        /// the next record's +43. V0 returns 0 if the chain ends early, otherwise the record after
        /// the last one processed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimToggleVisibility_dre(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is not a PSMemory.
            PSMemory mem = (PSMemory)m;
            c.V0 = mem.ReadU8(c.A0 + 43u);
            // Reserves 8 bytes of stack that are never written; the matching add before each
            // return keeps SP balanced.
            c.SP = (uint32_t)(c.SP - 8u);
            // Zero becomes 1 and any nonzero value becomes 0, so the byte is both flipped and
            // reduced to a 0/1 flag.
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                mem.WriteU8(c.A0 + 43u, (uint8_t)c.V0);
            }
            else
            {
                mem.WriteU8(c.A0 + 43u, (uint8_t)0u);
            }
            // V1 counts processed records; the signed test below means an A1 of zero or less skips
            // the walk and returns the input record.
            c.V1 = 0u;
            if ((int)c.A1 > 0)
            {
                while (true)
                {
                    Interrupts.Poll(c, mem);
                    c.V0 = mem.ReadU8(c.A0 + 43u);
                    // A2 is the value stored into the next record's +43: 1 when this record's byte
                    // is zero, 0 otherwise, so the flag alternates along the chain.
                    c.A2 = 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = mem.ReadU16(c.A0 + 50u);
                        c.A2 = 1u;
                        c.V0 = (uint32_t)(c.V0 | 8u);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.A0 + 50u);
                        // 65527 clears exactly the bit value 8 that the other branch sets and
                        // leaves every other bit of the halfword as it was.
                        c.V0 = (uint32_t)(c.V0 & 65527u);
                    }
                    mem.WriteU16(c.A0 + 50u, (uint16_t)c.V0);
                    c.A0 = mem.ReadU32(c.A0);
                    c.V1 = (uint32_t)(c.V1 + 1u);
                    // A null next pointer ends the walk early with V0 = 0, which callers can tell
                    // apart from a record pointer.
                    if (c.A0 == 0u)
                    {
                        Interrupts.Poll(c, mem);
                        c.V0 = 0u;
                        c.SP = (uint32_t)(c.SP + 8u);
                        return;
                    }
                    c.V0 = (uint32_t)((int)c.V1 < (int)c.A1 ? 1 : 0);
                    // This write comes before the count check, so the record after the last
                    // processed one also gets its +43 set. Example with A1 = 3 and a first byte of
                    // 0: records 1–3 end with +43 = 1, 0, 1 and bit 8 cleared, set, cleared, and
                    // record 4 gets +43 = 0 and is returned in V0.
                    mem.WriteU8(c.A0 + 43u, (uint8_t)c.A2);
                    if (c.V0 == 0u) break;
                }
            }
            c.V0 = c.A0;
            c.SP = (uint32_t)(c.SP + 8u);
            return;
        }
        
        /// <summary>
        /// Zeroes the bytes at +19, +31 and +43 of the record in A0. It then zeroes every halfword
        /// from +8 through +34 and the bytes at +36, +37, +40 and +42 of the successor named by
        /// A0's offset-0 pointer. V0 is left holding that successor pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimResetNext_dre(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = mem.ReadU32(c.A0);
            // These three bytes sit three bytes into the words at +16, +28 and +40. The Draw
            // routines fill those words by copying the whole word at +4, so these are the copies
            // of its +7 byte.
            mem.WriteU8(c.A0 + 19u, (uint8_t)0u);
            mem.WriteU8(c.A0 + 31u, (uint8_t)0u);
            mem.WriteU8(c.A0 + 43u, (uint8_t)0u);
            mem.WriteU16(c.V0 + 20u, (uint16_t)0u);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 22u, (uint16_t)0u);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 10u, (uint16_t)0u);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 8u, (uint16_t)0u);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 14u, (uint16_t)0u);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 12u, (uint16_t)0u);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 18u, (uint16_t)0u);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 16u, (uint16_t)0u);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 24u, (uint16_t)0u);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 26u, (uint16_t)0u);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 28u, (uint16_t)0u);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 30u, (uint16_t)0u);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 36u, (uint8_t)0u);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 37u, (uint8_t)0u);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 40u, (uint8_t)0u);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 42u, (uint8_t)0u);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 32u, (uint16_t)0u);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 34u, (uint16_t)0u);
            return;
        }
        
        /// <summary>
        /// Calls the routine at a fixed address through Dispatcher with A0 still holding the input
        /// record. Afterwards it sets that record's +43 to 8, and sets its successor's +43 to 1, +7
        /// to 2 and halfword +50 to 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc2_dre(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // S0 carries the record across the Dispatcher call and is restored from the frame on
            // return; RA is saved because it is overwritten to give the callee its return address.
            c.SP = (uint32_t)(c.SP - 24u);
            mem.WriteU32(c.SP + 16u, c.S0);
            mem.WriteU32(c.SP + 20u, c.RA);
            c.S0 = c.A0;
            c.RA = 2149197688u;
            Dispatcher.Call(c, m, 2149197444u);
            // The successor pointer is read only after the call, so any change the callee makes to
            // offset 0 is picked up.
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 8u;
            mem.WriteU8(c.S0 + 43u, (uint8_t)c.V0);
            c.V0 = 1u;
            mem.WriteU8(c.V1 + 43u, (uint8_t)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 2u;
            mem.WriteU8(c.V1 + 7u, (uint8_t)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 10u;
            mem.WriteU16(c.V1 + 50u, (uint16_t)c.V0);
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = (uint32_t)(c.SP + 24u);
            return;
        }
        
        /// <summary>
        /// Uses no stack frame. On the record in A0 it clears +43 and sets halfword +50 to 8; on
        /// its successor it clears +43, sets +7 to 4 and sets +50 to 8. A1 carries the 8 used by
        /// both halfword writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc0_dre(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = mem.ReadU32(c.A0);
            c.A1 = 8u;
            mem.WriteU8(c.A0 + 43u, (uint8_t)0u);
            mem.WriteU16(c.A0 + 50u, (uint16_t)c.A1);
            mem.WriteU8(c.V0 + 43u, (uint8_t)0u);
            c.V1 = mem.ReadU32(c.A0);
            c.V0 = 4u;
            mem.WriteU8(c.V1 + 7u, (uint8_t)c.V0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 50u, (uint16_t)c.A1);
            return;
        }
        
        /// <summary>
        /// Takes a record in A0 and an amount in A1, and subtracts the amount from each of the
        /// three bytes starting at +4, +16, +28 and +40, clamping at zero. V0 returns 1 if any byte
        /// was at least the amount before subtraction, else 0; so with all twelve bytes at zero and
        /// a nonzero amount the call returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimDecreaseBrightness_dre(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A2 = 0u;
            c.A0 = (uint32_t)(c.A0 + 4u);
            c.T0 = 0u;
            // Only the low 8 bits of A1 count, so the amount is 0–255.
            c.A1 = (uint32_t)(c.A1 & 255u);
            while (true)
            {
                Interrupts.Poll(c, mem);
                c.V1 = c.A0;
                c.A3 = (uint32_t)(c.A0 + 3u);
                do
                {
                    Interrupts.Poll(c, mem);
                    c.V0 = mem.ReadU8(c.V1);
                    c.V0 = (uint32_t)(c.V0 - c.A1);
                    // The unsigned byte minus the amount is taken in 32 bits, so going below zero
                    // shows as a negative signed value. Example: 10 − 20 gives −10 and stores 0
                    // without the flag; 20 − 20 gives 0, stores 0 and sets the flag.
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = 0u;
                    }
                    else
                    {
                        c.A2 = (uint32_t)(c.A2 | 1u);
                    }
                    mem.WriteU8(c.V1, (uint8_t)c.V0);
                    c.V1 = (uint32_t)(c.V1 + 1u);
                    // The inner loop covers A0 to A0+2 only, so the fourth byte of each word (+7,
                    // +19, +31, +43) is left alone.
                    c.V0 = (uint32_t)((int)c.V1 < (int)c.A3 ? 1 : 0);
                } while (c.V0 != 0u);
                c.T0 = (uint32_t)(c.T0 + 1u);
                c.V0 = (uint32_t)((int)c.T0 < 4 ? 1 : 0);
                if (c.V0 == 0u) break;
                // A stride of 12 steps from one triple to the next: +4, +16, +28, then +40.
                c.A0 = (uint32_t)(c.A0 + 12u);
            }
            uint32_t temp_v0 = c.A2;
            c.A0 = (uint32_t)(c.A0 + 12u);
            c.V0 = temp_v0;
            return;
        }
        
        /// <summary>
        /// Takes a record in A0, a list of one-byte indices in A1 and a source in A2 whose halfword
        /// at +0 and byte at +2 are copied into records. It looks up the words for indices 0–2 and
        /// tests them with SoTN_main.NormalClip. A result of zero or less writes nothing and
        /// returns A0 in V0. Otherwise it fills the record and its successor and returns the record
        /// after the successor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawFacade_dre(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = (uint32_t)(c.SP - 48u);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 36u, c.S5);
            c.S5 = c.A2;
            mem.WriteU32(c.SP + 24u, c.S2);
            // Table base: index n reads the 32-bit word at base + 4n; for example, index 3 reads
            // base + 12.
            c.S2 = 528482304u;
            mem.WriteU32(c.SP + 44u, c.RA);
            mem.WriteU32(c.SP + 40u, c.S6);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            c.V0 = mem.ReadU8(c.S1);
            c.A1 = mem.ReadU8(c.S1 + 1u);
            c.V1 = mem.ReadU8(c.S1 + 2u);
            c.V0 = (uint32_t)(c.V0 << 2);
            c.V0 = (uint32_t)(c.V0 + c.S2);
            c.A1 = (uint32_t)(c.A1 << 2);
            c.A1 = (uint32_t)(c.A1 + c.S2);
            c.V1 = (uint32_t)(c.V1 << 2);
            c.V1 = (uint32_t)(c.V1 + c.S2);
            c.S4 = mem.ReadU32(c.V0);
            c.S3 = mem.ReadU32(c.A1);
            c.S6 = mem.ReadU32(c.V1);
            c.A0 = c.S4;
            c.A1 = c.S3;
            c.A2 = c.S6;
            c.RA = 2149198012u;
            SoTN_main.NormalClip(c, m);
            // The test is signed, so only a strictly positive NormalClip result leads to any
            // writes.
            if ((int)c.V0 <= 0)
            {
                c.A1 = 15u;
                c.V0 = c.S0;
            }
            else
            {
                c.A1 = 15u;
                c.V1 = mem.ReadU8(c.S1 + 3u);
                c.V0 = mem.ReadU8(c.S1 + 4u);
                c.V1 = (uint32_t)(c.V1 << 2);
                c.V1 = (uint32_t)(c.V1 + c.S2);
                c.V0 = (uint32_t)(c.V0 << 2);
                c.V0 = (uint32_t)(c.V0 + c.S2);
                c.A0 = mem.ReadU32(c.V1);
                c.T0 = mem.ReadU32(c.V0);
                c.A3 = 6u;
                // The first record takes the words for indices 0, 1, 2 and 3 at +8, +20, +32 and
                // +44. It also gets fixed bytes at +12, +13, +24, +25, +36, +37, +48 and +49, 15
                // at +26, 6 at +50 and A2's halfword at +14.
                mem.WriteU16(c.S0 + 26u, (uint16_t)c.A1);
                c.V1 = mem.ReadU16(c.S5);
                c.V0 = 4u;
                mem.WriteU8(c.S0 + 36u, (uint8_t)c.V0);
                mem.WriteU8(c.S0 + 12u, (uint8_t)c.V0);
                c.V0 = 124u;
                mem.WriteU8(c.S0 + 48u, (uint8_t)c.V0);
                mem.WriteU8(c.S0 + 24u, (uint8_t)c.V0);
                c.V0 = 3u;
                mem.WriteU8(c.S0 + 25u, (uint8_t)c.V0);
                mem.WriteU8(c.S0 + 13u, (uint8_t)c.V0);
                c.V0 = 158u;
                mem.WriteU8(c.S0 + 49u, (uint8_t)c.V0);
                mem.WriteU8(c.S0 + 37u, (uint8_t)c.V0);
                mem.WriteU32(c.S0 + 8u, c.S4);
                mem.WriteU32(c.S0 + 20u, c.S3);
                mem.WriteU32(c.S0 + 32u, c.S6);
                mem.WriteU16(c.S0 + 50u, (uint16_t)c.A3);
                mem.WriteU16(c.S0 + 14u, (uint16_t)c.V1);
                mem.WriteU32(c.S0 + 44u, c.A0);
                c.V0 = mem.ReadU8(c.S5 + 2u);
                mem.WriteU8(c.S0 + 6u, (uint8_t)c.V0);
                mem.WriteU8(c.S0 + 5u, (uint8_t)c.V0);
                mem.WriteU8(c.S0 + 4u, (uint8_t)c.V0);
                // The whole word at +4 is copied, so the byte at +7 goes along to +19, +31 and
                // +43. +43 is the byte PrimToggleVisibility flips.
                c.V0 = mem.ReadU32(c.S0 + 4u);
                c.V1 = mem.ReadU32(c.S0 + 4u);
                c.A0 = mem.ReadU32(c.S0 + 4u);
                mem.WriteU32(c.S0 + 16u, c.V0);
                mem.WriteU32(c.S0 + 28u, c.V1);
                mem.WriteU32(c.S0 + 40u, c.A0);
                // Moves to the successor, which takes index 0's word at +8, index 4's at +20, a
                // midpoint at +32 and index 1's at +44.
                c.S0 = mem.ReadU32(c.S0);
                mem.WriteU16(c.S0 + 26u, (uint16_t)c.A1);
                c.V0 = mem.ReadU16(c.S5);
                mem.WriteU16(c.S0 + 14u, (uint16_t)c.V0);
                // V0 takes the successor's next pointer here and is not changed again, so it is
                // the returned value.
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = 254u;
                mem.WriteU8(c.S0 + 12u, (uint8_t)c.A0);
                mem.WriteU8(c.S0 + 48u, (uint8_t)c.A0);
                mem.WriteU32(c.S0 + 8u, c.S4);
                // Reading back halfwords of words just stored splits them into signed 16-bit
                // halves. +8/+44 hold one half and +10/+46 the other of the words for indices 0
                // and 1.
                c.A0 = (uint32_t)(short)mem.ReadU16(c.S0 + 8u);
                mem.WriteU32(c.S0 + 44u, c.S3);
                c.A2 = (uint32_t)(short)mem.ReadU16(c.S0 + 44u);
                c.A1 = 172u;
                mem.WriteU8(c.S0 + 13u, (uint8_t)c.A1);
                mem.WriteU8(c.S0 + 37u, (uint8_t)c.A1);
                mem.WriteU8(c.S0 + 49u, (uint8_t)c.A1);
                c.A1 = (uint32_t)(short)mem.ReadU16(c.S0 + 46u);
                c.V1 = 194u;
                mem.WriteU8(c.S0 + 24u, (uint8_t)c.V1);
                mem.WriteU8(c.S0 + 36u, (uint8_t)c.V1);
                c.V1 = 108u;
                mem.WriteU8(c.S0 + 25u, (uint8_t)c.V1);
                mem.WriteU32(c.S0 + 20u, c.T0);
                mem.WriteU16(c.S0 + 50u, (uint16_t)c.A3);
                c.A0 = (uint32_t)(c.A0 + c.A2);
                c.V1 = c.A0 >> 31;
                // Adding the sign bit before the arithmetic shift makes halving round toward zero:
                // −3 becomes −2 and then −1 rather than −2, while 5 gives 2.
                c.A0 = (uint32_t)(c.A0 + c.V1);
                c.V1 = (uint32_t)(short)mem.ReadU16(c.S0 + 10u);
                c.A0 = (uint32_t)((int32_t)c.A0 >> 1);
                // Only the low 16 bits are stored, so +32/+34 receive the per-half midpoint of the
                // words for indices 0 and 1.
                mem.WriteU16(c.S0 + 32u, (uint16_t)c.A0);
                c.V1 = (uint32_t)(c.V1 + c.A1);
                c.A0 = c.V1 >> 31;
                c.V1 = (uint32_t)(c.V1 + c.A0);
                c.V1 = (uint32_t)((int32_t)c.V1 >> 1);
                mem.WriteU16(c.S0 + 34u, (uint16_t)c.V1);
                c.V1 = mem.ReadU8(c.S5 + 2u);
                mem.WriteU8(c.S0 + 6u, (uint8_t)c.V1);
                mem.WriteU8(c.S0 + 5u, (uint8_t)c.V1);
                mem.WriteU8(c.S0 + 4u, (uint8_t)c.V1);
                c.V1 = mem.ReadU32(c.S0 + 4u);
                c.A0 = mem.ReadU32(c.S0 + 4u);
                c.A1 = mem.ReadU32(c.S0 + 4u);
                mem.WriteU32(c.S0 + 16u, c.V1);
                mem.WriteU32(c.S0 + 28u, c.A0);
                mem.WriteU32(c.S0 + 40u, c.A1);
            }
            c.RA = mem.ReadU32(c.SP + 44u);
            c.S6 = mem.ReadU32(c.SP + 40u);
            c.S5 = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = (uint32_t)(c.SP + 48u);
            return;
        }
        
        /// <summary>
        /// Like DrawFacade, it tests the words for indices 0–2 and returns A0 unchanged unless
        /// NormalClip is positive. If positive, the record gets word 0, the midpoint of 0 and 1,
        /// word 2 and the midpoint of 2 and 3, and its successor gets the midpoint of 0 and 1, word
        /// 1, the midpoint of 2 and 3 and word 3. V0 returns the record after the successor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawSides_dre(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = (uint32_t)(c.SP - 56u);
            mem.WriteU32(c.SP + 32u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 36u, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 48u, c.RA);
            mem.WriteU32(c.SP + 44u, c.S3);
            mem.WriteU32(c.SP + 40u, c.S2);
            c.V0 = mem.ReadU8(c.S1);
            c.S2 = 528482304u;
            c.V0 = (uint32_t)(c.V0 << 2);
            c.V0 = (uint32_t)(c.V0 + c.S2);
            c.A0 = mem.ReadU32(c.V0);
            // The looked-up words are kept in the frame at SP+16 to SP+28 so that their halves can
            // be read back as signed halfwords for the midpoints.
            mem.WriteU32(c.SP + 16u, c.A0);
            c.V0 = mem.ReadU8(c.S1 + 1u);
            c.V0 = (uint32_t)(c.V0 << 2);
            c.V0 = (uint32_t)(c.V0 + c.S2);
            c.A1 = mem.ReadU32(c.V0);
            mem.WriteU32(c.SP + 20u, c.A1);
            c.V0 = mem.ReadU8(c.S1 + 2u);
            c.S3 = c.A2;
            c.V0 = (uint32_t)(c.V0 << 2);
            c.V0 = (uint32_t)(c.V0 + c.S2);
            c.A2 = mem.ReadU32(c.V0);
            mem.WriteU32(c.SP + 24u, c.A2);
            c.RA = 2149198540u;
            SoTN_main.NormalClip(c, m);
            if ((int)c.V0 <= 0)
            {
                c.T6 = 15u;
                c.V0 = c.S0;
            }
            else
            {
                // T1–T6 hold the fixed values written to both records, so each is loaded once.
                c.T6 = 15u;
                c.T4 = 4u;
                c.V0 = mem.ReadU8(c.S1 + 3u);
                c.T3 = 124u;
                c.V0 = (uint32_t)(c.V0 << 2);
                c.V0 = (uint32_t)(c.V0 + c.S2);
                c.V0 = mem.ReadU32(c.V0);
                c.T2 = 3u;
                mem.WriteU16(c.S0 + 26u, (uint16_t)c.T6);
                mem.WriteU32(c.SP + 28u, c.V0);
                c.V1 = mem.ReadU16(c.S3);
                c.T1 = 158u;
                mem.WriteU8(c.S0 + 36u, (uint8_t)c.T4);
                mem.WriteU8(c.S0 + 12u, (uint8_t)c.T4);
                mem.WriteU8(c.S0 + 48u, (uint8_t)c.T3);
                mem.WriteU8(c.S0 + 24u, (uint8_t)c.T3);
                mem.WriteU8(c.S0 + 25u, (uint8_t)c.T2);
                mem.WriteU8(c.S0 + 13u, (uint8_t)c.T2);
                mem.WriteU8(c.S0 + 49u, (uint8_t)c.T1);
                mem.WriteU8(c.S0 + 37u, (uint8_t)c.T1);
                c.V0 = mem.ReadU32(c.SP + 16u);
                mem.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = mem.ReadU32(c.SP + 24u);
                mem.WriteU32(c.S0 + 32u, c.V0);
                c.T0 = (uint32_t)(short)mem.ReadU16(c.SP + 16u);
                c.V0 = (uint32_t)(short)mem.ReadU16(c.SP + 20u);
                mem.WriteU16(c.S0 + 14u, (uint16_t)c.V1);
                c.A3 = (uint32_t)(short)mem.ReadU16(c.SP + 24u);
                c.T0 = (uint32_t)(c.T0 + c.V0);
                c.V0 = c.T0 >> 31;
                c.T0 = (uint32_t)(c.T0 + c.V0);
                c.V0 = (uint32_t)(short)mem.ReadU16(c.SP + 28u);
                // A logical shift leaves the same low 16 bits as an arithmetic one, and only those
                // are stored: −3 plus the sign bit is −2 (0xFFFFFFFE), shifted to 0x7FFFFFFF,
                // whose low half 0xFFFF is −1.
                c.T0 = c.T0 >> 1;
                mem.WriteU16(c.S0 + 20u, (uint16_t)c.T0);
                c.A3 = (uint32_t)(c.A3 + c.V0);
                c.V0 = c.A3 >> 31;
                c.A3 = (uint32_t)(c.A3 + c.V0);
                c.A3 = c.A3 >> 1;
                mem.WriteU16(c.S0 + 44u, (uint16_t)c.A3);
                c.A0 = (uint32_t)(short)mem.ReadU16(c.SP + 18u);
                c.V0 = (uint32_t)(short)mem.ReadU16(c.SP + 22u);
                c.A0 = (uint32_t)(c.A0 + c.V0);
                c.V0 = c.A0 >> 31;
                c.A0 = (uint32_t)(c.A0 + c.V0);
                c.A0 = c.A0 >> 1;
                mem.WriteU16(c.S0 + 22u, (uint16_t)c.A0);
                c.V1 = (uint32_t)(short)mem.ReadU16(c.SP + 26u);
                c.V0 = (uint32_t)(short)mem.ReadU16(c.SP + 30u);
                c.T5 = 6u;
                mem.WriteU16(c.S0 + 50u, (uint16_t)c.T5);
                c.V1 = (uint32_t)(c.V1 + c.V0);
                c.V0 = c.V1 >> 31;
                c.V1 = (uint32_t)(c.V1 + c.V0);
                c.V1 = c.V1 >> 1;
                mem.WriteU16(c.S0 + 46u, (uint16_t)c.V1);
                // The colour byte comes from +4 of A2 here, where DrawFacade and DrawRoof use +2.
                c.V0 = mem.ReadU8(c.S3 + 4u);
                mem.WriteU8(c.S0 + 6u, (uint8_t)c.V0);
                mem.WriteU8(c.S0 + 5u, (uint8_t)c.V0);
                mem.WriteU8(c.S0 + 4u, (uint8_t)c.V0);
                c.V0 = mem.ReadU32(c.S0 + 4u);
                c.A1 = mem.ReadU32(c.S0 + 4u);
                c.A2 = mem.ReadU32(c.S0 + 4u);
                mem.WriteU32(c.S0 + 16u, c.V0);
                mem.WriteU32(c.S0 + 28u, c.A1);
                mem.WriteU32(c.S0 + 40u, c.A2);
                // The successor reuses the midpoints still held in T0, A0, A3 and V1 instead of
                // computing them again.
                c.S0 = mem.ReadU32(c.S0);
                mem.WriteU16(c.S0 + 26u, (uint16_t)c.T6);
                c.A1 = mem.ReadU16(c.S3);
                mem.WriteU8(c.S0 + 36u, (uint8_t)c.T4);
                mem.WriteU8(c.S0 + 12u, (uint8_t)c.T4);
                mem.WriteU8(c.S0 + 48u, (uint8_t)c.T3);
                mem.WriteU8(c.S0 + 24u, (uint8_t)c.T3);
                mem.WriteU8(c.S0 + 25u, (uint8_t)c.T2);
                mem.WriteU8(c.S0 + 13u, (uint8_t)c.T2);
                mem.WriteU8(c.S0 + 49u, (uint8_t)c.T1);
                mem.WriteU8(c.S0 + 37u, (uint8_t)c.T1);
                c.V0 = mem.ReadU32(c.SP + 20u);
                mem.WriteU32(c.S0 + 20u, c.V0);
                c.V0 = mem.ReadU32(c.SP + 28u);
                mem.WriteU16(c.S0 + 8u, (uint16_t)c.T0);
                mem.WriteU16(c.S0 + 32u, (uint16_t)c.A3);
                mem.WriteU16(c.S0 + 10u, (uint16_t)c.A0);
                mem.WriteU16(c.S0 + 34u, (uint16_t)c.V1);
                mem.WriteU16(c.S0 + 50u, (uint16_t)c.T5);
                mem.WriteU16(c.S0 + 14u, (uint16_t)c.A1);
                mem.WriteU32(c.S0 + 44u, c.V0);
                c.V0 = mem.ReadU8(c.S3 + 4u);
                mem.WriteU8(c.S0 + 6u, (uint8_t)c.V0);
                mem.WriteU8(c.S0 + 5u, (uint8_t)c.V0);
                mem.WriteU8(c.S0 + 4u, (uint8_t)c.V0);
                c.V0 = mem.ReadU32(c.S0 + 4u);
                mem.WriteU32(c.S0 + 16u, c.V0);
                c.V1 = mem.ReadU32(c.S0 + 4u);
                // V0 becomes the successor's next pointer and is returned.
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = mem.ReadU32(c.S0 + 4u);
                mem.WriteU32(c.S0 + 28u, c.V1);
                mem.WriteU32(c.S0 + 40u, c.A0);
            }
            c.RA = mem.ReadU32(c.SP + 48u);
            c.S3 = mem.ReadU32(c.SP + 44u);
            c.S2 = mem.ReadU32(c.SP + 40u);
            c.S1 = mem.ReadU32(c.SP + 36u);
            c.S0 = mem.ReadU32(c.SP + 32u);
            c.SP = (uint32_t)(c.SP + 56u);
            return;
        }
        
        /// <summary>
        /// Tests the words for indices 0–2 with NormalClip and returns A0 unchanged unless the
        /// result is positive. If positive, it fills four consecutive records from index bytes
        /// 4–19, four indices per record, with the fixed bytes 130, 190, 108 and 164. It returns
        /// the record after the fourth; index 3 is never read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawRoof_dre(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = (uint32_t)(c.SP - 32u);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A2;
            c.A1 = 528482304u;
            mem.WriteU32(c.SP + 28u, c.RA);
            c.A0 = mem.ReadU8(c.S1);
            c.V1 = mem.ReadU8(c.S1 + 1u);
            c.V0 = mem.ReadU8(c.S1 + 2u);
            c.A0 = (uint32_t)(c.A0 << 2);
            c.A0 = (uint32_t)(c.A0 + c.A1);
            c.V1 = (uint32_t)(c.V1 << 2);
            c.V1 = (uint32_t)(c.V1 + c.A1);
            c.V0 = (uint32_t)(c.V0 << 2);
            c.V0 = (uint32_t)(c.V0 + c.A1);
            c.A0 = mem.ReadU32(c.A0);
            c.A1 = mem.ReadU32(c.V1);
            c.A2 = mem.ReadU32(c.V0);
            c.RA = 2149199096u;
            SoTN_main.NormalClip(c, m);
            if ((int)c.V0 <= 0)
            {
                c.V0 = c.S0;
            }
            else
            {
                c.V0 = c.S0;
                // Skips the first four index bytes; from here S1 points at the current group of
                // four indices and is advanced by 4 for each record.
                c.S1 = (uint32_t)(c.S1 + 4u);
                c.A3 = 0u;
                c.T3 = 130u;
                c.T2 = 190u;
                c.T1 = 108u;
                c.T0 = 164u;
                c.A2 = 528482304u;
                // A1 tracks S1 + 3, so A1 − 2, A1 − 1 and A1 address the second, third and fourth
                // index of the current group.
                c.A1 = (uint32_t)(c.S1 + 3u);
                while (true)
                {
                    Interrupts.Poll(c, mem);
                    c.V0 = 15u;
                    mem.WriteU16(c.S0 + 26u, (uint16_t)c.V0);
                    c.V0 = mem.ReadU16(c.S2);
                    mem.WriteU8(c.S0 + 36u, (uint8_t)c.T3);
                    mem.WriteU8(c.S0 + 12u, (uint8_t)c.T3);
                    mem.WriteU8(c.S0 + 48u, (uint8_t)c.T2);
                    mem.WriteU8(c.S0 + 24u, (uint8_t)c.T2);
                    mem.WriteU8(c.S0 + 25u, (uint8_t)c.T1);
                    mem.WriteU8(c.S0 + 13u, (uint8_t)c.T1);
                    mem.WriteU8(c.S0 + 49u, (uint8_t)c.T0);
                    mem.WriteU8(c.S0 + 37u, (uint8_t)c.T0);
                    mem.WriteU16(c.S0 + 14u, (uint16_t)c.V0);
                    c.V0 = mem.ReadU8(c.S1);
                    c.V0 = (uint32_t)(c.V0 << 2);
                    c.V0 = (uint32_t)(c.V0 + c.A2);
                    c.V0 = mem.ReadU32(c.V0);
                    mem.WriteU32(c.S0 + 8u, c.V0);
                    c.V0 = mem.ReadU8(c.A1 - 2u);
                    c.V0 = (uint32_t)(c.V0 << 2);
                    c.V0 = (uint32_t)(c.V0 + c.A2);
                    c.V0 = mem.ReadU32(c.V0);
                    mem.WriteU32(c.S0 + 20u, c.V0);
                    c.V0 = mem.ReadU8(c.A1 - 1u);
                    c.V0 = (uint32_t)(c.V0 << 2);
                    c.V0 = (uint32_t)(c.V0 + c.A2);
                    c.V0 = mem.ReadU32(c.V0);
                    mem.WriteU32(c.S0 + 32u, c.V0);
                    c.V0 = mem.ReadU8(c.A1);
                    c.A3 = (uint32_t)(c.A3 + 1u);
                    c.V0 = (uint32_t)(c.V0 << 2);
                    c.V0 = (uint32_t)(c.V0 + c.A2);
                    c.V1 = mem.ReadU32(c.V0);
                    c.V0 = 6u;
                    mem.WriteU16(c.S0 + 50u, (uint16_t)c.V0);
                    mem.WriteU32(c.S0 + 44u, c.V1);
                    c.V0 = mem.ReadU8(c.S2 + 2u);
                    c.S1 = (uint32_t)(c.S1 + 4u);
                    mem.WriteU8(c.S0 + 6u, (uint8_t)c.V0);
                    mem.WriteU8(c.S0 + 5u, (uint8_t)c.V0);
                    mem.WriteU8(c.S0 + 4u, (uint8_t)c.V0);
                    c.V0 = mem.ReadU32(c.S0 + 4u);
                    c.V1 = mem.ReadU32(c.S0 + 4u);
                    c.A0 = mem.ReadU32(c.S0 + 4u);
                    mem.WriteU32(c.S0 + 16u, c.V0);
                    // A3 counts filled records; the loop stops after four, with S0 already moved
                    // past the fourth record, and that pointer is returned in V0.
                    c.V0 = (uint32_t)((int)c.A3 < 4 ? 1 : 0);
                    mem.WriteU32(c.S0 + 28u, c.V1);
                    mem.WriteU32(c.S0 + 40u, c.A0);
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.V0 == 0u) break;
                    c.A1 = (uint32_t)(c.A1 + 4u);
                }
                c.A1 = (uint32_t)(c.A1 + 4u);
                c.V0 = c.S0;
            }
            c.RA = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = (uint32_t)(c.SP + 32u);
            return;
        }
        
    }
}
