using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_dra
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AnimateNowLoading(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        // Prologue
        c.SP -= 0x48;
        mem.WriteU32(c.SP + 0x2C, c.S3);
        c.S3 = c.A0;                      // s3 = param_1 (state block)
        mem.WriteU32(c.SP + 0x28, c.S2);
        c.S2 = c.A1;                      // s2 = param_2 (center x)
        mem.WriteU32(c.SP + 0x30, c.S4);
        mem.WriteU32(c.SP + 0x44, c.RA);
        mem.WriteU32(c.SP + 0x40, c.FP);
        mem.WriteU32(c.SP + 0x3C, c.S7);
        mem.WriteU32(c.SP + 0x38, c.S6);
        mem.WriteU32(c.SP + 0x34, c.S5);
        mem.WriteU32(c.SP + 0x24, c.S1);
        mem.WriteU32(c.SP + 0x20, c.S0);

        bool handleInput = false;
        bool skipAnimation = false;

        // State counter at s3+0: 0 = not yet set up, 1 = running
        c.V1 = mem.ReadU32(c.S3);
        c.V0 = 1U;
        if (c.V1 == c.V0)
        {
            c.S4 = c.A2;
            handleInput = true;
        }
        else
        {
            c.S4 = c.A2;
            // States other than 0 and 1, whether negative or 2 and above, skip both setup and
            // input and go straight to the animation loop.
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0U)
            {
                if (c.V1 != 0U)
                {
                    c.A0 = 4U;
                }
                else
                {
                    // state == 0: first frame, allocate primitives
                    c.A0 = 4U;
                    // This asks for 0x11 = 17 primitives. The loop fills 16 ring slices and then
                    // sets up one more fixed primitive, so the chain reached through offset 0 must
                    // be at least that long.
                    c.A1 = 0x11U;
                    c.RA = 0x800E5D90U;
                    AllocPrimitives(c, m);

                    c.V1 = c.V0;

                    // v0 = -1, store result at s3+4
                    c.V0 = uint.MaxValue;
                    // On -1 the state stays 0, so the allocation is retried on the next call. The
                    // -1 is still stored at +4.
                    if (c.V1 == c.V0)
                    {
                        mem.WriteU32(c.S3 + 4, c.V1);
                        skipAnimation = true;
                    }
                    else
                    {
                        mem.WriteU32(c.S3 + 4, c.V1);

                        // Set up sprite pointer: s0 = 0x80080000 + 28652 + primIndex * 52
                        c.V0 = c.V1 << 1;               // v0 = idx*2
                        c.V0 = c.V0 + c.V1;             // v0 = idx*3
                        c.V0 = c.V0 << 2;               // v0 = idx*12
                        c.V0 = c.V0 + c.V1;             // v0 = idx*13
                        c.V0 = c.V0 << 2;               // v0 = idx*52
                        c.V1 = 0x80080000U;
                        c.V1 = c.V1 + 28652;
                        // Primitives are 52 bytes apart, so index 2 starts 104 bytes past
                        // 0x80080000+28652.
                        c.S0 = c.V0 + c.V1;             // s0 = primitive pointer

                        c.S1 = 0U;                      // s1 = 0 (sprite index counter)
                        c.A2 = 232U;
                        c.A1 = 255U;
                        c.T2 = 15U;
                        c.T1 = 26U;
                        c.T0 = 415U;
                        c.A3 = 510U;
                        c.V0 = c.S1 << 1;

                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = c.V0 + c.S3;

                            c.V1 = c.S1 << 8;
                            // This seeds the 16 halfword angles at s3+22 with i*256, from 0 up to
                            // 3840.
                            mem.WriteU16(c.V0 + 22, (ushort)c.V1);  // angle = s1 * 256

                            c.V0 = c.S1 << 3;
                            c.V0 = c.V0 - 128;                      // s1*8 - 128
                            c.V1 = c.S1 + 1U;

                            mem.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = c.V1 << 3;
                            c.V0 = c.V0 - 128;
                            mem.WriteU8(c.S0 + 25, (byte)c.A2);
                            mem.WriteU8(c.S0 + 13, (byte)c.A2);
                            mem.WriteU8(c.S0 + 49, (byte)c.A1);
                            mem.WriteU8(c.S0 + 37, (byte)c.A1);

                            // For the last slice (s1 = 15) the right-edge u would be 16*8-128 = 0
                            // as a byte. It is overwritten with 255 so the slice does not wrap
                            // back to the left edge of the texture.
                            if (c.S1 != c.T2)
                            {
                                mem.WriteU8(c.S0 + 24, (byte)c.V0);
                            }
                            else
                            {
                                mem.WriteU8(c.S0 + 24, (byte)c.V0);
                                mem.WriteU8(c.S0 + 24, (byte)c.A1);
                            }

                            c.S1 = c.V1;
                            c.V1 = mem.ReadU8(c.S0 + 12);
                            c.A0 = mem.ReadU8(c.S0 + 24);
                            c.V0 = 49U;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                            c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);
                            mem.WriteU16(c.S0 + 26, (ushort)c.T1);
                            mem.WriteU16(c.S0 + 14, (ushort)c.T0);
                            mem.WriteU16(c.S0 + 38, (ushort)c.A3);
                            // The second u/v pair copies the first (+36 from +12, +48 from +24).
                            // The values are read back after the byte writes, so the truncated
                            // bytes are the ones copied.
                            mem.WriteU8(c.S0 + 36, (byte)c.V1);
                            mem.WriteU8(c.S0 + 48, (byte)c.A0);
                            c.S0 = mem.ReadU32(c.S0);   // next primitive in the chain

                            if (c.V0 == 0U)
                                break;

                            c.V0 = c.S1 << 1;
                        }

                        // Last primitive in the chain
                        c.V0 = c.S1 << 1;
                        c.V0 = 128;
                        // The 17th primitive gets fixed corners from (112,160) to (239,223), with
                        // u 0..127 and v 128..191. The animation loop stops after 16 slices and
                        // never moves it.
                        mem.WriteU8(c.S0 + 25, (byte)c.V0);
                        mem.WriteU8(c.S0 + 13, (byte)c.V0);
                        c.V0 = 191;
                        mem.WriteU8(c.S0 + 49, (byte)c.V0);
                        mem.WriteU8(c.S0 + 37, (byte)c.V0);
                        c.V0 = 127;
                        mem.WriteU8(c.S0 + 24, (byte)c.V0);
                        mem.WriteU8(c.S0 + 48, (byte)c.V0);

                        c.V0 = 160;
                        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
                        c.V0 = 223;
                        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                        c.V0 = 112;
                        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                        c.V0 = 239;
                        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                        c.V0 = 157;
                        mem.WriteU16(c.S0 + 26, (ushort)c.V0);
                        c.V0 = 464;
                        mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                        c.V0 = 510;
                        mem.WriteU16(c.S0 + 38, (ushort)c.V0);

                        c.V0 = 4;
                        mem.WriteU8(c.S0 + 12, 0);
                        mem.WriteU8(c.S0 + 36, 0);
                        mem.WriteU16(c.S0 + 50, (ushort)0);

                        mem.WriteU16(c.S3 + 14, (ushort)c.V0);  // scale x = 4
                        mem.WriteU16(c.S3 + 16, (ushort)c.V0);  // scale y = 4

                        c.V0 = mem.ReadU32(c.S3);
                        c.V1 = 32U;
                        mem.WriteU16(c.S3 + 8, (ushort)c.S2);   // center x
                        mem.WriteU16(c.S3 + 10, (ushort)c.S4);  // center y
                        mem.WriteU16(c.S3 + 12, (ushort)0);
                        mem.WriteU16(c.S3 + 18, (ushort)0);
                        mem.WriteU16(c.S3 + 20, (ushort)c.V1);   // angle step = 32
                        // The state goes from 0 to 1, so input and release handling start on the
                        // next call. The animation still runs in this call because skipAnimation
                        // stays false.
                        c.V0 = c.V0 + 1;
                        mem.WriteU32(c.S3, c.V0);
                    }
                }
            }
        }

        if (handleInput)
        {
            // A nonzero fourth argument is only checked in the running state. It frees the chain
            // whose index is at +4 and resets the state to 0, so the next call allocates again.
            // The animation is then skipped because the primitives are gone.
            if (c.A3 != 0U)
            {
                // Release: free primitives and clear the image
                c.A0 = mem.ReadU32(c.S3 + 4);
                c.RA = 0x800E5F18U;
                FreePrimitives(c, m);
                c.A0 = 0x800A0000U;
                c.A0 = c.A0 + 576;
                c.A1 = 0;
                c.A2 = 0;
                c.A3 = 0;
                mem.WriteU32(c.S3, 0U);
                c.RA = 0x800E5F34U;
                SoTN_main.ClearImage(c, m);
                skipAnimation = true;
            }
            else
            {
                // Check pad button 0x1000 (UP)
                c.V0 = 0x80090000U;
                // The pad word is read again for each direction. Opposite directions are tested
                // independently, so holding both adds 1 and subtracts 1 in the same call.
                c.V0 = mem.ReadU16(c.V0 + 29840);
                c.V0 = c.V0 & 0x1000U;
                if (c.V0 != 0U)
                {
                    c.V0 = mem.ReadU16(c.S3 + 14);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S3 + 14, (ushort)c.V0);
                    // The halfword is sign-extended before the compare, so negative scales compare
                    // correctly. Each scale is kept within -64..64.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 65 ? 1 : 0);
                    if (c.V0 != 0U)
                    {
                        c.V0 = 64;
                    }
                    else
                    {
                        c.V0 = 64;
                        mem.WriteU16(c.S3 + 14, (ushort)c.V0);
                    }
                }

                // Check pad button 0x4000 (DOWN)
                c.V0 = 0x80090000U;
                c.V0 = mem.ReadU16(c.V0 + 29840);
                c.V0 = c.V0 & 0x4000U;
                if (c.V0 != 0U)
                {
                    c.V0 = mem.ReadU16(c.S3 + 14);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S3 + 14, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // The decrement clamps at -64, which is written as the halfword 0xFFC0.
                    c.V0 = (uint)((int)c.V0 < -64 ? 1 : 0);
                    if (c.V0 == 0U)
                    {
                        c.V0 = unchecked((uint)-64);
                    }
                    else
                    {
                        c.V0 = unchecked((uint)-64);
                        mem.WriteU16(c.S3 + 14, (ushort)c.V0);
                    }
                }

                // Check pad button 0x2000 (RIGHT)
                c.V0 = 0x80090000U;
                c.V0 = mem.ReadU16(c.V0 + 29840);
                c.V0 = c.V0 & 0x2000U;
                if (c.V0 != 0U)
                {
                    c.V0 = mem.ReadU16(c.S3 + 16);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S3 + 16, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 65 ? 1 : 0);
                    if (c.V0 != 0U)
                    {
                        c.V0 = 64;
                    }
                    else
                    {
                        c.V0 = 64;
                        mem.WriteU16(c.S3 + 16, (ushort)c.V0);
                    }
                }

                // Check pad button 0x8000 (LEFT)
                c.V0 = 0x80090000U;
                c.V0 = mem.ReadU16(c.V0 + 29840);
                c.V0 = c.V0 & 0x8000U;
                if (c.V0 != 0U)
                {
                    c.V0 = mem.ReadU16(c.S3 + 16);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S3 + 16, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < -64 ? 1 : 0);
                    if (c.V0 == 0U)
                    {
                        c.V0 = unchecked((uint)-64);
                    }
                    else
                    {
                        c.V0 = unchecked((uint)-64);
                        mem.WriteU16(c.S3 + 16, (ushort)c.V0);
                    }
                }
            }
        }

        if (!skipAnimation)
        {
            // ---- Animation loop: update sprites ----
            c.S7 = mem.ReadU16(c.S3 + 8);   // center_x (s3+8)
            c.S6 = mem.ReadU16(c.S3 + 10);  // center_y (s3+10)
            c.T3 = (uint)(short)mem.ReadU16(c.S3 + 14); // signed scale x
            c.S1 = 0U;                       // sprite index counter
            // Both scales are kept at stack slots 0x10 and 0x18 and reloaded after each rsin/rcos
            // call. T3 is a temporary register that a callee may change.
            mem.WriteU32(c.SP + 0x10, c.T3);

            // primitive pointer: 0x80080000 + 28652 + primIndex * 52
            c.V0 = mem.ReadU32(c.S3 + 4);
            c.T3 = (uint)(short)mem.ReadU16(c.S3 + 16);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000U;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            mem.WriteU32(c.SP + 0x18, c.T3);  // signed scale y

            c.V0 = c.S1 << 1;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S5 = c.V0 + c.S3;

                c.S2 = (uint)(short)mem.ReadU16(c.S5 + 22);   // angle of this sprite

                c.A0 = c.S2;
                c.RA = 0x800E6090U;
                SoTN_main.rsin(c, m);
                // The sine is shifted down by 5, negated, multiplied by the signed halfword at +14
                // and divided by 256. An rsin result of 4096 at scale 4 gives -(128*4)/256 = -2.
                // This sine term offsets Y, and the cosine term, scaled by the halfword at +16,
                // offsets X.
                c.V0 = (uint)((int)c.V0 >> 5);
                c.T3 = mem.ReadU32(c.SP + 0x10);
                c.V0 = 0U - c.V0;
                long prod1 = (long)(int)c.V0 * (int)c.T3;
                c.LO = (uint)prod1;
                c.HI = (uint)(prod1 >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 >= 0)
                {
                    c.A0 = c.S2;
                }
                else
                {
                    c.A0 = c.S2;
                    c.V0 = c.V0 + 255U;
                }
                // Adding 255 before the arithmetic shift makes the divide by 256 round toward zero
                // for negative products. A product of -300 gives (-300+255)>>8 = -1, where a plain
                // shift would give -2. The same pattern follows every rsin and rcos product below.
                c.S4 = (uint)((int)c.V0 >> 8);

                c.RA = 0x800E60B8U;
                SoTN_main.rcos(c, m);
                c.T3 = mem.ReadU32(c.SP + 0x18);
                c.V0 = (uint)((int)c.V0 >> 5);
                long prod2 = (long)(int)c.V0 * (int)c.T3;
                c.LO = (uint)prod2;
                c.HI = (uint)(prod2 >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 >= 0)
                {
                    c.S2 = c.S1 + 1U;
                }
                else
                {
                    c.S2 = c.S1 + 1U;
                    c.V0 = c.V0 + 255U;
                }
                c.V1 = c.S2;
                if ((int)c.S2 >= 0)
                {
                    c.FP = (uint)((int)c.V0 >> 8);
                }
                else
                {
                    c.FP = (uint)((int)c.V0 >> 8);
                    c.V1 = c.S1 + 16U;
                }
                // next index = (s1+1) % 16
                c.V0 = (uint)((int)c.V1 >> 4);
                c.V0 = c.V0 << 4;
                c.V0 = c.S2 - c.V0;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.S3;
                c.S1 = (uint)(short)mem.ReadU16(c.V0 + 22); // angle of the next sprite

                c.A0 = c.S1;
                c.RA = 0x800E6104U;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 5);
                c.T3 = mem.ReadU32(c.SP + 0x10);
                c.V0 = 0U - c.V0;
                long prod3 = (long)(int)c.V0 * (int)c.T3;
                c.LO = (uint)prod3;
                c.HI = (uint)(prod3 >> 32);
                c.V1 = c.LO;
                if ((int)c.V1 >= 0)
                {
                    c.A0 = c.S1;
                }
                else
                {
                    c.A0 = c.S1;
                    c.V1 = c.V1 + 255U;
                }
                c.S1 = (uint)((int)c.V1 >> 8);

                c.RA = 0x800E612CU;
                SoTN_main.rcos(c, m);
                c.T3 = mem.ReadU32(c.SP + 0x18);
                c.V0 = (uint)((int)c.V0 >> 5);
                long prod4 = (long)(int)c.V0 * (int)c.T3;
                c.LO = (uint)prod4;
                c.HI = (uint)(prod4 >> 32);
                c.A0 = c.LO;
                if ((int)c.A0 >= 0)
                {
                    c.V0 = c.S6 + c.S4;
                }
                else
                {
                    c.V0 = c.S6 + c.S4;
                    c.A0 = c.A0 + 255U;
                }
                mem.WriteU16(c.S0 + 10, (ushort)c.V0);

                c.V0 = c.S6 + c.S1;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);

                // The bottom vertices sit 24 below the top ones. This matches the 24 texture rows,
                // v 232 to 255, set on the first frame.
                c.V0 = c.S4 + 24;
                c.V0 = c.S6 + c.V0;
                c.V1 = c.S1 + 24;
                c.V1 = c.S6 + c.V1;
                mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S0 + 12);
                c.A0 = (uint)((int)c.A0 >> 8);
                mem.WriteU16(c.S0 + 46, (ushort)c.V1);
                c.V1 = mem.ReadU8(c.S0 + 36);
                c.V0 = c.S7 + c.V0;
                c.V0 = c.FP + c.V0;
                c.V0 = c.V0 - 128;
                c.V1 = c.S7 + c.V1;
                // Each X is center x plus the texture u byte plus the cosine term, minus 128. The
                // u byte was stored as i*8-128, which reads back as i*8+128, so sprite 3 lands at
                // center x + 24 + its cosine term.
                mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S0 + 24);
                c.V1 = c.FP + c.V1;
                c.V0 = c.S7 + c.V0;
                c.V0 = c.A0 + c.V0;
                c.V0 = c.V0 - 128;
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S0 + 48);
                c.V1 = c.V1 - 128;
                mem.WriteU16(c.S0 + 32, (ushort)c.V1);
                c.V0 = c.S7 + c.V0;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 - 128;
                mem.WriteU16(c.S0 + 44, (ushort)c.A0);

                // angle += angle step
                c.V0 = mem.ReadU16(c.S5 + 22);
                c.V1 = mem.ReadU16(c.S3 + 20);
                c.S1 = c.S2;   // next index
                // Each angle advances by the halfword at +20 (32 after setup) on every call and
                // wraps at 16 bits.
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S5 + 22, (ushort)c.V0);

                c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0U)
                    break;
                c.V0 = c.S1 << 1;
            }

            c.V0 = c.S1 << 1;
        }

        // Restore registers
        c.RA = mem.ReadU32(c.SP + 0x44);
        c.FP = mem.ReadU32(c.SP + 0x40);
        c.S7 = mem.ReadU32(c.SP + 0x3C);
        c.S6 = mem.ReadU32(c.SP + 0x38);
        c.S5 = mem.ReadU32(c.SP + 0x34);
        c.S4 = mem.ReadU32(c.SP + 0x30);
        c.S3 = mem.ReadU32(c.SP + 0x2C);
        c.S2 = mem.ReadU32(c.SP + 0x28);
        c.S1 = mem.ReadU32(c.SP + 0x24);
        c.S0 = mem.ReadU32(c.SP + 0x20);
        c.SP += 0x48;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitializeServant(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 13372);
        c.SP = c.SP - 24u;
        // When the word at 0x80070000-13372 is zero, nothing is called. Otherwise the function
        // pointer stored at 0x80170000 is read and called through the dispatcher. RA is saved on
        // both paths so it survives that call.
        if (c.V0 == 0u)
        {
            mem.WriteU32(c.SP + 16u, c.RA);
        }
        else
        {
            mem.WriteU32(c.SP + 16u, c.RA);
            c.V0 = 0x80170000u;
            c.V0 = mem.ReadU32(c.V0);   // function pointer
            c.RA = 0x800E6240u;
            Dispatcher.Call(c, m, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

#if false // Left out of the build (see README): needs LoadFileSim, itself left out
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800E6250(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 13372);
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 20u, c.RA);
        // When the same word is zero, no file is loaded. Each of the four loads is repeated until
        // LoadFileSim returns 0, with no retry limit, so a load that never succeeds keeps this
        // method looping.
        if (c.V0 == 0u)
        {
            // S0 is saved because it holds the base for the last two loads, and it is restored on
            // both paths.
            mem.WriteU32(c.SP + 16u, c.S0);
        }
        else
        {
            mem.WriteU32(c.SP + 16u, c.S0);
            // Retry each load until it succeeds
            do
            {
                // Interrupts are polled on every attempt so they are still serviced while a load
                // is being retried.
                Interrupts.Poll(c, m);
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(c.A0 - 13372);
                c.A1 = 11u;
                // The word is re-read on every attempt. The first two loads pass it minus 1, with
                // 11 and then 12.
                c.A0 = c.A0 - 1u;
                c.RA = 0x800E627Cu;
                LoadFileSim(c, m);
            } while (c.V0 != 0u);

            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(c.A0 - 13372);
                c.A1 = 12u;
                c.A0 = c.A0 - 1u;
                c.RA = 0x800E6298u;
                LoadFileSim(c, m);
                if (c.V0 == 0u)
                    break;
                c.S0 = 32768u;
            }

            c.S0 = 32768u;
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(c.A0 - 13372);
                c.A1 = 2u;
                c.A0 = c.A0 + 2u;
                c.A0 = c.A0 << 1;
                // With the word at 1 this passes (1+2)*2+0x8000 = 0x8006, and the next load passes
                // 0x8007.
                c.A0 = c.A0 + c.S0;   // (value + 2) * 2 + 0x8000
                c.RA = 0x800E62BCu;
                LoadFileSim(c, m);
            } while (c.V0 != 0u);

            c.S0 = 32769u;
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(c.A0 - 13372);
                c.A1 = 3u;
                c.A0 = c.A0 + 2u;
                c.A0 = c.A0 << 1;
                c.A0 = c.A0 + c.S0;   // (value + 2) * 2 + 0x8001
                c.RA = 0x800E62E4u;
                LoadFileSim(c, m);
            } while (c.V0 != 0u);
        }

        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
