/*
 * Three routines work on a CpuContext register file and PlayStation memory, and each saves RA on
 * the emulated stack and restores it before returning. RCEN_ClutLerp builds a series of 16-color
 * palettes that blend between two source palettes. It uploads each one with LoadImage and records
 * the GetClut id in a halfword table. func_801A9948 derives two clamped values from halfwords of a
 * structure reached through a global pointer, and calls through a function pointer when the first
 * value is positive. RCEN_StageNamePopupDissolver advances a small state machine kept in bytes of
 * the structure at A0, then passes that structure to RCEN_PrimDecreaseBrightness.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rcen
{
    /// <summary>
    /// A0 points at two halfwords used as the rect x (+0) and base y (+2). A1 and A2 index 32-byte
    /// palettes at 0x8006CBCC. A3 is the step count. The fifth argument is the first slot in the id
    /// table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_ClutLerp(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        long product;
        c.SP -= 0x60;
        mem.WriteU32(c.SP + 0x54, c.S5);
        // After the 0x60 frame, SP+0x70 is the caller's SP+0x10, which is the fifth-argument slot
        // under the o32 convention.
        c.S5 = mem.ReadU16(c.SP + 0x70);
        mem.WriteU32(c.SP + 0x48, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0x40, c.S0);
        c.S0 = 0u;
        mem.WriteU32(c.SP + 0x5C, c.RA);
        mem.WriteU32(c.SP + 0x58, c.S6);
        mem.WriteU32(c.SP + 0x50, c.S4);
        mem.WriteU32(c.SP + 0x4C, c.S3);
        mem.WriteU32(c.SP + 0x44, c.S1);
        // The rect at SP+0x30 gets x from the descriptor, width 16 at 0x34 and height 1 at 0x36,
        // so it covers one palette row; y at 0x32 is filled on each step.
        c.V1 = mem.ReadU16(c.S2 + 0);
        c.V0 = 0x10;
        mem.WriteU16(c.SP + 0x34, (ushort)c.V0);
        c.V0 = 0x1;
        c.S1 = c.A3;
        c.A1 = c.A1 & 0xffff;
        // Each palette is 16 halfword colors, so shifting the index left by 5 gives its byte
        // offset from the base 0x80070000 - 0x3434 = 0x8006CBCC.
        c.A1 = c.A1 << 5;
        mem.WriteU16(c.SP + 0x36, (ushort)c.V0);
        c.V0 = 0x8007;
        c.V0 = c.V0 << 16;
        c.V0 = c.V0 - 0x3434;
        c.S4 = c.A1 + c.V0;
        c.A2 = c.A2 & 0xffff;
        c.A2 = c.A2 << 5;
        c.S3 = c.A2 + c.V0;
        // With zero or negative steps nothing is blended or uploaded; only the rect x is stored.
        if ((int)c.S1 <= 0)
        {
            mem.WriteU16(c.SP + 0x30, (ushort)c.V1);
        }
        else
        {
            mem.WriteU16(c.SP + 0x30, (ushort)c.V1);
            // 0x1000 is 1.0 in 12-bit fixed point.
            c.S6 = 0x1000;
            c.V0 = c.S0 << 12;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.S1 != 0)
                {
                    // This follows MIPS div semantics, where the quotient goes to LO and the
                    // remainder to HI. S1 is positive and V0 is non-negative here, so neither
                    // break path fires.
                    if (c.V0 != 0x80000000 || c.S1 != 0xffffffff)
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.S1); c.HI = (uint)((int)c.V0 % (int)c.S1);
                    }
                    else
                    {
                        c.LO = 0x80000000; c.HI = 0;
                    }
                }
                if (c.S1 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = 0xffffffff;
                if (c.S1 != c.At)
                {
                    c.At = 0x80000000;
                }
                else
                {
                    c.At = 0x80000000;
                    if (c.V0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                // T5 = S0*4096/S1 weights the second palette and T6 = 4096 - T5 weights the first.
                // For example, with 4 steps, step 1 gives T5 = 1024 and T6 = 3072.
                c.T5 = c.LO;
                c.T4 = 0;
                c.T3 = c.S3;
                c.T2 = c.S4;
                c.T6 = c.S6 - c.T5;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Both colors are 15-bit with channels in bits 0-4, 5-9 and 10-14. Each
                    // channel is weighted, the two products are summed, and the sum is shifted
                    // right by 12. For example, red 31 against 0 at the weights above gives
                    // 31*3072 = 95232, and 95232 >> 12 = 23.
                    c.A1 = mem.ReadU16(c.T2 + 0);
                    c.V0 = c.A1 & 0x1f;
                    product = (long)(int)c.V0 * (long)(int)c.T6;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.T0 = mem.ReadU16(c.T3 + 0);
                    c.A3 = c.LO;
                    c.V0 = c.T0 & 0x1f;
                    product = (long)(int)c.V0 * (long)(int)c.T5;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A0 = mem.ReadU16(c.T2 + 0);
                    c.T1 = c.LO;
                    c.V0 = c.A0 >> 5;
                    c.V0 = c.V0 & 0x1f;
                    product = (long)(int)c.V0 * (long)(int)c.T6;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V1 = mem.ReadU16(c.T3 + 0);
                    c.A2 = c.LO;
                    c.V0 = c.V1 >> 5;
                    c.V0 = c.V0 & 0x1f;
                    product = (long)(int)c.V0 * (long)(int)c.T5;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.LO;
                    c.A0 = c.A0 >> 0xa;
                    c.A0 = c.A0 & 0x1f;
                    product = (long)(int)c.A0 * (long)(int)c.T6;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.T3 = c.T3 + 2;
                    c.T2 = c.T2 + 2;
                    // Bit 15 of the result is set if either source color has it.
                    c.A1 = c.A1 & 0x8000;
                    c.T0 = c.T0 & 0x8000;
                    c.A1 = c.A1 | c.T0;
                    c.A0 = c.LO;
                    c.V1 = c.V1 >> 0xa;
                    c.V1 = c.V1 & 0x1f;
                    product = (long)(int)c.V1 * (long)(int)c.T5;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A3 = c.A3 + c.T1;
                    c.A3 = c.A3 >> 0xc;
                    c.A1 = c.A1 | c.A3;
                    c.T0 = c.SP + 0x10;
                    c.A2 = c.A2 + c.V0;
                    c.A2 = c.A2 >> 0xc;
                    c.A2 = c.A2 << 5;
                    c.A1 = c.A1 | c.A2;
                    // V1 is the output slot SP+0x10 + 2*T4, computed before T4 is incremented.
                    c.V1 = c.T4 << 1;
                    c.T4 = c.T4 + 1;
                    c.V1 = c.V1 + c.T0;
                    c.V0 = c.LO;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 >> 0xc;
                    c.A0 = c.A0 << 0xa;
                    c.A1 = c.A1 | c.A0;
                    // Entries 0 to 14 are written inside the loop. The break happens once T4
                    // reaches 16, so the write after the loop stores entry 15, for 16 writes in
                    // total.
                    c.V0 = (uint)((int)c.T4 < 0x10 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    mem.WriteU16(c.V1 + 0, (ushort)c.A1);
                }
                mem.WriteU16(c.V1 + 0, (ushort)c.A1);
                // Uploads the 16 blended colors at SP+0x10 to the rect, with y equal to the
                // descriptor's base y plus the step index, so each step gets its own row.
                c.A0 = c.SP + 0x30;
                c.V0 = mem.ReadU16(c.S2 + 2);
                c.A1 = c.T0;
                c.V0 = c.V0 + c.S0;
                mem.WriteU16(c.SP + 0x32, (ushort)c.V0);
                c.RA = 0x801A98E8;
                SoTN_main.LoadImage(c, m);
                // The rect's x and y are passed as sign-extended halfwords; the id comes back in
                // V0.
                c.A0 = (uint)(int)(short)mem.ReadU16(c.SP + 0x30);
                c.A1 = (uint)(int)(short)mem.ReadU16(c.SP + 0x32);
                c.RA = 0x801A98F8;
                SoTN_main.GetClut(c, m);
                // The id is stored in the halfword table at 0x80040000 - 0x3efc + 2*(S5+S0) =
                // 0x8003C104 + 2*(S5+S0).
                c.V1 = c.S5 + c.S0;
                c.S0 = c.S0 + 1;
                c.V1 = c.V1 << 1;
                c.At = 0x80040000;
                c.At = c.At + c.V1;
                mem.WriteU16(c.At - 0x3efc, (ushort)c.V0);
                // Steps run from 0 to S1-1, so step 0 copies the first palette exactly and the
                // second palette is never reached at full weight. For 4 steps the weights are 0,
                // 1024, 2048 and 3072.
                c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.S0 << 12;
            }
            c.V0 = c.S0 << 12;
        }
        // Restores the callee-saved registers and RA in the same slots they were saved to.
        c.RA = mem.ReadU32(c.SP + 0x5C);
        c.S6 = mem.ReadU32(c.SP + 0x58);
        c.S5 = mem.ReadU32(c.SP + 0x54);
        c.S4 = mem.ReadU32(c.SP + 0x50);
        c.S3 = mem.ReadU32(c.SP + 0x4C);
        c.S2 = mem.ReadU32(c.SP + 0x48);
        c.S1 = mem.ReadU32(c.SP + 0x44);
        c.S0 = mem.ReadU32(c.SP + 0x40);
        c.SP = c.SP + 0x60;
    }


    /// <summary>
    /// Reads halfwords +2 and +6 of the structure pointed to by the word at 0x8006C3B8. From them
    /// it builds a value A2 limited to -8..8 and a value A1 equal to 0x7f minus a non-negative
    /// amount. It calls through the pointer at 0x8003C858 only when A1 stays positive.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A9948(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 0x8007;
        c.V0 = c.V0 << 16;
        c.V0 = mem.ReadU32(c.V0 - 0x3c48);
        c.SP = c.SP - 0x18;
        mem.WriteU32(c.SP + 0x10, c.RA);
        c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 2);
        // A1 is the signed distance of halfword +2 from 0x80.
        c.A1 = c.V0 - 0x80;
        if ((int)c.A1 >= 0)
        {
            c.V0 = c.A1;
        }
        else
        {
            c.V0 = c.A1;
            c.V0 = (uint)-c.V0;
        }
        // The magnitude minus 0x20, divided by 32, is clamped to 0..8 and then given A1's sign.
        // For example, 0x30 gives distance -80, (80-32)>>5 = 1, so A2 = -1.
        c.V0 = c.V0 - 0x20;
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A2 = c.V0;
        c.V0 = c.V0 << 0x10;
        c.V1 = (uint)((int)c.V0 >> 0x10);
        c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A2 = 8;
        }
        else if ((int)c.V1 < 0)
        {
            c.A2 = 0;
        }
        if ((int)c.A1 < 0)
        {
            c.A2 = (uint)-c.A2;
        }
        if ((int)c.A1 >= 0)
        {
            c.V0 = c.A1;
        }
        else
        {
            c.V0 = c.A1;
            c.V0 = (uint)-c.V0;
        }
        c.V1 = 0x8007;
        c.V1 = c.V1 << 16;
        c.V1 = mem.ReadU32(c.V1 - 0x3c48);
        // This distance is |A1| - 0x60. When halfword +6 is more than 0x70 away from 0x80, the
        // excess is added to it.
        c.A1 = c.V0 - 0x60;
        c.V0 = (uint)(int)(short)mem.ReadU16(c.V1 + 6);
        c.V0 = c.V0 - 0x80;
        if ((int)c.V0 < 0)
        {
            c.V0 = (uint)-c.V0;
        }
        c.V0 = c.V0 - 0x70;
        if ((int)c.V0 <= 0)
        {
            c.V1 = c.A1;
        }
        else
        {
            c.V1 = c.A1 + c.V0;
        }
        // A negative 16-bit sum becomes 0, and the arithmetic shift by 17 halves the sign-extended
        // value. For example, +2 = 0x100 and +6 = 0x180 give 32 + 144 = 176, so A1 = 127 - 88 =
        // 39.
        c.V0 = c.V1 << 0x10;
        if ((int)c.V0 < 0)
        {
            c.V1 = 0;
            c.V0 = c.V1 << 0x10;
        }
        c.V0 = (uint)((int)c.V0 >> 0x11);
        c.V1 = 0x7f;
        c.A1 = c.V1 - c.V0;
        // The caller's A0 is reduced to its low 16 bits, sign-extended, but only on the path that
        // makes the call.
        c.A0 = c.A0 << 0x10;
        if ((int)c.A1 > 0)
        {
            c.A2 = c.A2 << 0x10;
            c.V0 = 0x8004;
            c.V0 = c.V0 << 16;
            c.V0 = mem.ReadU32(c.V0 - 0x37a8);
            c.A0 = (uint)((int)c.A0 >> 0x10);
            c.A2 = (uint)((int)c.A2 >> 0x10);
            c.RA = 0x801A9A30;
            // Calls through the word at 0x8003C858 with A0, A1 = 0x7f minus the halved distance,
            // and A2 = the signed value limited to -8..8.
            Dispatcher.Call(c, m, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_StageNamePopupDissolver(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        ulong product;
        c.SP = c.SP - 0x18;
        mem.WriteU32(c.SP + 0x10, c.RA);
        c.V1 = mem.ReadU8(c.A0 + 0x2b);
        c.V0 = 1;
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 2;
        }
        // State byte +0x2b is 0. The counter at +0x13 moves toward zero from whichever side it is
        // on, so values below 0x80 decrement and values from 0x80 up increment with byte
        // wraparound. For example, 0x02 reaches 0 after two calls and sets state 1, while 0xFE
        // reaches 0 via 0xFF and sets state 2.
        if (c.V1 == 0)
        {
            c.V0 = mem.ReadU8(c.A0 + 0x13);
            c.V0 = (uint)(c.V0 < 0x80 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU8(c.A0 + 0x13);
                c.V0 = c.V0 - 1;
                mem.WriteU8(c.A0 + 0x13, (byte)c.V0);
                c.V0 = c.V0 & 0xff;
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    mem.WriteU8(c.A0 + 0x2b, (byte)c.V0);
                }
            }
            else
            {
                c.V0 = mem.ReadU8(c.A0 + 0x13);
                c.V0 = c.V0 + 1;
                mem.WriteU8(c.A0 + 0x13, (byte)c.V0);
                c.V0 = c.V0 & 0xff;
                if (c.V0 != 0)
                {
                    c.V0 = 2;
                }
                else
                {
                    c.V0 = 2;
                    mem.WriteU8(c.A0 + 0x2b, (byte)c.V0);
                }
            }
            // This part runs only on the call that changed the state. It picks offset 0x10 for
            // state 1 or 0x04 for state 2.
            c.V1 = mem.ReadU8(c.A0 + 0x2b);
            c.V0 = 1;
            if (c.V1 != 0)
            {
                c.A1 = c.A0 + 0x04;
                if (c.V1 == c.V0)
                {
                    c.A1 = c.A0 + 0x10;
                }
                // Writes 0x50 into three consecutive bytes at the chosen offset and again 0x18
                // bytes further on. A2 counts 1, 0 and then breaks at -1.
                c.A3 = 0x50;
                c.A2 = 1;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = 2;
                    c.V0 = c.A1 + 0x02;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        mem.WriteU8(c.V0, (byte)c.A3);
                        c.V1 = c.V1 - 1;
                        if ((int)c.V1 < 0)
                        {
                            break;
                        }
                        c.V0 = c.V0 - 1;
                    }
                    c.V0 = c.V0 - 1;
                    c.A2 = c.A2 - 1;
                    if ((int)c.A2 < 0)
                    {
                        break;
                    }
                    c.A1 = c.A1 + 0x18;
                }
                c.A1 = c.A1 + 0x18;
                // Clears the +0x1f counter so the next state starts its ramp from zero.
                mem.WriteU8(c.A0 + 0x1f, (byte)0);
            }
        }
        else if (c.V1 == 1 || c.V1 == 2)
        {
            // The +0x1f counter rises by one per call and stops at 20.
            c.V0 = mem.ReadU8(c.A0 + 0x1f);
            c.V0 = (uint)(c.V0 < 0x14 ? 1 : 0);
            c.V1 = mem.ReadU8(c.A0 + 0x2b);
            bool rising = c.V1 == 1;
            c.V1 = 0xcccc0000;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU8(c.A0 + 0x1f);
                c.V0 = c.V0 + 1;
                mem.WriteU8(c.A0 + 0x1f, (byte)c.V0);
            }
            c.V0 = mem.ReadU8(c.A0 + 0x1f);
            // Multiplying by 0xCCCCCCCD, keeping HI and shifting it right by 2 divides by 5, so
            // the step is 0 to 4. For example, a counter of 13 gives a step of 2.
            c.V1 = c.V1 | 0xcccd;
            product = (ulong)c.V0 * (ulong)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A1 = 4;
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2;
            c.V0 = mem.ReadU16(c.A0 + 8);
            // State 1 adds the step to halfwords +8 and +0x14, and state 2 subtracts it. Both copy
            // the new +8 into +0x20 and +0x2c.
            if (rising)
            {
                c.V1 = c.V1 & 0xff;
                c.V0 = c.V1 + c.V0;
                mem.WriteU16(c.A0 + 8, (ushort)c.V0);
                mem.WriteU16(c.A0 + 0x20, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.A0 + 0x14);
                c.A2 = mem.ReadU16(c.A0 + 8);
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.A0 + 0x14, (ushort)c.V1);
                mem.WriteU16(c.A0 + 0x2c, (ushort)c.A2);
            }
            else
            {
                c.A2 = c.V1 & 0xff;
                c.V0 = c.V0 - c.A2;
                mem.WriteU16(c.A0 + 8, (ushort)c.V0);
                mem.WriteU16(c.A0 + 0x20, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.A0 + 0x14);
                c.V1 = mem.ReadU16(c.A0 + 8);
                c.V0 = c.V0 - c.A2;
                mem.WriteU16(c.A0 + 0x14, (ushort)c.V0);
                mem.WriteU16(c.A0 + 0x2c, (ushort)c.V1);
            }
            // The same structure pointer is passed with A1 = 4. States other than 0, 1 and 2 reach
            // only the return.
            c.RA = 0x801A9C00;
            RCEN_PrimDecreaseBrightness(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }
}
