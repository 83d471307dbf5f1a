/*
 * Updates one entity per call as a small state machine driven by its params halfword. In setup it
 * splits the low 14 bits of params into four decimal digits and asks a function pointer for a
 * linked list of 52-byte records. It then fills one record per shown digit, plus an optional
 * leading record that depends on the two flag bits. For the next 64 calls it animates the corners
 * of those records and then destroys the entity. func_801C31D8 builds a 32-byte frame that
 * func_801C3774, func_801C381C, func_801C3850 and func_801C3860 unwind, so they must only be
 * entered from it with SP, S0, T0 and A3 as it leaves them. TE2_CreateEntityFromLayout fills the
 * position, id and params fields that this update reads.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te2
{
/// <summary>
/// The entity pointer arrives in A0 and stays in S0 throughout. Halfword +44 is the step and +46 a
/// sub-counter; +48 holds the params. +124 and +126 are two counters and bytes +128..+131 the four
/// digits filled in step 0. +132 is the step-1 timer and word +100 the index returned by the
/// pointer call.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public static void func_801C31D8(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    // Opens a 32-byte frame with S0 at +16, S1 at +20, S2 at +24 and RA at +28. These are exactly
    // the offsets func_801C3860 and func_801C3850 reload, so they must stay in step.
    c.SP = (uint)(c.SP - 32);
    mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
    c.S0 = c.A0;
    mem.WriteU32((uint)(c.SP + 28), (uint)c.RA);
    mem.WriteU32((uint)(c.SP + 24), (uint)c.S2);
    mem.WriteU32((uint)(c.SP + 20), (uint)c.S1);
    c.V0 = mem.ReadU16((uint)(c.S0 + 136));
    c.V1 = 0xFFF00000;
    // While halfword +136 is non-zero, words +0 and +4 are overwritten every call from the globals
    // at 0x80072E88 and 0x80072E8C. The second is lowered by 0x100000, because adding 0xFFF00000
    // wraps to a subtraction.
    if (c.V0 != 0)
    {
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((uint)(c.V0 + 0x2E88));
        mem.WriteU32((uint)c.S0, (uint)c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((uint)(c.V0 + 0x2E8C));
        c.V0 = (uint)c.V0 + (uint)c.V1;
        mem.WriteU32((uint)(c.S0 + 4), (uint)c.V0);
    }
    c.V1 = mem.ReadU16((uint)(c.S0 + 44));
    // Step 0 is setup, and step 1 is handled in the else branch; any other step does nothing
    // further than return.
    if (c.V1 == 0)
    {
        c.V1 = mem.ReadU16((uint)(c.S0 + 46));
        c.V0 = 9;
        // Sub-counter value 9 skips setup and falls to the destroy at the end. If the pointer call
        // keeps returning zero, setup therefore gets nine tries (values 0 through 8).
        if (c.V1 != c.V0)
        {
            c.S1 = mem.ReadU16((uint)(c.S0 + 48));
            c.S2 = (uint)(c.S0 + 126);
            // Digits are computed only on the first try; retries reuse the counters and digit
            // bytes already written.
            if (c.V1 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = (uint)(c.A0 + 2404);
                // A0 = 0x80180964 is the argument to TE2_InitializeEntity. RA is overwritten here,
                // but the caller's RA is already saved at SP+28 and comes back in the epilogue.
                c.RA = 0x801C3270;
                TE2_InitializeEntity(c, m);
                c.V1 = (uint)(c.S1 & 65535);
                c.V0 = 49152;
                // Params of exactly 0xC000 skip the digit split and only raise +124 once.
                if (c.V1 == c.V0)
                {
                    mem.WriteU16((uint)(c.S0 + 44), (ushort)0U);
                    c.V0 = mem.ReadU16((uint)(c.S0 + 124));
                    c.V0 = (uint)(c.V0 + 1);
                    mem.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                }
                else
                {
                    mem.WriteU16((uint)(c.S0 + 44), (ushort)0U);
                    c.V0 = 0x10620000;
                    c.V0 = (uint)(c.V0 | 19923);
                    // Only the low 14 bits are split into digits; bits 14 and 15 act as flags
                    // further down.
                    c.A2 = (uint)(c.S1 & 16383);
                    {
                        // Multiplying by 0x10624DD3 and keeping HI>>6 divides by 1000 for these
                        // 14-bit inputs; for example, 1234 gives 1.
                        ulong _mul64 = (ulong)c.A2 * (ulong)c.V0;
                        c.LO = (uint)_mul64;
                        c.HI = (uint)(_mul64 >> 32);
                    }
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 6;
                    c.A1 = (uint)(c.A0 & 65535);
                    c.V0 = (uint)(c.A1 << 5);
                    // A non-zero thousands digit counts toward both +124 and +126. V0 is A1<<5 on
                    // both paths, so the multiply below starts from the same value.
                    if (c.A1 != 0)
                    {
                        c.V0 = mem.ReadU16((uint)(c.S0 + 124));
                        c.V1 = mem.ReadU16((uint)(c.S0 + 126));
                        c.V0 = (uint)(c.V0 + 1);
                        c.V1 = (uint)(c.V1 + 1);
                        mem.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                        mem.WriteU16((uint)(c.S0 + 126), (ushort)c.V1);
                        c.V0 = (uint)(c.A1 << 5);
                    }
                    // ((A1*32 - A1)*4 + A1)*8 equals A1*1000, so T0 becomes the remainder below
                    // 1000: 1234 leaves 234.
                    c.V0 = (uint)(c.V0 - (uint)c.A1);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V0 = (uint)(c.V0 + (uint)c.A1);
                    c.V0 = (uint)(c.V0 << 3);
                    c.T0 = (uint)((uint)c.A2 - (uint)c.V0);
                    c.V1 = 0X51EB0000;
                    c.V1 = (uint)(c.V1 | 34079);
                    c.V0 = (uint)(c.T0 & 65535);
                    {
                        // Multiplying by 0x51EB851F and taking HI>>5 divides by 100, so 234 gives
                        // 2.
                        ulong _mul64 = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)_mul64;
                        c.HI = (uint)(_mul64 >> 32);
                    }
                    mem.WriteU8((uint)(c.S0 + 128), (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 5;
                    c.V0 = (uint)(c.A0 & 65535);
                    // A zero hundreds digit still counts when +126 already records a higher
                    // non-zero digit, so only leading zeros are dropped. V1 ends up holding the
                    // hundreds digit on every path.
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16((uint)(c.S0 + 126));
                        c.V1 = (uint)(c.A0 & 65535);
                    }
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16((uint)(c.S0 + 124));
                        c.V1 = mem.ReadU16((uint)(c.S0 + 126));
                        c.V0 = (uint)(c.V0 + 1);
                        c.V1 = (uint)(c.V1 + 1);
                        mem.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                        mem.WriteU16((uint)(c.S0 + 126), (ushort)c.V1);
                        c.V1 = (uint)(c.A0 & 65535);
                    }
                    // (((V1*2+V1)*8)+V1)*4 equals V1*100, so 234 - 200 leaves 34.
                    c.V0 = (uint)(c.V1 << 1);
                    c.V0 = (uint)(c.V0 + (uint)c.V1);
                    c.V0 = (uint)(c.V0 << 3);
                    c.V0 = (uint)(c.V0 + (uint)c.V1);
                    c.V0 = (uint)(c.V0 << 2);
                    c.T0 = (uint)((uint)c.T0 - (uint)c.V0);
                    c.V1 = 0XCCCC0000;
                    c.V1 = (uint)(c.V1 | 52429);
                    c.V0 = (uint)(c.T0 & 65535);
                    {
                        // Multiplying by 0xCCCCCCCD and taking HI>>3 divides by 10, so 34 gives 3.
                        ulong _mul64 = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)_mul64;
                        c.HI = (uint)(_mul64 >> 32);
                    }
                    mem.WriteU8((uint)(c.S0 + 129), (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 3;
                    c.V0 = (uint)(c.A0 & 65535);
                    // The tens digit follows the same leading-zero rule, reading the +126 counter
                    // through S2.
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16((uint)(c.S2));
                    }
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16((uint)(c.S0 + 124));
                        c.V0 = (uint)(c.V0 + 1);
                        mem.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                        c.V0 = mem.ReadU16((uint)(c.S2));
                        c.V0 = (uint)(c.V0 + 1);
                        mem.WriteU16((uint)(c.S2), (ushort)c.V0);
                    }
                    // The ones digit always counts, even when every digit is zero. For example,
                    // 1234 adds 4 to both counters, 5 adds 1, and 0x0032 (50) adds 2.
                    c.V0 = mem.ReadU16((uint)(c.S0 + 124));
                    c.V1 = (uint)(c.A0 & 65535);
                    mem.WriteU8((uint)(c.S0 + 130), (byte)c.A0);
                    c.V0 = (uint)(c.V0 + 1);
                    mem.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                    // (V1*4+V1)*2 equals V1*10, so T0 becomes the ones digit: 34 - 30 leaves 4.
                    c.V0 = (uint)(c.V1 << 2);
                    c.V0 = (uint)(c.V0 + (uint)c.V1);
                    c.V0 = (uint)(c.V0 << 1);
                    c.T0 = (uint)((uint)c.T0 - (uint)c.V0);
                    c.V1 = mem.ReadU16((uint)(c.S2));
                    c.V0 = (uint)(c.S1 & 16384);
                    c.V1 = (uint)(c.V1 + 1);
                    mem.WriteU16((uint)(c.S2), (ushort)c.V1);
                    mem.WriteU8((uint)(c.S0 + 131), (byte)c.T0);
                    // Bit 14 adds one more to +124 only, matching the extra leading record filled
                    // in the loop. For example, 0x4032 adds 3 to +124 but 2 to +126.
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16((uint)(c.S0 + 124));
                        c.V0 = (uint)(c.V0 + 1);
                        mem.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
                    }
                }
            }
            // Calls through the function pointer stored at 0x8003C6B4, with A0 = 4 and A1 = the
            // +124 count; the result comes back in V0.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14668));
            c.A1 = mem.ReadU16((uint)(c.S0 + 124));
            c.A0 = 4;
            c.RA = 0x801C33F8;
            Dispatcher.Call(c, m, c.V0);
            // Only the low 16 bits of the result are kept, sign-extended. Zero ends this try,
            // leaving only the sub-counter increment at the bottom.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0)
            {
                c.V0 = (uint)(c.A0 << 1);
            }
            else
            {
                // ((A0*2+A0)*4+A0)*4 equals A0*52, selecting the 52-byte record at 0x80086A9C +
                // 52*A0; index 3, for example, gives 0x80086B38.
                c.V0 = (uint)(c.A0 << 1);
                c.V0 = (uint)(c.V0 + (uint)c.A0);
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = (uint)(c.V0 + (uint)c.A0);
                c.V0 = (uint)(c.V0 << 2);
                c.V1 = 0X80080000;
                c.V1 = (uint)(c.V1 + 27292);
                c.A3 = (uint)((uint)c.V0 + (uint)c.V1);
                c.T2 = 0;
                c.V0 = mem.ReadU32((uint)(c.S0 + 52));
                c.V1 = 0X800000;
                // The index is kept at +100 so step 1 can find the same list again, and bit
                // 0x800000 is set in the word at +52.
                mem.WriteU32((uint)(c.S0 + 100), (uint)c.A0);
                c.A0 = 4;
                c.V0 = (uint)(c.V0 | (uint)c.V1);
                mem.WriteU32((uint)(c.S0 + 52), (uint)c.V0);
                c.V1 = mem.ReadU16((uint)(c.S2));
                c.V0 = mem.ReadU16((uint)(c.S2));
                // A0 = 4 - shown digit count selects the first digit byte read from +128. T0 =
                // -2*count is the first horizontal offset, stepping by 4 per digit. With 2 digits,
                // bytes +130 and +131 are read, at offsets -4 and 0.
                c.A0 = (uint)((uint)c.A0 - (uint)c.V1);
                c.V0 = (uint)(c.V0 << 1);
                c.T0 = (uint)(0 - (uint)c.V0);
                // Records are walked through the word at +0 of each until that word is zero. T2
                // stays 0 only for the first pass, which handles the leading record.
                if (c.A3 != 0)
                {
                    c.T5 = (uint)(c.S1 & 49152);
                    c.T1 = 74;
                    c.A2 = 82;
                    c.T3 = 5;
                    c.T4 = 0xFFFFFFF0;
                    c.V1 = (uint)(c.S1 & 16384);
                    c.V0 = (uint)(c.T2 & 65535);
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        bool skipEntry = false;
                        // Every pass after the first fills a digit record. It sets offset (+16,
                        // +18) to (T0, -16), and half-sizes +28/+30 to 3/5 when bit 14 is set,
                        // otherwise to 23/0.
                        if (c.V0 != 0)
                        {
                            mem.WriteU16((uint)(c.A3 + 16), (ushort)c.T0);
                            mem.WriteU16((uint)(c.A3 + 18), (ushort)c.T4);
                            if (c.V1 != 0)
                            {
                                c.V0 = 3;
                                mem.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                                mem.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);
                            }
                            else
                            {
                                c.V0 = 23;
                                mem.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                                mem.WriteU16((uint)(c.A3 + 30), (ushort)0U);
                            }
                            c.V0 = (uint)(c.A0 & 65535);
                            c.V0 = (uint)((uint)c.S0 + (uint)c.V0);
                            c.V0 = mem.ReadU8((uint)(c.V0 + 128));
                            // For digit d, the byte pairs +12/+36 get 8*d+24 and +24/+48 get
                            // 8*d+30, so digit 3 gives 48 and 54. Zero uses 104 and 110, the same
                            // values d = 10 would give.
                            if (c.V0 != 0)
                            {
                                c.V0 = (uint)(c.V0 << 3);
                                c.A1 = (uint)((uint)c.V0 + 24);
                                c.V0 = (uint)((uint)c.V0 + 30);
                                mem.WriteU8((uint)(c.A3 + 36), (byte)c.A1);
                                mem.WriteU8((uint)(c.A3 + 12), (byte)c.A1);
                            }
                            else
                            {
                                c.V0 = 104;
                                mem.WriteU8((uint)(c.A3 + 36), (byte)c.V0);
                                mem.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
                                c.V0 = 110;
                            }
                            mem.WriteU8((uint)(c.A3 + 48), (byte)c.V0);
                            mem.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
                            c.T0 = (uint)((uint)c.T0 + 4);
                            c.A0 = (uint)((uint)c.A0 + 1);
                            // The remaining byte pairs are fixed: 64 at +13/+25 and 73 at +37/+49.
                            c.V0 = 64;
                            mem.WriteU8((uint)(c.A3 + 25), (byte)c.V0);
                            mem.WriteU8((uint)(c.A3 + 13), (byte)c.V0);
                            c.V0 = 73;
                            mem.WriteU8((uint)(c.A3 + 49), (byte)c.V0);
                            mem.WriteU8((uint)(c.A3 + 37), (byte)c.V0);
                        }
                        else
                        {
                            // On the first pass, params with both 0xC000 bits set and params with
                            // only bit 14 set each write their own fixed bytes and sizes. Their
                            // offsets are (0, -16) and (0, -24) respectively.
                            c.V0 = 49152;
                            c.T2 = (uint)(c.T2 + 1);
                            if (c.T5 == c.V0)
                            {
                                c.V0 = 67;
                                mem.WriteU8((uint)(c.A3 + 36), (byte)c.V0);
                                mem.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
                                c.V0 = 89;
                                mem.WriteU8((uint)(c.A3 + 48), (byte)c.V0);
                                mem.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
                                c.V0 = 11;
                                mem.WriteU8((uint)(c.A3 + 25), (byte)c.T1);
                                mem.WriteU8((uint)(c.A3 + 13), (byte)c.T1);
                                mem.WriteU8((uint)(c.A3 + 49), (byte)c.A2);
                                mem.WriteU8((uint)(c.A3 + 37), (byte)c.A2);
                                mem.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                                mem.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);
                                mem.WriteU16((uint)(c.A3 + 16), (ushort)0U);
                                mem.WriteU16((uint)(c.A3 + 18), (ushort)c.T4);
                            }
                            else if (c.V1 != 0)
                            {
                                c.V0 = 32;
                                mem.WriteU8((uint)(c.A3 + 36), (byte)c.V0);
                                mem.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
                                c.V0 = 66;
                                mem.WriteU8((uint)(c.A3 + 48), (byte)c.V0);
                                mem.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
                                c.V0 = 17;
                                mem.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                                c.V0 = 0xFFFFFFE8;
                                mem.WriteU8((uint)(c.A3 + 25), (byte)c.T1);
                                mem.WriteU8((uint)(c.A3 + 13), (byte)c.T1);
                                mem.WriteU8((uint)(c.A3 + 49), (byte)c.A2);
                                mem.WriteU8((uint)(c.A3 + 37), (byte)c.A2);
                                mem.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);
                                mem.WriteU16((uint)(c.A3 + 16), (ushort)0U);
                                mem.WriteU16((uint)(c.A3 + 18), (ushort)c.V0);
                            }
                            else
                            {
                                // With neither flag set, the first record is left unfilled and A3
                                // is not advanced, so the next pass writes the first digit into
                                // this same record.
                                c.V0 = 32;
                                skipEntry = true;
                            }
                        }
                        if (!skipEntry)
                        {
                            // Every filled record gets 26, 504 and 8 at +26, +38 and +50 before A3
                            // moves on.
                            c.V0 = 26;
                            mem.WriteU16((uint)(c.A3 + 26), (ushort)c.V0);
                            c.V0 = 504;
                            mem.WriteU16((uint)(c.A3 + 38), (ushort)c.V0);
                            c.V0 = 8;
                            mem.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
                            c.A3 = mem.ReadU32((uint)(c.A3 + 0));
                        }
                        if (c.A3 == 0)
                            break;
                        c.V0 = (uint)(c.T2 & 65535);
                    }
                    c.V0 = (uint)(c.T2 & 65535);
                }
                // Setup succeeded: the sub-counter is cleared (then raised to 1 below), timer +132
                // is set to 64, and the step becomes 1.
                c.V0 = mem.ReadU16((uint)(c.S0 + 44));
                c.V1 = 64;
                mem.WriteU16((uint)(c.S0 + 46), (ushort)0U);
                mem.WriteU16((uint)(c.S0 + 132), (ushort)c.V1);
                c.V0 = (uint)(c.V0 + 1);
                mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
            }
            // Each setup try, whether or not it succeeded, ends by raising the sub-counter and
            // unwinding the frame.
            c.V0 = mem.ReadU16((uint)(c.S0 + 46));
            c.V0 = (uint)(c.V0 + 1);
            mem.WriteU16((uint)(c.S0 + 46), (ushort)c.V0);
            func_801C3860(c, m);
            return;
        }
    }
    else
    {
        c.V0 = 1;
        if (c.V1 != c.V0)
        {
            c.V0 = 0XFFFF;
            func_801C3860(c, m);
            return;
        }
        c.V0 = 0XFFFF;
        // Timer +132 drops by one per call (adding 0xFFFF, then storing 16 bits). A0 keeps the
        // unmasked sum, whose low bit still matches the new timer. Counting from the 64 set in
        // setup, the 64th call reaches 0 and falls to the destroy.
        c.V1 = mem.ReadU16((uint)(c.S0 + 132));
        c.A0 = (uint)(c.V1 + (uint)c.V0);
        c.V0 = c.A0;
        mem.WriteU16((uint)(c.S0 + 132), (ushort)c.V0);
        c.V0 = (uint)(c.V0 & 65535);
        if (c.V0 != 0)
        {
            // Rebuilds the record pointer from the index saved at +100, using the same 52-byte
            // stride as setup.
            c.V1 = mem.ReadU32((uint)(c.S0 + 100));
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + (uint)c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + (uint)c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 0X80080000;
            c.V1 = (uint)(c.V1 + 27292);
            c.A3 = (uint)((uint)c.V0 + (uint)c.V1);
            // (params>>13)&6 maps bits 14-15 to 0, 2, 4 or 6. OR-ing in the timer's low bit and
            // doubling indexes halfwords at 0x80181080, so T0 alternates between two entries.
            // Params 0x4000 reads entry 3 at timer 63 and entry 2 at timer 62.
            c.V1 = mem.ReadU16((uint)(c.S0 + 48));
            c.V0 = (uint)(c.A0 & 1);
            c.V1 = c.V1 >> 13;
            c.V1 = (uint)(c.V1 & 6);
            c.V0 = (uint)(c.V1 | c.V0);
            c.V0 = (uint)(c.V0 << 1);
            c.At = 0X80180000;
            c.At = (uint)(c.At + (uint)c.V0);
            c.T0 = mem.ReadU16((uint)(c.At + 4224));
            c.V0 = 4;
            // Values 2 and 6 (bit 14 set) take the pulse loop; values 0 and 4 take the shrink path
            // after it.
            if (c.V1 != 0 && c.V1 != c.V0)
            {
                if (c.A3 != 0)
                {
                    c.T1 = 0XFFFF;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = mem.ReadU16((uint)(c.S0 + 132));
                        // Half-sizes +28/+30 grow by 1 at timers 63-60 and shrink by 1 at timers
                        // 59-56, ending back at their setup values.
                        c.V0 = (uint)(c.V1 < 60 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = mem.ReadU16((uint)(c.A3 + 28));
                            c.V1 = mem.ReadU16((uint)(c.A3 + 30));
                            c.V0 = (uint)(c.V0 + 1);
                            c.V1 = (uint)(c.V1 + 1);
                            mem.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                            mem.WriteU16((uint)(c.A3 + 30), (ushort)c.V1);
                        }
                        else
                        {
                            c.V0 = (uint)(c.V1 < 56 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = mem.ReadU16((uint)(c.A3 + 28));
                                c.V1 = mem.ReadU16((uint)(c.A3 + 30));
                                c.V0 = (uint)(c.V0 + (uint)c.T1);
                                c.V1 = (uint)(c.V1 + (uint)c.T1);
                                mem.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
                                mem.WriteU16((uint)(c.A3 + 30), (ushort)c.V1);
                            }
                        }
                        // The centre is entity +2/+6 plus the record's +16/+18. Halfwords +8/+32
                        // get centre x - w and +20/+44 get centre x + w. Halfwords +10/+22 get
                        // centre y - h and +34/+46 get centre y + h.
                        c.V1 = mem.ReadU16((uint)(c.S0 + 2));
                        c.A2 = mem.ReadU16((uint)(c.S0 + 6));
                        c.V0 = mem.ReadU16((uint)(c.A3 + 16));
                        c.A1 = mem.ReadU16((uint)(c.A3 + 28));
                        c.A0 = mem.ReadU16((uint)(c.A3 + 28));
                        c.V1 = (uint)((uint)c.V1 + (uint)c.V0);
                        c.A1 = (uint)((uint)c.V1 - (uint)c.A1);
                        c.A0 = (uint)((uint)c.A0 + (uint)c.V1);
                        c.V0 = mem.ReadU16((uint)(c.A3 + 18));
                        c.V1 = mem.ReadU16((uint)(c.A3 + 30));
                        mem.WriteU16((uint)(c.A3 + 14), (ushort)c.T0);
                        mem.WriteU16((uint)(c.A3 + 32), (ushort)c.A1);
                        mem.WriteU16((uint)(c.A3 + 8), (ushort)c.A1);
                        mem.WriteU16((uint)(c.A3 + 44), (ushort)c.A0);
                        mem.WriteU16((uint)(c.A3 + 20), (ushort)c.A0);
                        c.A2 = (uint)((uint)c.A2 + (uint)c.V0);
                        c.V0 = mem.ReadU16((uint)(c.A3 + 30));
                        c.V1 = (uint)((uint)c.V1 + (uint)c.A2);
                        mem.WriteU16((uint)(c.A3 + 46), (ushort)c.V1);
                        mem.WriteU16((uint)(c.A3 + 34), (ushort)c.V1);
                        c.V0 = (uint)((uint)c.A2 - (uint)c.V0);
                        mem.WriteU16((uint)(c.A3 + 22), (ushort)c.V0);
                        mem.WriteU16((uint)(c.A3 + 10), (ushort)c.V0);
                        // +50 becomes 19 for the last five timer values (5 down to 1) and 2 before
                        // that.
                        c.V0 = mem.ReadU16((uint)(c.S0 + 132));
                        c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
                        if (c.V0 != 0)
                            c.V0 = 19;
                        else
                            c.V0 = 2;
                        mem.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
                        c.A3 = mem.ReadU32((uint)(c.A3 + 0));
                    }
                    while (c.A3 != 0);
                }
                // When +136 is zero, the code at 0x801C3850 also lowers word +4 by 0x8000 before
                // the frame is restored; otherwise only the frame is restored.
                c.V0 = mem.ReadU16((uint)(c.S0 + 136));
                if (c.V0 == 0)
                {
                    Dispatcher.Call(c, m, 0x801C3850);
                    return;
                }
                func_801C3860(c, m);
                return;
            }
            // Shrink path for categories 0 and 4. With an empty list it only applies the +4 step
            // and returns.
            if (c.A3 == 0)
            {
                Dispatcher.Call(c, m, 0x801C3850);
                return;
            }
            // Half-width +28 shrinks to a floor of 3 and half-height +30 grows to a ceiling of 10,
            // one unit per call.
            c.V0 = mem.ReadU16((uint)(c.A3 + 28));
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16((uint)(c.A3 + 28));
                c.V0 = (uint)(c.V0 - 1);
                mem.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
            }
            c.V0 = mem.ReadU16((uint)(c.A3 + 30));
            c.V0 = (uint)(c.V0 < 10 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16((uint)(c.A3 + 30));
                c.V0 = (uint)(c.V0 + 1);
                mem.WriteU16((uint)(c.A3 + 30), (ushort)c.V0);
            }
            // The bottom edge stays at centre y + 5 and the top is bottom - h. Top corners use x ±
            // w; bottom corners use x ± 3, passed in V0 and A1. With y 100, +18 of -16, w 22 and h
            // 1, the top is 88 and the bottom 89.
            c.A1 = mem.ReadU16((uint)(c.S0 + 2));
            c.A0 = mem.ReadU16((uint)(c.S0 + 6));
            c.V1 = mem.ReadU16((uint)(c.A3 + 18));
            c.V0 = mem.ReadU16((uint)(c.A3 + 30));
            c.A2 = mem.ReadU16((uint)(c.A3 + 30));
            mem.WriteU16((uint)(c.A3 + 14), (ushort)c.T0);
            c.A0 = (uint)((uint)c.A0 + (uint)c.V1);
            c.V0 = (uint)(c.V0 - 5);
            c.A0 = (uint)((uint)c.A0 - (uint)c.V0);
            c.A2 = (uint)((uint)c.A2 + (uint)c.A0);
            c.V0 = mem.ReadU16((uint)(c.A3 + 16));
            c.V1 = mem.ReadU16((uint)(c.A3 + 28));
            mem.WriteU16((uint)(c.A3 + 22), (ushort)c.A0);
            mem.WriteU16((uint)(c.A3 + 10), (ushort)c.A0);
            mem.WriteU16((uint)(c.A3 + 46), (ushort)c.A2);
            mem.WriteU16((uint)(c.A3 + 34), (ushort)c.A2);
            c.A1 = (uint)((uint)c.A1 + (uint)c.V0);
            c.V0 = mem.ReadU16((uint)(c.A3 + 28));
            c.V1 = (uint)((uint)c.A1 + (uint)c.V1);
            mem.WriteU16((uint)(c.A3 + 20), (ushort)c.V1);
            c.V0 = (uint)((uint)c.A1 - (uint)c.V0);
            mem.WriteU16((uint)(c.A3 + 8), (ushort)c.V0);
            c.V0 = (uint)((uint)c.A1 - 3);
            c.A1 = (uint)((uint)c.A1 + 3);
            // func_801C381C finishes this record and hands any next record to func_801C3774, which
            // repeats these steps.
            func_801C381C(c, m);
            return;
        }
    }
    // Reached for step 0 with sub-counter 9 and for step 1 when the timer hits 0: the entity is
    // destroyed and the frame restored.
    c.A0 = c.S0;
    c.RA = 0x801C3614;
    TE2_DestroyEntity(c, m);
    func_801C3860(c, m);
}
/// <summary>
/// Repeats the per-record shrink step for the second and later records. It relies on the S0, T0 and
/// saved frame left by func_801C31D8, and it ends in func_801C381C.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public static void func_801C3774(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    c.V0 = mem.ReadU16((uint)(c.A3 + 28));
    c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
    if (c.V0 == 0)
    {
        c.V0 = mem.ReadU16((uint)(c.A3 + 28));
        c.V0 = (uint)(c.V0 - 1);
        mem.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
    }
    c.V0 = mem.ReadU16((uint)(c.A3 + 30));
    c.V0 = (uint)(c.V0 < 10 ? 1 : 0);
    if (c.V0 != 0)
    {
        c.V0 = mem.ReadU16((uint)(c.A3 + 30));
        c.V0 = (uint)(c.V0 + 1);
        mem.WriteU16((uint)(c.A3 + 30), (ushort)c.V0);
    }
    c.A1 = mem.ReadU16((uint)(c.S0 + 2));
    c.A0 = mem.ReadU16((uint)(c.S0 + 6));
    c.V1 = mem.ReadU16((uint)(c.A3 + 18));
    c.V0 = mem.ReadU16((uint)(c.A3 + 30));
    c.A2 = mem.ReadU16((uint)(c.A3 + 30));
    mem.WriteU16((uint)(c.A3 + 14), (ushort)c.T0);
    c.A0 = (uint)((uint)c.A0 + (uint)c.V1);
    c.V0 = (uint)(c.V0 - 5);
    c.A0 = (uint)((uint)c.A0 - (uint)c.V0);
    c.A2 = (uint)((uint)c.A2 + (uint)c.A0);
    c.V0 = mem.ReadU16((uint)(c.A3 + 16));
    c.V1 = mem.ReadU16((uint)(c.A3 + 28));
    mem.WriteU16((uint)(c.A3 + 22), (ushort)c.A0);
    mem.WriteU16((uint)(c.A3 + 10), (ushort)c.A0);
    mem.WriteU16((uint)(c.A3 + 46), (ushort)c.A2);
    mem.WriteU16((uint)(c.A3 + 34), (ushort)c.A2);
    c.A1 = (uint)((uint)c.A1 + (uint)c.V0);
    c.V0 = mem.ReadU16((uint)(c.A3 + 28));
    c.V1 = (uint)((uint)c.A1 + (uint)c.V1);
    mem.WriteU16((uint)(c.A3 + 20), (ushort)c.V1);
    c.V0 = (uint)((uint)c.A1 - (uint)c.V0);
    mem.WriteU16((uint)(c.A3 + 8), (ushort)c.V0);
    c.V0 = (uint)((uint)c.A1 - 3);
    c.A1 = (uint)((uint)c.A1 + 3);
    func_801C381C(c, m);
}
/// <summary>
/// Stores the bottom-corner x values passed in V0 and A1 and sets +50 from the timer. It recurses
/// into func_801C3774 for the next record. At the end of the list, it lowers word +4 by 0x8000
/// regardless of +136, then unwinds.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public static void func_801C381C(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    mem.WriteU16((uint)(c.A3 + 32), (ushort)c.V0);
    mem.WriteU16((uint)(c.A3 + 44), (ushort)c.A1);
    c.V0 = mem.ReadU16((uint)(c.S0 + 132));
    c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
    if (c.V0 != 0)
        c.V0 = 19;
    else
        c.V0 = 2;
    mem.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
    c.A3 = mem.ReadU32((uint)(c.A3 + 0));
    if (c.A3 != 0)
    {
        func_801C3774(c, m);
        return;
    }
    c.V0 = mem.ReadU32((uint)(c.S0 + 4));
    c.V1 = 0XFFFF8000;
    c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
    mem.WriteU32((uint)(c.S0 + 4), (uint)c.V0);
    c.RA = mem.ReadU32((uint)(c.SP + 28));
    c.S2 = mem.ReadU32((uint)(c.SP + 24));
    c.S1 = mem.ReadU32((uint)(c.SP + 20));
    c.S0 = mem.ReadU32((uint)(c.SP + 16));
    c.SP = (uint)(c.SP + 32);
}
/// <summary>
/// Lowers word +4 by 0x8000 (adding 0xFFFF8000) and then unwinds the 32-byte frame of
/// func_801C31D8.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public static void func_801C3850(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    c.V0 = mem.ReadU32((uint)(c.S0 + 4));
    c.V1 = 0XFFFF8000;
    c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
    mem.WriteU32((uint)(c.S0 + 4), (uint)c.V0);
    c.RA = mem.ReadU32((uint)(c.SP + 28));
    c.S2 = mem.ReadU32((uint)(c.SP + 24));
    c.S1 = mem.ReadU32((uint)(c.SP + 20));
    c.S0 = mem.ReadU32((uint)(c.SP + 16));
    c.SP = (uint)(c.SP + 32);
    return;
}
/// <summary>
/// Epilogue only: reloads RA, S2, S1 and S0 from the frame func_801C31D8 built and pops 32 bytes.
/// With any other frame on top, it would reload the wrong values.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public static void func_801C3860(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    c.RA = mem.ReadU32((uint)(c.SP + 28));
    c.S2 = mem.ReadU32((uint)(c.SP + 24));
    c.S1 = mem.ReadU32((uint)(c.SP + 20));
    c.S0 = mem.ReadU32((uint)(c.SP + 16));
    c.SP = (uint)(c.SP + 32);
    return;
}
/// <summary>
/// A0 is the entity and A1 a layout record of halfwords: +0 x, +2 y, +4 a 10-bit id with a 3-bit
/// field in bits 10-12, +6 whose high byte goes to +50, and +8 params. The entity goes through
/// TE2_DestroyEntity before any field is written.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public static void TE2_CreateEntityFromLayout(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    // This frame keeps RA at +24, unlike the update routine's +28, and is unwound inline at the
    // end.
    c.SP = (uint)(c.SP - 32);
    mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
    c.S0 = c.A0;
    mem.WriteU32((uint)(c.SP + 20), (uint)c.S1);
    mem.WriteU32((uint)(c.SP + 24), (uint)c.RA);
    c.S1 = c.A1;
    c.RA = 0x801C3898;
    TE2_DestroyEntity(c, m);
    c.V0 = mem.ReadU16((uint)(c.S1 + 4));
    c.V0 = (uint)(c.V0 & 1023);
    mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
    // The id indexes 4-byte entries at 0x801807BC, and the word found is stored at +40. For
    // example, +4 = 0x1C05 gives id 5, read from 0x801807D0, and 7 at +104.
    c.V0 = mem.ReadU16((uint)(c.S0 + 38));
    c.V0 = (uint)(c.V0 << 2);
    c.At = 0X80180000;
    c.At = (uint)(c.At + (uint)c.V0);
    c.V0 = mem.ReadU32((uint)(c.At + 1980));
    mem.WriteU32((uint)(c.S0 + 40), (uint)c.V0);
    // Positions are stored relative to the halfwords at 0x80072B3E and 0x80072B42, into +2 and +6,
    // which the update routine treats as the centre.
    c.V0 = mem.ReadU16((uint)(c.S1 + 0));
    c.V1 = 0X80070000;
    c.V1 = mem.ReadU16((uint)(c.V1 + 11070));
    c.V0 = (uint)((uint)c.V0 - (uint)c.V1);
    mem.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
    c.V0 = mem.ReadU16((uint)(c.S1 + 2));
    c.V1 = 0X80070000;
    c.V1 = mem.ReadU16((uint)(c.V1 + 11074));
    c.V0 = (uint)((uint)c.V0 - (uint)c.V1);
    mem.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
    c.V0 = mem.ReadU16((uint)(c.S1 + 8));
    mem.WriteU16((uint)(c.S0 + 48), (ushort)c.V0);
    c.V0 = mem.ReadU16((uint)(c.S1 + 6));
    c.V0 = (uint)(c.V0 >> 8);
    mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
    c.V0 = mem.ReadU16((uint)(c.S1 + 4));
    c.V0 = (uint)(c.V0 >> 10);
    c.V0 = (uint)(c.V0 & 7);
    mem.WriteU16((uint)(c.S0 + 104), (ushort)c.V0);
    c.RA = mem.ReadU32((uint)(c.SP + 24));
    c.S1 = mem.ReadU32((uint)(c.SP + 20));
    c.S0 = mem.ReadU32((uint)(c.SP + 16));
    c.SP = (uint)(c.SP + 32);
    return;
}
[MethodImpl(MethodImplOptions.NoInlining)] public static void TE2_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m)
{
    // When the widescreen pre-hook returns false, the normal implementation is skipped for this
    // call.
    if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
    TE2_CreateEntityWhenInVerticalRange_Impl(c, m);
}
}
