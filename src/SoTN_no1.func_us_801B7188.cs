/*
 * Maintains a chain of 0x34-byte records for the entity whose address arrives in A0, steered by
 * the word at 0x80180EEC, which is reread at each stage. When that word is 1 the call does
 * nothing. Otherwise it derives a lower and an upper limit from the entity's table index at +0x30
 * and the global halfwords at 0x8007308E and 0x80073092, and picks a scale and an rsin/rcos pair
 * through tables indexed by rsin. While the halfword at entity+0x2C is zero, the entity is
 * initialized and a record index is requested through fixed function pointers; that index is kept
 * at entity+0x64 and the chain is filled, but a -1 result destroys the entity instead. Every
 * surviving call then advances one record in four, with random restarts, when the word is 0, or
 * rebuilds a wrapped grid from two five-entry tables at 0x801D6328 when it is 2.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no1
{
    /// <summary>
    /// Uses the CpuContext register convention: A0 carries the entity address on entry and nothing
    /// is returned. SP, RA, FP and S0–S7 are restored from the 0x98-byte frame before exit, so
    /// callers see only memory effects. The stack slots from 0x10 to 0x68 carry values from the
    /// setup part into the later loops.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B7188(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        // Reserves the frame. The callee-saved registers go to offsets 0x70–0x94, and the lower
        // slots hold values that are reused across the branches below.
        c.SP -= 0x98;
        ps.WriteU32(c.SP + 0x88, c.S6);
        // S6 keeps the entity address through the body because A0 is reused as scratch at once.
        // Only the final mode-2 loop overwrites S6, and that happens after its last read of
        // entity+0x64.
        c.S6 = c.A0;
        c.V1 = 0x80180000;
        c.V1 = ps.ReadU32(c.V1 + 0xEEC);
        c.V0 = 0x1;
        ps.WriteU32(c.SP + 0x94, c.RA);
        ps.WriteU32(c.SP + 0x90, c.FP);
        ps.WriteU32(c.SP + 0x8C, c.S7);
        ps.WriteU32(c.SP + 0x84, c.S5);
        ps.WriteU32(c.SP + 0x80, c.S4);
        ps.WriteU32(c.SP + 0x7C, c.S3);
        ps.WriteU32(c.SP + 0x78, c.S2);
        ps.WriteU32(c.SP + 0x74, c.S1);
        // When the word equals 1, only the S0 save runs, so the entity and its records are left
        // untouched.
        if (c.V1 == c.V0)
        {
            ps.WriteU32(c.SP + 0x70, c.S0);
        }
        else
        {
            ps.WriteU32(c.SP + 0x70, c.S0);
            // The halfword at entity+0x30 indexes 4-byte entries at 0x80180ED4, each holding two
            // halfwords. The global halfword at 0x8007308E is subtracted from both, giving A3
            // (copied to A2) and A0. For example, index 2 reads 0x80180EDC and 0x80180EDE.
            c.A1 = ps.ReadU16(c.S6 + 0x30);
            c.A0 = 0x80070000;
            c.A0 = ps.ReadU16(c.A0 + 0x308E);
            c.V1 = c.A1 << 2;
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = ps.ReadU16(c.At + 0xED4);
            c.A3 = c.V0 - c.A0;
            c.At = 0x80180000;
            c.At += c.V1;
            c.V0 = ps.ReadU16(c.At + 0xED6);
            c.V0 -= c.A0;
            c.A0 = c.V0;
            c.V0 = 0x4;
            // Index 4 adjusts these by the signed halfword at 0x80073092. Below 0x260, 0x50 is
            // added to A2; below 0x80, a further 0x10 is added; at 0x191 or more, A0 becomes
            // 0x7000. So 0x40 gives A2 = A3 + 0x60 with A0 kept, and 0x300 gives A2 = A3 with A0 =
            // 0x7000.
            if (c.A1 != c.V0)
            {
                c.A2 = c.A3;
            }
            else
            {
                c.A2 = c.A3;
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)ps.ReadU16(c.V1 + 0x3092);
                c.V0 = (uint)((int)c.V1 < 0x260 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = (uint)((int)c.V1 < 0x80 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 0x80 ? 1 : 0);
                    c.A2 = c.A3 + 0x50;
                }
                if (c.V0 == 0)
                {
                    c.V0 = (uint)((int)c.V1 < 0x191 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 0x191 ? 1 : 0);
                    c.A2 = c.A2 + 0x10;
                }
                if (c.V0 == 0)
                {
                    c.A0 = 0x7000;
                }
            }
            // Index 2 instead subtracts 0x210 from A2 and sets A0 to 0x7000 once that halfword
            // reaches 0x1B1. Every path leaves A2 << 16 in V0 for the sign test that follows.
            c.V1 = ps.ReadU16(c.S6 + 0x30);
            c.V0 = 0x2;
            if (c.V1 != c.V0)
            {
                c.V0 = c.A2 << 16;
            }
            else
            {
                c.V0 = c.A2 << 16;
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x3092);
                c.V0 = (uint)((int)c.V0 < 0x1B1 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.A2 << 16;
                }
                else
                {
                    c.V0 = c.A2 << 16;
                    c.A2 = c.A2 - 0x210;
                    c.A0 = 0x7000;
                    c.V0 = c.A2 << 16;
                }
            }
            // A2 is clamped to zero when its low 16 bits are negative. T0 starts as 0xFF, the
            // default for the stack slot at 0x48.
            if ((int)c.V0 >= 0)
            {
                c.T0 = 0xFF;
            }
            else
            {
                c.T0 = 0xFF;
                c.A2 = 0;
            }
            // V1 is A0 sign-extended from 16 bits. Only values from -0x1F to 0xFF pass the two
            // range tests; anything else, including an earlier 0x7000, is set to 0x7000 below.
            c.V0 = c.A0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V1 + 0x20;
            bool inRange = false;
            if ((int)c.V0 <= 0)
            {
                ps.WriteU16(c.SP + 0x48, (ushort)c.T0);
            }
            else
            {
                ps.WriteU16(c.SP + 0x48, (ushort)c.T0);
                c.V0 = (uint)((int)c.V1 < 0x100 ? 1 : 0);
                if (c.V0 != 0)
                {
                    inRange = true;
                    // A negative in-range A0 (-0x1F to -1) is clamped to zero.
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = c.A2 << 16;
                    }
                    else
                    {
                        c.V0 = c.A2 << 16;
                        c.A0 = 0;
                    }
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // Only when A2's signed low half is 0x100 or more and A0 is below 0xE0 does
                    // slot 0x48 get A0 + 0x20 instead of 0xFF. For example, A2 = 0x120 and A0 =
                    // 0x40 store 0x60.
                    c.V0 = (uint)((int)c.V0 < 0x100 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V1 = c.A2 << 16;
                    }
                    else
                    {
                        c.V1 = c.A2 << 16;
                        c.V0 = c.A0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 0xE0 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.T0 = c.A0 + 0x20;
                        }
                        else
                        {
                            c.T0 = c.A0 + 0x20;
                            ps.WriteU16(c.SP + 0x48, (ushort)c.T0);
                        }
                    }
                }
            }
            // Out-of-range A0 becomes 0x7000. The minimum below then takes A2 unless A2's signed
            // low half exceeds 0x7000.
            if (!inRange)
            {
                c.A0 = 0x7000;
                c.V1 = c.A2 << 16;
            }
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            // Slot 0x40 receives the smaller of the two signed 16-bit values. Both branches store
            // A2 first, and the second branch overwrites it with A0 when A0 < A2; A0 = 0x7000 and
            // A2 = 0x30 store 0x30.
            if (c.V0 == 0)
            {
                ps.WriteU16(c.SP + 0x40, (ushort)c.A2);
            }
            else
            {
                ps.WriteU16(c.SP + 0x40, (ushort)c.A2);
                ps.WriteU16(c.SP + 0x40, (ushort)c.A0);
            }
            // The signed halfword at 0x80097C34 times 66, built as ((v << 5) + v) << 1, is passed
            // to rsin in A0.
            c.V0 = 0x80090000;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x7C34);
            c.A0 = c.V0 << 5;
            c.A0 += c.V0;
            c.A0 <<= 1;
            c.RA = 0x801B731C;
            SoTN_main.rsin(c, m);
            // The rsin result is shifted right by 10, biased by 4, then sign-extended from 16 bits
            // and doubled. This forms a byte offset into two halfword tables at 0x80180E8C and
            // 0x80180E9C; a result of 0 gives (0 + 4) * 2 = 8, the fifth entry.
            c.S0 = (uint)((int)c.V0 >> 10);
            c.S0 += 0x4;
            c.S0 <<= 16;
            c.S0 = (uint)((int)c.S0 >> 15);
            c.At = 0x80180000;
            c.At += c.S0;
            // The same signed entry S1 is passed to rcos and rsin twice each. S2 = rcos >> 8 and
            // S3 = -(rsin >> 8) are kept in registers and saved as halfwords at slots 0x20 and
            // 0x18. rcos << 4 and -(rsin << 4) are saved as words at slots 0x30 and 0x28 for the
            // later multiplications by 0x30.
            c.S1 = (uint)(short)ps.ReadU16(c.At + 0xE8C);
            c.A0 = c.S1;
            c.RA = 0x801B7340;
            SoTN_main.rcos(c, m);
            c.A0 = c.S1;
            c.S2 = (uint)((int)c.V0 >> 8);
            c.RA = 0x801B734C;
            SoTN_main.rsin(c, m);
            c.A0 = c.S1;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.S3 = 0 - c.V0;
            c.RA = 0x801B735C;
            SoTN_main.rcos(c, m);
            c.A0 = c.S1;
            c.V0 <<= 4;
            ps.WriteU32(c.SP + 0x30, c.V0);
            c.RA = 0x801B736C;
            SoTN_main.rsin(c, m);
            c.V0 <<= 4;
            c.V0 = 0 - c.V0;
            ps.WriteU16(c.SP + 0x20, (ushort)c.S2);
            ps.WriteU16(c.SP + 0x18, (ushort)c.S3);
            ps.WriteU32(c.SP + 0x28, c.V0);
            c.At = 0x80180000;
            c.At += c.S0;
            // The same byte offset selects a halfword from 0x80180E9C. It is saved at slot 0x38 as
            // the factor multiplied with S2 and S3 below.
            c.S0 = ps.ReadU16(c.At + 0xE9C);
            c.V0 = ps.ReadU16(c.S6 + 0x2C);
            bool destroyed = false;
            // A nonzero halfword at entity+0x2C skips all setup, so setup runs only on calls that
            // read it as zero. InitializeEntity_no1 receives 0x8018095C in A0.
            if (c.V0 != 0)
            {
                ps.WriteU16(c.SP + 0x38, (ushort)c.S0);
            }
            else
            {
                ps.WriteU16(c.SP + 0x38, (ushort)c.S0);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x95C;
                c.RA = 0x801B73AC;
                InitializeEntity_no1(c, m);
                c.V0 = 0x80180000;
                c.V0 = ps.ReadU32(c.V0 + 0xEEC);
                bool spawnFailed = false;
                // When the word is zero, two calls go through function pointers read from fixed
                // words: the first with 0x7AF, the second with 0x12 and 0x80. The second result,
                // sign-extended from 16 bits, is stored at entity+0x64 in both outcomes, and -1
                // marks failure, which leads to DestroyEntity_no1 below.
                if (c.V0 == 0)
                {
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x7AF;
                    c.RA = 0x801B73D4;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 0x12;
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3820);
                    c.A1 = 0x80;
                    c.RA = 0x801B73EC;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A2 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    if (c.A2 == c.V0)
                    {
                        ps.WriteU32(c.S6 + 0x64, c.A2);
                        spawnFailed = true;
                    }
                    else
                    {
                        ps.WriteU32(c.S6 + 0x64, c.A2);
                        c.V0 = c.S2 << 16;
                        c.T0 = ps.ReadU16(c.SP + 0x38);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = c.T0 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        {
                            // A1 = S2 * factor and A0 = S3 * factor are signed 32-bit products.
                            // Their >> 4 is logical, but only the low 16 bits are ever stored, so
                            // the result equals an arithmetic shift. The word at slot 0x30 times
                            // 0x30 goes to slot 0x50, and the word at slot 0x28 times 0x30 ends up
                            // in S3.
                            long result = (long)(int)c.V0 * (int)c.V1;
                            c.LO = (uint)result;
                            c.HI = (uint)(result >> 32);
                        }
                        c.A1 = c.LO;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        {
                            long result = (long)(int)c.V0 * (int)c.V1;
                            c.LO = (uint)result;
                            c.HI = (uint)(result >> 32);
                        }
                        c.A0 = c.LO;
                        c.T0 = ps.ReadU32(c.SP + 0x30);
                        c.V0 = 0x30;
                        {
                            long result = (long)(int)c.T0 * (int)c.V0;
                            c.LO = (uint)result;
                            c.HI = (uint)(result >> 32);
                        }
                        c.T0 = c.LO;
                        ps.WriteU32(c.SP + 0x50, c.T0);
                        c.T0 = ps.ReadU32(c.SP + 0x28);
                        {
                            long result = (long)(int)c.T0 * (int)c.V0;
                            c.LO = (uint)result;
                            c.HI = (uint)(result >> 32);
                        }
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 0x6FEC;
                        c.FP = c.A1 >> 4;
                        // The record address is index * 52 + 0x80086FEC, with 52 built as ((3i) *
                        // 4 + i) * 4; index 3 gives 0x80086FEC + 0x9C. Records are chained through
                        // the word at offset 0, and the loop walks while the address is nonzero.
                        c.V0 = c.A2 << 1;
                        c.V0 = c.V0 + c.A2;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A2;
                        c.V0 = c.V0 << 2;
                        c.S4 = c.V0 + c.V1;
                        c.S3 = c.LO;
                        if (c.S4 == 0)
                        {
                            c.S7 = c.A0 >> 4;
                        }
                        else
                        {
                            c.S7 = c.A0 >> 4;
                            // Each record gets bytes of 8 at +4/+5 and 0x4F at +6 and
                            // +0x10..+0x12. It also gets random starting halfwords: +8 = (rand &
                            // 0xFF) + (rand & 0x3F) + 0x10, in the range 0x10–0x14E, and +0xA =
                            // rand & 0xFF. For example, rand values 0x1234 and 0x56 give 0x34 +
                            // 0x16 + 0x10 = 0x5A.
                            c.S2 = 0x8;
                            c.S1 = 0x4F;
                            do
                            {
                                Interrupts.Poll(c, m);
                                ps.WriteU8(c.S4 + 0x5, (byte)c.S2);
                                ps.WriteU8(c.S4 + 0x4, (byte)c.S2);
                                ps.WriteU8(c.S4 + 0x6, (byte)c.S1);
                                ps.WriteU8(c.S4 + 0x12, (byte)c.S1);
                                ps.WriteU8(c.S4 + 0x11, (byte)c.S1);
                                ps.WriteU8(c.S4 + 0x10, (byte)c.S1);
                                c.RA = 0x801B74A0;
                                SoTN_main.rand(c, m);
                                c.S0 = c.V0;
                                c.RA = 0x801B74A8;
                                SoTN_main.rand(c, m);
                                c.S0 = c.S0 & 0xFF;
                                c.V0 = c.V0 & 0x3F;
                                c.S0 = c.S0 + c.V0;
                                c.S0 += 0x10;
                                ps.WriteU16(c.S4 + 0x8, (ushort)c.S0);
                                c.RA = 0x801B74C0;
                                SoTN_main.rand(c, m);
                                c.V0 = c.V0 & 0xFF;
                                ps.WriteU16(c.S4 + 0xA, (ushort)c.V0);
                                // +0xC and +0xE hold FP and S7. +0x14/+0x2A become +0xC + +8, and
                                // +0x16/+0x2E become +0xE + +0xA, so FP = 0x20 and +8 = 0x50 give
                                // 0x70. The words at +0x18 and +0x1C get the two 0x30 products,
                                // +0x26 gets 0x48, and +0x32 is cleared.
                                ps.WriteU16(c.S4 + 0xC, (ushort)c.FP);
                                ps.WriteU16(c.S4 + 0xE, (ushort)c.S7);
                                c.T0 = ps.ReadU32(c.SP + 0x50);
                                c.V1 = ps.ReadU16(c.S4 + 0xC);
                                c.A0 = ps.ReadU16(c.S4 + 0x8);
                                c.V0 = 0x48;
                                ps.WriteU16(c.S4 + 0x26, (ushort)c.V0);
                                c.V0 = ps.ReadU16(c.S4 + 0xE);
                                c.V1 = c.V1 + c.A0;
                                c.A0 = ps.ReadU16(c.S4 + 0xA);
                                ps.WriteU16(c.S4 + 0x14, (ushort)c.V1);
                                ps.WriteU16(c.S4 + 0x2A, (ushort)c.V1);
                                // The link word is read before stores that never touch offset 0.
                                // When it is zero, this record is the last one, and its address is
                                // kept at entity+0x80 for the clearing step after the mode-0 walk.
                                c.V1 = ps.ReadU32(c.S4);
                                ps.WriteU32(c.S4 + 0x1C, c.S3);
                                ps.WriteU16(c.S4 + 0x32, (ushort)0);
                                ps.WriteU32(c.S4 + 0x18, c.T0);
                                c.V0 = c.V0 + c.A0;
                                ps.WriteU16(c.S4 + 0x16, (ushort)c.V0);
                                if (c.V1 != 0)
                                {
                                    ps.WriteU16(c.S4 + 0x2E, (ushort)c.V0);
                                }
                                else
                                {
                                    ps.WriteU16(c.S4 + 0x2E, (ushort)c.V0);
                                    ps.WriteU32(c.S6 + 0x80, c.S4);
                                }
                                c.S4 = ps.ReadU32(c.S4);
                            } while (c.S4 != 0);
                        }
                    }
                }
                if (!spawnFailed)
                {
                    c.V1 = 0x80180000;
                    c.V1 = ps.ReadU32(c.V1 + 0xEEC);
                    c.V0 = 0x2;
                    // When the word is 2 at this point, another index is requested through a third
                    // function pointer with A0 = 4 and A1 = 0x24. A -1 result is stored at
                    // entity+0x64 and again leads to destruction.
                    if (c.V1 != c.V0)
                    {
                        c.A0 = 0x4;
                    }
                    else
                    {
                        c.A0 = 0x4;
                        c.V0 = 0x80040000;
                        c.V0 = ps.ReadU32(c.V0 - 0x3848);
                        c.A1 = 0x24;
                        c.RA = 0x801B7554;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 0xFFFFFFFF;
                        if (c.V0 == c.V1)
                        {
                            ps.WriteU32(c.S6 + 0x64, c.V0);
                            spawnFailed = true;
                        }
                        else
                        {
                            ps.WriteU32(c.S6 + 0x64, c.V0);
                            c.V1 = 0x80070000;
                            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 0x308E);
                            // Two five-entry halfword tables at 0x801D6328 and 0x801D6334 are
                            // seeded with 0x1000, 0xCCC, 0x999, 0x666 and 0x333. The second table
                            // is the first rotated by two entries, so it starts at 0x999. These
                            // are the rsin/rcos inputs for both grid loops, and each mode-2 call
                            // adds 0x10 to all ten.
                            c.V0 = 0x1000;
                            c.At = 0x801D0000;
                            ps.WriteU16(c.At + 0x6328, (ushort)c.V0);
                            c.At = 0x801D0000;
                            ps.WriteU16(c.At + 0x633A, (ushort)c.V0);
                            c.V0 = 0xCCC;
                            c.At = 0x801D0000;
                            ps.WriteU16(c.At + 0x632A, (ushort)c.V0);
                            c.At = 0x801D0000;
                            ps.WriteU16(c.At + 0x633C, (ushort)c.V0);
                            c.V0 = 0x999;
                            c.At = 0x801D0000;
                            ps.WriteU16(c.At + 0x632C, (ushort)c.V0);
                            c.At = 0x801D0000;
                            ps.WriteU16(c.At + 0x6334, (ushort)c.V0);
                            c.V0 = 0x666;
                            c.At = 0x801D0000;
                            ps.WriteU16(c.At + 0x632E, (ushort)c.V0);
                            c.At = 0x801D0000;
                            ps.WriteU16(c.At + 0x6336, (ushort)c.V0);
                            c.V0 = 0x333;
                            c.At = 0x801D0000;
                            ps.WriteU16(c.At + 0x6330, (ushort)c.V0);
                            c.At = 0x801D0000;
                            ps.WriteU16(c.At + 0x6338, (ushort)c.V0);
                            // A1 is -5 * h / 4 for the signed halfword h at 0x8007308E; adding 3
                            // before the arithmetic shift rounds toward zero. The value is then
                            // raised in steps of 0x90 until its signed low half is at least -0x90.
                            // For h = 0x100 this goes -320, -176, then stops at -32.
                            c.V0 = c.V1 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = 0 - c.V0;
                            if ((int)c.V0 >= 0)
                            {
                                c.S5 = 0;
                            }
                            else
                            {
                                c.S5 = 0;
                                c.V0 = c.V0 + 0x3;
                            }
                            c.V0 = (uint)((int)c.V0 >> 2);
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.A1 = c.V0;
                                c.V0 = c.V0 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = (uint)((int)c.V0 < -0x90 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    break;
                                }
                                c.V0 = c.A1 + 0x90;
                            }
                            c.V0 = c.A1 + 0x90;
                            c.V1 = 0x80070000;
                            // A0 is formed the same way from the halfword at 0x80073092, using
                            // steps of 0x14A and stopping at or above -0x14A.
                            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 0x3092);
                            c.V0 = c.V1 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = 0 - c.V0;
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.V0 + 0x3;
                            }
                            c.V0 = (uint)((int)c.V0 >> 2);
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.A0 = c.V0;
                                c.V0 = c.V0 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = (uint)((int)c.V0 < -0x14A ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    break;
                                }
                                c.V0 = c.A0 + 0x14A;
                            }
                            c.V0 = c.A0 + 0x14A;
                            c.V0 = ps.ReadU32(c.S6 + 0x64);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 2;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 2;
                            c.V0 = 0x80080000;
                            c.V0 = c.V0 + 0x6FEC;
                            c.S4 = c.V1 + c.V0;
                            if (c.S4 == 0)
                            {
                                c.T0 = 0x66660000;
                            }
                            else
                            {
                                // 0x66666667 is parked in slot 0x60 because T0 is reused for the
                                // table bases inside the loop. FP and S7 become A1 - 8 and A0 - 8,
                                // which serve as origins for every grid record.
                                c.T0 = 0x66660000;
                                c.T0 = c.T0 | 0x6667;
                                ps.WriteU32(c.SP + 0x60, c.T0);
                                c.FP = c.A1 - 0x8;
                                c.S7 = c.A0 - 0x8;
                                while (true)
                                {
                                    Interrupts.Poll(c, m);
                                    c.T0 = ps.ReadU32(c.SP + 0x60);
                                    // Record n (counter S5) sits in row r = n >> 2 and column n &
                                    // 3. Taking HI >> 1 of r * 0x66666667 and subtracting the sign
                                    // bit gives r / 5, so S1 becomes (r mod 5) * 2, a byte offset.
                                    // For r = 7, HI is 2, the quotient is 1 and the remainder is
                                    // 2.
                                    c.S3 = (uint)((int)c.S5 >> 2);
                                    {
                                        long result = (long)(int)c.S3 * (int)c.T0;
                                        c.LO = (uint)result;
                                        c.HI = (uint)(result >> 32);
                                    }
                                    c.V1 = (uint)((int)c.S5 >> 31);
                                    c.T0 = 0x801D0000;
                                    c.T0 = c.T0 + 0x6328;
                                    c.V0 = c.HI;
                                    c.V0 = (uint)((int)c.V0 >> 1);
                                    c.V0 = c.V0 - c.V1;
                                    c.S1 = c.V0 << 2;
                                    c.S1 = c.S1 + c.V0;
                                    c.S1 = c.S3 - c.S1;
                                    c.S1 <<= 1;
                                    c.V0 = c.S1 + c.T0;
                                    c.A0 = (uint)(short)ps.ReadU16(c.V0);
                                    // Entry (r + 1) mod 5 is found the same way, so each row uses
                                    // its own entry and the next one, and the pattern wraps after
                                    // five rows.
                                    c.S0 = c.S3 + 0x1;
                                    c.RA = 0x801B76DC;
                                    SoTN_main.rsin(c, m);
                                    c.T0 = ps.ReadU32(c.SP + 0x60);
                                    {
                                        long result = (long)(int)c.S0 * (int)c.T0;
                                        c.LO = (uint)result;
                                        c.HI = (uint)(result >> 32);
                                    }
                                    c.V1 = (uint)((int)c.S0 >> 31);
                                    c.S2 = (uint)((int)c.V0 >> 9);
                                    c.T0 = 0x801D0000;
                                    c.T0 = c.T0 + 0x6328;
                                    c.A0 = c.HI;
                                    c.A0 = (uint)((int)c.A0 >> 1);
                                    c.A0 = c.A0 - c.V1;
                                    c.V1 = c.A0 << 2;
                                    c.V1 = c.V1 + c.A0;
                                    c.S0 = c.S0 - c.V1;
                                    c.S0 <<= 1;
                                    c.V1 = c.S0 + c.T0;
                                    c.A0 = (uint)(short)ps.ReadU16(c.V1);
                                    // The halfword at +8 comes from rsin(first table[r]) >> 9 and
                                    // +0x20 from rsin(first table[r+1]) >> 9, both plus FP.
                                    // +0xA/+0x16 come from rcos(second table[r]) >> 10, and
                                    // +0x22/+0x2E from rcos(second table[r+1]) >> 10 plus 0x42;
                                    // all four add S7 and 66 * r.
                                    c.S2 = c.S2 + c.FP;
                                    c.RA = 0x801B7724;
                                    SoTN_main.rsin(c, m);
                                    c.T0 = 0x801D0000;
                                    c.T0 = c.T0 + 0x6334;
                                    c.S1 = c.S1 + c.T0;
                                    c.A0 = (uint)(short)ps.ReadU16(c.S1);
                                    c.S1 = (uint)((int)c.V0 >> 9);
                                    c.S1 = c.S1 + c.FP;
                                    c.RA = 0x801B7740;
                                    SoTN_main.rcos(c, m);
                                    c.T0 = 0x801D0000;
                                    c.T0 = c.T0 + 0x6334;
                                    c.S0 = c.S0 + c.T0;
                                    c.A0 = (uint)(short)ps.ReadU16(c.S0);
                                    c.S0 = (uint)((int)c.V0 >> 10);
                                    c.S0 = c.S0 + c.S7;
                                    c.RA = 0x801B775C;
                                    SoTN_main.rcos(c, m);
                                    c.A0 = c.S3 << 5;
                                    c.A0 = c.A0 + c.S3;
                                    c.A0 <<= 1;
                                    c.S0 = c.S0 + c.A0;
                                    c.V0 = (uint)((int)c.V0 >> 10);
                                    c.V0 = c.V0 + c.S7;
                                    c.V0 = c.V0 + 0x42;
                                    c.A0 = c.A0 + c.V0;
                                    // Column c adds c * 0x90, built as ((c << 3) + c) << 4, to +8
                                    // and +0x20. +0x14 and +0x2C are those values plus another
                                    // 0x90. Record n = 6 is row 1, column 2, so both get 0x120
                                    // added.
                                    c.V1 = c.S5 & 0x3;
                                    c.V0 = c.V1 << 3;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 <<= 4;
                                    c.S2 = c.S2 + c.V0;
                                    c.S1 = c.S1 + c.V0;
                                    // The fixed bytes and halfwords are written only in this setup
                                    // loop. The per-call mode-2 rebuild further down rewrites
                                    // positions alone and relies on them staying set.
                                    c.V0 = 0x2;
                                    ps.WriteU8(c.S4 + 0x24, (byte)c.V0);
                                    ps.WriteU8(c.S4 + 0xC, (byte)c.V0);
                                    c.V0 = 0x39;
                                    ps.WriteU8(c.S4 + 0x19, (byte)c.V0);
                                    ps.WriteU8(c.S4 + 0xD, (byte)c.V0);
                                    c.V0 = 0x7E;
                                    ps.WriteU8(c.S4 + 0x30, (byte)c.V0);
                                    ps.WriteU8(c.S4 + 0x18, (byte)c.V0);
                                    c.V0 = 0x78;
                                    ps.WriteU8(c.S4 + 0x31, (byte)c.V0);
                                    ps.WriteU8(c.S4 + 0x25, (byte)c.V0);
                                    c.V0 = 0xF;
                                    ps.WriteU16(c.S4 + 0x1A, (ushort)c.V0);
                                    c.V0 = 0x40;
                                    ps.WriteU16(c.S4 + 0xE, (ushort)c.V0);
                                    c.V0 = 0xE0;
                                    ps.WriteU16(c.S4 + 0x26, (ushort)c.V0);
                                    c.V0 = 0x11;
                                    ps.WriteU16(c.S4 + 0x8, (ushort)c.S2);
                                    ps.WriteU16(c.S4 + 0x32, (ushort)c.V0);
                                    c.V0 = ps.ReadU16(c.S4 + 0x8);
                                    ps.WriteU16(c.S4 + 0x20, (ushort)c.S1);
                                    c.V1 = ps.ReadU16(c.S4 + 0x20);
                                    ps.WriteU16(c.S4 + 0xA, (ushort)c.S0);
                                    ps.WriteU16(c.S4 + 0x16, (ushort)c.S0);
                                    ps.WriteU16(c.S4 + 0x22, (ushort)c.A0);
                                    ps.WriteU16(c.S4 + 0x2E, (ushort)c.A0);
                                    c.V0 = c.V0 + 0x90;
                                    c.V1 = c.V1 + 0x90;
                                    ps.WriteU16(c.S4 + 0x14, (ushort)c.V0);
                                    ps.WriteU16(c.S4 + 0x2C, (ushort)c.V1);
                                    c.S4 = ps.ReadU32(c.S4);
                                    // The walk ends at the record whose link word is zero; S5
                                    // counts records so that row and column follow chain order.
                                    if (c.S4 == 0)
                                    {
                                        break;
                                    }
                                    c.S5 = c.S5 + 0x1;
                                }
                                c.S5 = c.S5 + 0x1;
                            }
                        }
                    }
                }
                if (spawnFailed)
                {
                    // A failed request frees this entity through DestroyEntity_no1 and skips all
                    // per-call work. On success, bit 0x800000 is set in the word at entity+0x34.
                    c.A0 = c.S6;
                    c.RA = 0x801B7570;
                    DestroyEntity_no1(c, m);
                    destroyed = true;
                }
                else
                {
                    c.V0 = ps.ReadU32(c.S6 + 0x34);
                    c.V1 = 0x800000;
                    c.V0 = c.V0 | c.V1;
                    ps.WriteU32(c.S6 + 0x34, c.V0);
                }
            }
            // The per-call work below is also reached directly when entity+0x2C was already
            // nonzero.
            if (!destroyed)
            {
                c.V0 = 0x80180000;
                c.V0 = ps.ReadU32(c.V0 + 0xEEC);
                if (c.V0 == 0)
                {
                    // When the word is zero, the products are rebuilt from the stack slots rather
                    // than registers. Slots 0x20, 0x18, 0x38, 0x30 and 0x28 are filled on every
                    // call, whereas S2 and S3 may have been overwritten by the setup loop.
                    c.T0 = ps.ReadU16(c.SP + 0x20);
                    c.V0 = c.T0 << 16;
                    c.T0 = ps.ReadU16(c.SP + 0x38);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = c.T0 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    {
                        long result = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)result;
                        c.HI = (uint)(result >> 32);
                    }
                    c.T0 = ps.ReadU16(c.SP + 0x18);
                    c.A1 = c.LO;
                    c.V0 = c.T0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    {
                        long result = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)result;
                        c.HI = (uint)(result >> 32);
                    }
                    c.A0 = c.LO;
                    c.T0 = ps.ReadU32(c.SP + 0x30);
                    c.V0 = 0x30;
                    {
                        long result = (long)(int)c.T0 * (int)c.V0;
                        c.LO = (uint)result;
                        c.HI = (uint)(result >> 32);
                    }
                    c.S5 = 0;
                    c.FP = c.A1 >> 4;
                    c.T0 = c.LO;
                    ps.WriteU32(c.SP + 0x50, c.T0);
                    c.T0 = ps.ReadU32(c.SP + 0x28);
                    c.V1 = ps.ReadU32(c.S6 + 0x64);
                    {
                        long result = (long)(int)c.T0 * (int)c.V0;
                        c.LO = (uint)result;
                        c.HI = (uint)(result >> 32);
                    }
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.S4 = c.V0 + c.V1;
                    c.V0 = 0x80040000;
                    // The low two bits of the word read at 0x80040000 - 0x373C choose a phase.
                    // Only records whose counter has the same low two bits are advanced, so each
                    // call moves one record in four; phase 2 updates records 2, 6, 10 and so on.
                    c.V0 = ps.ReadU32(c.V0 - 0x373C);
                    c.S7 = c.A0 >> 4;
                    c.V0 = c.V0 & 0x3;
                    c.S3 = c.LO;
                    if (c.S4 == 0)
                    {
                        ps.WriteU32(c.SP + 0x10, c.V0);
                    }
                    else
                    {
                        ps.WriteU32(c.SP + 0x10, c.V0);
                        c.S1 = 0x8;
                        // S1 = 8 and S2 = 4 are the two values written to +0x32. Slot 0x68 holds
                        // the signed minimum from slot 0x40, the lower limit checked against +8.
                        c.T0 = ps.ReadU16(c.SP + 0x40);
                        c.S2 = 0x4;
                        c.V0 = c.T0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        ps.WriteU32(c.SP + 0x68, c.V0);
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.T0 = ps.ReadU32(c.SP + 0x10);
                            c.S5 = c.S5 & 0x3;
                            if (c.S5 != c.T0)
                            {
                                // Records outside this call's phase only get 8 at +0x32; their
                                // positions stay unchanged.
                                ps.WriteU16(c.S4 + 0x32, (ushort)c.S1);
                            }
                            else
                            {
                                // +8 and +0xA are copied into +0x2A and +0x2E, which overlap the
                                // words at +0x28 and +0x2C. Adding the words at +0x18 and +0x1C
                                // advances those words, and the changed halfwords at +0x2A/+0x2E
                                // are read back as the new +8 and +0xA.
                                c.V0 = ps.ReadU16(c.S4 + 0x8);
                                c.A0 = ps.ReadU16(c.S4 + 0xA);
                                c.V1 = ps.ReadU32(c.S4 + 0x18);
                                ps.WriteU16(c.S4 + 0x2A, (ushort)c.V0);
                                c.V0 = ps.ReadU32(c.S4 + 0x28);
                                ps.WriteU16(c.S4 + 0x2E, (ushort)c.A0);
                                c.V0 = c.V0 + c.V1;
                                ps.WriteU32(c.S4 + 0x28, c.V0);
                                c.V0 = ps.ReadU32(c.S4 + 0x2C);
                                c.V1 = ps.ReadU32(c.S4 + 0x1C);
                                c.A0 = ps.ReadU16(c.S4 + 0x2A);
                                c.V0 = c.V0 + c.V1;
                                ps.WriteU32(c.S4 + 0x2C, c.V0);
                                c.V1 = ps.ReadU16(c.S4 + 0x2E);
                                ps.WriteU16(c.S4 + 0x8, (ushort)c.A0);
                                c.V0 = (uint)(short)ps.ReadU16(c.S4 + 0x8);
                                // +0x32 becomes 4, then 8 in three cases: +8 fell below the
                                // slot-0x68 minimum, +0x14 exceeds the limit in slot 0x48, or +0xA
                                // passes 0x100 (all signed comparisons).
                                ps.WriteU16(c.S4 + 0x32, (ushort)c.S2);
                                ps.WriteU16(c.S4 + 0x32, (ushort)c.S2);
                                ps.WriteU16(c.S4 + 0xA, (ushort)c.V1);
                                c.T0 = ps.ReadU32(c.SP + 0x68);
                                c.V0 = (uint)((int)c.V0 < (int)c.T0 ? 1 : 0);
                                if (c.V0 != 0)
                                {
                                    ps.WriteU16(c.S4 + 0x32, (ushort)c.S1);
                                }
                                c.T0 = ps.ReadU16(c.SP + 0x48);
                                c.V1 = (uint)(short)ps.ReadU16(c.S4 + 0x14);
                                c.V0 = c.T0 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                if (c.V0 != 0)
                                {
                                    ps.WriteU16(c.S4 + 0x32, (ushort)c.S1);
                                }
                                c.V0 = (uint)(short)ps.ReadU16(c.S4 + 0xA);
                                c.V0 = (uint)((int)c.V0 < 0x101 ? 1 : 0);
                                // Past 0x100 the record restarts. It gets a fresh random +8 as in
                                // setup, +0xC/+0xE and both step words are reloaded, and +0xA is
                                // pulled back by 0x120, so 0x104 becomes -0x1C.
                                if (c.V0 == 0)
                                {
                                    ps.WriteU16(c.S4 + 0x32, (ushort)c.S1);
                                    c.RA = 0x801B79B4;
                                    SoTN_main.rand(c, m);
                                    c.S0 = c.V0;
                                    c.RA = 0x801B79BC;
                                    SoTN_main.rand(c, m);
                                    c.S0 = c.S0 & 0xFF;
                                    c.V0 = c.V0 & 0x3F;
                                    c.S0 = c.S0 + c.V0;
                                    c.V0 = ps.ReadU16(c.S4 + 0xA);
                                    c.S0 += 0x10;
                                    ps.WriteU16(c.S4 + 0x8, (ushort)c.S0);
                                    ps.WriteU16(c.S4 + 0xC, (ushort)c.FP);
                                    ps.WriteU16(c.S4 + 0xE, (ushort)c.S7);
                                    c.T0 = ps.ReadU32(c.SP + 0x50);
                                    ps.WriteU32(c.S4 + 0x1C, c.S3);
                                    c.V0 = c.V0 - 0x120;
                                    ps.WriteU32(c.S4 + 0x18, c.T0);
                                    ps.WriteU16(c.S4 + 0xA, (ushort)c.V0);
                                }
                                // For every in-phase record, +0x14/+0x2A are recomputed as +0xC +
                                // +8 and +0x16/+0x2E as +0xE + +0xA.
                                c.V1 = ps.ReadU16(c.S4 + 0xC);
                                c.V0 = ps.ReadU16(c.S4 + 0x8);
                                c.A0 = ps.ReadU16(c.S4 + 0xA);
                                c.V1 = c.V1 + c.V0;
                                c.V0 = ps.ReadU16(c.S4 + 0xE);
                                ps.WriteU16(c.S4 + 0x14, (ushort)c.V1);
                                ps.WriteU16(c.S4 + 0x2A, (ushort)c.V1);
                                c.V0 = c.V0 + c.A0;
                                ps.WriteU16(c.S4 + 0x16, (ushort)c.V0);
                                ps.WriteU16(c.S4 + 0x2E, (ushort)c.V0);
                            }
                            c.S4 = ps.ReadU32(c.S4);
                            if (c.S4 == 0)
                            {
                                break;
                            }
                            c.S5 = c.S5 + 0x1;
                        }
                        c.S5 = c.S5 + 0x1;
                    }
                    // After the walk, the record saved at entity+0x80 has +8, +0xA, +0x14, +0x16
                    // and +0x32 cleared, so on this path it ends every call zeroed.
                    c.S4 = ps.ReadU32(c.S6 + 0x80);
                    ps.WriteU16(c.S4 + 0x32, (ushort)0);
                    ps.WriteU16(c.S4 + 0x16, (ushort)0);
                    ps.WriteU16(c.S4 + 0x14, (ushort)0);
                    ps.WriteU16(c.S4 + 0xA, (ushort)0);
                    ps.WriteU16(c.S4 + 0x8, (ushort)0);
                }
                c.V1 = 0x80180000;
                c.V1 = ps.ReadU32(c.V1 + 0xEEC);
                c.V0 = 0x2;
                // When the word is 2, all ten halfwords of the two tables grow by 0x10. S5 counts
                // five passes while V1 and A0 step by 2 through the two tables. The grid is then
                // rebuilt from the new values.
                if (c.V1 != c.V0)
                {
                    c.S5 = 0;
                }
                else
                {
                    c.S5 = 0;
                    c.A0 = 0x801D0000;
                    c.A0 = c.A0 + 0x6334;
                    c.V1 = 0x801D0000;
                    c.V1 = c.V1 + 0x6328;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = ps.ReadU16(c.V1);
                        c.S5 = c.S5 + 0x1;
                        c.V0 = c.V0 + 0x10;
                        ps.WriteU16(c.V1, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.A0);
                        c.V1 = c.V1 + 0x2;
                        c.V0 = c.V0 + 0x10;
                        ps.WriteU16(c.A0, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S5 < 5 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.A0 = c.A0 + 0x2;
                    }
                    c.A0 = c.A0 + 0x2;
                    c.V1 = 0x80070000;
                    c.V1 = (uint)(short)ps.ReadU16(c.V1 + 0x308E);
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = 0 - c.V0;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 0x3;
                    }
                    c.V0 = (uint)((int)c.V0 >> 2);
                    // A1 and A0 are recomputed on each call from the two global halfwords, with
                    // the same rounding and wrapping as at setup.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A1 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < -0x90 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.V0 = c.A1 + 0x90;
                    }
                    c.V0 = c.A1 + 0x90;
                    c.V1 = 0x80070000;
                    c.V1 = (uint)(short)ps.ReadU16(c.V1 + 0x3092);
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = 0 - c.V0;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 0x3;
                    }
                    c.V0 = (uint)((int)c.V0 >> 2);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < -0x14A ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.V0 = c.A0 + 0x14A;
                    }
                    c.V0 = c.A0 + 0x14A;
                    c.V0 = ps.ReadU32(c.S6 + 0x64);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 0x80080000;
                    c.V0 = c.V0 + 0x6FEC;
                    c.S4 = c.V1 + c.V0;
                    if (c.S4 == 0)
                    {
                        c.S5 = 0;
                    }
                    else
                    {
                        // Here FP keeps the reciprocal constant and S7/S6 hold the origins, so S6
                        // no longer points at the entity. The epilogue restores S6 from the frame.
                        c.S5 = 0;
                        c.FP = 0x66660000;
                        c.FP = c.FP | 0x6667;
                        c.S7 = c.A1 - 0x8;
                        c.S6 = c.A0 - 0x8;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.S3 = (uint)((int)c.S5 >> 2);
                            {
                                long result = (long)(int)c.S3 * (int)c.FP;
                                c.LO = (uint)result;
                                c.HI = (uint)(result >> 32);
                            }
                            c.V1 = (uint)((int)c.S5 >> 31);
                            c.T0 = 0x801D0000;
                            c.T0 = c.T0 + 0x6328;
                            c.V0 = c.HI;
                            c.V0 = (uint)((int)c.V0 >> 1);
                            c.V0 = c.V0 - c.V1;
                            c.S0 = c.V0 << 2;
                            c.S0 = c.S0 + c.V0;
                            c.S0 = c.S3 - c.S0;
                            // This loop sign-extends the remainder offset from 16 bits before
                            // doubling. Because r mod 5 is always 0–4, the result matches the
                            // plain doubling used in setup.
                            c.S0 <<= 16;
                            c.S0 = (uint)((int)c.S0 >> 15);
                            c.V0 = c.S0 + c.T0;
                            c.A0 = (uint)(short)ps.ReadU16(c.V0);
                            c.RA = 0x801B7B98;
                            SoTN_main.rsin(c, m);
                            c.T0 = 0x801D0000;
                            c.T0 = c.T0 + 0x6334;
                            c.S0 = c.S0 + c.T0;
                            c.S2 = (uint)((int)c.V0 >> 9);
                            c.A0 = (uint)(short)ps.ReadU16(c.S0);
                            c.S2 = c.S2 + c.S7;
                            c.RA = 0x801B7BB4;
                            SoTN_main.rcos(c, m);
                            c.S0 = c.S3 + 0x1;
                            {
                                long result = (long)(int)c.S0 * (int)c.FP;
                                c.LO = (uint)result;
                                c.HI = (uint)(result >> 32);
                            }
                            c.V1 = (uint)((int)c.S0 >> 31);
                            c.T0 = 0x801D0000;
                            c.T0 = c.T0 + 0x6328;
                            c.S1 = (uint)((int)c.V0 >> 10);
                            c.A0 = c.HI;
                            c.A0 = (uint)((int)c.A0 >> 1);
                            c.A0 = c.A0 - c.V1;
                            c.V1 = c.A0 << 2;
                            c.V1 = c.V1 + c.A0;
                            c.S0 = c.S0 - c.V1;
                            c.S0 <<= 16;
                            c.S0 = (uint)((int)c.S0 >> 15);
                            c.V1 = c.S0 + c.T0;
                            c.A0 = (uint)(short)ps.ReadU16(c.V1);
                            c.S1 = c.S1 + c.S6;
                            c.RA = 0x801B7BFC;
                            SoTN_main.rsin(c, m);
                            c.T0 = 0x801D0000;
                            c.T0 = c.T0 + 0x6334;
                            c.S0 = c.S0 + c.T0;
                            c.A0 = (uint)(short)ps.ReadU16(c.S0);
                            c.S0 = (uint)((int)c.V0 >> 9);
                            c.S0 = c.S0 + c.S7;
                            c.RA = 0x801B7C18;
                            SoTN_main.rcos(c, m);
                            c.A0 = c.S3 << 5;
                            c.A0 = c.A0 + c.S3;
                            c.A0 <<= 1;
                            c.S1 = c.S1 + c.A0;
                            c.V0 = (uint)((int)c.V0 >> 10);
                            c.V0 = c.V0 + c.S6;
                            c.V0 = c.V0 + 0x42;
                            c.A0 = c.A0 + c.V0;
                            c.V1 = c.S5 & 0x3;
                            c.V0 = c.V1 << 3;
                            c.V0 = c.V0 + c.V1;
                            c.V0 <<= 4;
                            // Only positions are written, using the same layout and column shift
                            // as in setup; the fixed bytes from setup are left in place.
                            c.S2 = c.S2 + c.V0;
                            c.S0 = c.S0 + c.V0;
                            ps.WriteU16(c.S4 + 0x8, (ushort)c.S2);
                            c.V0 = ps.ReadU16(c.S4 + 0x8);
                            ps.WriteU16(c.S4 + 0x20, (ushort)c.S0);
                            c.V1 = ps.ReadU16(c.S4 + 0x20);
                            ps.WriteU16(c.S4 + 0xA, (ushort)c.S1);
                            ps.WriteU16(c.S4 + 0x16, (ushort)c.S1);
                            ps.WriteU16(c.S4 + 0x22, (ushort)c.A0);
                            ps.WriteU16(c.S4 + 0x2E, (ushort)c.A0);
                            c.V0 = c.V0 + 0x90;
                            c.V1 = c.V1 + 0x90;
                            ps.WriteU16(c.S4 + 0x14, (ushort)c.V0);
                            ps.WriteU16(c.S4 + 0x2C, (ushort)c.V1);
                            c.S4 = ps.ReadU32(c.S4);
                            if (c.S4 == 0)
                            {
                                break;
                            }
                            c.S5 = c.S5 + 0x1;
                        }
                        c.S5 = c.S5 + 0x1;
                    }
                }
            }
        }
        // The epilogue restores RA, FP and S0–S7, including the S6 that the mode-2 loop reused,
        // and then releases the 0x98 bytes.
        c.RA = ps.ReadU32(c.SP + 0x94);
        c.FP = ps.ReadU32(c.SP + 0x90);
        c.S7 = ps.ReadU32(c.SP + 0x8C);
        c.S6 = ps.ReadU32(c.SP + 0x88);
        c.S5 = ps.ReadU32(c.SP + 0x84);
        c.S4 = ps.ReadU32(c.SP + 0x80);
        c.S3 = ps.ReadU32(c.SP + 0x7C);
        c.S2 = ps.ReadU32(c.SP + 0x78);
        c.S1 = ps.ReadU32(c.SP + 0x74);
        c.S0 = ps.ReadU32(c.SP + 0x70);
        c.SP += 0x98;
    }
}
