/*
 * Three routines of the SoTN_bo4 class that all work on a shared CPU register context and memory.
 * Each one lowers the stack pointer, saves the registers it uses into that frame, and restores
 * them before returning; arguments arrive in registers. ClutLerp_bo4 builds a series of blended
 * 16-colour palettes, uploads each with LoadImage, and stores each GetClut result in a fixed
 * table. PlaySfxPositional_bo4 derives a pan and a volume from two coordinates of a structure
 * reached through a fixed pointer, and calls a function pointer only when the volume is positive.
 * StageNamePopupDissolver_bo4 runs a small per-object state machine that shifts halfword fields
 * each call and then calls PrimDecreaseBrightness_bo4.
 */
namespace Recompiled;

public static partial class SoTN_bo4
{
    /// <summary>
    /// Produces S1 (from A3) palettes of 16 colours each, in 15-bit format plus a top bit, blended
    /// between palette index A1 and palette index A2 of a fixed table (32 bytes per palette). Step
    /// S0 gives the second palette a weight of S0*4096/S1, so step 0 is an exact copy of the first
    /// palette and the last step stops short of the second. Each palette is uploaded to row y+S0,
    /// and its GetClut value goes to table slot S5+S0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ClutLerp_bo4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;

        c.SP = c.SP - (uint)96;
        mem.WriteU32(c.SP + 84, c.S5);
        // Fifth argument, read from the caller's stack area just above this 96-byte frame; it is
        // the first table slot used for the GetClut results.
        c.S5 = mem.ReadU16(c.SP + 112);
        mem.WriteU32(c.SP + 72, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 64, c.S0);
        c.S0 = 0;
        mem.WriteU32(c.SP + 92, c.RA);
        mem.WriteU32(c.SP + 88, c.S6);
        mem.WriteU32(c.SP + 80, c.S4);
        mem.WriteU32(c.SP + 76, c.S3);
        mem.WriteU32(c.SP + 68, c.S1);
        // The rect at SP+48 handed to LoadImage takes its x from the first halfword at A0, with
        // width 16 and height 1; its y at SP+50 is filled in on each step.
        c.V1 = mem.ReadU16(c.S2);
        c.V0 = 16;
        mem.WriteU16(c.SP + 52, (ushort)c.V0);
        c.V0 = 1;
        c.S1 = c.A3;
        c.A1 = c.A1 & (uint)65535;
        // The palette index is multiplied by 32 bytes (16 halfwords); for example, index 3 gives
        // offset 96 from the fixed base.
        c.A1 = c.A1 << 5;
        mem.WriteU16(c.SP + 54, (ushort)c.V0);
        c.V0 = (uint)2147942400;
        c.V0 = c.V0 - (uint)13364;
        c.S4 = c.A1 + c.V0;
        c.A2 = c.A2 & (uint)65535;
        c.A2 = c.A2 << 5;
        c.S3 = c.A2 + c.V0;
        // When the count is zero or negative, no palettes are built, but the x halfword is still
        // stored.
        if ((int)c.S1 <= 0)
        {
            mem.WriteU16(c.SP + 48, (ushort)c.V1);
        }
        else
        {
            mem.WriteU16(c.SP + 48, (ushort)c.V1);
            c.S6 = 4096;
            // T5 = (S0<<12)/S1 is the weight of the second palette, and T6 = 4096 - T5 is the
            // weight of the first; with S1=4 and S0=1 this gives T5=1024 and T6=3072.
            c.V0 = c.S0 << 12;

            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // S1 is positive on this path, so neither the divide-by-zero check nor the
                // overflow check below ever reaches Bios.Break.
                if (c.S1 != 0)
                    if (c.V0 == (uint)2147483648 && c.S1 == 4294967295)
                    {
                        c.LO = (uint)2147483648;
                        c.HI = 0;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.S1);
                        c.HI = (uint)((int)c.V0 % (int)c.S1);
                    }
                if (c.S1 == 0)
                {
                    Bios.Break(c, m);
                }

