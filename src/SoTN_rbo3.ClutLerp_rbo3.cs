/*
 * Three routines work on an emulated register set and emulated memory. Each takes its arguments in
 * A0–A3 and builds a private stack frame that it undoes before returning. ClutLerp_rbo3 blends two
 * 16-colour, 15-bit palettes in 12-bit fixed point over a number of steps, uploads each blend with
 * LoadImage and stores the GetClut result for each step in a halfword table.
 * PlaySfxPositional_rbo3 turns two halfwords of a globally referenced structure into a pan and a
 * volume, and makes an indirect call only when the volume is positive.
 * StageNamePopupDissolver_rbo3 runs a byte-sized state machine inside the object at A0 and calls
 * PrimDecreaseBrightness_rbo3 in states 1 and 2.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo3
{
    /// Calls: GetClut, LoadImage
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ClutLerp_rbo3(CpuContext c, IMemory m)
    {
        var ps1 = (PSMemory)m;
        // The 0x60-byte frame holds the saved registers at 0x40–0x5C, a 16-halfword colour buffer
        // at 0x10–0x2F and a four-halfword rectangle at 0x30–0x36 that is passed to LoadImage.
        c.SP -= 0x60u;
        ps1.WriteU32(c.SP + 0x54u, c.S5);
        // SP+0x70 is the caller's first stack-argument slot (0x60 frame plus 0x10). Only its low
        // 16 bits are used, as the starting index into the halfword table written after each
        // GetClut.
        c.S5 = ps1.ReadU16(c.SP + 0x70u);
        ps1.WriteU32(c.SP + 0x48u, c.S2);
        // A0 points to two halfwords. The first becomes the rectangle's x, and the second plus the
        // step number becomes its y.
        c.S2 = c.A0;
        ps1.WriteU32(c.SP + 0x40u, c.S0);
        c.S0 = 0u;
        ps1.WriteU32(c.SP + 0x5cu, c.RA);
        ps1.WriteU32(c.SP + 0x58u, c.S6);
        ps1.WriteU32(c.SP + 0x50u, c.S4);
        ps1.WriteU32(c.SP + 0x4cu, c.S3);
        ps1.WriteU32(c.SP + 0x44u, c.S1);
        c.V1 = ps1.ReadU16(c.S2);
        // Width 16 and height 1 make each upload a single row of 16 colours.
        c.V0 = 0x00000010u;
        ps1.WriteU16(c.SP + 0x34u, (ushort)(c.V0));
        c.V0 = 0x00000001u;
        // A3 is the step count. When it is zero or negative, only x is stored, then the registers
        // are restored and nothing is uploaded.
        c.S1 = c.A3;
        // A1 and A2 are palette indices. Each palette is 16 halfwords (32 bytes), hence the shift
        // by 5. S4 is the start palette and S3 the end palette, both offset from the same table
        // base.
        c.A1 &= 0x0000FFFFu;
        c.A1 <<= 5;
        ps1.WriteU16(c.SP + 0x36u, (ushort)(c.V0));
        c.V0 = 0x80070000u;
        c.V0 -= 0x00003434u;
        c.S4 = c.A1 + c.V0;
        c.A2 &= 0x0000FFFFu;
        c.A2 <<= 5;
        c.S3 = c.A2 + c.V0;
        if ((int)c.S1 <= 0)
        {
            ps1.WriteU16(c.SP + 0x30u, (ushort)(c.V1));
        }
        else
        {
            ps1.WriteU16(c.SP + 0x30u, (ushort)(c.V1));
            // 0x1000 is 1.0 in the 12-bit fixed point used for the blend weights.
            c.S6 = 0x00001000u;
            c.V0 = c.S0 << 12;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                {
                    // LO = (step << 12) / count is the end palette's weight. With 4 steps the
                    // weights are 0, 1024, 2048 and 3072, so the last upload is three quarters of
                    // the way and the end palette itself is never reached. S1 is positive and does
                    // not change inside the loop, so the Break branches below are not taken.
                    if (c.S1 != 0) {
                        if (c.V0 == 0x80000000u && c.S1 == 0xFFFFFFFFu) {
                            c.LO = 0x80000000u;
                            c.HI = 0;
                        } else {
                            c.LO = (uint)((int)c.V0 / (int)c.S1);
                            c.HI = (uint)((int)c.V0 % (int)c.S1);
                        }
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
                c.T4 = 0x00000000u;
                c.T3 = c.S3;
                c.T2 = c.S4;
                // T6 is the start palette's weight; the two weights always sum to 0x1000.
                c.T6 = c.S6 - c.T5;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A1 = ps1.ReadU16(c.T2);
                    // Each colour has three 5-bit fields at bits 0–4, 5–9 and 10–14. Each field is
                    // multiplied by its palette's weight, the two products are summed, and the sum
                    // is shifted right by 12. Example with fields 31 and 0 and T5 = 1024: 31 *
                    // 3072 = 95232, and 95232 >> 12 = 23.
                    c.V0 = c.A1 & 0x0000001Fu;
                    {
                        var _m = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)_m;
                        c.HI = (uint)((ulong)_m >> 32);
                    }
                    c.T0 = ps1.ReadU16(c.T3);
                    c.A3 = c.LO;
                    c.V0 = c.T0 & 0x0000001Fu;
                    {
                        var _m = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)_m;
                        c.HI = (uint)((ulong)_m >> 32);
                    }
                    c.A0 = ps1.ReadU16(c.T2);
                    c.T1 = c.LO;
                    c.V0 = c.A0 >> 5;
                    c.V0 &= 0x0000001Fu;
                    {
                        var _m = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)_m;
                        c.HI = (uint)((ulong)_m >> 32);
                    }
                    c.V1 = ps1.ReadU16(c.T3);
                    c.A2 = c.LO;
                    c.V0 = c.V1 >> 5;
                    c.V0 &= 0x0000001Fu;
                    {
                        var _m = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)_m;
                        c.HI = (uint)((ulong)_m >> 32);
                    }
                    c.V0 = c.LO;
                    c.A0 = c.A0 >> 10;
                    c.A0 &= 0x0000001Fu;
                    {
                        var _m = (long)(int)c.A0 * (long)(int)c.T6;
                        c.LO = (uint)_m;
                        c.HI = (uint)((ulong)_m >> 32);
                    }
                    // Both source pointers advance one colour per pass.
                    c.T3 += 0x00000002u;
                    c.T2 += 0x00000002u;
                    // Bit 15 is not blended: the output has it set when either source colour has
                    // it.
                    c.A1 &= 0x00008000u;
                    c.T0 &= 0x00008000u;
                    c.A1 |= c.T0;
                    c.A0 = c.LO;
                    c.V1 = c.V1 >> 10;
                    c.V1 &= 0x0000001Fu;
                    {
                        var _m = (long)(int)c.V1 * (long)(int)c.T5;
                        c.LO = (uint)_m;
                        c.HI = (uint)((ulong)_m >> 32);
                    }
                    c.T0 = c.SP + 0x00000010u;
                    c.A3 += c.T1;
                    // Both weights are non-negative and sum to 4096, so a blended field is at most
                    // 31 * 4096 >> 12 = 31 and cannot spill into the neighbouring field.
                    c.A3 >>= 12;
                    c.A1 |= c.A3;
                    c.A2 += c.V0;
                    c.A2 >>= 12;
                    c.A2 <<= 5;
                    c.A1 |= c.A2;
                    // The buffer address is computed from T4 before T4 is incremented. The loop
                    // breaks after the 16th colour is built, so the in-loop store handles entries
                    // 0–14 and the store after the loop writes entry 15.
                    c.V1 = c.T4 << 1;
                    c.T4 += 0x00000001u;
                    c.V1 += c.T0;
                    c.V0 = c.LO;
                    c.A0 += c.V0;
                    c.A0 >>= 12;
                    c.A0 <<= 10;
                    c.A1 |= c.A0;
                    c.V0 = (int)c.T4 < 16 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    ps1.WriteU16(c.V1, (ushort)(c.A1));
                }
                ps1.WriteU16(c.V1, (ushort)(c.A1));
                // LoadImage receives the rectangle at SP+0x30 in A0 and the colour buffer at
                // SP+0x10 in A1.
                c.A0 = c.SP + 0x00000030u;
                c.V0 = ps1.ReadU16(c.S2 + 0x00000002u);
                c.A1 = c.T0;
                // y is base y plus the step, so each step's palette lands in its own row below the
                // previous one.
                c.V0 += c.S0;
                ps1.WriteU16(c.SP + 0x32u, (ushort)(c.V0));
                // RA is set to a fixed address before each call, standing in for the return
                // address of a jump-and-link.
                c.RA = 0x8019C608u;
                SoTN_main.LoadImage(c, m);
                // GetClut receives x and y sign-extended from the rectangle. Its V0 result is kept
                // for the table store below.
                c.A0 = (uint)(short)ps1.ReadU16(c.SP + 0x30u);
                c.A1 = (uint)(short)ps1.ReadU16(c.SP + 0x32u);
                c.RA = 0x8019C618u;
                SoTN_main.GetClut(c, m);
                // The store address is 0x80040000 - 0x3EFC + 2 * (S5 + step), one halfword per
                // step starting at index S5.
                c.V1 = c.S5 + c.S0;
                c.S0 += 0x00000001u;
                c.V1 <<= 1;
                c.At = 0x80040000u;
                c.At += c.V1;
                ps1.WriteU16(c.At - 0x00003EFCu, (ushort)(c.V0));
                c.V0 = (int)c.S0 < (int)c.S1 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.S0 << 12;
            } while(true);
            c.V0 = c.S0 << 12;
        }
        // Restores the callee-saved registers and RA from the frame in the reverse of the
        // prologue's layout.
        c.RA = ps1.ReadU32(c.SP + 0x5cu);
        c.S6 = ps1.ReadU32(c.SP + 0x58u);
        c.S5 = ps1.ReadU32(c.SP + 0x54u);
        c.S4 = ps1.ReadU32(c.SP + 0x50u);
        c.S3 = ps1.ReadU32(c.SP + 0x4cu);
        c.S2 = ps1.ReadU32(c.SP + 0x48u);
        c.S1 = ps1.ReadU32(c.SP + 0x44u);
        c.S0 = ps1.ReadU32(c.SP + 0x40u);
        c.SP += 0x60u;
        return;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PlaySfxPositional_rbo3(CpuContext c, IMemory m)
    {
        var ps1 = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = ps1.ReadU32(c.V0 - 0x00003C48u);
        // The 0x18-byte frame holds only RA.
        c.SP -= 0x18u;
        ps1.WriteU32(c.SP + 0x10u, c.RA);
        // The pointer is read from a fixed global. The signed halfwords at offsets 2 and 6 of the
        // structure it points to drive pan and volume.
        c.V0 = (uint)((short)ps1.ReadU16(c.V0 + 0x00000002u));
        // A1 is the first halfword's signed distance from 128. Its sign later becomes the sign of
        // the pan.
        c.A1 = c.V0 - 0x00000080u;
        if ((int)c.A1 >= 0)
        {
            c.V0 = c.A1;
        }
        else
        {
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
        }
        // Pan = (|A1| - 32) >> 5, clamped to 0..8. Values within 32 of 128 give a negative result
        // and so 0. Example: a halfword of 256 gives A1 = 128, (128 - 32) >> 5 = 3, so pan 3; a
        // halfword of 0 gives pan -3.
        c.V0 -= 0x00000020u;
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A2 = c.V0;
        c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V1 < 9 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.A2 = 0x00000008u;
        }
        else if ((int)c.V1 < 0)
        {
            c.A2 = 0x00000000u;
        }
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
        c.V1 = 0x80070000u;
        c.V1 = ps1.ReadU32(c.V1 - 0x00003C48u);
        // The volume computation starts from |A1| - 96.
        c.A1 = c.V0 - 0x00000060u;
        c.V0 = (uint)((short)ps1.ReadU16(c.V1 + 0x00000006u));
        c.V0 -= 0x00000080u;
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        // The second halfword contributes |value - 128| - 112, added only when positive.
        c.V0 -= 0x00000070u;
        if ((int)c.V0 <= 0)
        {
            c.V1 = c.A1;
        }
        else
        {
            c.V1 = c.A1;
            c.V1 = c.A1 + c.V0;
        }
        // The total is halved as a signed 16-bit value, and negative totals become 0. Example:
        // halfwords 256 and 336 give 32 + 96 = 128, halved to 64, so the volume is 63.
        c.V0 = c.V1 << 16;
        if ((int)c.V0 >= 0)
        {
            c.V0 = (uint)((int)c.V0 >> 17);
        }
        else
        {
            c.V0 = (uint)((int)c.V0 >> 17);
            c.V1 = 0x00000000u;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 17);
        }
        c.V1 = 0x0000007Fu;
        // Volume is 127 minus the halved total. The call is made only when this is positive, i.e.
        // when the total stays below 127.
        c.A1 = c.V1 - c.V0;
        if ((int)c.A1 <= 0)
        {
            c.A0 <<= 16;
        }
        else
        {
            c.A0 <<= 16;
            c.A2 <<= 16;
            c.V0 = 0x80040000u;
            c.V0 = ps1.ReadU32(c.V0 - 0x000037A8u);
            // The caller's A0 and the pan are sign-extended from 16 bits, and A1 carries the
            // volume.
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x8019C750u;
            // The call target is read from a global word and resolved at run time by the
            // dispatcher.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
        c.RA = ps1.ReadU32(c.SP + 0x10u);
        c.SP += 0x18u;
        return;
    }
    /// Calls: PrimDecreaseBrightness_rbo3
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void StageNamePopupDissolver_rbo3(CpuContext c, IMemory m)
    {
        var ps1 = (PSMemory)m;
        c.SP -= 0x18u;
        ps1.WriteU32(c.SP + 0x10u, c.RA);
        // The byte at +0x2B is the state. State 0 counts the byte at +0x13, states 1 and 2 move
        // halfword fields, and any other value does nothing.
        c.V1 = ps1.ReadU8(c.A0 + 0x0000002Bu);
        c.V0 = 0x00000001u;
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            c.V0 = ps1.ReadU8(c.A0 + 0x0000001Fu);
            // The counter at +0x1F increases by 1 per call until it reaches 20.
            c.V0 = c.V0 < 20u ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V1 = 0xCCCC0000u;
            }
            else
            {
                c.V1 = 0xCCCC0000u;
                c.V0 = ps1.ReadU8(c.A0 + 0x0000001Fu);
                c.V0 = c.V0 + 1u;
                ps1.WriteU8(c.A0 + 0x0000001Fu, (byte)(c.V0));
            }
            c.V0 = ps1.ReadU8(c.A0 + 0x0000001Fu);
            // Multiplying by 0xCCCCCCCD and taking HI >> 2 divides a byte-range value by 5.
            // Example: a counter of 12 gives 2, and 20 gives 4.
            c.V1 |= 0x0000CCCDu;
            {
                var _m = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)_m;
                c.HI = (uint)(_m >> 32);
            }
            c.A1 = 0x00000004u;
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2;
            c.V0 = ps1.ReadU16(c.A0 + 0x00000008u);
            c.V1 &= 0x000000FFu;
            // The halfword at +8 advances by counter/5 and is copied to +0x20 and +0x2C, while
            // +0x14 advances by the same amount. Because the counter grows, the step speeds up to
            // 4 per call.
            c.V0 += c.V1;
            ps1.WriteU16(c.A0 + 0x00000008u, (ushort)(c.V0));
            ps1.WriteU16(c.A0 + 0x00000020u, (ushort)(c.V0));
            c.V0 = ps1.ReadU16(c.A0 + 0x00000014u);
            c.A2 = ps1.ReadU16(c.A0 + 0x00000008u);
            c.V1 += c.V0;
            ps1.WriteU16(c.A0 + 0x00000014u, (ushort)(c.V1));
            ps1.WriteU16(c.A0 + 0x0000002Cu, (ushort)(c.A2));
            c.RA = 0x8019C920u;
            // The call receives A0 unchanged and A1 = 4.
            PrimDecreaseBrightness_rbo3(c, m);
        }
        else
        {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 == 0x00000000u)
                {
                    c.V0 = ps1.ReadU8(c.A0 + 0x00000013u);
                    // Below 128, the byte at +0x13 is decremented and switches to state 1 on
                    // reaching 0. At 128 or more, it is incremented and switches to state 2 when
                    // it wraps past 255 to 0. Example: 3 switches after three calls, and 253 after
                    // three calls.
                    c.V0 = c.V0 < 128u ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = ps1.ReadU8(c.A0 + 0x00000013u);
                        c.V0 = c.V0 - 1u;
                        ps1.WriteU8(c.A0 + 0x00000013u, (byte)(c.V0));
                        c.V0 &= 0x000000FFu;
                        if (c.V0 != 0x00000000u)
                        {
                            c.V0 = 0x00000001u;
                        }
                        else
                        {
                            c.V0 = 0x00000001u;
                            ps1.WriteU8(c.A0 + 0x0000002Bu, (byte)(c.V0));
                        }
                    }
                    else
                    {
                        c.V0 = ps1.ReadU8(c.A0 + 0x00000013u);
                        c.V0 = c.V0 + 1u;
                        ps1.WriteU8(c.A0 + 0x00000013u, (byte)(c.V0));
                        c.V0 &= 0x000000FFu;
                        if (c.V0 != 0x00000000u)
                        {
                            c.V0 = 0x00000002u;
                        }
                        else
                        {
                            c.V0 = 0x00000002u;
                            ps1.WriteU8(c.A0 + 0x0000002Bu, (byte)(c.V0));
                        }
                    }
                    // The state is re-read so the byte writes below happen only on the call where
                    // the state has just changed.
                    c.V1 = ps1.ReadU8(c.A0 + 0x0000002Bu);
                    if (c.V1 == 0x00000000u)
                    {
                        c.V0 = 0x00000001u;
                    }
                    else
                    {
                        c.V0 = 0x00000001u;
                        if (c.V1 != c.V0)
                        {
                            // The base is A0+0x10 for state 1 and A0+4 for state 2.
                            c.A1 = c.A0 + 0x00000004u;
                        }
                        else
                        {
                            c.A1 = c.A0 + 0x00000004u;
                            c.A1 = c.A0 + 0x00000010u;
                        }
                        // The inner loop writes 0x50 to three bytes from base+2 down to base. The
                        // outer loop repeats this at base+0x18, covering +0x10..0x12 and
                        // +0x28..0x2A for state 1, or +0x04..0x06 and +0x1C..0x1E for state 2.
                        c.A3 = 0x00000050u;
                        c.A2 = 0x00000001u;
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V1 = 0x00000002u;
                            c.V0 = c.A1 + 0x00000002u;
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                ps1.WriteU8(c.V0, (byte)(c.A3));
                                c.V1 -= 0x00000001u;
                                if ((int)c.V1 < 0)
                                {
                                    break;
                                }
                                c.V0 -= 0x00000001u;
                            }
                            c.V0 -= 0x00000001u;
                            c.A2 -= 0x00000001u;
                            if ((int)c.A2 < 0)
                            {
                                break;
                            }
                            c.A1 += 0x00000018u;
                        }
                        c.A1 += 0x00000018u;
                        // The counter is reset so the following state-1 or state-2 movement starts
                        // at its slowest step.
                        ps1.WriteU8(c.A0 + 0x0000001Fu, (byte)(0x00000000u));
                    }
                }
            }
            else
            {
                c.V0 = 0x00000002u;
                if (c.V1 == c.V0)
                {
                    c.V0 = ps1.ReadU8(c.A0 + 0x0000001Fu);
                    c.V0 = c.V0 < 20u ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V1 = 0xCCCC0000u;
                    }
                    else
                    {
                        c.V1 = 0xCCCC0000u;
                        c.V0 = ps1.ReadU8(c.A0 + 0x0000001Fu);
                        c.V0 = c.V0 + 1u;
                        ps1.WriteU8(c.A0 + 0x0000001Fu, (byte)(c.V0));
                    }
                    c.V0 = ps1.ReadU8(c.A0 + 0x0000001Fu);
                    c.V1 |= 0x0000CCCDu;
                    {
                        var _m = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)_m;
                        c.HI = (uint)(_m >> 32);
                    }
                    c.A1 = 0x00000004u;
                    c.V0 = c.HI;
                    c.V1 = c.V0 >> 2;
                    c.V0 = ps1.ReadU16(c.A0 + 0x00000008u);
                    // State 2 follows state 1 exactly but subtracts counter/5 from +8 and +0x14
                    // instead of adding it.
                    c.A2 = c.V1 & 0x000000FFu;
                    c.V0 -= c.A2;
                    ps1.WriteU16(c.A0 + 0x00000008u, (ushort)(c.V0));
                    ps1.WriteU16(c.A0 + 0x00000020u, (ushort)(c.V0));
                    c.V0 = ps1.ReadU16(c.A0 + 0x00000014u);
                    c.V1 = ps1.ReadU16(c.A0 + 0x00000008u);
                    c.V0 -= c.A2;
                    ps1.WriteU16(c.A0 + 0x00000014u, (ushort)(c.V0));
                    ps1.WriteU16(c.A0 + 0x0000002Cu, (ushort)(c.V1));
                    c.RA = 0x8019C920u;
                    PrimDecreaseBrightness_rbo3(c, m);
                }
            }
        }
        c.RA = ps1.ReadU32(c.SP + 0x10u);
        c.SP += 0x18u;
        return;
    }
}