#endif

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800E6300(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        // This scans 30 entries and returns the first positive word whose flag byte has bit 0x2
        // set. It returns 0 when no entry matches.
        c.V1 = 0u;      // entry index
        c.A1 = 0u;      // entry offset (index * 16)

        while (true)
        {
            Interrupts.Poll(c, m);
            c.At = 0x800B0000u;
            c.At = c.At + c.A1;
            // Entries are 16 bytes apart from 0x800B0000-30932, while the flag bytes at
            // 0x80090000+31076 are one per entry. Entry 2 reads offset 32 and flag byte 2.
            c.A0 = mem.ReadU32(c.At - 30932);
            // The test is signed, so zero and words with the top bit set are both skipped.
            if ((int)c.A0 > 0)
            {
                c.At = 0x80090000u;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU8(c.At + 31076);
                c.V0 = c.V0 & 2u;
                if (c.V0 != 0u)
                {
                    c.V0 = c.A0;
                    return;
                }
                c.V0 = c.A0;
            }

            c.V1 = c.V1 + 1u;
            c.V0 = (uint)((int)c.V1 < 30 ? 1 : 0);
            if (c.V0 == 0u)
                break;
            c.A1 = c.A1 + 16u;
        }

        c.A1 = c.A1 + 16u;
        c.V0 = 0u;
    }
}
