/*
 * Three routines that work directly on emulated MIPS registers in CpuContext and on PSMemory. Each
 * one saves the registers it uses in a stack frame first and restores them before returning.
 * ClutLerp_rare blends two 16-colour 15-bit palette rows in 4.12 fixed point, one step at a time.
 * It uploads each blend with LoadImage and records the value that GetClut returns for it.
 * PlaySfxPositional_rare works out a pan and a level from the X and Y words of an object reached
 * through a global pointer, then calls a routine through a pointer read from memory.
 * StageNamePopupDissolver_rare runs a byte-coded state machine in a record at A0 that moves fields
 * and calls PrimDecreaseBrightness_rare.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rare
    {
        /// <summary>
        /// Arguments: A0 points at two halfwords, a base X and a base Y. A1 and A2 are palette row
        /// indices, A3 is the step count, and the halfword at caller SP+16 is an index into an
        /// output table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClutLerp_rare(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 96;
            ps.WriteU32((uint)(c.SP + 84), (uint)c.S5);
            // After the 96-byte frame is taken, SP+112 is the caller's SP+16, where the fifth
            // argument is passed on the stack.
            c.S5 = ps.ReadU16((uint)(c.SP + 112));
            ps.WriteU32((uint)(c.SP + 72), (uint)c.S2);
            c.S2 = c.A0;
            ps.WriteU32((uint)(c.SP + 64), (uint)c.S0);
            c.S0 = 0;
            ps.WriteU32((uint)(c.SP + 92), (uint)c.RA);
            ps.WriteU32((uint)(c.SP + 88), (uint)c.S6);
            ps.WriteU32((uint)(c.SP + 80), (uint)c.S4);
            ps.WriteU32((uint)(c.SP + 76), (uint)c.S3);
            ps.WriteU32((uint)(c.SP + 68), (uint)c.S1);
            // Builds a rectangle at SP+48. X comes from the first halfword at A0, width 16 goes at
            // +52 and height 1 at +54. Y at +50 is filled in for each step.
            c.V1 = ps.ReadU16((uint)c.S2);
            c.V0 = 16;
            ps.WriteU16((uint)(c.SP + 52), (ushort)c.V0);
            c.V0 = 1;
            c.S1 = c.A3;
            c.A1 &= 65535;
            // Each palette row is 32 bytes, or 16 halfword colours. For example, index 3 lands 96
            // bytes past the table base built below.
            c.A1 <<= 5;
            ps.WriteU16((uint)(c.SP + 54), (ushort)c.V0);
            c.V0 = 2147942400;
            c.V0 -= 13364;
            c.S4 = c.A1 + c.V0;
            c.A2 &= 65535;
            c.A2 <<= 5;
            c.S3 = c.A2 + c.V0;
            // With a zero or negative count nothing is uploaded, and only the rectangle's X word
            // is written.
            if ((int)c.S1 <= 0)
            {
                ps.WriteU16((uint)(c.SP + 48), (ushort)c.V1);
            }
            else
            {
                ps.WriteU16((uint)(c.SP + 48), (ushort)c.V1);
                c.S6 = 4096;
                // The blend factor is t = step*4096/count, so 4096 stands for 1.0. With count 4
                // the factors are 0, 1024, 2048 and 3072.
                c.V0 = (uint)c.S0 << 12;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.S1 != 0)
                    {
                        // This mirrors MIPS division: LO gets the quotient and HI the remainder. A
                        // zero divisor triggers a BIOS break.
                        if (c.V0 == 2147483648 && c.S1 == 4294967295)
                        {
                            c.LO = 2147483648;
                            c.HI = 0;
                        }
                        else
                        {
                            c.LO = (uint)((int)c.V0 / (int)c.S1);
                            c.HI = (uint)((int)c.V0 % (int)c.S1);
                        }
                    }
                    if (c.S1 == 0) { Bios.Break(c, m); }
                    c.At = 4294967295;
                    if (c.S1 != c.At)
                    {
                        c.At = 2147483648;
                    }
                    else
                    {
                        c.At = 2147483648;
                        if (c.V0 == c.At) { Bios.Break(c, m); }
                    }
                    c.T5 = c.LO;
                    c.T4 = 0;
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    // The first row is weighted by 4096-t and the second by t. At step 0 the
                    // result is exactly the first row.
                    c.T6 = (uint)c.S6 - c.T5;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A1 = ps.ReadU16((uint)c.T2);
                        // Each colour splits into three 5-bit fields at bits 0, 5 and 10. Each
                        // field is multiplied by its weight and the two products are added.
                        c.V0 = c.A1 & 31;
                        { long _r = (long)(int)c.V0 * (long)(int)c.T6; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
                        c.T0 = ps.ReadU16((uint)c.T3);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 31;
                        { long _r = (long)(int)c.V0 * (long)(int)c.T5; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
                        c.A0 = ps.ReadU16((uint)c.T2);
                        c.T1 = c.LO;
                        c.V0 = (uint)c.A0 >> 5;
                        c.V0 &= 31;
                        { long _r = (long)(int)c.V0 * (long)(int)c.T6; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
                        c.V1 = ps.ReadU16((uint)c.T3);
                        c.A2 = c.LO;
                        c.V0 = (uint)c.V1 >> 5;
                        c.V0 &= 31;
                        { long _r = (long)(int)c.V0 * (long)(int)c.T5; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); } c.V0 = c.LO;
                        c.A0 = (uint)c.A0 >> 10;
                        c.A0 &= 31;
                        { long _r = (long)(int)c.A0 * (long)(int)c.T6; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
                        c.T3 += 2;
                        c.T2 += 2;
                        // Bit 15 of the output is set if either source colour has it set.
                        c.A1 &= 32768;
                        c.T0 &= 32768;
                        c.A1 |= c.T0;
                        c.A0 = c.LO;
                        c.V1 = (uint)c.V1 >> 10;
                        c.V1 &= 31;
                        { long _r = (long)(int)c.V1 * (long)(int)c.T5; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
                        c.T0 = c.SP + 16;
                        c.A3 = (uint)c.A3 + c.T1;
                        // The sum is shifted right by 12 to go back to 5 bits. For example,
                        // 31*2048 + 0*2048 = 63488, and 63488 >> 12 = 15.
                        c.A3 = (uint)c.A3 >> 12;
                        c.A1 |= c.A3;
                        c.A2 = (uint)c.A2 + c.V0;
                        c.A2 = (uint)c.A2 >> 12;
                        c.A2 = (uint)c.A2 << 5;
                        c.A1 |= c.A2;
                        // The result goes to a 16-halfword buffer at SP+16. On the 16th colour the
                        // loop exits before storing, and the store after the loop writes that last
                        // entry.
                        c.V1 = (uint)c.T4 << 1;
                        c.T4 += 1;
                        c.V1 = (uint)c.V1 + c.T0;
                        c.V0 = c.LO;
                        c.A0 = (uint)c.A0 + c.V0;
                        c.A0 = (uint)c.A0 >> 12;
                        c.A0 = (uint)c.A0 << 10;
                        c.A1 |= c.A0;
                        c.V0 = (int)c.T4 < 16 ? 1u : 0u;
                        if (c.V0 == 0) { break; }
                        { var __v = (ushort)c.A1; ps.WriteU16((uint)c.V1, __v); }
                    }
                    { var __v = (ushort)c.A1; ps.WriteU16((uint)c.V1, __v); }
                    // Uploads the 16 blended colours as a 16x1 image with base Y plus the step
                    // number as its row, so each step fills its own row.
                    c.A0 = c.SP + 48;
                    c.V0 = ps.ReadU16((uint)(c.S2 + 2));
                    c.A1 = c.T0;
                    c.V0 = (uint)c.V0 + c.S0;
                    ps.WriteU16((uint)(c.SP + 50), (ushort)c.V0);
                    c.RA = 2149253052;
                    SoTN_main.LoadImage(c, m);
                    // GetClut takes the sign-extended X and Y of that row. Its result in V0 is
                    // stored in the table at 0x80040000-16124, at halfword index fifth-argument
                    // plus step.
                    c.A0 = (uint)(short)(ps.ReadU16((uint)(c.SP + 48)));
                    c.A1 = (uint)(short)(ps.ReadU16((uint)(c.SP + 50)));
                    c.RA = 2149253068;
                    SoTN_main.GetClut(c, m);
                    c.V1 = c.S5 + c.S0;
                    c.S0 += 1;
                    c.V1 <<= 1;
                    c.At = 2147745792;
                    c.At = (uint)c.At + c.V1;
                    { var __v = (ushort)c.V0; ps.WriteU16((uint)(c.At - 16124), __v); }
                    // The loop stops once step equals count, so t never reaches 4096. The last
                    // entry always keeps some of the first row.
                    c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
                    if (c.V0 == 0) { break; }
                    c.V0 = (uint)c.S0 << 12;
                }
                c.V0 = (uint)c.S0 << 12;
            }
            // Restores the saved registers and releases the 96-byte frame.
            c.RA = ps.ReadU32((uint)(c.SP + 92));
            c.S6 = ps.ReadU32((uint)(c.SP + 88));
            c.S5 = ps.ReadU32((uint)(c.SP + 84));
            c.S4 = ps.ReadU32((uint)(c.SP + 80));
            c.S3 = ps.ReadU32((uint)(c.SP + 76));
            c.S2 = ps.ReadU32((uint)(c.SP + 72));
            c.S1 = ps.ReadU32((uint)(c.SP + 68));
            c.S0 = ps.ReadU32((uint)(c.SP + 64));
            c.SP += 96;
        }

        /// <summary>
        /// A0 is passed through, sign-extended, to the routine called at the end. A1 and A2 are
        /// computed here from the object's position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlaySfxPositional_rare(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 2147942400;
            // Loads an object pointer from a global and reads its signed X halfword at +2. X is
            // then taken relative to 128.
            c.V0 = ps.ReadU32((uint)(c.V0 - 15432));
            c.SP -= 24;
            ps.WriteU32((uint)(c.SP + 16), (uint)c.RA);
            c.V0 = (uint)(short)ps.ReadU16((uint)(c.V0 + 2));
            c.A1 = c.V0 - 128;
            if ((int)c.A1 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = (uint)(0 - c.V0);
            }
            c.V0 -= 32;
            // The pan comes from (|dx| - 32) >> 5. For example, X = 256 gives dx = 128 and a pan
            // of 3, and X = 0 gives -3 after the sign is restored.
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 <<= 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            // The sign-extended low 16 bits are clamped to the range 0 to 8, and the sign of dx is
            // applied afterwards. The final pan is therefore between -8 and 8.
            c.V0 = (int)c.V1 < 9 ? 1u : 0u;
            if (c.V0 == 0)
            { c.A2 = 8; }
            else if ((int)c.V1 < 0)
            { c.A2 = 0; }
            if ((int)c.A1 < 0) { c.A2 = (uint)(0 - c.A2); }
            if ((int)c.A1 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = (uint)(0 - c.V0);
            }
            c.V1 = 2147942400;
            c.V1 = ps.ReadU32((uint)(c.V1 - 15432));
            // The distance starts as |dx| - 96. Then |Y - 128| is added, but only the part of it
            // beyond 112.
            c.A1 = c.V0 - 96;
            c.V0 = (uint)(short)ps.ReadU16((uint)(c.V1 + 6));
            c.V0 -= 128;
            if ((int)c.V0 < 0) { c.V0 = (uint)(0 - c.V0); }
            c.V0 -= 112;
            if ((int)c.V0 <= 0)
            { c.V1 = (uint)c.A1; }
            else
            { c.V1 = (uint)(c.A1 + c.V0); }
            // The low 16 bits of the distance are halved as a signed value. If they are negative,
            // the distance becomes 0.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0)
            { c.V0 = (uint)((int)c.V0 >> 17); }
            else
            {
                c.V0 = (uint)((int)c.V0 >> 17);
                c.V1 = 0;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            c.V1 = 127;
            // The level is 127 minus the halved distance. For example, X = 256 and Y = 128 give
            // 127 - 16 = 111. A level of zero or below skips the call.
            c.A1 = c.V1 - c.V0;
            if ((int)c.A1 <= 0)
            {
                c.A0 <<= 16;
            }
            else
            {
                c.A0 <<= 16;
                c.A2 <<= 16;
                c.V0 = 2147745792;
                // Calls whatever address is stored at 0x80040000-14248, passing A0 = the
                // sign-extended original A0, A1 = the level and A2 = the sign-extended pan.
                c.V0 = ps.ReadU32((uint)(c.V0 - 14248));
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 2149253380;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = ps.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }

        /// <summary>
        /// A0 points at a record. The byte at +43 picks the state: 0, 1 and 2 are handled, and
        /// other values do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StageNamePopupDissolver_rare(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 24;
            ps.WriteU32((uint)(c.SP + 16), (uint)c.RA);
            c.V1 = ps.ReadU8((uint)(c.A0 + 43));
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                // The counter byte at +31 grows by one per call until it reaches 20.
                c.V0 = ps.ReadU8((uint)(c.A0 + 31));
                c.V0 = (uint)(c.V0 < 20 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V1 = 3435921408;
                }
                else
                {
                    c.V1 = 3435921408;
                    c.V0 = ps.ReadU8((uint)(c.A0 + 31));
                    c.V0 += 1;
                    ps.WriteU8((uint)(c.A0 + 31), (byte)c.V0);
                }
                c.V0 = ps.ReadU8((uint)(c.A0 + 31));
                c.V1 |= 52429;
                { ulong _r = (ulong)c.V0 * (ulong)c.V1; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
                c.A1 = 4;
                c.V0 = c.HI;
                c.V1 = (uint)c.V0 >> 2;
                c.V0 = ps.ReadU16((uint)(c.A0 + 8));
                c.V1 &= 255;
                // The step is added to the halfwords at +8 and +20. The new +8 value is also
                // copied to +32 and +44.
                c.V0 = (uint)c.V1 + c.V0;
                ps.WriteU16((uint)(c.A0 + 8), (ushort)c.V0);
                ps.WriteU16((uint)(c.A0 + 32), (ushort)c.V0);
                c.V0 = ps.ReadU16((uint)(c.A0 + 20));
                c.A2 = ps.ReadU16((uint)(c.A0 + 8));
                c.V1 = (uint)c.V1 + c.V0;
                ps.WriteU16((uint)(c.A0 + 20), (ushort)c.V1);
                ps.WriteU16((uint)(c.A0 + 44), (ushort)c.A2);
                c.RA = 2149253844;
                // Calls PrimDecreaseBrightness_rare with A0 still set to the record and A1 = 4.
                PrimDecreaseBrightness_rare(c, m);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = ps.ReadU8((uint)(c.A0 + 19));
                        c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
                        // A timer byte at +19 below 128 counts down, and reaching 0 selects state
                        // 1. A value of 0 wraps to 255 and switches nothing. At 128 or above it
                        // counts up, and wrapping from 255 to 0 selects state 2.
                        if (c.V0 != 0)
                        {
                            c.V0 = ps.ReadU8((uint)(c.A0 + 19));
                            c.V0 -= 1;
                            ps.WriteU8((uint)(c.A0 + 19), (byte)c.V0);
                            c.V0 &= 255;
                            if (c.V0 != 0)
                            {
                                c.V0 = 1;
                            }
                            else
                            {
                                c.V0 = 1;
                                ps.WriteU8((uint)(c.A0 + 43), (byte)c.V0);
                            }
                        }
                        else
                        {
                            c.V0 = ps.ReadU8((uint)(c.A0 + 19));
                            c.V0 += 1;
                            ps.WriteU8((uint)(c.A0 + 19), (byte)c.V0);
                            c.V0 &= 255;
                            if (c.V0 != 0)
                            {
                                c.V0 = 2;
                            }
                            else
                            {
                                c.V0 = 2;
                                ps.WriteU8((uint)(c.A0 + 43), (byte)c.V0);
                            }
                        }
                        c.V1 = ps.ReadU8((uint)(c.A0 + 43));
                        // If no switch happened, state 0 ends here.
                        if (c.V1 == 0)
                        {
                            c.V0 = 1;
                        }
                        else
                        {
                            c.V0 = 1;
                            // The write base is +16 for state 1 and +4 for state 2.
                            if (c.V1 != c.V0)
                            {
                                c.A1 = c.A0 + 4;
                            }
                            else
                            {
                                c.A1 = c.A0 + 4;
                                c.A1 = c.A0 + 16;
                            }
                            // Writes 80 into three consecutive bytes at the base and again 24
                            // bytes further on. The inner loop runs from offset 2 down to 0, and
                            // the outer loop runs twice.
                            c.A3 = 80;
                            c.A2 = 1;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V1 = 2;
                                c.V0 = c.A1 + 2;
                                while (true)
                                {
                                    Interrupts.Poll(c, m);
                                    ps.WriteU8((uint)c.V0, (byte)c.A3);
                                    c.V1 -= 1;
                                    if ((int)c.V1 < 0) { break; }
                                    c.V0 -= 1;
                                }
                                c.V0 -= 1;
                                c.A2 -= 1;
                                if ((int)c.A2 < 0) { break; }
                                c.A1 += 24;
                            }
                            c.A1 += 24;
                            // Zeroing the counter makes the new state's step start again from 0.
                            ps.WriteU8((uint)(c.A0 + 31), (byte)0);
                        }
                    }
                }
                else
                {
                    c.V0 = 2;
                    // State 2 mirrors state 1 but subtracts the step from +8 and +20 instead of
                    // adding it.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = ps.ReadU8((uint)(c.A0 + 31));
                        c.V0 = (uint)(c.V0 < 20 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V1 = 3435921408;
                        }
                        else
                        {
                            c.V1 = 3435921408;
                            c.V0 = ps.ReadU8((uint)(c.A0 + 31));
                            c.V0 += 1;
                            ps.WriteU8((uint)(c.A0 + 31), (byte)c.V0);
                        }
                        c.V0 = ps.ReadU8((uint)(c.A0 + 31));
                        c.V1 |= 52429;
                        { ulong _r = (ulong)c.V0 * (ulong)c.V1; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); }
                        c.A1 = 4;
                        c.V0 = c.HI;
                        c.V1 = (uint)c.V0 >> 2;
                        c.V0 = ps.ReadU16((uint)(c.A0 + 8));
                        c.A2 = (uint)c.V1 & 255;
                        c.V0 = (uint)c.V0 - c.A2;
                        ps.WriteU16((uint)(c.A0 + 8), (ushort)c.V0);
                        ps.WriteU16((uint)(c.A0 + 32), (ushort)c.V0);
                        c.V0 = ps.ReadU16((uint)(c.A0 + 20));
                        c.V1 = ps.ReadU16((uint)(c.A0 + 8));
                        c.V0 = (uint)c.V0 - c.A2;
                        ps.WriteU16((uint)(c.A0 + 20), (ushort)c.V0);
                        ps.WriteU16((uint)(c.A0 + 44), (ushort)c.V1);
                        c.RA = 2149253844;
                        PrimDecreaseBrightness_rare(c, m);
                    }
                }
            }
            // Restores RA and releases the 24-byte frame.
            c.RA = ps.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }
    }
}
