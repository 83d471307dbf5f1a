/*
 * Two routines run against an emulated CPU context and memory, each saving the registers it
 * changes in a stack frame and restoring them before it returns. TE2_ClutLerp blends two 16-entry
 * palettes from a shared table into one intermediate palette per step. It uploads each palette
 * with SoTN_main.LoadImage and stores the value SoTN_main.GetClut returns for it in a halfword
 * table. TE2_PlaySfxPositional derives a pan and an attenuation from two signed halfwords of a
 * record reached through a global pointer. It then dispatches a function pointer with the sound
 * argument, volume and pan, but only when the volume is positive.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        /// <summary>
        /// Arguments: A0 points to two halfwords used as the upload position, A1 and A2 index the
        /// source and target palettes, A3 is the step count, and the halfword at SP+0x70 (the
        /// caller's SP+0x10) is the first output table slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_ClutLerp(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // The 0x60-byte frame holds a 16-halfword colour buffer at SP+0x10, a four-halfword
            // rectangle at SP+0x30 and the saved registers from SP+0x40 to SP+0x5C.
            c.SP -= 0x60u;
            ps.WriteU32(c.SP + 0x54, c.S5);
            c.S5 = ps.ReadU16(c.SP + 0x70);
            ps.WriteU32(c.SP + 0x48, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 0x40, c.S0);
            c.S0 = 0x0;
            ps.WriteU32(c.SP + 0x5C, c.RA);
            ps.WriteU32(c.SP + 0x58, c.S6);
            ps.WriteU32(c.SP + 0x50, c.S4);
            ps.WriteU32(c.SP + 0x4C, c.S3);
            ps.WriteU32(c.SP + 0x44, c.S1);
            c.V1 = ps.ReadU16(c.S2 + 0x0);
            // The rectangle is 16 wide and 1 high, so each upload is one row of 16 colours.
            c.V0 = 0x10;
            ps.WriteU16(c.SP + 0x34, (ushort)(c.V0));
            c.V0 = 0x1;
            c.S1 = c.A3;
            c.A1 = c.A1 & 0xFFFFu;
            c.A1 = c.A1 << 5;
            ps.WriteU16(c.SP + 0x36, (ushort)(c.V0));
            c.V0 = 0x80070000u;
            c.V0 = c.V0 - 0x3980u;
            // Each palette is 32 bytes, so S4 and S3 sit at index times 32 past the shared base;
            // index 3 gives base + 0x60.
            c.S4 = (uint)((int)c.A1 + (int)c.V0);
            c.A2 = c.A2 & 0xFFFFu;
            c.A2 = c.A2 << 5;
            c.S3 = (uint)((int)c.A2 + (int)c.V0);
            // With a step count of zero or less, nothing is uploaded and only the rectangle's
            // first field is written.
            if ((int)(c.S1) <= 0)
            {
                ps.WriteU16(c.SP + 0x30, (ushort)(c.V1));
            }
            else
            {
                ps.WriteU16(c.SP + 0x30, (ushort)(c.V1));
                // S6 is 1.0 in 4.12 fixed point.
                c.S6 = (uint)(int)0x1000u;
                c.V0 = c.S0 << 12;
                do
                {
                    Interrupts.Poll(c, m);
                    // T5 = (step << 12) / count is the weight toward the target palette; with 4
                    // steps, step 1 gives 1024. S1 is positive here, so neither Break path (zero
                    // divisor, or 0x80000000 / -1) is taken.
                    if (c.S1 != 0)
                    {
                        if (c.V0 == 0x80000000u && c.S1 == 0xFFFFFFFFu)
                        {
                            c.LO = 0x80000000u;
                            c.HI = 0x0;
                        }
                        else
                        {
                            c.LO = (uint)((int)c.V0 / (int)c.S1);
                            c.HI = (uint)((int)c.V0 % (int)c.S1);
                        }
                    }
                    if (c.S1 == 0)
                    {
                        Bios.Break(c, m);
                    }
                    c.At = 0xFFFFFFFFu;
                    if (c.S1 != c.At)
                    {
                        c.At = 0x80000000u;
                    }
                    else
                    {
                        c.At = 0x80000000u;
                        if (c.V0 == c.At)
                        {
                            Bios.Break(c, m);
                        }
                    }
                    c.T5 = c.LO;
                    c.T4 = 0x0;
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    // The two weights always sum to 4096. Step 0 therefore reproduces the source
                    // exactly, and the last step (count - 1) stops short of the target.
                    c.T6 = c.S6 - c.T5;
                    do
                    {
                        Interrupts.Poll(c, m);
                        // Each pass blends one colour: the 5-bit fields at bits 0, 5 and 10 each
                        // become (a*T6 + b*T5) >> 12. With T5 = 1024, a field of 31 against 0
                        // gives (31*3072) >> 12 = 23.
                        c.A1 = ps.ReadU16(c.T2 + 0x0);
                        c.V0 = c.A1 & 0x1Fu;
                        long mul = (long)(int)(c.V0) * (long)(int)(c.T6);
                        c.LO = (uint)mul;
                        c.HI = (uint)(mul >> 32);
                        c.T0 = ps.ReadU16(c.T3 + 0x0);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 0x1Fu;
                        long mul2 = (long)(int)(c.V0) * (long)(int)(c.T5);
                        c.LO = (uint)mul2;
                        c.HI = (uint)(mul2 >> 32);
                        c.A0 = ps.ReadU16(c.T2 + 0x0);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;
                        c.V0 = c.V0 & 0x1Fu;
                        long mul3 = (long)(int)(c.V0) * (long)(int)(c.T6);
                        c.LO = (uint)mul3;
                        c.HI = (uint)(mul3 >> 32);
                        c.V1 = ps.ReadU16(c.T3 + 0x0);
                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;
                        c.V0 = c.V0 & 0x1Fu;
                        long mul4 = (long)(int)(c.V0) * (long)(int)(c.T5);
                        c.LO = (uint)mul4;
                        c.HI = (uint)(mul4 >> 32);
                        c.V0 = c.LO;
                        c.A0 = c.A0 >> 10;
                        c.A0 = c.A0 & 0x1Fu;
                        long mul5 = (long)(int)(c.A0) * (long)(int)(c.T6);
                        c.LO = (uint)mul5;
                        c.HI = (uint)(mul5 >> 32);
                        c.T3 = c.T3 + 0x2u;
                        c.T2 = c.T2 + 0x2u;
                        // Bit 15 of the result is set if either input colour has it set.
                        c.A1 = c.A1 & 0x8000u;
                        c.T0 = c.T0 & 0x8000u;
                        c.A1 = c.A1 | c.T0;
                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 = c.V1 & 0x1Fu;
                        long mul6 = (long)(int)(c.V1) * (long)(int)(c.T5);
                        c.LO = (uint)mul6;
                        c.HI = (uint)(mul6 >> 32);
                        c.T0 = c.SP + 0x10u;
                        c.A3 = c.A3 + c.T1;
                        c.A3 = c.A3 >> 12;
                        c.A1 = c.A1 | c.A3;
                        c.A2 = c.A2 + c.V0;
                        c.A2 = c.A2 >> 12;
                        c.A2 = c.A2 << 5;
                        c.A1 = c.A1 | c.A2;
                        // The slot address is taken before T4 is incremented. Indices 0 to 14 are
                        // stored inside the loop and index 15 after the break, so all 16 slots are
                        // written.
                        c.V1 = c.T4 << 1;
                        c.T4 = c.T4 + 0x1u;
                        c.V1 = c.V1 + c.T0;
                        c.V0 = c.LO;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 >> 12;
                        c.A0 = (uint)(int)(c.A0 << 10);
                        c.A1 = c.A1 | c.A0;
                        c.V0 = (int)(c.T4) < (int)(16) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        ps.WriteU16(c.V1 + 0x0, (ushort)(c.A1));
                    } while (true);
                    ps.WriteU16(c.V1 + 0x0, (ushort)(c.A1));
                    // The rectangle's second field is the base halfword plus the step number, so
                    // each intermediate palette goes to its own row.
                    c.A0 = c.SP + 0x30u;
                    c.V0 = ps.ReadU16(c.S2 + 0x2);
                    c.A1 = c.T0;
                    c.V0 = c.V0 + c.S0;
                    ps.WriteU16(c.SP + 0x32, (ushort)(c.V0));
                    c.RA = 0x801CBA58u;
                    SoTN_main.LoadImage(c, m);
                    // GetClut receives the rectangle's first two fields sign-extended. Its V0
                    // result is stored at 0x8003C000 + 2*(S5 + step), filling one table slot per
                    // step from slot S5 onward.
                    c.A0 = (uint)(short)(ps.ReadU16(c.SP + 0x30));
                    c.A1 = (uint)(short)(ps.ReadU16(c.SP + 0x32));
                    c.RA = 0x801CBA68u;
                    SoTN_main.GetClut(c, m);
                    c.V1 = c.S5 + c.S0;
                    c.S0 = c.S0 + 0x1u;
                    c.V1 = c.V1 << 1;
                    c.At = 0x80040000u;
                    c.At = c.At + c.V1;
                    ps.WriteU16(c.At - 0x4000, (ushort)(c.V0));
                    // The outer loop runs exactly S1 times.
                    c.V0 = (int)(c.S0) < (int)(c.S1) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = c.S0 << 12;
                } while (true);
                c.V0 = c.S0 << 12;
            }
            // Restores the saved registers in the same slots they were written to and releases the
            // frame.
            c.RA = ps.ReadU32(c.SP + 0x5C);
            c.S6 = ps.ReadU32(c.SP + 0x58);
            c.S5 = ps.ReadU32(c.SP + 0x54);
            c.S4 = ps.ReadU32(c.SP + 0x50);
            c.S3 = ps.ReadU32(c.SP + 0x4C);
            c.S2 = ps.ReadU32(c.SP + 0x48);
            c.S1 = ps.ReadU32(c.SP + 0x44);
            c.S0 = ps.ReadU32(c.SP + 0x40);
            c.SP = c.SP + 0x60u;
        }

        /// <summary>
        /// A0 carries the sound argument, which is passed on as its sign-extended low 16 bits. The
        /// record pointer is read from 0x80070000 - 0x3D94, and its halfwords at +2 and +6 are read
        /// as signed values centred on 128.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_PlaySfxPositional(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32(c.V0 - 0x3D94);
            c.SP = c.SP - 0x18u;
            ps.WriteU32(c.SP + 0x10, c.RA);
            c.V0 = (uint)(short)(ps.ReadU16(c.V0 + 0x2));
            // Pan is (|h2 - 128| - 32) >> 5, clamped to 0..8 and given the sign of h2 - 128. For
            // example, h2 = 300 gives 172, then (172 - 32) >> 5 = 4.
            c.A1 = c.V0 - 128;
            if ((int)(c.A1) >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 - 32;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            // The clamp tests the sign-extended low 16 bits: 9 or more becomes 8, and a negative
            // value becomes 0.
            c.V0 = (int)(c.V1) < 9 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.A2 = (uint)(int)8u;
            }
            else if ((int)(c.V1) < 0)
            {
                c.A2 = 0;
            }
            if ((int)(c.A1) < 0)
            {
                c.A2 = 0 - c.A2;
            }
            if ((int)(c.A1) >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = 0 - c.V0;
            }
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU32(c.V1 - 0x3D94);
            // Attenuation starts from |h2 - 128| - 96. The amount by which |h6 - 128| exceeds 112
            // is added only when it is positive.
            c.A1 = c.V0 - 96;
            c.V0 = (uint)(short)(ps.ReadU16(c.V1 + 0x6));
            c.V0 = c.V0 - 128;
            if ((int)(c.V0) < 0)
            {
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 - 112;
            if ((int)(c.V0) <= 0)
            {
                c.V1 = c.A1;
            }
            else
            {
                c.V1 = c.A1;
                c.V1 = c.A1 + c.V0;
            }
            // The low 16 bits are sign-extended and halved, and a negative result is replaced by
            // 0. Continuing the example with h6 = 128: 172 - 96 = 76, halved to 38, giving a
            // volume of 127 - 38 = 89.
            c.V0 = c.V1 << 16;
            if ((int)(c.V0) >= 0)
            {
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            else
            {
                c.V0 = (uint)((int)c.V0 >> 17);
                c.V1 = 0;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            c.V1 = 127;
            c.A1 = c.V1 - c.V0;
            // When the volume is 0 or less, the call is skipped. Otherwise the pointer stored at
            // 0x80040000 - 0x38AC is dispatched with A0 = sound, A1 = volume (1..127) and A2 =
            // pan.
            if ((int)(c.A1) <= 0)
            {
                c.A0 = c.A0 << 16;
            }
            else
            {
                c.A0 = c.A0 << 16;
                c.A2 = c.A2 << 16;
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x38AC);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x801CBBA0u;
                Dispatcher.Call(c, m, (uint)c.V0);
            }
            // RA was overwritten for the dispatched call, so it is reloaded from the frame before
            // the stack is released.
            c.RA = ps.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18u;
        }
    }
}
