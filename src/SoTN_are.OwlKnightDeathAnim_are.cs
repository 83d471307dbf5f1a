/*
 * Runs one step of a staged sequence for the object whose pointer is stored at 0x8006C3B8, using
 * the u16 at offset 46 of that object as the stage number. Stage 0 asks a function pointer for an
 * index, turns it into a 52-byte record in a table at 0x80086FEC, and sets up every record in the
 * chain linked through offset 0. Stage 1 writes fixed color bytes into the first record. Stage 2
 * moves and grows the first two records over time, and stage 3 hands the first record to
 * PrimDecreaseBrightness_are. Stage 1 always advances the stage, stages 0 and 2 advance only on a
 * condition, and stage 3 or higher never does; the result is left in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_are
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OwlKnightDeathAnim_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // 0x80070000 + 0xFFFFC3B8 wraps in 32 bits to 0x8006C3B8, so A1 ends up holding the
            // object pointer stored there.
            c.A1 = 0x80070000u;
            c.A1 = mem.ReadU32(c.A1 + 0xFFFFC3B8u);
            // Opens a 24-byte frame that keeps the caller's RA at SP+16, because the calls below
            // overwrite RA; both are restored at the end.
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.V1 = mem.ReadU16(c.A1 + 46u);
            c.V0 = 1u;
            // Collects every case that ends in the shared increment of offset 46 near the bottom.
            bool advanceStep = false;
            if (c.V1 == c.V0)
            {
                // Offset 124 holds the record pointer that stage 0 stored.
                c.A2 = mem.ReadU32(c.A1 + 124u);
                c.V0 = 32u;
                mem.WriteU8(c.A2 + 6u, (byte)c.V0);
                mem.WriteU8(c.A2 + 5u, (byte)c.V0);
                mem.WriteU8(c.A2 + 4u, (byte)c.V0);
                c.V0 = 160u;
                mem.WriteU8(c.A2 + 30u, (byte)c.V0);
                mem.WriteU8(c.A2 + 29u, (byte)c.V0);
                mem.WriteU8(c.A2 + 28u, (byte)c.V0);
                // Copies whole words, so the slots at +16 and +40 take the three color bytes just
                // written plus the fourth byte (+7 and +31) as they stand.
                c.V0 = mem.ReadU32(c.A2 + 4u);
                c.V1 = mem.ReadU32(c.A2 + 28u);
                mem.WriteU32(c.A2 + 16u, c.V0);
                mem.WriteU32(c.A2 + 40u, c.V1);
                advanceStep = true;
            }
            else
            {
                // The stage is a zero-extended u16 and 1 was handled above, so only stage 0 lands
                // here.
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    // Calls the function pointer at 0x8003C7B8 with A0 = 4 and A1 = 2. RA is
                    // loaded with the address the callee returns to.
                    c.A0 = 4u;
                    mem.WriteU16(c.A1 + 86u, (ushort)0u);
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 + 0xFFFFC7B8u);
                    c.A1 = 2u;
                    c.RA = 0x801C6994u;
                    Dispatcher.Call(c, m, c.V0); // jalr ra, v0
                    // Sign-extends the low 16 bits of the result, so 0xFFFF becomes -1. On -1 the
                    // stage stays 0 and V0 = 1, so the next call tries again.
                    c.V0 = c.V0 << 16;
                    c.A1 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFFu;
                    if (c.A1 == c.V0)
                    {
                        c.V0 = 1u;
                    }
                    else
                    {
                        // Multiplies the index by 52 with shifts. For index 3: 6 + 3 = 9, shifted
                        // to 36, plus 3 is 39, shifted to 156, which is 3 × 52.
                        c.V0 = c.A1 << 1;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000u;
                        c.V1 = c.V1 + 0x6FECu;
                        c.A0 = 0x80070000u;
                        // Reloads the object pointer because A0 was reused. The index goes to +100
                        // and the record address to +124, and bit 0x800000 is set in the word at
                        // +52.
                        c.A0 = mem.ReadU32(c.A0 + 0xFFFFC3B8u);
                        c.A2 = c.V0 + c.V1;
                        c.V0 = mem.ReadU32(c.A0 + 52u);
                        c.V1 = 0x800000u;
                        mem.WriteU32(c.A0 + 100u, c.A1);
                        mem.WriteU32(c.A0 + 124u, c.A2);
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.A0 + 52u, c.V0);
                        if (c.A2 != 0u)
                        {
                            c.A3 = 72u;
                            c.A1 = 112u;
                            c.A0 = 128u;
                            c.V0 = 18u;
                            // Walks the chain until a record's next pointer at offset 0 is zero,
                            // giving each record the same setup.
                            do
                            {
                                Interrupts.Poll(c, m);
                                mem.WriteU16(c.A2 + 26u, (ushort)c.V0);
                                c.V0 = 0x80180000u;
                                // Offset 14 gets the u16 at 0x80180B5E plus 1.
                                c.V0 = mem.ReadU16(c.V0 + 0xB5Eu);
                                mem.WriteU8(c.A2 + 12u, (byte)c.A3);
                                mem.WriteU8(c.A2 + 24u, (byte)c.A1);
                                mem.WriteU8(c.A2 + 36u, (byte)c.A3);
                                mem.WriteU8(c.A2 + 48u, (byte)c.A1);
                                c.V1 = 0x80070000u;
                                c.V1 = mem.ReadU32(c.V1 + 0xFFFFC3B8u);
                                c.V0 = c.V0 + 1u;
                                mem.WriteU16(c.A2 + 14u, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.V1 + 20u);
                                // A nonzero u16 at object +20 mirrors the layout around the x
                                // value at object +2. With x = 100, nonzero gives 113 and 73,
                                // while zero gives 87 and 127.
                                if (c.V0 != 0u)
                                {
                                    c.V1 = mem.ReadU16(c.V1 + 2u);
                                    c.V0 = c.V1 + 13u;
                                    mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.A2 + 8u);
                                    c.V1 = c.V1 - 27u;
                                }
                                else
                                {
                                    c.V1 = mem.ReadU16(c.V1 + 2u);
                                    c.V0 = c.V1 - 13u;
                                    mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.A2 + 8u);
                                    c.V1 = c.V1 + 27u;
                                }
                                // The first x goes to offsets 8 and 32, and the second to offsets
                                // 20 and 44.
                                mem.WriteU16(c.A2 + 20u, (ushort)c.V1);
                                c.V1 = mem.ReadU16(c.A2 + 20u);
                                mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
                                mem.WriteU16(c.A2 + 44u, (ushort)c.V1);
                                // Writes 128 into the twelve bytes at offsets 4–6, 16–18, 28–30
                                // and 40–42.
                                mem.WriteU8(c.A2 + 40u, (byte)c.A0);
                                mem.WriteU8(c.A2 + 28u, (byte)c.A0);
                                mem.WriteU8(c.A2 + 16u, (byte)c.A0);
                                mem.WriteU8(c.A2 + 4u, (byte)c.A0);
                                mem.WriteU8(c.A2 + 41u, (byte)c.A0);
                                mem.WriteU8(c.A2 + 29u, (byte)c.A0);
                                mem.WriteU8(c.A2 + 17u, (byte)c.A0);
                                mem.WriteU8(c.A2 + 5u, (byte)c.A0);
                                mem.WriteU8(c.A2 + 42u, (byte)c.A0);
                                mem.WriteU8(c.A2 + 30u, (byte)c.A0);
                                mem.WriteU8(c.A2 + 18u, (byte)c.A0);
                                mem.WriteU8(c.A2 + 6u, (byte)c.A0);
                                c.V0 = 0x80070000u;
                                c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8u);
                                c.V1 = mem.ReadU16(c.V0 + 36u);
                                // Offset 50 gets 1030 and offset 38 gets object +36. Offset 31 is
                                // zeroed, which is the counter stage 2 later tests against 39.
                                c.V0 = 1030u;
                                mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
                                mem.WriteU8(c.A2 + 31u, (byte)0u);
                                mem.WriteU16(c.A2 + 38u, (ushort)c.V1);
                                c.A2 = mem.ReadU32(c.A2 + 0u);
                                c.V0 = 18u;
                            } while (c.A2 != 0u);
                        }
                        // The first record then gets its own layout. Bytes 13 and 25 are set to
                        // 128 and bytes 37 and 49 to 138. The top y is object +6 minus 16 at
                        // offsets 10 and 22, and the bottom is that plus 10 at offsets 34 and 46.
                        // With y = 200 this gives 184 and 194.
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8u);
                        c.A2 = mem.ReadU32(c.V0 + 124u);
                        c.V1 = 128u;
                        mem.WriteU8(c.A2 + 13u, (byte)c.V1);
                        c.V0 = mem.ReadU8(c.A2 + 13u);
                        mem.WriteU8(c.A2 + 25u, (byte)c.V1);
                        c.V0 = c.V0 + 10u;
                        mem.WriteU8(c.A2 + 37u, (byte)c.V0);
                        mem.WriteU8(c.A2 + 49u, (byte)c.V0);
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8u);
                        c.A0 = mem.ReadU16(c.V0 + 6u);
                        c.V0 = mem.ReadU16(c.A2 + 50u);
                        mem.WriteU8(c.A2 + 31u, (byte)0u);
                        c.A0 = c.A0 - 16u;
                        mem.WriteU16(c.A2 + 10u, (ushort)c.A0);
                        c.V1 = mem.ReadU16(c.A2 + 10u);
                        // ORs 49 into the u16 at offset 50 of the first record only.
                        c.V0 = c.V0 | 49u;
                        mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 22u, (ushort)c.A0);
                        c.V1 = c.V1 + 10u;
                        mem.WriteU16(c.A2 + 34u, (ushort)c.V1);
                        mem.WriteU16(c.A2 + 46u, (ushort)c.V1);
                        // The second record follows from the first's offset 0. Its top is y − 6
                        // and its bottom is that plus 38, so with y = 200 it gets 194 and 232. Its
                        // top meets the first record's bottom.
                        c.A2 = mem.ReadU32(c.A2 + 0u);
                        c.V0 = 138u;
                        mem.WriteU8(c.A2 + 13u, (byte)c.V0);
                        mem.WriteU8(c.A2 + 25u, (byte)c.V0);
                        c.V0 = 176u;
                        mem.WriteU8(c.A2 + 37u, (byte)c.V0);
                        mem.WriteU8(c.A2 + 49u, (byte)c.V0);
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8u);
                        c.V0 = mem.ReadU16(c.V0 + 6u);
                        c.V0 = c.V0 - 6u;
                        mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
                        c.V1 = mem.ReadU16(c.A2 + 10u);
                        mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
                        c.V1 = c.V1 + 38u;
                        mem.WriteU16(c.A2 + 34u, (ushort)c.V1);
                        mem.WriteU16(c.A2 + 46u, (ushort)c.V1);
                        advanceStep = true;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        // Multiplying by 0xAAAAAAAB and shifting HI right by 2 gives n / 6 rounded
                        // down. For n = 12: HI = 8, shifted to 2, times 6 is 12, which equals n.
                        // For n = 13 the result is also 12, which does not.
                        c.V0 = 0xAAAA0000u;
                        c.A0 = 0x80040000u;
                        c.A0 = mem.ReadU32(c.A0 + 0xFFFFC998u);
                        c.V0 = c.V0 | 0xAAABu;
                        {
                            ulong __tmp = (ulong)c.A0 * c.V0;
                            c.LO = (uint)__tmp;
                            c.HI = (uint)(__tmp >> 32);
                        }
                        c.A2 = mem.ReadU32(c.A1 + 124u);
                        c.V1 = c.HI;
                        c.V1 = c.V1 >> 2;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 1;
                        if (c.A0 == c.V0)
                        {
                            // When the word at 0x8003C998 is a multiple of 6, the first record's y
                            // at offsets 10 and 22 moves down by 1.
                            c.V0 = mem.ReadU16(c.A2 + 10u);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
                            mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
                        }
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 + 0xFFFFC998u);
                        c.V0 = c.V0 & 3u;
                        // When the low two bits are zero (every multiple of 4), the first record's
                        // bytes 13/25 and 37/49, its bottom y at 34/46 and its counter at 31 each
                        // go up by 1. After that, the second record's bytes 13/25 and top y at
                        // 10/22 go up by 1.
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU8(c.A2 + 13u);
                            c.A0 = mem.ReadU8(c.A2 + 37u);
                            c.V1 = mem.ReadU16(c.A2 + 46u);
                            c.A1 = mem.ReadU8(c.A2 + 31u);
                            c.V0 = c.V0 + 1u;
                            c.A0 = c.A0 + 1u;
                            c.V1 = c.V1 + 1u;
                            c.A1 = c.A1 + 1u;
                            mem.WriteU8(c.A2 + 13u, (byte)c.V0);
                            mem.WriteU8(c.A2 + 25u, (byte)c.V0);
                            mem.WriteU8(c.A2 + 37u, (byte)c.A0);
                            mem.WriteU8(c.A2 + 49u, (byte)c.A0);
                            mem.WriteU16(c.A2 + 46u, (ushort)c.V1);
                            mem.WriteU16(c.A2 + 34u, (ushort)c.V1);
                            mem.WriteU8(c.A2 + 31u, (byte)c.A1);
                            // From here A2 points at the second record.
                            c.A2 = mem.ReadU32(c.A2 + 0u);
                            c.V0 = mem.ReadU8(c.A2 + 13u);
                            c.V1 = mem.ReadU16(c.A2 + 10u);
                            c.V0 = c.V0 + 1u;
                            c.V1 = c.V1 + 1u;
                            mem.WriteU8(c.A2 + 13u, (byte)c.V0);
                            mem.WriteU8(c.A2 + 25u, (byte)c.V0);
                            mem.WriteU16(c.A2 + 10u, (ushort)c.V1);
                            mem.WriteU16(c.A2 + 22u, (ushort)c.V1);
                        }
                        // A2 is the second record if the block above ran, otherwise the first. The
                        // stage advances once that record's byte at +31 is 39 or more; the byte is
                        // zero-extended, so the signed compare acts as unsigned.
                        c.V0 = mem.ReadU8(c.A2 + 31u);
                        c.V0 = (int)c.V0 < 39 ? 1u : 0u;
                        advanceStep = c.V0 == 0u;
                        c.V0 = 0u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        if (c.V1 == c.V0)
                        {
                            // Passes the first record and 6 to PrimDecreaseBrightness_are. V0
                            // becomes 1 when that call returns 0 and 0 otherwise, and the stage is
                            // never advanced here.
                            c.A0 = mem.ReadU32(c.A1 + 124u);
                            c.A1 = 6u;
                            c.RA = 0x801C6CCCu;
                            PrimDecreaseBrightness_are(c, m);
                            c.V0 = c.V0 != 0u ? 0u : 1u;
                        }
                        else
                        {
                            // Stages above 3 change nothing and return 0.
                            c.V0 = 0u;
                        }
                    }
                }
            }
            if (advanceStep)
            {
                // Reloads the object pointer because A1 may have been overwritten by the branches
                // above.
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 + 0xFFFFC3B8u);
                c.V0 = mem.ReadU16(c.V1 + 46u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.V1 + 46u, (ushort)c.V0);
                c.V0 = 0u;
            }
            // Restores RA and the stack pointer that were saved at entry.
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
