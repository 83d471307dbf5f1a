/*
 * Holds three routines that work only through a CPU register context and emulated memory, taking
 * arguments in A0 to A3 and on the caller's stack, and returning with the saved registers and RA
 * put back. The first blends two 16-colour rows over a number of steps, uploads each blended row
 * with LoadImage and stores GetClut's result for that row in a halfword table. The second reads
 * two coordinates through a global pointer and turns their distance from 128 into a signed step
 * and a level, then calls a routine whose address it reads from memory. The third advances a small
 * state machine kept in bytes of the record at A0, and on some states calls
 * PrimDecreaseBrightness_top.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_top
    {
        /// <summary>
        /// Blends the 16-colour row picked by A1 into the row picked by A2 over A3 steps. For step
        /// k, the A2 row's weight is k*4096/A3, so with A3=4 the steps use 0, 1024, 2048 and 3072.
        /// Each blended row is uploaded to x = halfword 0 of the A0 record and y = halfword 2 plus
        /// k. GetClut's result for that spot goes into the halfword table at index (stack argument
        /// + k).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClutLerp_top(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The 96-byte frame holds 16 blended halfwords at SP+16, a rectangle of x, y, width
            // and height at SP+48, and the callee-saved registers with RA at SP+64..92.
            c.SP = c.SP - 96u;
            mem.WriteU32(c.SP + 84u, c.S5);
            // The fifth argument is at the caller's SP+16, which is SP+112 once this frame exists;
            // it is the first index used in the output table.
            c.S5 = mem.ReadU16(c.SP + 112u);
            mem.WriteU32(c.SP + 72u, c.S2);
            c.S2 = c.A0; // move
            mem.WriteU32(c.SP + 64u, c.S0);
            c.S0 = 0u; // move
            mem.WriteU32(c.SP + 92u, c.RA);
            mem.WriteU32(c.SP + 88u, c.S6);
            mem.WriteU32(c.SP + 80u, c.S4);
            mem.WriteU32(c.SP + 76u, c.S3);
            mem.WriteU32(c.SP + 68u, c.S1);
            c.V1 = mem.ReadU16(c.S2 + 0u);
            c.V0 = 16u;
            mem.WriteU16(c.SP + 52u, (ushort)c.V0);
            c.V0 = 1u;
            c.S1 = c.A3; // move
            c.A1 = c.A1 & 65535u;
            // Shifting left by 5 multiplies the row index by 32, the byte size of 16 halfwords, so
            // row 3 starts 96 bytes past the table base.
            c.A1 = c.A1 << 5;
            mem.WriteU16(c.SP + 54u, (ushort)c.V0);
            c.V0 = 2147942400u; // lui $v0, 32768
            c.V0 = c.V0 - 13364u;
            c.S4 = c.A1 + c.V0;
            c.A2 = c.A2 & 65535u;
            c.A2 = c.A2 << 5;
            c.S3 = c.A2 + c.V0;
            mem.WriteU16(c.SP + 48u, (ushort)c.V1);
            // A count of zero or less blends and writes nothing. A positive count also keeps the
            // divisor nonzero and not -1, so neither Break path can run.
            if ((int)c.S1 > 0)
            {
                c.S6 = 4096u;
                c.V0 = c.S0 << 12;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.S1 != 0u)
                    {
                        // Signed (S0<<12)/S1 into LO; for example, step 1 of 4 gives 1024.
                        if (c.V0 == 2147483648u && c.S1 == 4294967295u) { c.LO = 2147483648u; c.HI = 0u; } else { c.LO = (uint)((int)c.V0 / (int)c.S1); c.HI = (uint)((int)c.V0 % (int)c.S1); }
                    }
                    if (c.S1 == 0u)
                    {
                        Bios.Break(c, m);
                    }
                    c.At = 4294967295u;
                    if (c.S1 != c.At)
                    {
                        c.At = 2147483648u;
                    }
                    else
                    {
                        c.At = 2147483648u;
                        if (c.V0 == c.At)
                        {
                            Bios.Break(c, m);
                        }
                    }
                    // T5 weights the A2 row and T6 = 4096 - T5 weights the A1 row, both with 12
                    // fraction bits.
                    c.T5 = c.LO;
                    c.T4 = 0u; // move
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    c.T6 = c.S6 - c.T5;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // Each colour has 5-bit fields at bits 0, 5 and 10 plus flag bit 15. Every
                        // field becomes (a*T6 + b*T5) >> 12; for example, a=31 and b=0 with
                        // weights 3072 and 1024 give 95232 >> 12 = 23.
                        c.A1 = mem.ReadU16(c.T2 + 0u);
                        c.V0 = c.A1 & 31u;
                        {
                            long p = (long)(int)c.V0 * (long)(int)c.T6;
                            c.LO = (uint)p;
                            c.HI = (uint)(p >> 32);
                        }
                        c.T0 = mem.ReadU16(c.T3 + 0u);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 31u;
                        {
                            long p = (long)(int)c.V0 * (long)(int)c.T5;
                            c.LO = (uint)p;
                            c.HI = (uint)(p >> 32);
                        }
                        c.A0 = mem.ReadU16(c.T2 + 0u);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;
                        c.V0 = c.V0 & 31u;
                        {
                            long p = (long)(int)c.V0 * (long)(int)c.T6;
                            c.LO = (uint)p;
                            c.HI = (uint)(p >> 32);
                        }
                        c.V1 = mem.ReadU16(c.T3 + 0u);
                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;
                        c.V0 = c.V0 & 31u;
                        {
                            long p = (long)(int)c.V0 * (long)(int)c.T5;
                            c.LO = (uint)p;
                            c.HI = (uint)(p >> 32);
                        }
                        c.V0 = c.LO;
                        c.A0 = c.A0 >> 10;
                        c.A0 = c.A0 & 31u;
                        {
                            long p = (long)(int)c.A0 * (long)(int)c.T6;
                            c.LO = (uint)p;
                            c.HI = (uint)(p >> 32);
                        }
                        c.T3 = c.T3 + 2u;
                        c.T2 = c.T2 + 2u;
                        // Bit 15 of the blended colour is set if either source colour has it.
                        c.A1 = c.A1 & 32768u;
                        c.T0 = c.T0 & 32768u;
                        c.A1 = c.A1 | c.T0;
                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 = c.V1 & 31u;
                        {
                            long p = (long)(int)c.V1 * (long)(int)c.T5;
                            c.LO = (uint)p;
                            c.HI = (uint)(p >> 32);
                        }
                        c.T0 = c.SP + 16u;
                        c.A3 = c.A3 + c.T1;
                        c.A3 = c.A3 >> 12;
                        c.A1 = c.A1 | c.A3;
                        c.A2 = c.A2 + c.V0;
                        c.A2 = c.A2 >> 12;
                        c.A2 = c.A2 << 5;
                        c.A1 = c.A1 | c.A2;
                        c.V1 = c.T4 << 1;
                        c.T4 = c.T4 + 1u;
                        c.V1 = c.V1 + c.T0;
                        c.V0 = c.LO;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 >> 12;
                        c.A0 = c.A0 << 10;
                        c.A1 = c.A1 | c.A0;
                        c.V0 = (uint)((int)c.T4 < 16 ? 1 : 0);
                        // The exit comes before the store on the sixteenth entry, so the store
                        // after the loop writes that last one; 16 halfwords are written in all.
                        if (c.V0 == 0u) break;
                        mem.WriteU16(c.V1 + 0u, (ushort)c.A1);
                    }
                    mem.WriteU16(c.V1 + 0u, (ushort)c.A1);
                    c.A0 = c.SP + 48u;
                    // The row's y is the record's y plus the step number, so successive steps land
                    // on successive rows.
                    c.V0 = mem.ReadU16(c.S2 + 2u);
                    c.A1 = c.T0; // move
                    c.V0 = c.V0 + c.S0;
                    mem.WriteU16(c.SP + 50u, (ushort)c.V0);
                    // RA is set before each call to the return address the callee expects.
                    c.RA = 2149280428u;
                    SoTN_main.LoadImage(c, m);
                    c.A0 = (uint)(short)mem.ReadU16(c.SP + 48u);
                    c.A1 = (uint)(short)mem.ReadU16(c.SP + 50u);
                    c.RA = 2149280444u;
                    SoTN_main.GetClut(c, m);
                    // GetClut's V0 is stored at the fixed table base plus 2*(S5+S0), one halfword
                    // per step.
                    c.V1 = c.S5 + c.S0;
                    c.S0 = c.S0 + 1u;
                    c.V1 = c.V1 << 1;
                    c.At = 2147745792u; // lui $at, 32768
                    c.At = c.At + c.V1;
                    mem.WriteU16(c.At - 16124u, (ushort)c.V0);
                    // Steps continue while S0 < S1, compared as signed.
                    c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.V0 = c.S0 << 12;
                }
                c.V0 = c.S0 << 12;
            }
            c.RA = mem.ReadU32(c.SP + 92u);
            c.S6 = mem.ReadU32(c.SP + 88u);
            c.S5 = mem.ReadU32(c.SP + 84u);
            c.S4 = mem.ReadU32(c.SP + 80u);
            c.S3 = mem.ReadU32(c.SP + 76u);
            c.S2 = mem.ReadU32(c.SP + 72u);
            c.S1 = mem.ReadU32(c.SP + 68u);
            c.S0 = mem.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }

        /// <summary>
        /// Reads a pointer from a fixed global and takes its halfwords at +2 and +6 as two
        /// coordinates measured from 128. The first coordinate gives A2, a signed step in -8..8,
        /// and both give A1, a level of at most 127. When A1 is positive, the routine at the
        /// address held in another global is called with A0's low 16 bits sign-extended, A1 and A2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlaySfxPositional_top(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400u; // lui $v0, 32768
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 2u);
            // dx = coordinate - 128; for example, 224 gives 96.
            c.A1 = c.V0 - 128u;
            c.V0 = c.A1; // move
            if ((int)c.A1 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 - 32u;
            // (|dx| - 32) >> 5 gives the step: 96 gives 2, while |dx| below 32 gives a negative
            // value that is clamped to 0 below.
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
            // The low 16 bits, sign-extended, are clamped to 0..8, then given dx's sign, so a
            // coordinate of 32 gives -2.
            if (c.V0 == 0u)
            {
                c.A2 = 8u;
            }
            else if ((int)c.V1 < 0)
            {
                c.A2 = 0u;
            }
            if ((int)c.A1 < 0)
            {
                c.A2 = 0u - c.A2;
            }
            c.V0 = c.A1; // move
            if ((int)c.A1 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V1 = 2147942400u; // lui $v1, 32768
            // The global pointer is read again here rather than kept from the first read.
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            // A1 is how far |dx| exceeds 96; the second coordinate's distance from 128 adds only
            // the part beyond 112.
            c.A1 = c.V0 - 96u;
            c.V0 = mem.ReadU16(c.V1 + 6u);
            c.V0 = (uint)(int)(short)c.V0;
            c.V0 = c.V0 - 128u;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 - 112u;
            if ((int)c.V0 <= 0)
            {
                c.V1 = c.A1; // move
            }
            else
            {
                c.V1 = c.A1;
                c.V1 = (uint)((int)c.A1 + (int)c.V0);
            }
            // Bit 15 of the sum decides: a negative 16-bit sum becomes 0, otherwise the arithmetic
            // shift by 17 halves it.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0)
            {
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            else
            {
                c.V0 = (uint)((int)c.V0 >> 17);
                c.V1 = 0u;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            c.V1 = 127u;
            // The level is 127 minus half the excess. For example, coordinates 300 and 128 give dx
            // 172, an excess of 76, a half of 38, a level of 89 and a step of 4.
            c.A1 = c.V1 - c.V0;
            c.A0 = c.A0 << 16;
            // The call happens only while half the excess stays below 127.
            if ((int)c.A1 > 0)
            {
                c.A2 = c.A2 << 16;
                c.V0 = 2147745792u; // lui $v0, 32768
                c.V0 = mem.ReadU32(c.V0 - 14248u);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 2149280756u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Byte 43 of the record at A0 is a state. In state 0, byte 19 counts toward a switch to
        /// state 1 or 2. States 1 and 2 grow or shrink halfwords of the record by an amount that
        /// builds up from byte 31, then call PrimDecreaseBrightness_top with A0 unchanged and A1 =
        /// 4. Other states change nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StageNamePopupDissolver_top(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.V1 = mem.ReadU8(c.A0 + 43u);
            c.V0 = 1u;
            // In state 1, byte 31 counts up to 20. Each call adds byte31/5, which is 0 to 4, to
            // the halfwords at +8 and +20, and copies the new +8 value to +32 and +44.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                c.V0 = mem.ReadU8(c.A0 + 31u);
                c.V0 = (uint)((int)c.V0 < 20 ? 1 : 0);
                c.V1 = 3435921408u;
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU8(c.A0 + 31u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU8(c.A0 + 31u, (byte)c.V0);
                }
                c.V0 = mem.ReadU8(c.A0 + 31u);
                c.V1 = c.V1 | 52429u;
                {
                    ulong p = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)p;
                    c.HI = (uint)(p >> 32);
                }
                c.A1 = 4u;
                // HI >> 2 from this unsigned multiply is byte 31 divided by 5, rounded down; for
                // example, 13 gives 2 and 20 gives 4.
                c.V0 = c.HI;
                c.V1 = c.V0 >> 2;
                c.V0 = mem.ReadU16(c.A0 + 8u);
                c.V1 = c.V1 & 255u;
                c.V0 = c.V1 + c.V0;
                mem.WriteU16(c.A0 + 8u, (ushort)c.V0);
                mem.WriteU16(c.A0 + 32u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.A0 + 20u);
                c.A2 = mem.ReadU16(c.A0 + 8u);
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.A0 + 20u, (ushort)c.V1);
                mem.WriteU16(c.A0 + 44u, (ushort)c.A2);
                c.RA = 2149281220u;
                PrimDecreaseBrightness_top(c, m);
            }
            else
            {
                // State 2 does the same as state 1 but subtracts. The halfword stores wrap modulo
                // 65536 if a value goes below 0.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = mem.ReadU8(c.A0 + 31u);
                        c.V0 = (uint)((int)c.V0 < 20 ? 1 : 0);
                        c.V1 = 3435921408u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.A0 + 31u);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU8(c.A0 + 31u, (byte)c.V0);
                        }
                        c.V0 = mem.ReadU8(c.A0 + 31u);
                        c.V1 = c.V1 | 52429u;
                        {
                            ulong p = (ulong)c.V0 * (ulong)c.V1;
                            c.LO = (uint)p;
                            c.HI = (uint)(p >> 32);
                        }
                        c.A1 = 4u;
                        c.V0 = c.HI;
                        c.V1 = c.V0 >> 2;
                        c.V0 = mem.ReadU16(c.A0 + 8u);
                        c.A2 = c.V1 & 255u;
                        c.V0 = c.V0 - c.A2;
                        mem.WriteU16(c.A0 + 8u, (ushort)c.V0);
                        mem.WriteU16(c.A0 + 32u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.A0 + 20u);
                        c.V1 = mem.ReadU16(c.A0 + 8u);
                        c.V0 = c.V0 - c.A2;
                        mem.WriteU16(c.A0 + 20u, (ushort)c.V0);
                        mem.WriteU16(c.A0 + 44u, (ushort)c.V1);
                        c.RA = 2149281220u;
                        PrimDecreaseBrightness_top(c, m);
                    }
                }
                else if (c.V1 == 0u)
                {
                    // Byte 19 below 128 counts down, and reaching 0 switches to state 1. Values
                    // from 128 to 255 count up, and wrapping past 255 to 0 switches to state 2.
                    // For example, 3 switches on the third call and 250 on the sixth.
                    c.V0 = mem.ReadU8(c.A0 + 19u);
                    c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = mem.ReadU8(c.A0 + 19u);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU8(c.A0 + 19u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = 1u;
                            mem.WriteU8(c.A0 + 43u, (byte)c.V0);
                        }
                        c.V0 = 1u;
                    }
                    else
                    {
                        c.V0 = mem.ReadU8(c.A0 + 19u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU8(c.A0 + 19u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = 2u;
                            mem.WriteU8(c.A0 + 43u, (byte)c.V0);
                        }
                        c.V0 = 2u;
                    }
                    c.V1 = mem.ReadU8(c.A0 + 43u);
                    c.V0 = 1u;
                    // Runs only on the call that leaves state 0. It sets three bytes at A1..A1+2
                    // and three at A1+24..A1+26 to 80, with A1 at A0+16 for state 1 and A0+4 for
                    // state 2. Byte 31 is then reset so the next state's amount starts from 0.
                    if (c.V1 != 0u)
                    {
                        c.A1 = c.A0 + 4u;
                        if (c.V1 == c.V0)
                        {
                            c.A1 = c.A0 + 16u;
                        }
                        c.A3 = 80u;
                        c.A2 = 1u;
                        // The outer loop runs twice (A2 = 1, then 0). The inner loop runs three
                        // times (V1 = 2, 1, 0), writing downward from A1+2.
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V1 = 2u;
                            c.V0 = c.A1 + 2u;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                mem.WriteU8(c.V0 + 0u, (byte)c.A3);
                                c.V1 = c.V1 - 1u;
                                if ((int)c.V1 < 0) break;
                                c.V0 = c.V0 - 1u;
                            }
                            c.V0 = c.V0 - 1u;
                            c.A2 = c.A2 - 1u;
                            if ((int)c.A2 < 0) break;
                            c.A1 = c.A1 + 24u;
                        }
                        c.A1 = c.A1 + 24u;
                        mem.WriteU8(c.A0 + 31u, (byte)0u);
                    }
                }
            }
            // Restores RA and releases the 24-byte frame; both state branches and the state-0 path
            // end here.
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
