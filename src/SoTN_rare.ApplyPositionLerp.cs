/*
 * Runs a key-framed blend for one object whose state is reached through a global pointer.
 * AnimateAzaghal walks a table of 4-byte steps and advances a frame counter. From the current and
 * next entries it interpolates a blend factor, stores it at state offset 152 and calls
 * ApplyPositionLerp. ApplyPositionLerp turns that factor into three 16-bit coordinates at offsets
 * 156, 158 and 160. The factor and deltas use 12-bit fixed point, so 4096 stands for one.
 */
using System.Runtime.CompilerServices;
using System.Buffers.Binary;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled;

public static partial class SoTN_rare {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ApplyPositionLerp(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The word read at 0x80070000 - 15432 is the state pointer both methods work through.
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32(c.A0 - 15432);
        c.A1 = mem.ReadU32(c.A0 + 152);
        c.V0 = ((uint)((short)mem.ReadU16(c.A0 + 164)));
        {
        // Each axis computes base + delta * factor / 4096. Adding 4095 to a negative product makes
        // the arithmetic shift round toward zero: delta -100 and factor 1000 give -100000, then
        // -95905 >> 12 = -24 rather than -25.
        long prod = (long)(int)c.V0 * (long)(int)c.A1;
        c.LO = (uint)prod;
        c.HI = (uint)(prod >> 32);
        };
        c.V1 = c.LO;
        if ((int)c.V1 < 0) {
            c.V1 = c.V1 + 4095;
        }
        c.V0 = ((uint)((short)mem.ReadU16(c.A0 + 166)));
        {
        long prod = (long)(int)c.V0 * (long)(int)c.A1;
        c.LO = (uint)prod;
        c.HI = (uint)(prod >> 32);
        };
        c.V0 = mem.ReadU16(c.A0 + 172);
        c.V1 = (uint)(((int)(c.V1)) >> 12);
        c.V0 = c.V0 + c.V1;
        c.V1 = c.LO;
        if ((int)c.V1 < 0) {
            c.V1 = c.V1 + 4095;
        }
        mem.WriteU16(c.A0 + 156, (ushort)c.V0);
        c.V0 = ((uint)((short)mem.ReadU16(c.A0 + 168)));
        {
        long prod = (long)(int)c.V0 * (long)(int)c.A1;
        c.LO = (uint)prod;
        c.HI = (uint)(prod >> 32);
        };
        c.V0 = mem.ReadU16(c.A0 + 174);
        c.V1 = (uint)(((int)(c.V1)) >> 12);
        c.V0 = c.V0 + c.V1;
        c.V1 = c.LO;
        if ((int)c.V1 < 0) {
            c.V1 = c.V1 + 4095;
        }
        mem.WriteU16(c.A0 + 158, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0 + 176);
        c.V1 = (uint)(((int)(c.V1)) >> 12);
        c.V0 = c.V0 + c.V1;
        // Each coordinate is stored as 16 bits, so a sum outside that range wraps.
        mem.WriteU16(c.A0 + 160, (ushort)c.V0);
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AnimateAzaghal(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.SP = c.SP - 32;
        // RA, S1 and S0 are saved in the 32-byte frame and restored before returning.
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V0 = mem.ReadU32(c.V0 + 80);
        // The 32-bit read at offset 80 spans both the step index (80) and the frame counter (82),
        // so InitPositionLerp runs only when both are zero.
        if (c.V0 != 0) {
            c.S0 = c.A0;
        } else {
            c.S0 = c.A0;
            c.A0 = mem.ReadU32(c.S0);
            c.RA = 2149268048;
            InitPositionLerp(c, m);
        }
        c.A1 = 2147942400;
        c.A1 = mem.ReadU32(c.A1 - 15432);
        c.V0 = mem.ReadU16(c.A1 + 80);
        // Step n starts n*4 bytes into the table pointed to by the argument's word at offset 4.
        // S1+2 is this step's value, while S1+4 and S1+6 belong to the next entry and serve as
        // frame count and target.
        c.S1 = mem.ReadU32(c.S0 + 4);
        c.V0 = c.V0 << 2;
        c.S1 = c.S1 + c.V0;
        c.V1 = ((uint)((short)mem.ReadU16(c.S1 + 2)));
        c.V0 = 4096;
        // A current value of 4096 ends the table; the method returns 0 without touching the
        // counter.
        if (c.V1 == c.V0) {
            c.V0 = 0;
        } else {
            c.V0 = 0;
            c.S0 = mem.ReadU16(c.A1 + 82);
            c.S0 = c.S0 + 1;
            mem.WriteU16(c.A1 + 82, (ushort)(c.S0 & 0xFFFF));
            c.S0 = (uint)(c.S0 << 16);
            c.A0 = ((uint)((short)mem.ReadU16(c.S1 + 2)));
            c.V0 = ((uint)((short)mem.ReadU16(c.S1 + 6)));
            c.S0 = (uint)(((int)(c.S0)) >> 16);
            // factor = start + (target - start) * counter / frames; for example start 0, target
            // 4096, frames 8 and counter 2 give 1024.
            c.V0 = c.V0 - c.A0;
            {
            long prod = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)prod;
            c.HI = (uint)(prod >> 32);
            };
            c.V0 = c.LO;
            c.V1 = ((uint)((short)mem.ReadU16(c.S1 + 4)));
            // A zero divisor, or 0x80000000 divided by -1, goes to Bios.Break.
            if (c.V1 != 0) {
                {
                    if (c.V0 == 0x80000000 && c.V1 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; }
                    else { c.LO = (uint)((int)c.V0 / (int)c.V1); c.HI = (uint)((int)c.V0 % (int)c.V1); }
                };
            }
            if (c.V1 == 0) {
                Bios.Break(c, m);
            }
            c.At = 4294967295;
            if (c.V1 != c.At) {
                c.At = 2147483648;
            } else {
                c.At = 2147483648;
                if (c.V0 == c.At) {
                    Bios.Break(c, m);
                }
            }
            c.V0 = c.LO;
            c.A0 = c.A0 + c.V0;
            mem.WriteU32(c.A1 + 152, c.A0);
            c.RA = 2149268204;
            ApplyPositionLerp(c, m);
            c.V0 = ((uint)((short)mem.ReadU16(c.S1 + 4)));
            // Once the counter equals the frame count, it resets to 0 and the step index advances,
            // so the next call blends the following pair; 1 is returned either way.
            if (c.S0 != c.V0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.V1 = 2147942400;
                c.V1 = mem.ReadU32(c.V1 - 15432);
                c.V0 = mem.ReadU16(c.V1 + 80);
                mem.WriteU16(c.V1 + 82, (ushort)0);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.V1 + 80, (ushort)c.V0);
                c.V0 = 1;
            }
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }
}
