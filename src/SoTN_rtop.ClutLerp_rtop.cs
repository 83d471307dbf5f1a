/*
 * Three routines run on an emulated register context (CpuContext) and memory. ClutLerp_rtop blends
 * two 16-color palette rows in steps, uploads each step with SoTN_main.LoadImage and stores the
 * SoTN_main.GetClut result in a table. PlaySfxPositional_rtop turns two coordinates read through a
 * global pointer into a signed step in -8..8 and a value of 127 minus half a distance, and calls a
 * function pointer only when that value is positive. StageNamePopupDissolver_rtop is a state
 * machine on byte +43 of the object in A0 and calls PrimDecreaseBrightness_rtop in its moving
 * states. Each routine takes arguments in A0–A3 (ClutLerp also one on the stack), and restores RA
 * and any S registers it saved before returning.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_rtop
{
/// <summary>
/// Blends row A1 toward row A2 over A3 steps. Step i uses weight t = i*4096/A3. The blended row is
/// built on the stack and uploaded to x = halfword at A0, y = halfword at A0+2 plus i. The GetClut
/// result goes to entry (stack argument + i) of a halfword table.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void ClutLerp_rtop(CpuContext c, IMemory m)
{
var mem = (PSMemory)m;
        c.SP = c.SP - 96;
        mem.WriteU32(c.SP + 84, c.S5);
        // The fifth argument sits in the caller's frame at old SP+16, which is SP+112 after the
        // 96-byte frame. It is the starting index into the output table.
        c.S5 = mem.ReadU16(c.SP + 112);
        mem.WriteU32(c.SP + 72, c.S2);
        c.S2 = c.A0 + 0;
        mem.WriteU32(c.SP + 64, c.S0);
        c.S0 = 0;
        mem.WriteU32(c.SP + 92, c.RA);
        mem.WriteU32(c.SP + 88, c.S6);
        mem.WriteU32(c.SP + 80, c.S4);
        mem.WriteU32(c.SP + 76, c.S3);
        mem.WriteU32(c.SP + 68, c.S1);
        c.V1 = mem.ReadU16(c.S2 + 0);
        // The rectangle at SP+48 holds x, y, width 16 and height 1, which is one row of 16 colors.
        // Its y is filled in on each step.
        c.V0 = 16;
        mem.WriteU16(c.SP + 52, (ushort)(c.V0 + 0));
        c.V0 = 1;
        c.S1 = c.A3 + 0;
        c.A1 = c.A1 & 65535;
        // Shifting by 5 turns a row index into a byte offset, since a row is 16 colors of 2 bytes.
        // Only the low 16 bits of the index are used.
        c.A1 = c.A1 << 5;
        mem.WriteU16(c.SP + 54, (ushort)(c.V0 + 0));
        c.V0 = 2147942400;
        c.V0 = c.V0 - 13364;
        c.S4 = c.A1 + c.V0;
        c.A2 = c.A2 & 65535;
        c.A2 = c.A2 << 5;
        c.S3 = c.A2 + c.V0;
        // This is a signed test: a zero or negative step count skips everything except the x
        // store.
        if ((int)c.S1 <= 0)
        {
            mem.WriteU16(c.SP + 48, (ushort)(c.V1 + 0));
        }
        else
        {
            mem.WriteU16(c.SP + 48, (ushort)(c.V1 + 0));
            c.S6 = 4096;
            c.V0 = c.S0 << 12;
            while (true)
            {
                // Interrupts.Poll is called on every pass of each loop here.
                Interrupts.Poll(c, m);
                if (c.S1 != 0)
                {
                    // This is signed division with the emulated overflow rule: 0x80000000 / -1
                    // gives 0x80000000 with remainder 0 instead of throwing. Example: i=1 and A3=4
                    // give t=1024.
                    c.LO = (c.V0 == 2147483648u && c.S1 == uint.MaxValue) ? 2147483648u : (uint)((int)c.V0 / (int)c.S1);
                    c.HI = (c.V0 == 2147483648u && c.S1 == uint.MaxValue) ? 0u : (uint)((int)c.V0 % (int)c.S1);
                }
                // Divide by zero and 0x80000000 / -1 trap through Bios.Break. Neither can happen
                // in this branch, because A3 > 0 here.
                if (c.S1 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = uint.MaxValue;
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
                c.T5 = c.LO;
                c.T4 = 0;
                c.T3 = c.S3 + 0;
                c.T2 = c.S4 + 0;
                // T5 weights the second row and T6 = 4096 - T5 weights the first. The weights sum
                // to 4096, so (a*T6 + b*T5) >> 12 is at most 31 and each channel stays within 5
                // bits.
                c.T6 = c.S6 - c.T5;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A1 = mem.ReadU16(c.T2 + 0);
                    c.V0 = c.A1 & 31;
                    // Each color is split into 5-bit fields at bits 0, 5 and 10, and each field is
                    // mixed separately. Example: a=31, b=0 and T6=3072 give 95232, and 95232 >> 12
                    // = 23.
                    c.LO = unchecked((uint)((int)c.V0 * (int)c.T6));
                    c.HI = unchecked((uint)(((long)(int)c.V0 * (long)(int)c.T6) >> 32));
                    c.T0 = mem.ReadU16(c.T3 + 0);
                    c.A3 = c.LO;
                    c.V0 = c.T0 & 31;
                    c.LO = unchecked((uint)((int)c.V0 * (int)c.T5));
                    c.HI = unchecked((uint)(((long)(int)c.V0 * (long)(int)c.T5) >> 32));
                    c.A0 = mem.ReadU16(c.T2 + 0);
                    c.T1 = c.LO;
                    c.V0 = c.A0 >> 5;
                    c.V0 = c.V0 & 31;
                    c.LO = unchecked((uint)((int)c.V0 * (int)c.T6));
                    c.HI = unchecked((uint)(((long)(int)c.V0 * (long)(int)c.T6) >> 32));
                    c.V1 = mem.ReadU16(c.T3 + 0);
                    c.A2 = c.LO;
                    c.V0 = c.V1 >> 5;
                    c.V0 = c.V0 & 31;
                    c.LO = unchecked((uint)((int)c.V0 * (int)c.T5));
                    c.HI = unchecked((uint)(((long)(int)c.V0 * (long)(int)c.T5) >> 32));
                    c.V0 = c.LO;
                    c.A0 = c.A0 >> 10;
                    c.A0 = c.A0 & 31;
                    c.LO = unchecked((uint)((int)c.A0 * (int)c.T6));
                    c.HI = unchecked((uint)(((long)(int)c.A0 * (long)(int)c.T6) >> 32));
                    c.T3 = c.T3 + 2;
                    c.T2 = c.T2 + 2;
                    // Bit 15 of the result is set if either source color has it set.
                    c.A1 = c.A1 & 32768;
                    c.T0 = c.T0 & 32768;
                    c.A1 = c.A1 | c.T0;
                    c.A0 = c.LO;
                    c.V1 = c.V1 >> 10;
                    c.V1 = c.V1 & 31;
                    c.LO = unchecked((uint)((int)c.V1 * (int)c.T5));
                    c.HI = unchecked((uint)(((long)(int)c.V1 * (long)(int)c.T5) >> 32));
                    c.T0 = c.SP + 16;
                    c.A3 = c.A3 + c.T1;
                    c.A3 = c.A3 >> 12;
                    c.A1 = c.A1 | c.A3;
                    c.A2 = c.A2 + c.V0;
                    c.A2 = c.A2 >> 12;
                    c.A2 = c.A2 << 5;
                    c.A1 = c.A1 | c.A2;
                    // The output slot uses the count before the increment, so entries 0..15 land
                    // at SP+16..SP+46.
                    c.V1 = c.T4 << 1;
                    c.T4 = c.T4 + 1;
                    c.V1 = c.V1 + c.T0;
                    c.V0 = c.LO;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 >> 12;
                    c.A0 = c.A0 << 10;
                    c.A1 = c.A1 | c.A0;
                    c.V0 = ((int)c.T4 < 16) ? 1u : 0u;
                    // After the 16th color the loop exits before its store. The store after the
                    // loop writes that last entry.
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    mem.WriteU16(c.V1 + 0, (ushort)(c.A1 + 0));
                }
                mem.WriteU16(c.V1 + 0, (ushort)(c.A1 + 0));
                c.A0 = c.SP + 48;
                c.V0 = mem.ReadU16(c.S2 + 2);
                c.A1 = c.T0 + 0;
                c.V0 = c.V0 + c.S0;
                mem.WriteU16(c.SP + 50, (ushort)(c.V0 + 0));
                // RA is loaded with a return point before each call made in this document.
                c.RA = 2149235056u;
                SoTN_main.LoadImage(c, m);
                // GetClut receives the rectangle's x and y as signed 16-bit values and returns its
                // result in V0.
                c.A0 = (uint)(short)mem.ReadU16(c.SP + 48);
                c.A1 = (uint)(short)mem.ReadU16(c.SP + 50);
                c.RA = 2149235072u;
                SoTN_main.GetClut(c, m);
                // The entry index is the stack argument plus the step, and each entry is a
                // halfword.
                c.V1 = c.S5 + c.S0;
                c.S0 = c.S0 + 1;
                c.V1 = c.V1 << 1;
                c.At = 2147745792u;
                c.At = c.At + c.V1;
                mem.WriteU16(c.At - 16124, (ushort)(c.V0 + 0));
                // Steps run from 0 to A3-1, so the weight never reaches 4096 and the second row is
                // never uploaded unblended. With A3=4, the last t is 3072.
                c.V0 = ((int)c.S0 < (int)c.S1) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.S0 << 12;
            }
            c.V0 = c.S0 << 12;
        }
        c.RA = mem.ReadU32(c.SP + 92);
        c.S6 = mem.ReadU32(c.SP + 88);
        c.S5 = mem.ReadU32(c.SP + 84);
        c.S4 = mem.ReadU32(c.SP + 80);
        c.S3 = mem.ReadU32(c.SP + 76);
        c.S2 = mem.ReadU32(c.SP + 72);
        c.S1 = mem.ReadU32(c.SP + 68);
        c.S0 = mem.ReadU32(c.SP + 64);
        c.SP = c.SP + 96;
}
/// <summary>
/// Reads the signed halfwords at +2 and +6 of the object named by a global pointer and centers each
/// on 128. It calls the function pointer only when the resulting A1 is positive, passing A0 and A2
/// sign-extended from 16 bits.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void PlaySfxPositional_rtop(CpuContext c, IMemory m)
{
var mem = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.RA);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2);
        // dx is the first coordinate minus 128. Its sign sets the direction of the step, and its
        // magnitude feeds both the step and the distance.
        c.A1 = c.V0 - 128;
        if ((int)c.A1 >= 0)
        {
            c.V0 = c.A1 + 0;
        }
        else
        {
            c.V0 = c.A1 + 0;
            c.V0 = 0u - c.V0;
        }
        // The step is (|dx| - 32) >> 5, using an arithmetic shift. Example: coordinate 240 gives
        // dx=112, and (112-32)>>5 = 2.
        c.V0 = c.V0 - 32;
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A2 = c.V0 + 0;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        // The step is clamped on its low 16 bits read as a signed value: 9 or more becomes 8, and
        // below 0 becomes 0.
        c.V0 = ((int)c.V1 < 9) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.A2 = 8;
        }
        else if ((int)c.V1 < 0)
        {
            c.A2 = 0;
        }
        // The sign of dx is applied back. Coordinate 16 gives dx=-112 and a step of -2, so the
        // result lies in -8..8.
        if ((int)c.A1 < 0)
        {
            c.A2 = 0u - c.A2;
        }
        if ((int)c.A1 >= 0)
        {
            c.V0 = c.A1 + 0;
        }
        else
        {
            c.V0 = c.A1 + 0;
            c.V0 = 0u - c.V0;
        }
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 - 15432);
        // The distance starts as |dx| - 96. The second coordinate adds |dy| - 112 only when that
        // amount is positive.
        c.A1 = c.V0 - 96;
        c.V0 = (uint)(short)mem.ReadU16(c.V1 + 6);
        c.V0 = c.V0 - 128;
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 - 112;
        if ((int)c.V0 <= 0)
        {
            c.V1 = c.A1 + 0;
        }
        else
        {
            c.V1 = c.A1 + c.V0;
        }
        // The low 16 bits of the distance are halved as a signed value, and a negative distance
        // becomes 0.
        c.V0 = c.V1 << 16;
        if ((int)c.V0 >= 0)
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
        // Example: dx=112 and dy=0 give a distance of 16, half of 8, and A1 = 119. At the center,
        // the distance is -96, which becomes 0, so A1 = 127.
        c.A1 = c.V1 - c.V0;
        // When half the distance is 127 or more, A1 <= 0 and the call is skipped.
        if ((int)c.A1 <= 0)
        {
            c.A0 = c.A0 << 16;
        }
        else
        {
            c.A0 = c.A0 << 16;
            c.A2 = c.A2 << 16;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14248);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2149235384u;
            Dispatcher.Call(c, m, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
}
/// <summary>
/// Runs the object in A0 by its state byte at +43. State 0 moves the timer byte at +19 toward zero,
/// then switches to state 1 or 2 and sets up bytes. States 1 and 2 move the halfwords at +8 and +20
/// and call PrimDecreaseBrightness_rtop with A1 = 4. Other states do nothing.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void StageNamePopupDissolver_rtop(CpuContext c, IMemory m)
{
var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.RA);
        c.V1 = mem.ReadU8(c.A0 + 43);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            c.V0 = mem.ReadU8(c.A0 + 31);
            // The counter at +31 rises by one per frame and is capped at 20 (unsigned byte
            // compare).
            c.V0 = (c.V0 < 20) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V1 = 3435921408u;
            }
            else
            {
                c.V1 = 3435921408u;
                c.V0 = mem.ReadU8(c.A0 + 31);
                c.V0 = c.V0 + 1;
                mem.WriteU8(c.A0 + 31, (byte)(c.V0 + 0));
            }
            c.V0 = mem.ReadU8(c.A0 + 31);
            c.V1 = c.V1 | 52429;
            // Multiplying by 0xCCCCCCCD, keeping the high word and shifting right by 2 gives
            // counter / 5 rounded down. Example: 20 gives a high word of 16, then 4, so the shift
            // grows from 0 to 4.
            c.LO = unchecked((uint)((ulong)c.V0 * (ulong)c.V1));
            c.HI = unchecked((uint)(((ulong)c.V0 * (ulong)c.V1) >> 32));
            c.A1 = 4;
            c.V0 = c.HI + 0;
            c.V1 = c.V0 >> 2;
            c.V0 = mem.ReadU16(c.A0 + 8);
            c.V1 = c.V1 & 255;
            c.V0 = c.V1 + c.V0;
            mem.WriteU16(c.A0 + 8, (ushort)(c.V0 + 0));
            // The new +8 is copied to +32 and then to +44, and +20 moves by the same amount.
            mem.WriteU16(c.A0 + 32, (ushort)(c.V0 + 0));
            c.V0 = mem.ReadU16(c.A0 + 20);
            c.A2 = mem.ReadU16(c.A0 + 8);
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.A0 + 20, (ushort)(c.V1 + 0));
            mem.WriteU16(c.A0 + 44, (ushort)(c.A2 + 0));
            c.RA = 2149235848u;
            PrimDecreaseBrightness_rtop(c, m);
        }
        else
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.V0 = mem.ReadU8(c.A0 + 19);
                    // Below 128 the timer counts down, and state 1 follows when it reaches 0. From
                    // 128 up it counts up, and state 2 follows when it wraps from 255 to 0.
                    c.V0 = (c.V0 < 128) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU8(c.A0 + 19);
                        c.V0 = c.V0 - 1;
                        mem.WriteU8(c.A0 + 19, (byte)(c.V0 + 0));
                        c.V0 = c.V0 & 255;
                        if (c.V0 != 0)
                        {
                            c.V0 = 1;
                        }
                        else
                        {
                            c.V0 = 1;
                            mem.WriteU8(c.A0 + 43, (byte)(c.V0 + 0));
                        }
                    }
                    else
                    {
                        c.V0 = mem.ReadU8(c.A0 + 19);
                        c.V0 = c.V0 + 1;
                        mem.WriteU8(c.A0 + 19, (byte)(c.V0 + 0));
                        c.V0 = c.V0 & 255;
                        if (c.V0 != 0)
                        {
                            c.V0 = 2;
                        }
                        else
                        {
                            c.V0 = 2;
                            mem.WriteU8(c.A0 + 43, (byte)(c.V0 + 0));
                        }
                    }
                    // The state is read again; it is nonzero only on the frame the timer ran out.
                    c.V1 = mem.ReadU8(c.A0 + 43);
                    if (c.V1 == 0)
                    {
                        c.V0 = 1;
                    }
                    else
                    {
                        c.V0 = 1;
                        // State 1 sets up bytes starting at +16, and state 2 starts at +4.
                        if (c.V1 != c.V0)
                        {
                            c.A1 = c.A0 + 4;
                        }
                        else
                        {
                            c.A1 = c.A0 + 4;
                            c.A1 = c.A0 + 16;
                        }
                        // Writes 80 into 3 bytes at the chosen offset and 3 bytes 24 further on.
                        // Each group is written from its highest byte down, using counters running
                        // 2..0 and 1..0.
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
                                mem.WriteU8(c.V0 + 0, (byte)(c.A3 + 0));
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
                            c.A1 = c.A1 + 24;
                        }
                        c.A1 = c.A1 + 24;
                        // The counter at +31 is reset so the moving state's shift starts from 0.
                        mem.WriteU8(c.A0 + 31, (byte)(0 + 0));
                    }
                }
            }
            else
            {
                c.V0 = 2;
                // Only state 2 is handled here; states above 2 fall through unchanged.
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU8(c.A0 + 31);
                    c.V0 = (c.V0 < 20) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V1 = 3435921408u;
                    }
                    else
                    {
                        c.V1 = 3435921408u;
                        c.V0 = mem.ReadU8(c.A0 + 31);
                        c.V0 = c.V0 + 1;
                        mem.WriteU8(c.A0 + 31, (byte)(c.V0 + 0));
                    }
                    c.V0 = mem.ReadU8(c.A0 + 31);
                    c.V1 = c.V1 | 52429;
                    c.LO = unchecked((uint)((ulong)c.V0 * (ulong)c.V1));
                    c.HI = unchecked((uint)(((ulong)c.V0 * (ulong)c.V1) >> 32));
                    c.A1 = 4;
                    c.V0 = c.HI + 0;
                    c.V1 = c.V0 >> 2;
                    c.V0 = mem.ReadU16(c.A0 + 8);
                    c.A2 = c.V1 & 255;
                    // Works like state 1 but subtracts the shift from +8 and +20.
                    c.V0 = c.V0 - c.A2;
                    mem.WriteU16(c.A0 + 8, (ushort)(c.V0 + 0));
                    mem.WriteU16(c.A0 + 32, (ushort)(c.V0 + 0));
                    c.V0 = mem.ReadU16(c.A0 + 20);
                    c.V1 = mem.ReadU16(c.A0 + 8);
                    c.V0 = c.V0 - c.A2;
                    mem.WriteU16(c.A0 + 20, (ushort)(c.V0 + 0));
                    mem.WriteU16(c.A0 + 44, (ushort)(c.V1 + 0));
                    c.RA = 2149235848u;
                    PrimDecreaseBrightness_rtop(c, m);
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
}
}
