/*
 * Blends two 16-colour palettes in fixed point and uploads each blended step as its own palette
 * row, saving the handle of each uploaded row in a table. A second routine plays a sound with pan
 * and volume taken from the distance of a position to a centre point. TE1_ClutLerp repeats three
 * steps per blend step: fill a 16-entry buffer on its stack, pass a 16x1 rectangle and that buffer
 * to SoTN_main.LoadImage, then call SoTN_main.GetClut with the rectangle's coordinates. The stack
 * frame and saved registers are put back before each method returns.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te1
    {
        /// <summary>
        /// A0 points at two halfwords, the x and the base y of the rows to write. A1 and A2 pick
        /// the two source palettes, A3 is the step count, and the fifth argument is the first index
        /// in the handle table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_ClutLerp(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.SP = c.SP - 96u;
            ram.WriteU32((c.SP + 84u), c.S5);
            // The fifth argument lies at the caller's SP+16, which is SP+112 once this 96-byte
            // frame is set up.
            c.S5 = ram.ReadU16((c.SP + 112u));
            ram.WriteU32((c.SP + 72u), c.S2);
            c.S2 = c.A0;
            ram.WriteU32((c.SP + 64u), c.S0);
            c.S0 = 0u;
            ram.WriteU32((c.SP + 92u), c.RA);
            ram.WriteU32((c.SP + 88u), c.S6);
            ram.WriteU32((c.SP + 80u), c.S4);
            ram.WriteU32((c.SP + 76u), c.S3);
            ram.WriteU32((c.SP + 68u), c.S1);
            c.V1 = ram.ReadU16(c.S2);
            c.V0 = 16u;
            // The rectangle at SP+48 holds x, y, width 16 and height 1, so each upload covers
            // exactly one palette row.
            ram.WriteU16((c.SP + 52u), (ushort)(c.V0));
            c.V0 = 1u;
            c.S1 = c.A3;
            c.A1 = c.A1 & 65535u;
            // Each palette has 16 colours of 2 bytes, so an index times 32 gives its byte offset
            // from the shared base.
            c.A1 = c.A1 << 5;
            ram.WriteU16((c.SP + 54u), (ushort)(c.V0));
            c.V0 = 2147942400u;
            c.V0 = c.V0 - 14720u;
            c.S4 = c.A1 + c.V0;
            c.A2 = c.A2 & 65535u;
            c.A2 = c.A2 << 5;
            c.S3 = c.A2 + c.V0;
            // With a count of zero or less, only x is stored and nothing is loaded or recorded.
            if ((int)c.S1 <= 0) {
                ram.WriteU16((c.SP + 48u), (ushort)(c.V1));
            } else {
                ram.WriteU16((c.SP + 48u), (ushort)(c.V1));
                c.S6 = 4096u;
                // The blend weight t is (step << 12) / count, with 4096 standing for 1.0. For a
                // count of 4, t takes the values 0, 1024, 2048 and 3072. The last step never
                // reaches 4096, so the second palette is never copied exactly.
                c.V0 = c.S0 << 12;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The quotient is computed first. The checks below then call Bios.Break on a
                    // zero divisor or on the one signed division that overflows.
                    if (c.S1 != 0) {
                        if (c.V0 == 2147483648u && c.S1 == 4294967295u) {
                            c.LO = 2147483648u;
                            c.HI = 0u;
                        } else {
                            c.LO = (uint)((int)c.V0 / (int)c.S1);
                            c.HI = (uint)((int)c.V0 % (int)c.S1);
                        }
                    }
                    if (c.S1 == 0) {
                        Bios.Break(c, m);
                    }
                    c.At = 4294967295u;
                    if (c.S1 != c.At) {
                        c.At = 2147483648u;
                    } else {
                        c.At = 2147483648u;
                        if (c.V0 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    c.T5 = c.LO;
                    c.T4 = 0u;
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    // The first palette gets weight 4096 - t and the second gets t. The two
                    // weights always add up to 4096.
                    c.T6 = c.S6 - c.T5;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Each 15-bit colour is split into three 5-bit fields at bits 0, 5 and 10.
                        // Every field is blended on its own.
                        c.A1 = ram.ReadU16(c.T2);
                        c.V0 = c.A1 & 31u;
                        long l150_1 = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)l150_1;
                        c.HI = (uint)(l150_1 >> 32);
                        c.T0 = ram.ReadU16(c.T3);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 31u;
                        long l15c_1 = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)l15c_1;
                        c.HI = (uint)(l15c_1 >> 32);
                        c.A0 = ram.ReadU16(c.T2);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;
                        c.V0 = c.V0 & 31u;
                        long l16c_1 = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)l16c_1;
                        c.HI = (uint)(l16c_1 >> 32);
                        c.V1 = ram.ReadU16(c.T3);
                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;
                        c.V0 = c.V0 & 31u;
                        long l174_1 = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)l174_1;
                        c.HI = (uint)(l174_1 >> 32);
                        c.V0 = c.LO;
                        c.A0 = c.A0 >> 10;
                        c.A0 = c.A0 & 31u;
                        long l188_1 = (long)(int)c.A0 * (long)(int)c.T6;
                        c.LO = (uint)l188_1;
                        c.HI = (uint)(l188_1 >> 32);
                        c.T3 = c.T3 + 2u;
                        c.T2 = c.T2 + 2u;
                        // The top bit of the result is set if either source colour has it.
                        c.A1 = c.A1 & 32768u;
                        c.T0 = c.T0 & 32768u;
                        c.A1 = c.A1 | c.T0;
                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 = c.V1 & 31u;
                        long l1d0_1 = (long)(int)c.V1 * (long)(int)c.T5;
                        c.LO = (uint)l1d0_1;
                        c.HI = (uint)(l1d0_1 >> 32);
                        c.T0 = c.SP + 16u;
                        // For red, (a*(4096-t) + b*t) >> 12 stays within 0..31 because the weights
                        // add up to 4096, so it never spills into green. With a = 31, b = 0 and t
                        // = 1024, the result is 95232 >> 12 = 23.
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
                        // The loop leaves when the counter reaches 16 before storing the 16th
                        // colour. The store after the loop writes that last entry, so every slot
                        // is written once.
                        c.V0 = (int)c.T4 < 16 ? 1u : 0u;
                        if (c.V0 == 0) {
                            break;
                        }
                        ram.WriteU16(c.V1, (ushort)(c.A1));
                    }
                    ram.WriteU16(c.V1, (ushort)(c.A1));
                    c.A0 = c.SP + 48u;
                    // Row y is the base y plus the step number, so the steps occupy consecutive
                    // rows.
                    c.V0 = ram.ReadU16(c.S2 + 2u);
                    c.A1 = c.T0;
                    c.V0 = c.V0 + c.S0;
                    ram.WriteU16((c.SP + 50u), (ushort)(c.V0));
                    // RA is loaded with the return address expected by the called routine.
                    c.RA = 2149356516u;
                    SoTN_main.LoadImage(c, m);
                    c.A0 = (uint)(short)ram.ReadU16((c.SP + 48u));
                    c.A1 = (uint)(short)ram.ReadU16((c.SP + 50u));
                    c.RA = 2149356532u;
                    // The result of GetClut is stored as a halfword at 0x8003C000 + (first index +
                    // step) * 2.
                    SoTN_main.GetClut(c, m);
                    c.V1 = c.S5 + c.S0;
                    c.S0 = c.S0 + 1u;
                    c.V1 = c.V1 << 1;
                    c.At = 2147745792u;
                    c.At = c.At + c.V1;
                    ram.WriteU16(c.At - 16384u, (ushort)(c.V0));
                    c.V0 = (int)c.S0 < (int)c.S1 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = c.S0 << 12;
                }
                c.V0 = c.S0 << 12;
            }
            c.RA = ram.ReadU32((c.SP + 92u));
            c.S6 = ram.ReadU32((c.SP + 88u));
            c.S5 = ram.ReadU32((c.SP + 84u));
            c.S4 = ram.ReadU32((c.SP + 80u));
            c.S3 = ram.ReadU32((c.SP + 76u));
            c.S2 = ram.ReadU32((c.SP + 72u));
            c.S1 = ram.ReadU32((c.SP + 68u));
            c.S0 = ram.ReadU32((c.SP + 64u));
            c.SP = c.SP + 96u;
        }
        /// <summary>
        /// Reads two signed halfwords from the structure a global pointer points to, and measures
        /// both against 128. The horizontal one sets a pan from -8 to 8, and both together lower a
        /// volume from 127. If the volume stays positive, the routine stored at a fixed address is
        /// called indirectly with the sound number from A0, the volume in A1 and the pan in A2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_PlaySfxPositional(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU32(c.V0 - 15764u);
            c.SP = c.SP - 24u;
            ram.WriteU32(c.SP + 16u, c.RA);
            // Pan is (|x - 128| - 32) >> 5, clamped to 0..8, then given the sign of x - 128. For x
            // = 224 the pan is (96 - 32) >> 5 = 2. For x = 16 it is -2.
            c.V0 = (uint)(short)ram.ReadU16(c.V0 + 2u);
            c.A1 = c.V0 - 128u;
            if ((int)c.A1 >= 0) {
                c.V0 = c.A1;
            } else {
                c.V0 = c.A1;
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 - 32u;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < 9 ? 1u : 0u;
            if (c.V0 == 0) {
                c.A2 = 8u;
            } else {
                c.V0 = (int)c.V1 < 0 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.A2 = 0u;
                }
            }
            if ((int)c.A1 < 0) { c.A2 = 0u - c.A2; }
            if ((int)c.A1 >= 0) {
                c.V0 = c.A1;
            } else {
                c.V0 = c.A1;
                c.V0 = 0u - c.V0;
            }
            c.V1 = 2147942400u;
            c.V1 = ram.ReadU32(c.V1 - 15764u);
            // The horizontal distance beyond 96 always counts. The vertical distance beyond 112 is
            // added only when it is positive.
            c.A1 = c.V0 - 96u;
            c.V0 = (uint)(short)ram.ReadU16((c.V1 + 6u));
            c.V0 = c.V0 - 128u;
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 - 112u;
            if ((int)c.V0 <= 0) {
                c.V1 = c.A1;
            } else {
                c.V1 = c.A1;
                c.V1 = c.A1 + c.V0;
            }
            // The sum is taken as a signed 16-bit value and halved. A negative sum gives 0, which
            // leaves the volume at its full 127.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0) {
                c.V0 = (uint)((int)c.V0 >> 17);
            } else {
                c.V0 = (uint)((int)c.V0 >> 17);
                c.V1 = 0u;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            c.V1 = 127u;
            // For x = 255 and y = 250, the sum is 31 + 10 = 41 and the volume is 127 - 20 = 107. A
            // halved sum of 127 or more gives a volume of zero or less, and then no sound is
            // played.
            c.A1 = c.V1 - c.V0;
            if ((int)c.A1 <= 0) {
                c.A0 = c.A0 << 16;
            } else {
                c.A0 = c.A0 << 16;
                c.A2 = c.A2 << 16;
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU32(c.V0 - 14508u);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 2149356844u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
