/*
 * Runs one update of a small object whose record is at A0. The byte at 0x29 is its state, and any
 * value other than 0 or 1 makes the call do nothing. State 0 sets the object up once: three bytes
 * at 0x04–0x06, a 16-frame timer, and two velocities made partly random by Random_cat. It then
 * moves to state 1. State 1 moves the object each call, adds a constant to the velocity at 0x2C,
 * lowers the 0x04–0x06 bytes, and resets the state fields when the timer runs out.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_cat
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801CADC4(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            // The frame keeps S0 and RA because both Random_cat calls overwrite RA.
            c.SP -= 0x20;
            memory.WriteU32(c.SP + 0x18, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 0x1C, c.RA);
            c.V1 = memory.ReadU8(c.S0 + 0x29);
            c.V0 = 1;
            if (c.V1 == 0 || c.V1 == c.V0)
            {
                if (c.V1 == 0)
                {
                    c.V0 = 0x80;
                    memory.WriteU8(c.S0 + 0x04, (byte)c.V0);
                    memory.WriteU8(c.S0 + 0x05, (byte)c.V0);
                    c.V0 = 0xC0;
                    memory.WriteU8(c.S0 + 0x06, (byte)c.V0);
                    c.V1 = 0x80070000;
                    // Loads the pointer stored at 0x8006C3B8, whose word at offset 8 sets the
                    // starting velocity at 0x20.
                    c.V1 = memory.ReadU32(c.V1 - 0x3C48);
                    c.V0 = 2;
                    memory.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 0x14, 0);
                    memory.WriteU16(c.S0 + 0x16, 0);
                    c.V0 = memory.ReadU32(c.V1 + 0x08);
                    // Negates and halves the value, rounding toward zero by adding the sign bit
                    // first. For example, 10 gives -10, then -9, then -5.
                    c.V0 = 0 - c.V0;
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    memory.WriteU32(c.SP + 0x10, c.V0);
                    memory.WriteU32(c.S0 + 0x20, c.V0);
                    // The velocity at 0x2C starts as the absolute value of the halved result minus
                    // 0x40000.
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = 0 - c.V0;
                    }
                    c.V1 = 0xFFFC0000;
                    c.V0 = c.V0 + c.V1;
                    memory.WriteU32(c.S0 + 0x2C, c.V0);
                    c.RA = 0x801CAE5C;
                    Random_cat(c, m);
                    // The low three bits scaled by 0x2000 give 0 to 0xE000, so adding 0x7000 and
                    // subtracting that offsets the velocity by -0x7000 to +0x7000 in steps of
                    // 0x2000.
                    c.V0 = c.V0 & 7;
                    c.V1 = memory.ReadU32(c.S0 + 0x20);
                    c.V0 = c.V0 << 13;
                    c.V1 = c.V1 + (uint)(int)0x7000;
                    c.V1 = c.V1 - c.V0;
                    memory.WriteU32(c.S0 + 0x20, c.V1);
                    c.RA = 0x801CAE78;
                    Random_cat(c, m);
                    c.V1 = 0x01;
                    memory.WriteU8(c.S0 + 0x29, (byte)c.V1);
                    c.V1 = 0x10;
                    c.V0 = c.V0 & 7;
                    c.A0 = memory.ReadU32(c.S0 + 0x2C);
                    c.V0 = c.V0 << 13;
                    // The timer at 0x28 is set to 16.
                    memory.WriteU8(c.S0 + 0x28, (byte)c.V1);
                    c.A0 = c.A0 + (uint)(int)0x7000;
                    c.A0 = c.A0 - c.V0;
                    memory.WriteU32(c.S0 + 0x2C, c.A0);
                }
                // Builds a 16.16 fixed-point coordinate from the signed whole part at 0x08 and the
                // fraction at 0x14, then adds the velocity at 0x20.
                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 0x08);
                c.A0 = memory.ReadU16(c.S0 + 0x14);
                c.V1 = (uint)(short)memory.ReadU16(c.S0 + 0x0A);
                c.V0 = c.V0 << 16;
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 << 16;
                memory.WriteU32(c.SP + 0x10, c.V0);
                c.A1 = memory.ReadU32(c.S0 + 0x20);
                c.A0 = memory.ReadU16(c.S0 + 0x16);
                c.V0 = c.V0 + c.A1;
                memory.WriteU32(c.SP + 0x10, c.V0);
                // The stack word is little-endian, so offset 0x12 holds the new whole part and
                // offset 0x10 holds the new fraction.
                c.V0 = memory.ReadU16(c.SP + 0x12);
                // The same 16.16 step runs for the pair at 0x0A and 0x16, using the velocity at
                // 0x2C.
                c.V1 = c.V1 + c.A0;
                memory.WriteU32(c.SP + 0x14, c.V1);
                c.A1 = memory.ReadU32(c.S0 + 0x2C);
                c.A0 = memory.ReadU16(c.SP + 0x10);
                c.V1 = c.V1 + c.A1;
                memory.WriteU16(c.S0 + 0x08, (ushort)c.V0);
                memory.WriteU16(c.S0 + 0x14, (ushort)c.A0);
                memory.WriteU32(c.SP + 0x14, c.V1);
                c.V0 = memory.ReadU16(c.SP + 0x16);
                c.V1 = memory.ReadU16(c.SP + 0x14);
                memory.WriteU16(c.S0 + 0x0A, (ushort)c.V0);
                c.V0 = memory.ReadU32(c.S0 + 0x2C);
                memory.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                c.V1 = memory.ReadU8(c.S0 + 0x04);
                // Adds 0x2000 to the velocity at 0x2C after each move.
                c.V0 = c.V0 + 0x2000;
                memory.WriteU32(c.S0 + 0x2C, c.V0);
                c.V0 = memory.ReadU8(c.S0 + 0x05);
                // Adding 0xFB or 0xF7 to a byte takes away 5 or 9, so over 16 calls 0x80 and 0xC0
                // both end at 0x30.
                c.V1 = c.V1 + 0xFB;
                memory.WriteU8(c.S0 + 0x04, (byte)c.V1);
                c.V1 = memory.ReadU8(c.S0 + 0x28);
                c.V0 = c.V0 + 0xFB;
                memory.WriteU8(c.S0 + 0x05, (byte)c.V0);
                c.V0 = memory.ReadU8(c.S0 + 0x06);
                c.V1 = c.V1 + 0xFF;
                memory.WriteU8(c.S0 + 0x28, (byte)c.V1);
                c.V1 = memory.ReadU8(c.S0 + 0x28);
                c.V0 = c.V0 + 0xF7;
                memory.WriteU8(c.S0 + 0x06, (byte)c.V0);
                // When the timer reaches zero, the state returns to 0, 0x32 is set to 8, and 0x2B
                // is cleared.
                if (c.V1 == 0)
                {
                    c.V0 = 0x08;
                    memory.WriteU8(c.S0 + 0x29, 0);
                    memory.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    memory.WriteU8(c.S0 + 0x2B, 0);
                }
            }
            c.RA = memory.ReadU32(c.SP + 0x1C);
            c.S0 = memory.ReadU32(c.SP + 0x18);
            c.SP += 0x20;
        }
    }
}
