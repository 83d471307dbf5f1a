/*
 * Three routines run against an emulated CPU context and PSMemory. Each takes its arguments in
 * registers A0–A3, and one of them also reads a stack slot. Routines that make calls save RA and
 * the callee-saved registers in a frame below SP and restore them before returning. ClutLerp_rbo5
 * blends two 16-colour palettes into a series of palette rows, uploads each row with LoadImage and
 * records its GetClut id. PlaySfxPositional_rbo5 turns the coordinates of a fixed object into a
 * pan and a volume and calls a sound routine through a function pointer.
 * StageNamePopupDissolver_rbo5 is a per-frame state machine that keyed on a state byte at offset
 * 43 of the object in A0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo5
{
    /// <summary>
    /// Blends palette row A1 into palette row A2 over A3 steps. Step n uses weight t =
    /// (n&lt;&lt;12)/A3 out of 4096, so with A3 = 4 the weights are 0, 1024, 2048 and 3072, and the
    /// second row is never reached exactly. Each blended row is uploaded at x = [A0], y = [A0+2] +
    /// n, and its CLUT id goes into slot (fifth argument + n) of a halfword table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClutLerp_rbo5(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The 96-byte frame puts the caller's first stack argument slot at SP+112 (old SP+16),
        // which is read into S5 below.
        c.SP = c.SP - 96u;
        mem.WriteU32(c.SP + 84u, c.S5);
        c.S5 = mem.ReadU16(c.SP + 112u);
        mem.WriteU32(c.SP + 72u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 64u, c.S0);
        c.S0 = 0u;
        mem.WriteU32(c.SP + 92u, c.RA);
        mem.WriteU32(c.SP + 88u, c.S6);
        mem.WriteU32(c.SP + 80u, c.S4);
        mem.WriteU32(c.SP + 76u, c.S3);
        mem.WriteU32(c.SP + 68u, c.S1);
        // SP+48..55 is built as a rectangle of four halfwords: x from [A0], y filled in per step,
        // width 16 and height 1.
        c.V1 = mem.ReadU16(c.S2);
        c.V0 = 16u;
        mem.WriteU16(c.SP + 52u, (ushort)(c.V0));
        c.V0 = 1u;
        c.S1 = c.A3;
        // Each palette row is 16 halfword colours, which is 32 bytes, so the row index is masked
        // to 16 bits and shifted left by 5 to get its byte offset from the palette base.
        c.A1 = c.A1 & 0xFFFFu;
        c.A1 = c.A1 << 5;
        mem.WriteU16(c.SP + 54u, (ushort)(c.V0));
        c.V0 = 2147942400u - (uint)13364u;
        c.S4 = c.A1 + c.V0;
        c.A2 = c.A2 & 0xFFFFu;
        c.A2 = c.A2 << 5;
        c.S3 = c.A2 + c.V0;
        mem.WriteU16(c.SP + 48u, (ushort)(c.V1));
        // A count of zero or less skips the whole blend, and nothing is uploaded or stored.
        if ((int)(c.S1) > 0)
        {
            c.S6 = 4096u;
            c.V0 = c.S0 << 12;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Emulates a signed MIPS divide into LO and HI. A zero divisor and the 0x80000000
                // / -1 case keep LO and HI unchanged or set fixed values, and each of those cases
                // calls Bios.Break.
                if (c.S1 != (0)) {
                    if (c.V0 == 0x80000000u && c.S1 == 0xFFFFFFFFu) {
                        c.LO = 0x80000000u;
                        c.HI = 0u;
                    } else {
                        c.LO = (uint)((int)c.V0 / (int)c.S1);
                        c.HI = (uint)((int)c.V0 % (int)c.S1);
                    }
                }
                if (c.S1 == 0) {
                    Bios.Break(c, m);
                }
                c.At = 0xFFFFFFFFu;
                bool divisorIsMinusOne = c.S1 == c.At;
                c.At = 0x80000000u;
                if (divisorIsMinusOne && c.V0 == c.At) {
                    Bios.Break(c, m);
                }
                c.T5 = c.LO;
                c.T4 = 0u;
                c.T3 = c.S3;
                c.T2 = c.S4;
                // T5 is the weight of the second row and T6 = 4096 - T5 is the weight of the
                // first, so the two weights always sum to 4096.
                c.T6 = c.S6 - c.T5;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Each colour is read as 5-bit fields: bits 0–4, bits 5–9 and bits 10–14.
                    // Every field is scaled by its row weight, and the two products are summed and
                    // shifted right by 12. For example, 31 blended with 0 at T5 = 1024 gives
                    // (31*3072)>>12 = 23.
                    c.A1 = mem.ReadU16(c.T2);
                    c.V0 = c.A1 & 31u;
                    {
                        long _p = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)_p;
                        c.HI = (uint)(_p >> 32);
                    }
                    c.T0 = mem.ReadU16(c.T3);
                    c.A3 = c.LO;
                    c.V0 = c.T0 & 31u;
                    {
                        long _p = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)_p;
                        c.HI = (uint)(_p >> 32);
                    }
                    c.A0 = mem.ReadU16(c.T2);
                    c.T1 = c.LO;
                    c.V0 = c.A0 >> 5;
                    c.V0 = c.V0 & 31u;
                    {
                        long _p = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)_p;
                        c.HI = (uint)(_p >> 32);
                    }
                    c.V1 = mem.ReadU16(c.T3);
                    c.A2 = c.LO;
                    c.V0 = c.V1 >> 5;
                    c.V0 = c.V0 & 31u;
                    {
                        long _p = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)_p;
                        c.HI = (uint)(_p >> 32);
                    }
                    c.V0 = c.LO;
                    c.A0 = c.A0 >> 10;
                    c.A0 = c.A0 & 31u;
                    {
                        long _p = (long)(int)c.A0 * (long)(int)c.T6;
                        c.LO = (uint)_p;
                        c.HI = (uint)(_p >> 32);
                    }
                    c.T3 = c.T3 + 2u;
                    c.T2 = c.T2 + 2u;
                    // Bit 15 of the result is set if either source colour has it, so that flag is
                    // ORed and not blended.
                    c.A1 = c.A1 & 32768u;
                    c.T0 = c.T0 & 32768u;
                    c.A1 = c.A1 | c.T0;
                    c.A0 = c.LO;
                    c.V1 = c.V1 >> 10;
                    c.V1 = c.V1 & 31u;
                    {
                        long _p = (long)(int)c.V1 * (long)(int)c.T5;
                        c.LO = (uint)_p;
                        c.HI = (uint)(_p >> 32);
                    }
                    c.T0 = c.SP + 16u;
                    c.A3 = c.A3 + c.T1;
                    c.A3 = c.A3 >> 12;
                    c.A1 = c.A1 | c.A3;
                    c.A2 = c.A2 + c.V0;
                    c.A2 = c.A2 >> 12;
                    c.A2 = c.A2 << 5;
                    c.A1 = c.A1 | c.A2;
                    // The destination slot T4*2 in the buffer at SP+16 is computed before T4 is
                    // incremented. The break on T4 = 16 therefore leaves the 16th colour unwritten
                    // inside the loop, and the write just after the loop handles it.
                    c.V1 = c.T4 << 1;
                    c.T4 = c.T4 + 1u;
                    c.V1 = c.V1 + c.T0;
                    c.V0 = c.LO;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 >> 12;
                    c.A0 = c.A0 << 10;
                    c.A1 = c.A1 | c.A0;
                    c.V0 = ((int)(c.T4) < 16 ? 1u : 0u);
                    if (c.V0 == 0) break;
                    mem.WriteU16(c.V1, (ushort)(c.A1));
                }
                mem.WriteU16(c.V1, (ushort)(c.A1));
                c.A0 = c.SP + 48u;
                // Step n is uploaded to the row n below the base y, so A3 steps fill A3
                // consecutive rows.
                c.V0 = mem.ReadU16(c.S2 + 2u);
                c.A1 = c.T0;
                c.V0 = c.V0 + c.S0;
                mem.WriteU16(c.SP + 50u, (ushort)(c.V0));
                c.RA = 2149313888u;
                // LoadImage gets the rectangle at SP+48 in A0 and the 16-colour buffer in A1.
                SoTN_main.LoadImage(c, m);
                c.A0 = (uint)(short)(mem.ReadU16(c.SP + 48u));
                c.A1 = (uint)(short)(mem.ReadU16(c.SP + 50u));
                c.RA = 2149313904u;
                // GetClut gets the sign-extended x and y of the row just uploaded, and its V0
                // result is stored as a halfword at index S5 + n of a fixed table.
                SoTN_main.GetClut(c, m);
                c.V1 = c.S5 + c.S0;
                c.S0 = c.S0 + 1u;
                c.V1 = c.V1 << 1;
                c.At = 2147745792u;
                c.At = c.At + c.V1;
                mem.WriteU16(c.At - 16124u, (ushort)(c.V0));
                c.V0 = ((int)(c.S0) < (int)(c.S1) ? 1u : 0u);
                if (c.V0 == 0) break;
                c.V0 = c.S0 << 12;
            }
            c.V0 = c.S0 << 12;
        }
        // Restores RA and S0–S6 from the frame, in the reverse of the saves at entry.
        c.RA = mem.ReadU32(c.SP + 92u);
        c.S6 = mem.ReadU32(c.SP + 88u);
        c.S5 = mem.ReadU32(c.SP + 84u);
        c.S4 = mem.ReadU32(c.SP + 80u);
        c.S3 = mem.ReadU32(c.SP + 76u);
        c.S2 = mem.ReadU32(c.SP + 72u);
        c.S1 = mem.ReadU32(c.SP + 68u);
        c.S0 = mem.ReadU32(c.SP + 64u);
        c.SP = c.SP + 96u;
    }

    /// <summary>
    /// Reads the object pointed to by a fixed word, taking signed halfwords at +2 (horizontal) and
    /// +6 (vertical) and treating 128 as the centre. Pan is (|dx|-32)&gt;&gt;5, clamped to 0..8 and
    /// given the sign of dx. Volume is 127 minus half of (|dx|-96 plus any positive |dy|-112), with
    /// negative halves clamped to 0. The sound routine is called only when the volume is positive.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlaySfxPositional_rbo5(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - (uint)15432u);
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.RA);
        c.V0 = (uint)(short)(mem.ReadU16(c.V0 + 2u));
        // For example, x = 300 gives dx = 172, and (172-32)>>5 = 4. x = 128 gives (0-32)>>5 = -1,
        // which the clamp below turns into 0.
        c.A1 = c.V0 - (uint)128u;
        c.V0 = c.A1;
        if ((int)(c.A1) < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 - (uint)32u;
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A2 = c.V0;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        // The pan is tested as a sign-extended 16-bit value. 9 or more becomes 8 and a negative
        // value becomes 0, and only then is the sign of dx applied.
        c.V0 = ((int)(c.V1) < 9 ? 1u : 0u);
        if (c.V0 == 0) {
            c.A2 = 8u;
        } else if ((int)(c.V1) < 0) {
            c.A2 = 0u;
        }
        if ((int)(c.A1) < 0) {
            c.A2 = 0u - c.A2;
        }
        c.V0 = c.A1;
        if ((int)(c.A1) < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 - (uint)15432u);
        // The horizontal falloff starts 96 units from the centre. The vertical term is added only
        // once |dy| is more than 112, so small vertical offsets do not lower the volume.
        c.A1 = c.V0 - (uint)96u;
        c.V0 = (uint)(short)(mem.ReadU16(c.V1 + 6u));
        c.V0 = c.V0 - (uint)128u;
        if ((int)(c.V0) < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 - (uint)112u;
        c.V1 = c.A1;
        if ((int)(c.V0) > 0) {
            c.V1 = c.A1 + c.V0;
        }
        // Sign-extends the distance from 16 bits and halves it with an arithmetic shift. A
        // negative result is reset to 0, so the volume can never go above 127. For example, x =
        // 300 and y = 128 give (76>>1) = 38, which is volume 89.
        c.V0 = c.V1 << 16;
        c.V0 = (uint)((int)c.V0 >> 17);
        if ((int)(c.V0) < 0) {
            c.V1 = 0u;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 17);
        }
        c.V1 = 127u;
        c.A1 = c.V1 - c.V0;
        c.A0 = c.A0 << 16;
        // The call target is loaded from a fixed word, with A0 the sign-extended low 16 bits of
        // the caller's A0, A1 the volume and A2 the signed pan.
        if ((int)(c.A1) > 0) {
            c.A2 = c.A2 << 16;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - (uint)14248u);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2149314216u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// The state byte at +43 selects the branch. State 1 slides the halfwords at +8 and +20 upward
    /// and state 2 slides them downward, by counter/5 where the counter at +31 caps at 20. Both
    /// then call a fixed routine with A1 = 4 and A2 = the new +8 value. State 0 steps the byte at
    /// +19 toward zero and switches to state 1 or 2 when it gets there. Other state values do
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StageNamePopupDissolver_rbo5(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.RA);
        c.V1 = mem.ReadU8(c.A0 + 43u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = ((int)(c.V1) < 2 ? 1u : 0u);
            c.V0 = mem.ReadU8(c.A0 + 31u);
            // The counter at +31 is incremented only while it is below 20, so the step size grows
            // and then holds at 20/5 = 4.
            c.V0 = (uint)(c.V0 < 20u ? 1 : 0);
            c.V1 = 3435921408u;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU8(c.A0 + 31u);
                c.V0 = c.V0 + (uint)1u;
                mem.WriteU8(c.A0 + 31u, (byte)(c.V0));
            }
            c.V0 = mem.ReadU8(c.A0 + 31u);
            // Multiplying by 0xCCCCCCCD and taking HI>>2 is an unsigned divide by 5. For example,
            // a counter of 20 gives HI = 16 and a step of 4, and a counter of 7 gives a step of 1.
            c.V1 = c.V1 | 52429u;
            {
                ulong _p = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)_p;
                c.HI = (uint)(_p >> 32);
            }
            c.A1 = 4u;
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2;
            c.V0 = mem.ReadU16(c.A0 + 8u);
            c.V1 = c.V1 & 255u;
            c.V0 = c.V1 + c.V0;
            // The new +8 value is also copied to +32 and +44, and +20 moves by the same step, so
            // those fields stay in sync.
            mem.WriteU16(c.A0 + 8u, (ushort)(c.V0));
            mem.WriteU16(c.A0 + 32u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.A0 + 20u);
            c.A2 = mem.ReadU16(c.A0 + 8u);
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.A0 + 20u, (ushort)(c.V1));
            mem.WriteU16(c.A0 + 44u, (ushort)(c.A2));
            c.RA = 2149314680u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149391804u);
        } else {
            c.V0 = ((int)(c.V1) < 2 ? 1u : 0u);
            if (c.V0 == 0) {
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = mem.ReadU8(c.A0 + 31u);
                    c.V0 = (uint)(c.V0 < 20u ? 1 : 0);
                    c.V1 = 3435921408u;
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU8(c.A0 + 31u);
                        c.V0 = c.V0 + (uint)1u;
                        mem.WriteU8(c.A0 + 31u, (byte)(c.V0));
                    }
                    c.V0 = mem.ReadU8(c.A0 + 31u);
                    c.V1 = c.V1 | 52429u;
                    {
                        ulong _p = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)_p;
                        c.HI = (uint)(_p >> 32);
                    }
                    c.A1 = 4u;
                    c.V0 = c.HI;
                    c.V1 = c.V0 >> 2;
                    c.V0 = mem.ReadU16(c.A0 + 8u);
                    c.A2 = c.V1 & 255u;
                    // Same as state 1 but subtracting the step, so the halfwords move the other
                    // way.
                    c.V0 = c.V0 - c.A2;
                    mem.WriteU16(c.A0 + 8u, (ushort)(c.V0));
                    mem.WriteU16(c.A0 + 32u, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.A0 + 20u);
                    c.V1 = mem.ReadU16(c.A0 + 8u);
                    c.V0 = c.V0 - c.A2;
                    mem.WriteU16(c.A0 + 20u, (ushort)(c.V0));
                    mem.WriteU16(c.A0 + 44u, (ushort)(c.V1));
                    c.RA = 2149314680u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149391804u);
                }
            } else if (c.V1 == 0) {
                // Values below 128 count down, and reaching 0 switches to state 1. Values of 128
                // or more count up, and wrapping from 255 to 0 switches to state 2.
                c.V0 = mem.ReadU8(c.A0 + 19u);
                c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU8(c.A0 + 19u);
                    c.V0 = c.V0 - (uint)1u;
                    mem.WriteU8(c.A0 + 19u, (byte)(c.V0));
                    c.V0 = c.V0 & 255u;
                    if (c.V0 != 0) {
                        c.V0 = 1u;
                    } else {
                        c.V0 = 1u;
                        mem.WriteU8(c.A0 + 43u, (byte)(c.V0));
                    }
                } else {
                    c.V0 = mem.ReadU8(c.A0 + 19u);
                    c.V0 = c.V0 + (uint)1u;
                    mem.WriteU8(c.A0 + 19u, (byte)(c.V0));
                    c.V0 = c.V0 & 255u;
                    if (c.V0 != 0) {
                        c.V0 = 2u;
                    } else {
                        c.V0 = 2u;
                        mem.WriteU8(c.A0 + 43u, (byte)(c.V0));
                    }
                }
                c.V1 = mem.ReadU8(c.A0 + 43u);
                c.V0 = 1u;
                // When state 0 has just switched, a block is chosen: A0+16 for state 1, A0+4 for
                // state 2. The value 80 is written to its three bytes at offsets 0–2 and to the
                // three bytes 24 further on.
                if (c.V1 != 0) {
                    c.A1 = c.A0 + 4u;
                    if (c.V1 == c.V0) {
                        c.A1 = c.A0 + 16u;
                    }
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
                            mem.WriteU8(c.V0, (byte)(c.A3));
                            c.V1 = c.V1 - (uint)1u;
                            if ((int)(c.V1) < 0) break;
                            c.V0 = c.V0 - (uint)1u;
                        }
                        c.V0 = c.V0 - (uint)1u;
                        c.A2 = c.A2 - (uint)1u;
                        if ((int)(c.A2) < 0) break;
                        c.A1 = c.A1 + 24u;
                    }
                    c.A1 = c.A1 + 24u;
                    // Resetting the +31 counter means the step in the new state starts again at 0.
                    mem.WriteU8(c.A0 + 31u, (byte)(0u));
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