                c.At = 4294967295;
                if (c.S1 != c.At)
                {
                    c.At = (uint)2147483648;
                    // no trap
                }
                else
                {
                    c.At = (uint)2147483648;
                    if (c.V0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                    // else: no trap
                }
                c.T5 = c.LO;
                c.T4 = 0;
                c.T3 = c.S3;
                c.T2 = c.S4;
                c.T6 = c.S6 - c.T5;


                // For each of the 16 entries, every 5-bit channel (bits 0-4, 5-9, 10-14) becomes
                // (first*T6 + second*T5)>>12, and bit 15 is set if either source entry has it. For
                // example, a red of 31 against 0 with weights 3072/1024 gives 95232>>12 = 23.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A1 = mem.ReadU16(c.T2);
                    c.V0 = c.A1 & (uint)31;
                    {
                        var a = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)a;
                        c.HI = (uint)(a >> 32);
                    }
                    c.T0 = mem.ReadU16(c.T3);
                    c.A3 = c.LO;
                    c.V0 = c.T0 & (uint)31;
                    {
                        var a = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)a;
                        c.HI = (uint)(a >> 32);
                    }
                    c.A0 = mem.ReadU16(c.T2);
                    c.T1 = c.LO;
                    c.V0 = c.A0 >> 5;
                    c.V0 = c.V0 & (uint)31;
                    {
                        var a = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)a;
                        c.HI = (uint)(a >> 32);
                    }
                    c.V1 = mem.ReadU16(c.T3);
                    c.A2 = c.LO;
                    c.V0 = c.V1 >> 5;
                    c.V0 = c.V0 & (uint)31;
                    {
                        var a = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)a;
                        c.HI = (uint)(a >> 32);
                    }
                    c.V0 = c.LO;
                    c.A0 = c.A0 >> 10;
                    c.A0 = c.A0 & (uint)31;
                    {
                        var a = (long)(int)c.A0 * (long)(int)c.T6;
                        c.LO = (uint)a;
                        c.HI = (uint)(a >> 32);
                    }
                    c.T3 = c.T3 + 2;
                    c.T2 = c.T2 + 2;
                    c.A1 = c.A1 & (uint)32768;
                    c.T0 = c.T0 & (uint)32768;
                    c.A1 = c.A1 | c.T0;
                    c.A0 = c.LO;
                    c.V1 = c.V1 >> 10;
                    c.V1 = c.V1 & (uint)31;
                    {
                        var a = (long)(int)c.V1 * (long)(int)c.T5;
                        c.LO = (uint)a;
                        c.HI = (uint)(a >> 32);
                    }
                    // The output buffer holds 16 halfwords at SP+16, with entry T4 at SP+16+2*T4.
                    c.T0 = c.SP + (uint)16;
                    c.A3 = c.A3 + c.T1;
                    c.A3 = c.A3 >> 12;
                    c.A1 = c.A1 | c.A3;
                    c.A2 = c.A2 + c.V0;
                    c.A2 = c.A2 >> 12;
                    c.A2 = c.A2 << 5;
                    c.A1 = c.A1 | c.A2;
                    c.V1 = c.T4 << 1;
                    c.T4 = c.T4 + 1;
                    c.V1 = c.V1 + c.T0;
                    c.V0 = c.LO;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 >> 12;
                    c.A0 = c.A0 << 10;
                    c.A1 = c.A1 | c.A0;
                    // The loop exits after computing entry 15 but before storing it, so the write
                    // just after the loop stores that last entry.
                    c.V0 = c.T4 < 16 ? 1u : 0;
                    if (c.V0 == (byte)0)
                    {
                        break;
                    }
                    mem.WriteU16(c.V1, (ushort)c.A1);
                }

                mem.WriteU16(c.V1, (ushort)c.A1);
                c.A0 = c.SP + (uint)48;
                // y is the second halfword at A0 plus the step index, so successive palettes land
                // on successive rows.
                c.V0 = mem.ReadU16(c.S2 + 2);

                c.A1 = c.T0;
                c.V0 = c.V0 + c.S0;
                mem.WriteU16(c.SP + 50, (ushort)c.V0);
                    c.RA = (uint)2149318188;
                    // LoadImage receives A0 = the rect at SP+48 and A1 = the buffer at SP+16.
                    SoTN_main.LoadImage(c, m);
                    c.A0 = (uint)(short)mem.ReadU16(c.SP + 48);
                    c.A1 = (uint)(short)mem.ReadU16(c.SP + 50);
                    c.RA = (uint)2149318204;
                    // GetClut receives x and y sign-extended from the rect, and its V0 result is
                    // stored below as a halfword.
                    SoTN_main.GetClut(c, m);
                    // The slot offset is (S5+S0)*2 bytes into a fixed table, computed before S0 is
                    // incremented for the loop test.
                    c.V1 = c.S5 + c.S0;
                    c.S0 = c.S0 + 1;
                    c.V1 = c.V1 << 1;
                    c.At = (uint)2147745792;
                    c.At = c.At + c.V1;
                    mem.WriteU16(c.At - 16124, (ushort)c.V0);
                    // The outer loop continues while S0 < S1, compared as signed values.
                    c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
                    if (c.V0 == (byte)0)
                    {
                        break;
                    }
                    c.V0 = c.S0 << 12;
                }
                c.V0 = c.S0 << 12;
        }
        // delay slot completed
        c.RA = mem.ReadU32(c.SP + 92);
        // Saved registers are restored from the same frame offsets used at entry, then SP is
        // raised by 96.
        c.S6 = mem.ReadU32(c.SP + 88);
        c.S5 = mem.ReadU32(c.SP + 84);
        c.S4 = mem.ReadU32(c.SP + 80);
        c.S3 = mem.ReadU32(c.SP + 76);
        c.S2 = mem.ReadU32(c.SP + 72);
        c.S1 = mem.ReadU32(c.SP + 68);
        c.S0 = mem.ReadU32(c.SP + 64);
        c.SP = c.SP + 96;
        return;
    }

    /// <summary>
    /// Reads a pointer from a fixed address and takes the signed halfwords at +2 and +6 of what it
    /// points to, subtracting 128 from each (dx, dy). It then calls the function pointer stored at
    /// another fixed address with A0 (low 16 bits, sign-extended), volume A1 and pan A2 in the
    /// range -8..8. The call is skipped when the volume is not positive.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PlaySfxPositional_bo4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;

        c.V0 = (uint)2147942400;
        c.V0 = mem.ReadU32(c.V0 - (uint)15432);
        c.SP = c.SP - (uint)24;
        mem.WriteU32(c.SP + 16, c.RA);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2);
        c.A1 = c.V0 - 128;
        if ((int)c.A1 >= 0)
        {
            c.V0 = c.A1;
        }
        else
        {
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 - (uint)32;
        // Pan = (|dx| - 32) >> 5 with an arithmetic shift; dx=172 gives 140>>5 = 4, and dx=-128
        // gives 96>>5 = 3, which is negated below to -3.
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A2 = c.V0;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        // Clamp on the sign-extended 16-bit value: 9 or more becomes 8, and negative values (|dx|
        // < 32) become 0.
        c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
        if (c.V0 == (byte)0)
        {
            c.A2 = (uint)8;
        }
        else if ((int)c.V1 < 0)
        {
            c.A2 = (uint)0;
        }
        // The pan takes the sign of dx.
        if ((int)c.A1 < 0)
        {
            c.A2 = 0u - c.A2;
        }
        if ((int)c.A1 >= 0)
        {
            c.V0 = c.A1;
        }
        else
        {
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
        }
        c.V1 = (uint)2147942400;
        c.V1 = mem.ReadU32(c.V1 - (uint)15432);
        // The attenuation starts as |dx| - 96.
        c.A1 = c.V0 - (uint)96;
        c.V0 = (uint)(short)mem.ReadU16(c.V1 + 6);
        c.V0 = c.V0 - 128;
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        // The vertical excess |dy| - 112 is added only when it is positive.
        c.V0 = c.V0 - (uint)112;
        if ((int)c.V0 <= 0)
        {
            c.V1 = c.A1;
        }
        else
        {
            c.V1 = c.A1;
            c.V1 = c.A1 + c.V0;
        }
        // A negative sum clamps to 0; otherwise the low 16 bits are halved. For example, dx=172
        // and dy=0 give 76, then 38, so the volume is 127-38 = 89.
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
        c.V1 = (uint)127;
        c.A1 = c.V1 - c.V0;
        // A sum of 254 or more makes the volume zero or negative, and no call is made.
        if ((int)c.A1 <= 0)
        {
            c.A0 = c.A0 << 16;
        }
        else
        {
            c.A0 = c.A0 << 16;
            c.A2 = c.A2 << 16;
            c.V0 = (uint)2147745792;
            c.V0 = mem.ReadU32(c.V0 - (uint)14248);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = (uint)2149318516;
            // The target address comes from memory at this moment, so the callee is whatever that
            // slot holds.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
        // delay slot completed
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// The state byte at +43 drives the behaviour: 0 waits on the counter at +19, 1 raises the
    /// halfwords at +8 and +20, and 2 lowers them, each by a step equal to the counter at +31
    /// divided by 5. Other state values do nothing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void StageNamePopupDissolver_bo4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;

        c.SP = c.SP - (uint)24;
        mem.WriteU32(c.SP + 16, c.RA);
        c.V1 = mem.ReadU8(c.A0 + 43);
        c.V0 = (uint)1;
        var adjustBrightness = false;
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 < 2 ? 1u : 0u;
            c.V0 = mem.ReadU8(c.A0 + 31);
            // The counter at +31 rises by one per call until it reaches 20, then stays there.
            c.V0 = (uint)(c.V0 < 20 ? 1 : 0);
            if (c.V0 == (byte)0)
            {
                c.V1 = (uint)3435921408;
            }
            else
            {
                c.V1 = (uint)3435921408;
                c.V0 = mem.ReadU8(c.A0 + 31);
                c.V0 = c.V0 + 1;
                mem.WriteU8(c.A0 + 31, (byte)c.V0);
            }
            c.V0 = mem.ReadU8(c.A0 + 31);
            c.V1 = c.V1 | 52429u;
            {
                // Taking the high word of this product and shifting it right by 2 divides these
                // small counts by 5; a count of 20 gives HI = 16 and a step of 4, so the step
                // grows from 0 to 4.
                var product = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }
            c.A1 = (uint)4;
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2;
            c.V0 = mem.ReadU16(c.A0 + 8);
            c.V1 = c.V1 & (uint)255;
            // The field at +8 moves by the step and is copied to +32 and +44, and +20 moves by the
            // same step; all of them are 16-bit, so they wrap.
            c.V0 = c.V1 + c.V0;
            mem.WriteU16(c.A0 + 8, (ushort)c.V0);
            mem.WriteU16(c.A0 + 32, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0 + 20);
            c.A2 = mem.ReadU16(c.A0 + 8);
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.A0 + 20, (ushort)c.V1);
            mem.WriteU16(c.A0 + 44, (ushort)c.A2);
            adjustBrightness = true;
        }
        else
        {
            c.V0 = c.V1 < 2 ? 1u : 0u;
            if (c.V0 != (byte)0)
            {
                if (c.V1 == 0)
                {
                    // The counter at +19 moves toward 0. Values 1-127 count down and switch to
                    // state 1 on reaching 0; values 128-255 count up and switch to state 2 when
                    // they wrap to 0. For example, 254 goes to 255 then 0 (state 2), and a start
                    // of 0 first becomes 255 and then 0, also giving state 2.
                    c.V0 = mem.ReadU8(c.A0 + 19);
                    c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
                    if (c.V0 != (byte)0)
                    {
                        c.V0 = mem.ReadU8(c.A0 + 19);
                        c.V0 = c.V0 - 1;
                        mem.WriteU8(c.A0 + 19, (byte)c.V0);
                        c.V0 = c.V0 & (uint)255;
                        if (c.V0 != 0)
                        {
                            c.V0 = 1;
                        }
                        else
                        {
                            c.V0 = 1;
                            mem.WriteU8(c.A0 + 43, (byte)c.V0);
                        }
                    }
                    else
                    {
                        c.V0 = mem.ReadU8(c.A0 + 19);
                        c.V0 = c.V0 + 1;
                        mem.WriteU8(c.A0 + 19, (byte)c.V0);
                        c.V0 = c.V0 & (uint)255;
                        if (c.V0 != 0)
                        {
                            c.V0 = 2;
                        }
                        else
                        {
                            c.V0 = 2;
                            mem.WriteU8(c.A0 + 43, (byte)c.V0);
                        }
                    }
                    // On entering state 1 or 2, three consecutive bytes are set to 80 at two
                    // places 24 bytes apart: +16..+18 and +40..+42 for state 1, or +4..+6 and
                    // +28..+30 for state 2. The counter at +31 is then reset so the step restarts
                    // at 0, and PrimDecreaseBrightness_bo4 is not called on this call.
                    c.V1 = mem.ReadU8(c.A0 + 43);
                    if (c.V1 == 0)
                    {
                        c.V0 = (uint)1;
                    }
                    else
                    {
                        c.V0 = (uint)1;
                        if (c.V1 != c.V0)
                        {
                            c.A1 = c.A0 + 4;
                        }
                        else
                        {
                            c.A1 = c.A0 + 4;
                            c.A1 = c.A0 + 16;
                        }
                        c.A3 = 80;
                        c.A2 = (uint)1;
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V1 = (uint)2;
                            c.V0 = c.A1 + 2;
                            // Writes A1+2, A1+1 and A1, stopping once V1 drops below 0.
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                mem.WriteU8(c.V0, (byte)c.A3);
                                c.V1 = c.V1 - 1;
                                if ((int)c.V1 < 0)
                                {
                                    break;
                                }
                                c.V0 = c.V0 - 1;
                                continue;
                            }
                            c.V0 = c.V0 - 1;
                            c.A2 = c.A2 - 1;
                            if ((int)c.A2 < 0)
                            {
                                break;
                            }
                            c.A1 = c.A1 + 24;
                        }
                        c.A1 = c.A1 + 24;
                        mem.WriteU8(c.A0 + 31, (byte)0);
                    }
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU8(c.A0 + 31);
                    c.V0 = (uint)(c.V0 < 20 ? 1 : 0);
                    if (c.V0 == (byte)0)
                    {
                        c.V1 = (uint)3435921408;
                    }
                    else
                    {
                        c.V1 = (uint)3435921408;
                        c.V0 = mem.ReadU8(c.A0 + 31);
                        c.V0 = c.V0 + 1;
                        mem.WriteU8(c.A0 + 31, (byte)c.V0);
                    }
                    c.V0 = mem.ReadU8(c.A0 + 31);
                    c.V1 = c.V1 | 52429u;
                    {
                        var product = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                    }
                    c.A1 = (uint)4;
                    c.V0 = c.HI;
                    c.V1 = c.V0 >> 2;
                    c.V0 = mem.ReadU16(c.A0 + 8);
                    c.A2 = c.V1 & (uint)255;
                    c.V0 = c.V0 - c.A2;
                    mem.WriteU16(c.A0 + 8, (ushort)c.V0);
                    mem.WriteU16(c.A0 + 32, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.A0 + 20);
                    c.V1 = mem.ReadU16(c.A0 + 8);
                    c.V0 = c.V0 - c.A2;
                    mem.WriteU16(c.A0 + 20, (ushort)c.V0);
                    mem.WriteU16(c.A0 + 44, (ushort)c.V1);
                    adjustBrightness = true;
                }
            }
        }
        // Both moving states call PrimDecreaseBrightness_bo4 with A0 set to the object and A1 = 4.
        if (adjustBrightness)
        {
            c.RA = (uint)2149318980;
            SoTN_bo4.PrimDecreaseBrightness_bo4(c, m);
        }
        // delay slot completed
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }
}
