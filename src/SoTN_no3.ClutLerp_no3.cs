/*
 * Three routines work on an emulated MIPS register context c and memory m, each keeping the
 * stack-frame discipline of the code it models: lower SP, save RA and any callee-saved S registers
 * it changes, and restore them before returning. ClutLerp_no3 blends two 16-entry tables of 16-bit
 * entries in a number of fixed-point steps, uploads each blended table with SoTN_main.LoadImage
 * and stores the handle from SoTN_main.GetClut in a global table. PlaySfxPositional_no3 turns two
 * coordinates of a record, reached through a global pointer, into a pan and a volume, and calls a
 * routine through a function pointer. StageNamePopupDissolver_no3 advances a small state machine
 * kept in the object at A0 and calls PrimDecreaseBrightness_no3 while fading. Interrupts.Poll runs
 * at the top of every loop iteration so that long loops still service interrupts.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no3
{
    /// <summary>
    /// Inputs: A0 points to two halfwords used as the upload x and base y, A1 and A2 are indexes of
    /// the two source tables, A3 is the step count, and the fifth (stack) argument is the first
    /// output slot index.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClutLerp_no3(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // With a 96-byte frame, the caller's stack arguments start at SP+112, which is where the
        // fifth argument read into S5 lives.
        c.SP -= 96u;
        memory.WriteU32(c.SP + 84u, c.S5);
        c.S5 = memory.ReadU16(c.SP + 112u);
        memory.WriteU32(c.SP + 72u, c.S2);
        c.S2 = c.A0;
        memory.WriteU32(c.SP + 64u, c.S0);
        c.S0 = 0u;
        memory.WriteU32(c.SP + 92u, c.RA);
        memory.WriteU32(c.SP + 88u, c.S6);
        memory.WriteU32(c.SP + 80u, c.S4);
        memory.WriteU32(c.SP + 76u, c.S3);
        memory.WriteU32(c.SP + 68u, c.S1);
        c.V1 = memory.ReadU16(c.S2);
        // The rectangle at SP+48 is {x, y + step, 16, 1}, one row of 16 entries; only y changes
        // per step.
        c.V0 = 16u;
        memory.WriteU16(c.SP + 52u, (ushort)c.V0);
        c.V0 = 1u;
        c.S1 = c.A3;
        c.A1 = c.A1 & 0xFFFFu;
        // Index times 32 bytes, the size of one table of 16 halfwords; index 3 gives byte offset
        // 96 from the fixed base.
        c.A1 = (uint)((int)c.A1 << 5);
        memory.WriteU16(c.SP + 54u, (ushort)c.V0);
        c.V0 = 2147942400u;
        c.V0 = c.V0 - 13364u;
        c.S4 = c.A1 + c.V0;
        c.A2 = c.A2 & 0xFFFFu;
        c.A2 = (uint)((int)c.A2 << 5);
        c.S3 = c.A2 + c.V0;
        // With a count of zero or less, only the rectangle's x is written and nothing is blended
        // or uploaded.
        if ((int)c.S1 <= 0)
        {
            memory.WriteU16(c.SP + 48u, (ushort)c.V1);
        }
        else
        {
            memory.WriteU16(c.SP + 48u, (ushort)c.V1);
            // 4096 is 1.0 in the 12-bit fixed point used for the blend weight.
            c.S6 = 4096u;
            // Weight t = (step << 12) / count; with count 4 the steps give 0, 1024, 2048 and 3072,
            // so step 0 is source A unchanged and the last step stops short of pure B.
            c.V0 = c.S0 << 12;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.S1 != 0)
                {
                    // Mirrors the MIPS signed divide of 0x80000000 by -1, which leaves LO =
                    // 0x80000000 and HI = 0 where C# division would throw.
                    if (c.V0 == 2147483648u && c.S1 == uint.MaxValue)
                    {
                        c.LO = 2147483648u;
                        c.HI = 0u;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.S1);
                        c.HI = (uint)((int)c.V0 % (int)c.S1);
                    }
                }
                // Emulated divide traps: Bios.Break on a zero divisor or on that overflow case;
                // here the count is positive, so neither fires.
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
                // T5 is the weight of table B and T6 = 4096 - T5 the weight of A; T2 and T3 walk
                // the A and B tables, T4 counts entries.
                c.T5 = c.LO;
                c.T4 = 0u;
                c.T3 = c.S3;
                c.T2 = c.S4;
                c.T6 = c.S6 - c.T5;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Each 5-bit field (bits 0-4, 5-9, 10-14) becomes (a*T6 + b*T5) >> 12; for a =
                    // 31, b = 0, t = 2048 that is (31*2048) >> 12 = 15.
                    c.A1 = memory.ReadU16(c.T2);
                    c.V0 = c.A1 & 31u;
                    long c_ = ((long)(int)c.V0) * ((long)(int)c.T6);
                    c.LO = (uint)c_;
                    c.HI = (uint)(c_ >> 32);
                    c.T0 = memory.ReadU16(c.T3);
                    c.A3 = c.LO;
                    c.V0 = c.T0 & 31u;
                    long d = ((long)(int)c.V0) * ((long)(int)c.T5);
                    c.LO = (uint)d;
                    c.HI = (uint)(d >> 32);
                    c.A0 = memory.ReadU16(c.T2);
                    c.T1 = c.LO;
                    c.V0 = c.A0 >> 5;
                    c.V0 = c.V0 & 31u;
                    long e = ((long)(int)c.V0) * ((long)(int)c.T6);
                    c.LO = (uint)e;
                    c.HI = (uint)(e >> 32);
                    c.V1 = memory.ReadU16(c.T3);
                    c.A2 = c.LO;
                    c.V0 = c.V1 >> 5;
                    c.V0 = c.V0 & 31u;
                    long f = ((long)(int)c.V0) * ((long)(int)c.T5);
                    c.LO = (uint)f;
                    c.HI = (uint)(f >> 32);
                    c.V0 = c.LO;
                    c.A0 = c.A0 >> 10;
                    c.A0 = c.A0 & 31u;
                    long g = ((long)(int)c.A0) * ((long)(int)c.T6);
                    c.LO = (uint)g;
                    c.HI = (uint)(g >> 32);
                    c.T3 = c.T3 + 2u;
                    c.T2 = c.T2 + 2u;
                    // Bit 15 of the result is set when either source entry has it.
                    c.A1 &= 32768u;
                    c.T0 &= 32768u;
                    c.A1 |= c.T0;
                    c.A0 = c.LO;
                    c.V1 = c.V1 >> 10;
                    c.V1 = c.V1 & 31u;
                    long h = ((long)(int)c.V1) * ((long)(int)c.T5);
                    c.LO = (uint)h;
                    c.HI = (uint)(h >> 32);
                    c.T0 = c.SP + 16u;
                    c.A3 = c.A3 + c.T1;
                    // Because the weights sum to 4096 and fields are at most 31, the sum is at
                    // most 31*4096 and the shifted result always fits in 5 bits without clamping.
                    c.A3 = c.A3 >> 12;
                    c.A1 |= c.A3;
                    c.A2 = c.A2 + c.V0;
                    c.A2 = c.A2 >> 12;
                    c.A2 = (uint)((int)c.A2 << 5);
                    c.A1 |= c.A2;
                    // The destination SP+16 + index*2 is taken before T4 increments, so it
                    // addresses the entry just computed.
                    c.V1 = c.T4 << 1;
                    c.T4 = c.T4 + 1u;
                    c.V1 = c.V1 + c.T0;
                    c.V0 = c.LO;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 >> 12;
                    c.A0 = (uint)((int)c.A0 << 10);
                    c.A1 |= c.A0;
                    c.V0 = (uint)(((int)c.T4 < 16) ? 1 : 0);
                    // The loop leaves after computing entry 15 without storing it; the store after
                    // the loop writes it, so all 16 halfwords at SP+16..SP+46 are filled.
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    memory.WriteU16(c.V1, (ushort)c.A1);
                }
                memory.WriteU16(c.V1, (ushort)c.A1);
                // LoadImage receives the rectangle at SP+48 in A0 and the blended buffer at SP+16
                // in A1.
                c.A0 = c.SP + 48u;
                c.V0 = memory.ReadU16(c.S2 + 2u);
                c.A1 = c.T0;
                c.V0 = c.V0 + c.S0;
                memory.WriteU16(c.SP + 50u, (ushort)c.V0);
                c.RA = 2149362888u;
                SoTN_main.LoadImage(c, m);
                // GetClut is given x and y sign-extended from the rectangle; its result comes back
                // in V0.
                c.A0 = (uint)(short)memory.ReadU16(c.SP + 48u);
                c.A1 = (uint)(short)memory.ReadU16(c.SP + 50u);
                c.RA = 2149362904u;
                SoTN_main.GetClut(c, m);
                // The handle goes to halfword slot S5 + step of a global table; S5 = 8 at step 2
                // gives slot 10, byte offset 20.
                c.V1 = c.S5 + c.S0;
                c.S0 = c.S0 + 1u;
                c.V1 = (uint)((int)c.V1 << 1);
                c.At = 2147745792u;
                c.At = c.At + c.V1;
                memory.WriteU16(c.At - 16124u, (ushort)c.V0);
                // Repeats while step < count.
                c.V0 = (uint)(((int)c.S0 < (int)c.S1) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = c.S0 << 12;
            }
            c.V0 = c.S0 << 12;
        }
        c.RA = memory.ReadU32(c.SP + 92u);
        c.S6 = memory.ReadU32(c.SP + 88u);
        c.S5 = memory.ReadU32(c.SP + 84u);
        c.S4 = memory.ReadU32(c.SP + 80u);
        c.S3 = memory.ReadU32(c.SP + 76u);
        c.S2 = memory.ReadU32(c.SP + 72u);
        c.S1 = memory.ReadU32(c.SP + 68u);
        c.S0 = memory.ReadU32(c.SP + 64u);
        c.SP = c.SP + 96u;
    }

    /// <summary>
    /// When the volume is positive, calls the routine whose address is stored at a fixed global
    /// with A0 = the incoming A0 sign-extended from 16 bits, A1 = volume and A2 = pan.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlaySfxPositional_no3(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32(c.V0 - 15432u);
        c.SP = c.SP - 24u;
        memory.WriteU32(c.SP + 16u, c.RA);
        c.V0 = (uint)((short)memory.ReadU16(c.V0 + 2u));
        // Horizontal offset dx = coordinate at +2 minus 128.
        c.A1 = c.V0 - 128u;
        if ((int)c.A1 >= 0)
        {
            c.V0 = c.A1;
        }
        else
        {
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
        }
        // Pan magnitude = (|dx| - 32) >> 5, clamped to 0..8; dx = 122 gives 90 >> 5 = 2, and any
        // |dx| below 32 goes negative and becomes 0.
        c.V0 = c.V0 - 32u;
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A2 = c.V0;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        // Sign-extending the low 16 bits first means the clamp tests them as a signed halfword.
        c.V0 = (uint)(((int)c.V1 < 9) ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.A2 = 8u;
        }
        else if ((int)c.V1 < 0)
        {
            c.A2 = 0u;
        }
        // The pan takes the sign of dx, so dx = -128 gives magnitude 3 and pan -3.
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
        c.V1 = 2147942400u;
        // The global pointer is read again before the second coordinate is fetched.
        c.V1 = memory.ReadU32(c.V1 - 15432u);
        // Distance starts at |dx| - 96.
        c.A1 = c.V0 - 96u;
        c.V0 = (uint)((short)memory.ReadU16(c.V1 + 6u));
        c.V0 = c.V0 - 128u;
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        // The vertical term |dy| - 112 is added only when positive, so vertical offsets up to 112
        // add no distance.
        c.V0 = c.V0 - 112u;
        if ((int)c.V0 <= 0)
        {
            c.V1 = c.A1;
        }
        else
        {
            c.V1 = c.A1;
            c.V1 = c.A1 + c.V0;
        }
        // Halves the distance after sign-extending its low 16 bits; a negative distance becomes 0.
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
        // Volume = 127 - distance/2; dx = 122, dy = 0 gives 26 → 13 → 114, and a volume of zero or
        // less skips the call.
        c.V1 = 127u;
        c.A1 = c.V1 - c.V0;
        if ((int)c.A1 <= 0)
        {
            c.A0 = c.A0 << 16;
        }
        else
        {
            c.A0 = c.A0 << 16;
            c.A2 = c.A2 << 16;
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14248u);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2149363216u;
            // RA is set to the return address the callee would see before the indirect call
            // through Dispatcher.Call.
            Dispatcher.Call(c, m, c.V0);
        }
        c.RA = memory.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Byte 43 of the object at A0 holds the state (0, 1 or 2; any other value does nothing), byte
    /// 19 a countdown, and byte 31 a step counter capped at 20.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StageNamePopupDissolver_no3(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 24u;
        memory.WriteU32(c.SP + 16u, c.RA);
        c.V1 = memory.ReadU8(c.A0 + 43u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            // State 1: the counter at byte 31 grows by one per call until it reaches 20.
            c.V0 = memory.ReadU8(c.A0 + 31u);
            c.V0 = (uint)((c.V0 < 20u) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V1 = 3435921408u;
            }
            else
            {
                c.V1 = 3435921408u;
                c.V0 = memory.ReadU8(c.A0 + 31u);
                c.V0 = c.V0 + 1u;
                memory.WriteU8(c.A0 + 31u, (byte)c.V0);
            }
            c.V0 = memory.ReadU8(c.A0 + 31u);
            // V1 becomes 0xCCCCCCCD, and HI >> 2 of n times it equals n / 5 for these small n, so
            // counters 0..20 give steps 0..4; counter 13 gives HI = 10 and step 2.
            c.V1 = c.V1 | 52429u;
            ulong a = ((ulong)c.V0) * ((ulong)c.V1);
            c.LO = (uint)a;
            c.HI = (uint)(a >> 32);
            c.A1 = 4u;
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2;
            c.V0 = memory.ReadU16(c.A0 + 8u);
            c.V1 &= 255u;
            c.V0 = c.V1 + c.V0;
            // The step is added to the halfwords at 8 and 20, the new value at 8 is copied to 32
            // and 44, and PrimDecreaseBrightness_no3 is called with A1 = 4 and A2 = that new
            // value.
            memory.WriteU16(c.A0 + 8u, (ushort)c.V0);
            memory.WriteU16(c.A0 + 32u, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.A0 + 20u);
            c.A2 = memory.ReadU16(c.A0 + 8u);
            c.V1 = c.V1 + c.V0;
            memory.WriteU16(c.A0 + 20u, (ushort)c.V1);
            memory.WriteU16(c.A0 + 44u, (ushort)c.A2);
            c.RA = 2149363680u;
            PrimDecreaseBrightness_no3(c, m);
        }
        else
        {
            c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    // State 0: a countdown below 128 is decremented and reaching 0 switches to
                    // state 1; at 128 or more it is incremented and wrapping from 255 to 0
                    // switches to state 2. Starting at 3 takes three calls to reach state 1,
                    // starting at 254 two calls to reach state 2.
                    c.V0 = memory.ReadU8(c.A0 + 19u);
                    c.V0 = (uint)((c.V0 < 128u) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = memory.ReadU8(c.A0 + 19u);
                        c.V0 = c.V0 - 1u;
                        memory.WriteU8(c.A0 + 19u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        if (c.V0 != 0)
                        {
                            c.V0 = 1u;
                        }
                        else
                        {
                            c.V0 = 1u;
                            memory.WriteU8(c.A0 + 43u, (byte)c.V0);
                        }
                    }
                    else
                    {
                        c.V0 = memory.ReadU8(c.A0 + 19u);
                        c.V0 = c.V0 + 1u;
                        memory.WriteU8(c.A0 + 19u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        if (c.V0 != 0)
                        {
                            c.V0 = 2u;
                        }
                        else
                        {
                            c.V0 = 2u;
                            memory.WriteU8(c.A0 + 43u, (byte)c.V0);
                        }
                    }
                    // The state is re-read, so the block below runs only on the call where it just
                    // changed.
                    c.V1 = memory.ReadU8(c.A0 + 43u);
                    if (c.V1 != 0)
                    {
                        c.V0 = 1u;
                        if (c.V1 != c.V0)
                        {
                            // State 2 starts from byte offset 4, state 1 from offset 16.
                            c.A1 = c.A0 + 4u;
                        }
                        else
                        {
                            c.A1 = c.A0 + 4u;
                            c.A1 = c.A0 + 16u;
                        }
                        // Writes 80 into three consecutive bytes in each of two blocks 24 bytes
                        // apart: offsets 16-18 and 40-42 for state 1, offsets 4-6 and 28-30 for
                        // state 2.
                        c.A3 = 80u;
                        c.A2 = 1u;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V1 = 2u;
                            c.V0 = c.A1 + 2u;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                memory.WriteU8(c.V0, (byte)c.A3);
                                c.V1 = c.V1 - 1u;
                                if ((int)c.V1 < 0)
                                {
                                    break;
                                }
                                c.V0 = c.V0 - 1u;
                            }
                            c.V0 = c.V0 - 1u;
                            c.A2 = c.A2 - 1u;
                            if ((int)c.A2 < 0)
                            {
                                break;
                            }
                            c.A1 = c.A1 + 24u;
                        }
                        c.A1 = c.A1 + 24u;
                        // Clearing the counter makes the new state's step ramp start from 0.
                        memory.WriteU8(c.A0 + 31u, (byte)0);
                    }
                    else
                    {
                        c.V0 = 1u;
                    }
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    // State 2 mirrors state 1 but subtracts the step from the halfwords at 8 and
                    // 20, and passes the step itself in A2 with A1 = 4.
                    c.V0 = memory.ReadU8(c.A0 + 31u);
                    c.V0 = (uint)((c.V0 < 20u) ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V1 = 3435921408u;
                    }
                    else
                    {
                        c.V1 = 3435921408u;
                        c.V0 = memory.ReadU8(c.A0 + 31u);
                        c.V0 = c.V0 + 1u;
                        memory.WriteU8(c.A0 + 31u, (byte)c.V0);
                    }
                    c.V0 = memory.ReadU8(c.A0 + 31u);
                    c.V1 = c.V1 | 52429u;
                    ulong b = ((ulong)c.V0) * ((ulong)c.V1);
                    c.LO = (uint)b;
                    c.HI = (uint)(b >> 32);
                    c.A1 = 4u;
                    c.V0 = c.HI;
                    c.V1 = c.V0 >> 2;
                    c.V0 = memory.ReadU16(c.A0 + 8u);
                    c.A2 = c.V1 & 255u;
                    c.V0 = c.V0 - c.A2;
                    memory.WriteU16(c.A0 + 8u, (ushort)c.V0);
                    memory.WriteU16(c.A0 + 32u, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.A0 + 20u);
                    c.V1 = memory.ReadU16(c.A0 + 8u);
                    c.V0 = c.V0 - c.A2;
                    memory.WriteU16(c.A0 + 20u, (ushort)c.V0);
                    memory.WriteU16(c.A0 + 44u, (ushort)c.V1);
                    c.RA = 2149363680u;
                    PrimDecreaseBrightness_no3(c, m);
                }
            }
        }
        // Restores RA and releases the 24-byte frame on every path.
        c.RA = memory.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
