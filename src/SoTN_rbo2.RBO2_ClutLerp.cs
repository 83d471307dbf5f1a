/*
 * RBO2_ClutLerp blends two 16-colour palette rows in 12-bit fixed point over a number of steps.
 * For each step it uploads the blended row to VRAM through LoadImage and stores the clut id that
 * GetClut returns for it. RBO2_PlaySfxPositional works out a pan and a volume from the current
 * entity's position and plays the sound through a function pointer read from memory, but only
 * while that volume stays positive. RBO2_StageNamePopupDissolver runs a small state machine kept
 * in the primitive: a delay, a one-time byte setup, then per-frame coordinate motion followed by
 * RBO2_PrimDecreaseBrightness. Each routine keeps its own stack frame, passes arguments and
 * results in context registers, and restores the registers it saved before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo2 {
    // glabel RBO2_ClutLerp
    /// <summary>
    /// ClutLerp: repeatedly interpolates between two CLUT rows, uploads
    /// each 16-colour result to VRAM via LoadImage and stores the
    /// resulting clut id.
    /// $a0 = pointer to the destination x/y in VRAM
    /// $a1 = source palette row (OrigPaletteY)
    /// $a2 = target palette row (DestPaletteY)
    /// $a3 = number of steps / rows (NumberOfSteps)
    /// sp+0x70 = first clut index to write
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_ClutLerp(CpuContext ctx, IMemory _mem) {
        var mem = (PSMemory)_mem;
        var c = ctx;

        // Reserves a 0x60-byte frame: callee-saved S0–S6 and RA at 0x40–0x5C, the 16-colour buffer
        // at 0x10 and the LoadImage rectangle at 0x30. The first clut index is read from 0x70, the
        // caller's outgoing argument area just above this frame.
        c.SP -= 0x60;
        mem.WriteU32(c.SP + 0x54, c.S5);
        c.S5 = mem.ReadU16(c.SP + 0x70);
        mem.WriteU32(c.SP + 0x48, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0x40, c.S0);
        c.S0 = 0;
        mem.WriteU32(c.SP + 0x5C, c.RA);
        mem.WriteU32(c.SP + 0x58, c.S6);
        mem.WriteU32(c.SP + 0x50, c.S4);
        mem.WriteU32(c.SP + 0x4C, c.S3);
        mem.WriteU32(c.SP + 0x44, c.S1);

        // The rectangle at SP+0x30 takes x from the destination's first halfword, with width 16
        // and height 1. Its y is rewritten for each step.
        c.V1 = mem.ReadU16(c.S2);     // ((short*)in_gfx_contents)[0]
        c.V0 = 0x10;
        mem.WriteU16(c.SP + 0x34, (ushort)c.V0);
        c.V0 = 1;
        c.S1 = c.A3;                  // NumberOfSteps
        c.A1 = c.A1 & 0xFFFF;
        // Each palette row is 32 bytes (16 halfword colours), so the row number times 32 plus the
        // table base addresses its first colour. For example, row 3 starts 0x60 bytes in.
        c.A1 = c.A1 << 5;
        mem.WriteU16(c.SP + 0x36, (ushort)c.V0);
        c.V0 = 0x8006CBCCu;           // palette table base
        c.S4 = c.A1 + c.V0;           // fReadPaletteY

        c.A2 = c.A2 & 0xFFFF;
        c.A2 = c.A2 << 5;
        c.S3 = c.A2 + c.V0;           // fWritePaletteY

        // With a step count of zero or less, only the rectangle's x is written and nothing is
        // uploaded or stored.
        if ((int)c.S1 <= 0) {
            mem.WriteU16(c.SP + 0x30, (ushort)c.V1);
        } else {
            mem.WriteU16(c.SP + 0x30, (ushort)c.V1);
            // 0x1000 is 1.0 in the 12-bit fixed point used for both weights.
            c.S6 = 0x1000;
            c.V0 = c.S0 << 12;
            while (true) {
                Interrupts.Poll(c, _mem);
                // Target weight = (step << 12) / NumberOfSteps, which runs from 0 up to just below
                // 0x1000; for example, 4 steps give 0, 0x400, 0x800 and 0xC00. The break checks
                // for a zero or -1 divisor cannot trigger here, since this branch only runs with a
                // positive count.
                if (c.S1 != 0) {
                    if (c.V0 == 0x80000000u && c.S1 == 0xFFFFFFFFu) {
                        c.LO = 0x80000000u;
                        c.HI = 0;
                    } else {
                        c.LO = (uint)((int)c.V0 / (int)c.S1);
                        c.HI = (uint)((int)c.V0 % (int)c.S1);
                    }
                }
                if (c.S1 == 0) {
                    Bios.Break(c, _mem);
                }
                c.At = 0xFFFFFFFFu;
                if (c.S1 != c.At) {
                    c.At = 0x80000000u;
                } else {
                    c.At = 0x80000000u;
                    if (c.V0 == c.At) {
                        Bios.Break(c, _mem);
                    }
                }
                c.T5 = c.LO;            // fWritePaletteMul
                c.T4 = 0;               // index (texel counter)
                c.T3 = c.S3;            // fWritePaletteY pointer
                c.T2 = c.S4;            // fReadPaletteY pointer
                // The source weight is 0x1000 minus the target weight, so the two weights always
                // sum to 1.0.
                c.T6 = c.S6 - c.T5;     // fReadPaletteMul
                while (true) {
                    Interrupts.Poll(c, _mem);
                    // Each 15-bit colour is split into red (bits 0–4), green (5–9) and blue
                    // (10–14). Each channel is source times source weight plus target times target
                    // weight, shifted right by 12. Example: source red 31, target red 0, target
                    // weight 0x400 gives (31×0xC00)>>12 = 95232>>12 = 23.
                    c.A1 = mem.ReadU16(c.T2);  // text_pix2
                    c.V0 = c.A1 & 0x1F;        // text_pix2.r
                    long m1 = (long)(int)c.V0 * (long)(int)c.T6; c.LO = (uint)m1; c.HI = (uint)(m1 >> 32);
                    c.T0 = mem.ReadU16(c.T3);  // text_pix1
                    c.A3 = c.LO;               // text_pix2.r * fReadPaletteMul
                    c.V0 = c.T0 & 0x1F;        // text_pix1.r
                    long m2 = (long)(int)c.V0 * (long)(int)c.T5; c.LO = (uint)m2; c.HI = (uint)(m2 >> 32);
                    c.A0 = mem.ReadU16(c.T2);  // text_pix2  (again)
                    c.T1 = c.LO;               // text_pix1.r * fWritePaletteMul

                    // text_pix2.g
                    c.V0 = c.A0 >> 5;
                    c.V0 = c.V0 & 0x1F;
                    long m3 = (long)(int)c.V0 * (long)(int)c.T6; c.LO = (uint)m3; c.HI = (uint)(m3 >> 32);
                    c.V1 = mem.ReadU16(c.T3);  // text_pix1 (again)
                    c.A2 = c.LO;
                    // text_pix1.g
                    c.V0 = c.V1 >> 5;
                    c.V0 = c.V0 & 0x1F;
                    long m4 = (long)(int)c.V0 * (long)(int)c.T5; c.LO = (uint)m4; c.HI = (uint)(m4 >> 32);
                    c.V0 = c.LO;
                    // text_pix2.b
                    c.A0 = c.A0 >> 10;
                    c.A0 = c.A0 & 0x1F;
                    long m5 = (long)(int)c.A0 * (long)(int)c.T6; c.LO = (uint)m5; c.HI = (uint)(m5 >> 32);

                    c.T3 = c.T3 + 2;
                    c.T2 = c.T2 + 2;
                    // The top bit of the result is set if either input colour has it; this bit is
                    // not interpolated.
                    c.A1 = c.A1 & 0x8000;    // keep STP bit of text_pix2
                    c.T0 = c.T0 & 0x8000;    // keep STP bit of text_pix1
                    c.A1 = c.A1 | c.T0;

                    c.A0 = c.LO;             // lerped b-blue
                    c.V1 = c.V1 >> 10;
                    c.V1 = c.V1 & 0x1F;      // text_pix1.b
                    long m6 = (long)(int)c.V1 * (long)(int)c.T5; c.LO = (uint)m6; c.HI = (uint)(m6 >> 32);

                    c.T0 = c.SP + 0x10;      // result buffer base

                    // r channel
                    c.A3 = c.A3 + c.T1;      // lerped r
                    c.A3 = c.A3 >> 12;       // >> 12
                    c.A1 = c.A1 | c.A3;

                    // g channel
                    c.A2 = c.A2 + c.V0;      // lerped g
                    c.A2 = c.A2 >> 12;       // >> 12
                    c.A2 = c.A2 << 5;
                    c.A1 = c.A1 | c.A2;

                    // The store address uses the index before the increment, so the colour just
                    // built goes into buffer slot index.
                    c.V1 = c.T4 << 1;        // offset into buffer (two u16)
                    c.T4 = c.T4 + 1;         // index++
                    c.V1 = c.V1 + c.T0;

                    // b channel
                    c.V0 = c.LO;             // lerped b-blue
                    c.A0 = c.A0 + c.V0;      // lerped b
                    c.A0 = c.A0 >> 12;       // >> 12
                    c.A0 = c.A0 << 10;
                    c.A1 = c.A1 | c.A0;      // final u16 pixel

                    // The loop exits before storing the sixteenth colour, and the store after the
                    // loop writes it, so all 16 slots are filled on every step.
                    c.V0 = (uint)((int)c.T4 < 16 ? 1 : 0); // index < 16?
                    if (c.V0 == 0) {
                        break;
                    }
                    mem.WriteU16(c.V1, (ushort)c.A1);
                }
                mem.WriteU16(c.V1, (ushort)c.A1);

                // upload to VRAM: LoadImage({x, y + step, 16, 1}, buffer)
                c.A0 = c.SP + 0x30;
                // The row's y is the destination's second halfword plus the step number, so
                // successive blends land on consecutive VRAM rows.
                c.V0 = mem.ReadU16(c.S2 + 2);
                c.A1 = c.T0;
                c.V0 = c.V0 + c.S0;
                mem.WriteU16(c.SP + 0x32, (ushort)c.V0); // palette_y
                c.RA = 0x801AAEF0;
                // LoadImage gets the rectangle in A0 and the filled buffer in A1, so the buffer
                // must be complete before this call.
                SoTN_main.LoadImage(c, _mem);

                // extract clut
                c.A0 = (uint)(short)mem.ReadU16(c.SP + 0x30);
                c.A1 = (uint)(short)mem.ReadU16(c.SP + 0x32);
                c.RA = 0x801AAF00;
                SoTN_main.GetClut(c, _mem);

                // store new clut at clut[ClutIndex + index]
                c.V1 = c.S5 + c.S0;
                c.S0 = c.S0 + 1;
                c.V1 = c.V1 << 1;
                c.At = 0x80040000;
                c.At = c.At + c.V1;
                mem.WriteU16(c.At - 0x3EFC, (ushort)c.V0);

                // The comparison is signed, and the loop runs once for each step from 0 to
                // NumberOfSteps − 1.
                c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.S0 << 12;
            }
            c.V0 = c.S0 << 12;
        }

        // Restores every saved register and pops the frame.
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

    // glabel RBO2_PlaySfxPositional
    /// <summary>
    /// Calculates the origin from which a sound effect is coming and plays it.
    /// $a0 = sound_id
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_PlaySfxPositional(CpuContext ctx, IMemory _mem) {
        var mem = (PSMemory)_mem;
        var c = ctx;

        // Reads a pointer from a fixed address. Its signed halfwords at offsets 2 and 6 are each
        // measured from 128.
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48); // current entity
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.RA);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2);
        // Pan = (|x − 128| − 32) >> 5, clamped to 0..8 and given the sign of x − 128. Example: x
        // 256 gives (128 − 32) >> 5 = 3, and x 0 gives −3. For x 140 the value comes out negative
        // and clamps to 0.
        c.A1 = c.V0 - 128;
        if ((int)c.A1 >= 0) {
            c.V0 = c.A1;
        } else {
            c.V0 = c.A1;
            c.V0 = 0 - c.V0;
        }
        c.V0 = c.V0 - 32;
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A2 = c.V0;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
        if (c.V0 == 0) {
            c.A2 = 8;
        } else if ((int)c.V1 < 0) {
            c.A2 = 0;
        }
        if ((int)c.A1 < 0) {
            c.A2 = 0 - c.A2;
        }
        if ((int)c.A1 >= 0) {
            c.V0 = c.A1;
        } else {
            c.V0 = c.A1;
            c.V0 = 0 - c.V0;
        }
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
        // Distance term = |x − 128| − 96, plus the amount by which |y − 128| exceeds 112, but only
        // when that excess is positive.
        c.A1 = c.V0 - 96;
        c.V0 = (uint)(short)mem.ReadU16(c.V1 + 6);
        c.V0 = c.V0 - 128;
        if ((int)c.V0 < 0) {
            c.V0 = 0 - c.V0;
        }
        c.V0 = c.V0 - 112;
        if ((int)c.V0 <= 0) {
            c.V1 = c.A1;
        } else {
            c.V1 = c.A1;
            c.V1 = c.A1 + c.V0;
        }
        // The term is halved as a signed 16-bit value, a negative result becomes 0, and the volume
        // is 127 minus that. Example: x 256, y 128 gives 32, halved to 16, for a volume of 111. A
        // source near the centre gets volume 127.
        c.V0 = c.V1 << 16;
        if ((int)c.V0 >= 0) {
            c.V0 = (uint)((int)c.V0 >> 17);
        } else {
            c.V0 = (uint)((int)c.V0 >> 17);
            c.V1 = 0;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 17);
        }
        c.V1 = 127;
        c.A1 = c.V1 - c.V0;
        // A volume of zero or below skips playback entirely.
        if ((int)c.A1 <= 0) {
            c.A0 = c.A0 << 16;
        } else {
            c.A0 = c.A0 << 16;
            c.A2 = c.A2 << 16;
            c.V0 = 0x80040000u;
            // The sound call goes through a function pointer read from memory, with A0 =
            // sign-extended sound id, A1 = volume and A2 = sign-extended pan.
            c.V0 = mem.ReadU32(c.V0 - 0x37A8);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x801AB038;
            Dispatcher.Call(c, _mem, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    // glabel RBO2_StageNamePopupDissolver
    /// <summary>
    /// Opens or closes the stage name popup, moving its primitives and dimming them.
    /// $a0 = primitive
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_StageNamePopupDissolver(CpuContext ctx, IMemory _mem) {
        var mem = (PSMemory)_mem;
        var c = ctx;

        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.RA);
        // The byte at 0x2B is the state. 0 waits, 1 and 2 move the primitives in opposite
        // directions, and any other value returns without changes.
        c.V1 = mem.ReadU8(c.A0 + 0x2B);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) { goto L2; }
            } else {
                c.V0 = 2;
                if (c.V1 != c.V0) { goto L2; }
                goto L0;
            }
            // The byte at 0x13 is a delay counted toward zero. Values below 0x80 decrement, and
            // reaching 0 selects state 1. Values of 0x80 and above increment until they wrap to 0,
            // which selects state 2. Both 0x10 and 0xF0 wait 16 frames.
            c.V0 = mem.ReadU8(c.A0 + 0x13);
            c.V0 = (uint)(c.V0 < 0x80 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU8(c.A0 + 0x13);
                c.V0 = c.V0 - 1;
                mem.WriteU8(c.A0 + 0x13, (byte)c.V0);
                c.V0 = c.V0 & 0xFF;
                if (c.V0 != 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    mem.WriteU8(c.A0 + 0x2B, (byte)c.V0);
                }
            } else {
                c.V0 = mem.ReadU8(c.A0 + 0x13);
                c.V0 = c.V0 + 1;
                mem.WriteU8(c.A0 + 0x13, (byte)c.V0);
                c.V0 = c.V0 & 0xFF;
                if (c.V0 != 0) {
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    mem.WriteU8(c.A0 + 0x2B, (byte)c.V0);
                }
            }
            // If the state is still 0, the routine returns; otherwise the new state is set up
            // once.
            c.V1 = mem.ReadU8(c.A0 + 0x2B);
            if (c.V1 == 0) {
                c.V0 = 1;
                goto L2;
            }
            c.V0 = 1;
            // State 2 starts its byte writes at offset 4 and state 1 at offset 0x10.
            if (c.V1 != c.V0) {
                c.A1 = c.A0 + 4;
            } else {
                c.A1 = c.A0 + 4;
                c.A1 = c.A0 + 0x10;
            }
            // Writes 0x50 into three consecutive bytes (from +2 down to +0) in each of two blocks
            // 0x18 bytes apart, six bytes in all.
            c.A3 = 0x50;
            c.A2 = 1;
            while (true) {
                Interrupts.Poll(c, _mem);
                c.V1 = 2;
                c.V0 = c.A1 + 2;
                while (true) {
                    Interrupts.Poll(c, _mem);
                    mem.WriteU8(c.V0, (byte)c.A3);
                    c.V1 = c.V1 - 1;
                    if ((int)c.V1 < 0) {
                        break;
                    }
                    c.V0 = c.V0 - 1;
                }
                c.V0 = c.V0 - 1;
                c.A2 = c.A2 - 1;
                if ((int)c.A2 < 0) {
                    break;
                }
                c.A1 = c.A1 + 0x18;
            }
            c.A1 = c.A1 + 0x18;
            // Resets the motion counter used by states 1 and 2. The frame that changes state does
            // no movement and makes no brightness call.
            mem.WriteU8(c.A0 + 0x1F, 0);
            goto L2;
        }
        // The counter at 0x1F rises by one per frame until it reaches 20 (0x14), then stays there.
        c.V0 = mem.ReadU8(c.A0 + 0x1F);
        c.V0 = (uint)(c.V0 < 0x14 ? 1 : 0);
        if (c.V0 == 0) {
            c.V1 = 0xCCCD0000u;
        } else {
            c.V1 = 0xCCCD0000u;
            c.V0 = mem.ReadU8(c.A0 + 0x1F);
            c.V0 = c.V0 + 1;
            mem.WriteU8(c.A0 + 0x1F, (byte)c.V0);
        }
        c.V0 = mem.ReadU8(c.A0 + 0x1F);
        c.V1 = c.V1 | 0xCCCD;
        // The high word of counter × 0xCCCCCCCD, shifted right by 2, is counter / 5 rounded down.
        // Counters 1–4 give 0 and counter 20 gives 4, so the step size ramps up from 0 to 4.
        ulong m = (ulong)c.V0 * (ulong)c.V1; c.LO = (uint)m; c.HI = (uint)(m >> 32);
        c.A1 = 4;
        c.V0 = c.HI;
        c.V1 = c.V0 >> 2;
        c.V0 = mem.ReadU16(c.A0 + 8);
        c.V1 = c.V1 & 0xFF;
        // State 1 adds the step to the halfwords at 8 and 0x14, then copies the new value at 8
        // into 0x20 and 0x2C.
        c.V0 = c.V1 + c.V0;
        mem.WriteU16(c.A0 + 8, (ushort)c.V0);
        mem.WriteU16(c.A0 + 0x20, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0 + 0x14);
        c.A2 = mem.ReadU16(c.A0 + 8);
        c.V1 = c.V1 + c.V0;
        mem.WriteU16(c.A0 + 0x14, (ushort)c.V1);
        mem.WriteU16(c.A0 + 0x2C, (ushort)c.A2);
        goto L1;
    L0:
        c.V0 = mem.ReadU8(c.A0 + 0x1F);
        c.V0 = (uint)(c.V0 < 0x14 ? 1 : 0);
        if (c.V0 == 0) {
            c.V1 = 0xCCCD0000u;
        } else {
            c.V1 = 0xCCCD0000u;
            c.V0 = mem.ReadU8(c.A0 + 0x1F);
            c.V0 = c.V0 + 1;
            mem.WriteU8(c.A0 + 0x1F, (byte)c.V0);
        }
        c.V0 = mem.ReadU8(c.A0 + 0x1F);
        c.V1 = c.V1 | 0xCCCD;
        ulong m2 = (ulong)c.V0 * (ulong)c.V1; c.LO = (uint)m2; c.HI = (uint)(m2 >> 32);
        c.A1 = 4;
        c.V0 = c.HI;
        c.V1 = c.V0 >> 2;
        // State 2 subtracts the same step from those halfwords and copies them in the same way.
        c.V0 = mem.ReadU16(c.A0 + 8);
        c.A2 = c.V1 & 0xFF;
        c.V0 = c.V0 - c.A2;
        mem.WriteU16(c.A0 + 8, (ushort)c.V0);
        mem.WriteU16(c.A0 + 0x20, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0 + 0x14);
        c.V1 = mem.ReadU16(c.A0 + 8);
        c.V0 = c.V0 - c.A2;
        mem.WriteU16(c.A0 + 0x14, (ushort)c.V0);
        mem.WriteU16(c.A0 + 0x2C, (ushort)c.V1);
    L1:
        c.RA = 0x801AB208;
        RBO2_PrimDecreaseBrightness(c, _mem);
    L2:
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }
}
