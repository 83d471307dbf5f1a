/*
 * Builds a series of blended 16-colour palettes and uploads each one, then reduces an object's
 * position to two levels and passes them to a dispatched function. TE3_ClutLerp takes two 32-byte
 * entries from a halfword table, indexed by A1 and A2. For each step below the count in A3, it
 * mixes the two entries in 4096-based fixed point. It sends the 16 results through LoadImage to
 * row y+step and stores the GetClut result in a halfword table at slot base+step.
 * TE3_PlaySfxPositional reads the x and y halfwords of an object through a global pointer and
 * derives a signed level clamped to -8..8 and a 127-based level. It calls a function pointer
 * through Dispatcher only when the second level is above zero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_te3 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_ClutLerp(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The 0x60-byte frame holds the saved S0–S6 and RA at SP+64..92, the 16-entry blend buffer
        // at SP+16..47 and the four-halfword rectangle at SP+48..55.
        c.SP -= 0x60u;
        mem.WriteU32((c.SP + 84u), c.S5);
        // SP+112 is 16 bytes above the caller's SP, the fifth-argument slot under the MIPS O32
        // convention; this halfword is the first slot of the output table.
        c.S5 = mem.ReadU16((c.SP + 112u));
        mem.WriteU32((c.SP + 72u), c.S2);
        c.S2 = c.A0;
        mem.WriteU32((c.SP + 64u), c.S0);
        c.S0 = (uint)(0);
        mem.WriteU32((c.SP + 92u), c.RA);
        mem.WriteU32((c.SP + 88u), c.S6);
        mem.WriteU32((c.SP + 80u), c.S4);
        mem.WriteU32((c.SP + 76u), c.S3);
        mem.WriteU32((c.SP + 68u), c.S1);
        c.V1 = mem.ReadU16(c.S2);
        // NOP
        c.V0 = (uint)(16);
        // The rectangle is x at +48 from A0's first halfword, y at +50 set each step, width 16 at
        // +52 and height 1 at +54.
        mem.WriteU16((c.SP + 52u), (ushort)c.V0);
        c.V0 = (uint)(1);
        c.S1 = c.A3;
        c.A1 &= 0xFFFFu;
        c.A1 <<= 5;
        mem.WriteU16((c.SP + 54u), (ushort)c.V0);
        c.V0 = (uint)(2147942400u);
        c.V0 -= 14720u;
        // Each index keeps only its low halfword and is scaled by 32 bytes (16 halfword colours)
        // past the table base; index 3, for example, starts 96 bytes in.
        c.S4 = c.A1 + c.V0;
        c.A2 &= 0xFFFFu;
        c.A2 <<= 5;
        c.S3 = c.A2 + c.V0;
        // BLEZ
        // Branch
        if((int)(c.S1) <= ((int)0)) {
            mem.WriteU16((c.SP + 48u), (ushort)c.V1);
        }
        else {
            mem.WriteU16((c.SP + 48u), (ushort)c.V1);
            c.S6 = (uint)(4096u);
            c.V0 = c.S0 << 12;
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // DIV
                if(c.S1 != 0) {
                    if(c.V0 == 0x80000000u && c.S1 == 0xFFFFFFFFu) {
                        c.LO = (uint)0x80000000u;
                        c.HI = (uint)0u;
                    } else {
                        c.LO = (uint)((int)c.V0 / (int)c.S1);
                        c.HI = (uint)((int)c.V0 % (int)c.S1);
                    }
                }
                if(c.S1 == 0) {
                    Bios.Break(c, m);
                }
                c.At = (uint)(0xFFFFFFFFu);
                if(c.S1 != c.At) {
                    c.At = (uint)(0x80000000u);
                }
                else {
                    c.At = (uint)(0x80000000u);
                    if(c.V0 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.T5 = c.LO;
                c.T4 = (uint)(0);
                c.T3 = c.S3;
                c.T2 = c.S4;
                // T6 = 4096 - T5 weights the source; because the weights sum to 4096, each blended
                // 5-bit field stays within 0..31 after the shift by 12.
                c.T6 = c.S6 - c.T5;
                // Walks both palettes two bytes at a time, splitting each colour into the 5-bit
                // fields at bits 0, 5 and 10, weighting and recombining them.
                while(true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A1 = mem.ReadU16(c.T2);
                    c.V0 = c.A1 & 0x1F;
                    // MULT
                    {
                        long _res = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)_res;
                        c.HI = (uint)(_res >> 32);
                    }
                    c.T0 = mem.ReadU16(c.T3);
                    c.A3 = c.LO;
                    c.V0 = c.T0 & 0x1F;
                    // MULT
                    {
                        long _res = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)_res;
                        c.HI = (uint)(_res >> 32);
                    }
                    c.A0 = mem.ReadU16(c.T2);
                    c.T1 = c.LO;
                    c.V0 = c.A0 >> 5;
                    c.V0 = c.V0 & 0x1F;
                    // MULT
                    {
                        long _res = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)_res;
                        c.HI = (uint)(_res >> 32);
                    }
                    c.V1 = mem.ReadU16(c.T3);
                    c.A2 = c.LO;
                    c.V0 = c.V1 >> 5;
                    c.V0 = c.V0 & 0x1F;
                    // MULT
                    {
                        long _res = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)_res;
                        c.HI = (uint)(_res >> 32);
                    }
                    c.V0 = c.LO;
                    c.A0 = c.A0 >> 10;
                    c.A0 = c.A0 & 0x1F;
                    // MULT
                    {
                        long _res = (long)(int)c.A0 * (long)(int)c.T6;
                        c.LO = (uint)_res;
                        c.HI = (uint)(_res >> 32);
                    }
                    c.T3 += 2u;
                    c.T2 += 2u;
                    // Bit 15 of the result is the OR of both inputs' bit 15, not a blend.
                    c.A1 = c.A1 & 0x8000u;
                    c.T0 = c.T0 & 0x8000u;
                    c.A1 = c.A1 | c.T0;
                    c.A0 = c.LO;
                    c.V1 = c.V1 >> 10;
                    c.V1 = c.V1 & 0x1F;
                    // MULT
                    {
                        long _res = (long)(int)c.V1 * (long)(int)c.T5;
                        c.LO = (uint)_res;
                        c.HI = (uint)(_res >> 32);
                    }
                    c.T0 = c.SP + 16u;
                    c.A3 += c.T1;
                    // With source field 31, target 0 and weights 3072/1024: (31*3072 + 0) >> 12 =
                    // 95232 >> 12 = 23.
                    c.A3 = c.A3 >> 12;
                    c.A1 = c.A1 | c.A3;
                    c.A2 += c.V0;
                    c.A2 = c.A2 >> 12;
                    c.A2 <<= 5;
                    c.A1 = c.A1 | c.A2;
                    // The slot address SP+16+2*index is taken before T4 is advanced.
                    c.V1 = c.T4 << 1;
                    c.T4 += 1u;
                    c.V1 = c.V1 + c.T0;
                    c.V0 = c.LO;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 >> 12;
                    c.A0 <<= 10;
                    c.A1 = c.A1 | c.A0;
                    c.V0 = (uint)(((int)c.T4 < (int)16) ? 1 : 0);
                    // The exit test runs before the store, so the sixteenth colour is written by
                    // the store right after the loop.
                    if(c.V0 == 0) { break; }
                    mem.WriteU16((c.V1), (ushort)c.A1);
                }
                mem.WriteU16((c.V1), (ushort)c.A1);
                // LoadImage gets the rectangle at SP+48 in A0 and the buffer at SP+16 in A1.
                c.A0 = c.SP + 48u;
                c.V0 = mem.ReadU16(c.S2 + 2u);
                c.A1 = c.T0;
                // The row is A0's second halfword plus the step, one row per step.
                c.V0 = c.V0 + c.S0;
                mem.WriteU16((c.SP + 50u), (ushort)c.V0);
                c.RA = (uint)(0x801C39A4u);
                Recompiled.SoTN_main.LoadImage(c, m);
                // GetClut is passed the sign-extended x and y just uploaded; its V0 result is
                // stored below.
                c.A0 = (uint)((short)mem.ReadU16((c.SP + 48u)));
                c.A1 = (uint)((short)mem.ReadU16((c.SP + 50u)));
                c.RA = (uint)(0x801C39B4u);
                Recompiled.SoTN_main.GetClut(c, m);
                c.V1 = c.S5 + c.S0;
                c.S0 += 1u;
                c.V1 <<= 1;
                // The result goes to the halfword at 0x80040000 - 16384 + 2*(base+step).
                c.At = (uint)(0x80040000u);
                c.At += c.V1;
                mem.WriteU16(c.At - 16384u, (ushort)c.V0);
                // The outer loop runs while step < count.
                c.V0 = (uint)(((int)c.S0 < (int)c.S1) ? 1 : 0);
                if(c.V0 == 0) { break; }
                c.V0 = c.S0 << 12;
            }
            c.V0 = c.S0 << 12;
        }
        c.RA = mem.ReadU32((c.SP + 92u));
        c.S6 = mem.ReadU32((c.SP + 88u));
        c.S5 = mem.ReadU32((c.SP + 84u));
        c.S4 = mem.ReadU32((c.SP + 80u));
        c.S3 = mem.ReadU32((c.SP + 76u));
        c.S2 = mem.ReadU32((c.SP + 72u));
        c.S1 = mem.ReadU32((c.SP + 68u));
        c.S0 = mem.ReadU32((c.SP + 64u));
        // NOP
        c.SP += 0x60u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_PlaySfxPositional(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // A pointer is read from a fixed word; the object's signed halfword at +2 serves as x and
        // the one at +6 serves as y.
        c.V0 = (uint)(2147942400u);
        c.V0 = mem.ReadU32((c.V0 - 15764u));
        c.SP -= 0x18u;
        mem.WriteU32((c.SP + 16u), c.RA);
        c.V0 = (uint)((short)mem.ReadU16((c.V0 + 2u)));
        // The sign of x-128 later decides the sign of the first level.
        c.A1 = c.V0 - 128u;
        // BGEZ
        // Branch
        if((int)(c.A1) >= ((int)0)) {
            c.V0 = c.A1;
        }
        else {
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
        }
        c.V0 -= 32u;
        // (|x-128| - 32) >> 5 is truncated to 16 bits, then clamped to 0..8. For example, x=250
        // gives 90 >> 5 = 2. x=0 gives 96 >> 5 = 3, which is negated to -3.
        c.V0 = (uint)((int)c.V0 >> (int)5);
        c.A2 = c.V0;
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> (int)16);
        c.V0 = (uint)(((int)c.V1 < (int)9) ? 1 : 0);
        if(c.V0 == 0) {
            c.A2 = (uint)(8);
        }
        else {
            if((int)(c.V1) < ((int)0)) {
                c.A2 = (uint)(0);
            }
        }
        if((int)(c.A1) < ((int)0)) {
            c.A2 = 0u - c.A2;
        }
        // BGEZ
        // Branch
        if((int)(c.A1) >= ((int)0)) {
            c.V0 = c.A1;
        }
        else {
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
        }
        c.V1 = (uint)(2147942400u);
        c.V1 = mem.ReadU32((c.V1 - 15764u));
        // The second level starts from |x-128| - 96.
        c.A1 = c.V0 - 96u;
        c.V0 = (uint)((short)mem.ReadU16((c.V1 + 6u)));
        c.V0 -= 128u;
        // BGEZ
        // Branch
        if((int)(c.V0) >= ((int)0)) {
        }
        else {
            c.V0 = 0u - c.V0;
        }
        // |y-128| - 112 is added only when positive, so y adds nothing unless it lies more than
        // 112 from 128.
        c.V0 -= 112u;
        // BLEZ
        // Branch
        if((int)(c.V0) <= ((int)0)) {
            c.V1 = c.A1;
        }
        else {
            c.V1 = c.A1;
            c.V1 = c.A1 + c.V0;
        }
        // The sum is sign-extended from 16 bits and halved; a negative sum becomes 0.
        c.V0 = c.V1 << 16;
        // BGEZ
        // Branch
        if((int)(c.V0) >= ((int)0)) {
            c.V0 = (uint)((int)c.V0 >> (int)17);
        }
        else {
            c.V0 = (uint)((int)c.V0 >> (int)17);
            c.V1 = 0u;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> (int)17);
        }
        c.V1 = (uint)(127);
        // For x=250 and y=128 the sum is 26 and half is 13, giving 127 - 13 = 114; a result of
        // zero or less skips the call.
        c.A1 = c.V1 - c.V0;
        // BLEZ
        // Branch
        if((int)(c.A1) <= ((int)0)) {
            c.A0 = c.A0 << 16;
        }
        else {
            c.A0 = c.A0 << 16;
            c.A2 = c.A2 << 16;
            c.V0 = (uint)(2147745792u);
            // A0 is the low halfword of the incoming A0, sign-extended; A1 is the 127-based level
            // and A2 the clamped signed level; RA carries the return address.
            c.V0 = mem.ReadU32((c.V0 - 14508u));
            c.A0 = (uint)((int)c.A0 >> (int)16);
            c.A2 = (uint)((int)c.A2 >> (int)16);
            c.RA = 0x801C3AECu; Dispatcher.Call(c, m, c.V0);
        }
        // RA is restored from its slot before the frame is released.
        c.RA = mem.ReadU32((c.SP + 16u));
        // NOP
        c.SP += 0x18u;
    }
}
