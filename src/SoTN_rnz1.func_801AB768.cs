using System;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static partial class SoTN_rnz1
    {
/// <summary>
/// Two-phase state machine on the object in A0: byte +45 is the phase (0 or 1) and byte +46 the
/// step inside it. Any other phase returns at once; an unhandled step returns after the per-phase
/// ramps.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_801AB768(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
{
    var a = (PSMemory)m;
    // RA is saved because the sound call below overwrites it, and S0 because this routine
    // repurposes it as the object pointer.
    c.SP -= 40u;
    a.WriteU32(c.SP + 32u, c.S0);                            // Store Word (SW) at SP+32 (0x20)
    c.S0 = c.A0;                                            // addu
    a.WriteU32(c.SP + 36u, c.RA);                            // Store Word (SW) at SP+36 (0x24)
    // A0 holds the phase byte from here on; the object pointer lives only in S0.
    c.A0 = a.ReadU8(c.S0 + 45u);                             // Load Byte Unsigned (LBU)
    if (c.A0 == 0u) { c.V0 = 1u; }                              // Branch Equal (BEQ)
    else
    {
        c.V0 = 1u;                                              // addiu
        if (c.A0 != c.V0)                                      goto L_801ABA38;
        goto L_801AB81C;
    }
    // +14 ramps up by 16 per call while below 512, so it stops between 512 and 527 (511 becomes
    // 527).
    c.V0 = (uint)(int)(short)a.ReadU16(c.S0 + 14u);          // Load Half (LH)
    c.V1 = c.V0;                                            // Or
    c.V0 = (uint)((int)c.V0 < 512 ? 1 : 0);                     // angle: (res < 512 ? 1 : 0)
    if (c.V0 == 0u) { c.V0 = c.V1 + 16u; }                              // addiu
    else
    {
        c.V0 = c.V1 + 16u;                                      // addiu
        a.WriteU16(c.S0 + 14u, (ushort)c.V0);            // Store Half (SH) at S0+14 (0xe)
    }
    c.V1 = a.ReadU32(c.S0 + 36u);                            // Load Word (LW)
    // +36 ramps down by 24 while it is -255 or more, so it stops between -256 and -279.
    c.V0 = (uint)((int)c.V1 < -255 ? 1 : 0);                   // angle: (r3 < 0xffffff01 ? 1 : 0)
    if (c.V0 != 0u) { c.V0 = c.V1 - 24u; }                              // addiu
    else
    {
        c.V0 = c.V1 - 24u;                                      // addiu
        a.WriteU32(c.S0 + 36u, c.V0);                        // Store Word (SW) at S0+36 (0x24)
    }
    c.V1 = a.ReadU8(c.S0 + 46u);                             // Load Byte Unsigned (LBU)
    if (c.V1 == 0u) { c.V0 = 1u; }                              // Branch Equal (BEQ)
    else
    {
        c.V0 = 1u;                                              // addiu
        if (c.V1 != c.V0)                                      goto L_801ABA38;
        goto L_801AB818;
    }
    c.V0 = a.ReadU32(c.S0 + 8u);                             // Load Word (LW)
    c.V0 = (uint)((int)c.V0 < -12287 ? 1 : 0);                   // angle: (r2 < 0xffffd001 ? 1 : 0)
    // Step 0 of phase 0: +0 drops by 128 each call while +8 is -12287 or more.
    if (c.V0 == 0u) { c.V0 = a.ReadU32(c.S0); c.V0 = c.V0 - 128u; a.WriteU32(c.S0, c.V0); }   // addiu

    c.V0 = a.ReadU32(c.S0 + 16u);                            // Load Word (LW)
    // Only a negative +16 can make progress: the shared exit test compares +16 with -98304
    // (0xFFFE8000), which a non-negative value never passes.
    if ((int)c.V0 >= 0) { c.V1 = 4294836224u; }                              // lui
    else
    {
        c.V1 = 4294836224u;                                     // lui
        c.V0 = a.ReadU32(c.S0);                              // Load Word (LW)
        c.V1 = a.ReadU32(c.S0 + 28u);                        // Load Word (LW)
        // The 96 is added to the +0 value that may already have lost 128 above, for a net -32 that
        // call.
        c.V0 = c.V0 + 96u;                                      // addiu
        c.V1 = (uint)((int)c.V1 < -16383 ? 1 : 0);                 // angle: (r3 < 0xffffc001 ? 1 : 0)
        if (c.V1 != 0u) { a.WriteU32(c.S0, c.V0); }              // Store Word (SW) at S0+0 (0x0)
        else
        {
            a.WriteU32(c.S0, c.V0);                             // Store Word (SW) at S0+0 (0x0)
            c.V0 = a.ReadU32(c.S0 + 20u);                    // Load Word (LW)
            // +20 drops by 512 while +28 is -16383 or more.
            c.V0 = c.V0 - 512u;                                 // addiu
            a.WriteU32(c.S0 + 20u, c.V0);                    // Store Word (SW) at S0+20 (0x14)
        }
        c.V1 = 4294836224u;                                     // lui
        c.V0 = a.ReadU32(c.S0 + 16u);                        // Load Word (LW)
    }
    c.V1 = c.V1 | 32768u;                                       // ori
    goto L_801AB774;

    L_801AB818:
    c.V0 = a.ReadU32(c.S0 + 28u);                            // Load Word (LW)
    c.V0 = (uint)((int)c.V0 < -16383 ? 1 : 0);                   // angle: (r2 < 0xffffc001 ? 1 : 0)
    // Step 1 of phase 0: +20 drops by 384 while +28 is -16383 or more.
    if (c.V0 == 0u) { c.V0 = a.ReadU32(c.S0 + 20u); c.V0 = c.V0 - 384u; a.WriteU32(c.S0 + 20u, c.V0); }   // addiu
    c.V0 = a.ReadU32(c.S0 + 40u);                            // Load Word (LW)
    c.V1 = a.ReadU32(c.S0 + 16u);                            // Load Word (LW)
    c.V0 = c.V0 - c.V1;                                     // subu
    c.V1 = 4294901760u;                                     // lui
    // Phase 0 ends once (+40 - +16) is -65536 (0xFFFF0000) or less: +20 is zeroed, the step resets
    // and phase 1 begins. Above that, nothing changes.
    c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);            // angle: (r3 < r2 ? 1 : 0)
    if (c.V1 != 0u) { c.V0 = 1u; }                              // Branch Not Equal (BNE)
    else
    {
        c.V0 = 1u;                                              // addiu
        a.WriteU32(c.S0 + 20u, 0u);                          // Store Word (SW) at S0+20 (0x14)
        a.WriteU8(c.S0 + 46u, (byte)0u);                         // Store Byte (SB) at S0+46 (0x2e)
        a.WriteU8(c.S0 + 45u, (byte)c.V0);                           // Store Byte (SB) at S0+45 (0x2d)
    }
    goto L_801ABA38;

L_801AB81C:
    c.V0 = (uint)(int)(short)a.ReadU16(c.S0 + 14u);          // Load Half (LH)
    c.V1 = c.V0;                                            // Or
    // Phase 1 reverses the ramps: +14 falls by 16 while -31 or more (stopping between -32 and
    // -47), and +36 rises by 40 while below 32 (stopping between 32 and 71).
    c.V0 = (uint)((int)c.V0 < -31 ? 1 : 0);                     // angle: (res < -31 ? 1 : 0)
    if (c.V0 != 0u) { c.V0 = c.V1 - 16u; }                              // addiu
    else
    {
        c.V0 = c.V1 - 16u;                                      // addiu
        a.WriteU16(c.S0 + 14u, (ushort)c.V0);            // Store Half (SH) at S0+14 (0xe)
    }
    c.V1 = a.ReadU32(c.S0 + 36u);                            // Load Word (LW)
    c.V0 = (uint)((int)c.V1 < 32 ? 1 : 0);                      // angle: (r3 < 32 ? 1 : 0)
    if (c.V0 == 0u) { c.V0 = c.V1 + 40u; }                              // addiu
    else
    {
        c.V0 = c.V1 + 40u;                                      // addiu
        a.WriteU32(c.S0 + 36u, c.V0);                        // Store Word (SW) at S0+36 (0x24)
    }
    c.V1 = a.ReadU8(c.S0 + 46u);                             // Load Byte Unsigned (LBU)
    // A0 still holds the phase, which is 1 here, so this tests for step 1; step 0 continues below,
    // step 2 jumps, anything else exits.
    if (c.V1 == c.A0) { c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); }   // angle: (r3 < 2 ? 1 : 0)
    else
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);                  // angle: (r3 < 2 ? 1 : 0)
        if (c.V0 != 0u)
        {
            if (c.V1 != 0u)                                    goto L_801ABA38;
        }
        else
        {
            c.V0 = 2u;                                              // addiu
            if (c.V1 != c.V0)                                      goto L_801ABA38;
            goto L_801AB9AC;
        }
        c.V0 = a.ReadU32(c.S0 + 8u);                             // Load Word (LW)
        c.V0 = (uint)((int)c.V0 < 16384 ? 1 : 0);                    // angle: (r2 < 0x4000 ? 1 : 0)
        if (c.V0 != 0u) { c.V0 = a.ReadU32(c.S0); c.V0 = c.V0 + 96u; a.WriteU32(c.S0, c.V0); }          // addiu
        c.V0 = a.ReadU32(c.S0 + 40u);                            // Load Word (LW)
        c.V1 = a.ReadU32(c.S0 + 16u);                            // Load Word (LW)
        c.V0 = c.V0 - c.V1;                                     // subu
        // Step 0 of phase 1: while (+40 - +16) is below -32768, +20 grows by 384 and the step
        // holds. Once it reaches -32768 the cue plays and the step advances to 1, so the cue plays
        // once per pass.
        c.V0 = (uint)((int)c.V0 < -32768 ? 1 : 0);                   // angle: (r2 < 0xffff8000 ? 1 : 0)
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU32(c.S0 + 20u);                        // Load Word (LW)
            c.V0 = c.V0 + 384u;                                     // addiu
            a.WriteU32(c.S0 + 20u, c.V0);                        // Store Word (SW) at S0+20 (0x14)
            goto L_801ABA38;
        }
        // 2082 goes in A0 as the cue argument; the step byte is reread through S0 after the call.
        c.A0 = 2082u;                                           // ori
        c.RA = 2149235064u;
        RNZ1_PlaySfxPositional(c, m);
        c.V0 = a.ReadU8(c.S0 + 46u);                         // Load Byte Unsigned (LBU)
        c.V0 = c.V0 + 1u;                                       // addiu
        goto L_801AB9E4;
    }
    c.V0 = a.ReadU32(c.S0 + 8u);                             // Load Word (LW)
    c.V0 = (uint)((int)c.V0 < 16384 ? 1 : 0);                    // angle: (r2 < 0x4000 ? 1 : 0)
    // Step 1 of phase 1: +0 grows by 96 while +8 is below 16384, and the step advances to 2 once
    // +16 exceeds 98304 (0x18000).
    if (c.V0 == 0u) { c.V0 = 65536u; }                              // lui
    else
    {
        c.V0 = 65536u;                                          // lui
        c.V0 = a.ReadU32(c.S0);                              // Load Word (LW)
        c.V0 = c.V0 + 96u;                                      // addiu
        a.WriteU32(c.S0, c.V0);                              // Store Word (SW) at S0+0 (0x0)
        c.V0 = 65536u;                                          // lui
    }
    c.V1 = a.ReadU32(c.S0 + 16u);                            // Load Word (LW)
    c.V0 = c.V0 | 32768u;                                       // ori
L_801AB774: ;
    // Shared tail: when the limit in V0 is below +16 (signed), +0 is zeroed and the step advances
    // by one.
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);            // angle: (r2 < r3 ? 1 : 0)
    if (c.V0 == 0u)                                            goto L_801ABA38;
    c.V0 = a.ReadU8(c.S0 + 46u);                             // Load Byte Unsigned (LBU)
    a.WriteU32(c.S0, 0u);                                            // Store Word (SW) at S0+0 (0x0)
    c.V0 = c.V0 + 1u;                                       // addiu
L_801AB9E4: ;
    a.WriteU8(c.S0 + 46u, (byte)c.V0);                           // Store Byte (SB) at S0+46 (0x2e)
    goto L_801ABA38;

    // Step 2 of phase 1: +20 grows by 224 while +28 is below 16384. Once (+40 - +16) exceeds
    // 114687 (0x1BFFF), +20, step and phase are all reset, returning to phase 0.
    L_801AB9AC:
    c.V0 = a.ReadU32(c.S0 + 28u);                            // Load Word (LW)
    c.V0 = (uint)((int)c.V0 < 16384 ? 1 : 0);                    // angle: (r2 < 0x4000 ? 1 : 0)
    if (c.V0 == 0u) { c.V0 = 65536u; }                              // lui
    else
    {
        c.V0 = 65536u;                                          // lui
        c.V0 = a.ReadU32(c.S0 + 20u);                        // Load Word (LW)
        c.V0 = c.V0 + 224u;                                     // addiu
        a.WriteU32(c.S0 + 20u, c.V0);                        // Store Word (SW) at S0+20 (0x14)
        c.V0 = 65536u;                                          // lui
    }
    c.V1 = a.ReadU32(c.S0 + 40u);                            // Load Word (LW)
    c.A0 = a.ReadU32(c.S0 + 16u);                            // Load Word (LW)
    c.V0 = c.V0 | 49151u;                                       // ori
    c.V1 = c.V1 - c.A0;                                     // subu
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);            // angle: (r2 < r3 ? 1 : 0)
    if (c.V0 != 0u)
    {
        a.WriteU32(c.S0 + 20u, 0u);                          // Store Word (SW) at S0+20 (0x14)
        a.WriteU8(c.S0 + 46u, (byte)0u);                         // Store Byte (SB) at S0+46 (0x2e)
        a.WriteU8(c.S0 + 45u, (byte)0u);                         // Store Byte (SB) at S0+45 (0x2d)
    }

// Every path, including unknown phases and steps, leaves through here so the saved registers and
// stack pointer are always restored.
L_801ABA38:
    c.RA = a.ReadU32(c.SP + 36u);                            // Load Word (LW)
    c.S0 = a.ReadU32(c.SP + 32u);                            // Load Word (LW)
    c.SP = c.SP + 40u;                                      // addiu
}
        /// <summary>
        /// Eases +14 and +36 toward targets chosen by state byte +45, sets +0 and +20 from +16 and
        /// +40, and moves to the next of four states once the gaps nearly cancel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801ABA38(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (PSMemory)m;
            // Entry switch on state +45: states 0 and 2 keep A2 = 0 and A1 = 0, state 1 falls
            // through to the subtraction below for A1 = -192, state 3 ends with A2 = 128 and A1 =
            // 0, and any higher state returns with no writes.
            c.A2 = 0u;
            c.V1 = a.ReadU8(c.A0 + 45u);                             // Load Byte Unsigned (LBU)
            c.V0 = 1u;                                              // ori
            if (c.V1 == c.V0) { c.A1 = 0u; }                              // Branch Equal (BEQ)
            else
            {
                c.A1 = 0u;                                              // Or
                c.V0 = (c.V1 < 2u) ? 1u : 0u;                              // angle: (r3 < 2 ? 1 : 0)
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)                                    goto L_801ABB10;
                    goto L_801ABAB0;
                }
                else
                {
                    c.V0 = 2u;                                          // ori
                    if (c.V1 == c.V0)                                  goto L_801ABAB0;
                    c.V0 = 3u;                                          // ori
                    if (c.V1 != c.V0)
                    {
                        c.A2 = 128u;                                        // ori
                        goto L_801ABB10;
                    }
                    c.A2 = 128u;                                        // ori
                    c.A1 = 192u;                                        // ori
                }
            }
            // Reached only for states 1 and 3; it turns their A1 of 0 or 192 into -192 or 0.
            c.A1 = c.A1 - 192u;                                     // addiu
L_801ABAB0: ;
            c.V1 = a.ReadU16(c.A0 + 14u);                            // Load Half (LH)
            c.V0 = c.A2 - 128u;                                     // addiu
            c.V0 = c.V0 - c.V1;                                     // subu
            c.V0 = c.V0 << 16;                           // sll
            // T0 is the gap from (A2 - 128) to the current +14, cut to a signed 16-bit value so a
            // gap past 32767 wraps instead of growing.
            c.T0 = (uint)((int)c.V0 >> 16);              // sra
            if ((int)c.T0 >= 0) { c.V0 = c.T0; }                              // addu
            else
            {
                c.V0 = c.T0;                                            // addu
                // Adding 15 before the arithmetic shift makes the divide by 16 round toward zero,
                // so a gap of -8 eases by 0 rather than -1 and small gaps can settle.
                c.V0 = c.T0 + 15u;                                      // addiu
            }
            // +14 moves one sixteenth of the gap per call; in state 0 from 0 the gap is -128, so
            // it steps to -8.
            c.V0 = (uint)((int)c.V1 + ((int)c.V0 >> 4));           // sra, addu
            c.V1 = a.ReadU32(c.A0 + 16u);                            // Load Word (LW)
            a.WriteU16(c.A0 + 14u, (ushort)c.V0);            // Store Half (SH) at A0+14 (0xe)
            c.V0 = 4294934528u;                                     // lui
            c.V0 = c.V0 - c.V1;                                     // subu
            if ((int)c.V0 >= 0) { c.V1 = c.V0; }                              // Branch Less Than Zero (BLTZ)
            else
            {
                c.V1 = c.V0;                                            // Or
                c.V1 = c.V0 + 15u;                                      // addiu
            }
            // +0 becomes one sixteenth of (-32768 - word +16), rounded toward zero; +16 = 0 gives
            // -2048 and +16 = -32768 gives 0.
            c.V0 = (uint)((int)c.V1 >> 4);               // sra
            // Only the halfword at +36 feeds the gap, which is again clipped to 16 bits, while the
            // eased step is added to the full 32-bit word below.
            c.V1 = a.ReadU16(c.A0 + 36u);                            // Load Half (LH)
            a.WriteU32(c.A0 + 0u, c.V0);                             // Store Word (SW) at A0+0 (0x0)
            c.V0 = c.A1 + 64u;                                      // addiu
            c.V0 = c.V0 - c.V1;                                     // subu
            c.V0 = c.V0 << 16;                           // sll
            // Target for +36 is A1 + 64: 64 in states 0, 2 and 3, and -128 in state 1.
            c.A2 = (uint)((int)c.V0 >> 16);              // sra
            if ((int)c.A2 >= 0) { c.A3 = c.A2; }                              // Branch Less Than Zero (BLTZ)
            else
            {
                c.A3 = c.A2;                                            // Or
                c.A3 = c.A2 + 15u;                                      // addiu
            }
            c.V1 = a.ReadU32(c.A0 + 40u);                            // Load Word (LW)
            c.V0 = 4294901760u;                                     // lui
            c.A1 = c.V0 - c.V1;                                     // subu
            c.V1 = a.ReadU32(c.A0 + 36u);                            // Load Word (LW)
            c.V0 = (uint)((int)c.A3 >> 4);               // sra
            c.V0 = (uint)((int)c.V0 + (int)c.V1);                   // addu
            if ((int)c.A1 >= 0) { a.WriteU32(c.A0 + 36u, c.V0); }                            // Branch Less Than Zero (BLTZ)
            else
            {
                a.WriteU32(c.A0 + 36u, c.V0);                           // Store Word (SW) at A0+36 (0x24)
                c.A1 = c.A1 + 31u;                                      // addiu
            }
            // +20 becomes one thirty-second of (-65536 - word +40), rounded toward zero by the
            // +31; +40 = 0 gives -2048.
            c.V0 = (uint)((int)c.A1 >> 5);               // sra
            a.WriteU32(c.A0 + 20u, c.V0);                            // Store Word (SW) at A0+20 (0x14)
            // Advancing uses the sum of both unscaled gaps, so opposite gaps can cancel: gaps of
            // -10 and 15 sum to 5 and still advance the state.
            c.V0 = c.T0 + c.A2;                                     // addu
            if ((int)c.V0 < 0) { c.V0 = 0u - c.V0; } 
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);                       // angle: (r2 < 32 ? 1 : 0)
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU8(c.A0 + 45u);                         // Load Byte Unsigned (LBU)
                c.V0 = c.V0 + 1u;                                       // addiu
                // Masking with 3 makes state 3 wrap to 0; states above 3 never reach here because
                // they leave at the entry switch.
                c.V0 = c.V0 & 3u;                                       // andi
                a.WriteU8(c.A0 + 45u, (byte)c.V0);                           // Store Byte (SB) at A0+45 (0x2d)
            }
L_801ABB10: ;
        }
        /// <summary>
        /// Phase +45 (0 or 1) picks easing targets for +14 and +36, then step +46 runs. There is no
        /// stack frame or call, so every exit is a plain return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801ABB58(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (PSMemory)m;
            c.A1 = c.A0;                                            // ori
            c.A2 = a.ReadU8(c.A1 + 45u);                             // Load Byte Unsigned (LBU)
            if (c.A2 == 0u) { c.V0 = 1u; }                              // Branch Equal (BEQ)
            else
            {
                c.V0 = 1u;                                              // ori
                if (c.A2 == c.V0) { c.V0 = 256u; goto L_801ABC24; }                              // Branch Equal (BEQ)
                else
                {
                    c.V0 = 256u;                                            // ori
                    return;
                }
            }
            // Phase 0 eases +14 toward 320 and the halfword at +36 toward 256 by one eighth of the
            // 16-bit gap. Adding 7 makes the shift round toward zero, so +14 = 0 steps to 40 and a
            // gap of -5 does not move.
            c.V1 = a.ReadU16(c.A1 + 14u);                            // Load Half (LH)
            c.V0 = 320u;                                            // ori
            c.V0 = c.V0 - c.V1;                                     // subu
            c.V0 = c.V0 << 16;                           // sll
            c.V0 = (uint)((int)c.V0 >> 16);              // sra
            if ((int)c.V0 < 0) { c.V0 = c.V0 + 7u; }                              // addiu
            c.V0 = (uint)((int)c.V0 >> 3);               // sra
            c.V0 = (uint)((int)c.V1 + (int)c.V0);                   // sra, addu
            c.V1 = a.ReadU16(c.A1 + 36u);                            // Load Half (LH)
            a.WriteU16(c.A1 + 14u, (ushort)c.V0);            // Store Half (SH) at A1+14 (0xe)
            c.V0 = 256u;                                            // ori
            c.V0 = c.V0 - c.V1;                                     // subu
            c.V0 = c.V0 << 16;                           // sll
            c.V0 = (uint)((int)c.V0 >> 16);              // sra
            if ((int)c.V0 < 0) { c.V0 = c.V0 + 7u; }                              // addiu
            c.V0 = (uint)((int)c.V0 >> 3);               // sra
            c.V1 = a.ReadU32(c.A1 + 36u);                            // Load Word (LW)
            c.A0 = a.ReadU8(c.A1 + 46u);                             // Load Byte Unsigned (LBU)
            c.V0 = (uint)((int)c.V0 + (int)c.V1);                   // sra, addu
            if (c.A0 == 0u) { a.WriteU32(c.A1 + 36u, c.V0); }                            // Branch Equal (BEQ)
            else
            {
                a.WriteU32(c.A1 + 36u, c.V0);                           // Store Word (SW) at A1+36 (0x24)
                c.V0 = 1u;                                              // ori
                if (c.A0 != c.V0)                                      return;
                goto L_801ABC0C;
            }
            // Step 0: +0 drops by 384 while +8 is -32767 or more. Once +16 falls below -131072
            // (0xFFFE0000), +0 is zeroed, +20 is set to -8192 (0xFFFFE000) and the step advances.
            c.V0 = a.ReadU32(c.A1 + 8u);                             // Load Word (LW)
            c.V0 = (uint)((int)c.V0 < -32767 ? 1 : 0);                   // angle: (r2 < 0xffff8001 ? 1 : 0)
            if (c.V0 != 0u) { c.V1 = 4294836224u; }                              // lui
            else
            {
                c.V1 = 4294836224u;                                     // lui
                c.V0 = a.ReadU32(c.A1 + 0u);                             // Load Word (LW)
                c.V0 = c.V0 - 384u;                                     // addiu
                a.WriteU32(c.A1 + 0u, c.V0);                             // Store Word (SW) at A1+0 (0x0)
            }
            c.V0 = a.ReadU32(c.A1 + 16u);                            // Load Word (LW)
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);            // angle: (r2 < r3 ? 1 : 0)
            if (c.V0 == 0u) { c.V1 = 4294959104u; }                              // lui
            else
            {
                c.V1 = 4294959104u;                                     // lui
                c.V0 = a.ReadU8(c.A1 + 46u);                             // Load Byte Unsigned (LBU)
                a.WriteU32(c.A1 + 0u, 0u);                                            // Store Word (SW) at A1+0 (0x0)
                a.WriteU32(c.A1 + 20u, c.V1);                            // Store Word (SW) at A1+20 (0x14)
                goto L_801ABC40;
            }
            return;
L_801ABC0C: ;
            // Step 1: +20 drops by 256 while +28 is -32767 or more; a negative +40 ends the phase
            // and starts phase 1 at step 0.
            c.V0 = a.ReadU32(c.A1 + 28u);                            // Load Word (LW)
            c.V0 = (uint)((int)c.V0 < -32767 ? 1 : 0);                   // angle: (r2 < 0xffff8001 ? 1 : 0)
            if (c.V0 == 0u) { c.V0 = a.ReadU32(c.A1 + 20u); c.V0 = c.V0 - 256u; a.WriteU32(c.A1 + 20u, c.V0); }   // addiu

            c.V0 = a.ReadU32(c.A1 + 40u);                            // Load Word (LW)
            if ((int)c.V0 >= 0) { c.V0 = 1u; }                              // Branch Not Equal (BNE)
            else
            {
                c.V0 = 1u;                                              // addiu
                a.WriteU32(c.A1 + 20u, 0u);                          // Store Word (SW) at A1+20 (0x14)
                a.WriteU8(c.A1 + 46u, (byte)0u);                         // Store Byte (SB) at A1+46 (0x2e)
                a.WriteU8(c.A1 + 45u, (byte)c.V0);                           // Store Byte (SB) at A1+45 (0x2d)
            }
            return;
L_801ABC24: ;
            // Phase 1 enters with V0 = 256 as the target for +14; the +36 halfword target is 384.
            c.V1 = a.ReadU16(c.A1 + 14u);                            // Load Half (LH)
            c.V0 = c.V0 - c.V1;                                     // subu
            c.V0 = c.V0 << 16;                           // sll
            c.V0 = (uint)((int)c.V0 >> 16);              // sra
            if ((int)c.V0 < 0) { c.V0 = c.V0 + 7u; }                              // addiu
            c.V0 = (uint)((int)c.V0 >> 3);               // sra
            c.V0 = (uint)((int)c.V1 + (int)c.V0);                   // sra, addu
            c.V1 = a.ReadU16(c.A1 + 36u);                            // Load Half (LH)
            a.WriteU16(c.A1 + 14u, (ushort)c.V0);            // Store Half (SH) at A1+14 (0xe)
            c.V0 = 384u;                                            // ori
            c.V0 = c.V0 - c.V1;                                     // subu
            c.V0 = c.V0 << 16;                           // sll
            c.V0 = (uint)((int)c.V0 >> 16);              // sra
            if ((int)c.V0 < 0) { c.V0 = c.V0 + 7u; }                              // addiu
            c.V0 = (uint)((int)c.V0 >> 3);               // sra
            c.V1 = a.ReadU32(c.A1 + 36u);                            // Load Word (LW)
            c.A0 = a.ReadU8(c.A1 + 46u);                             // Load Byte Unsigned (LBU)
            c.V0 = (uint)((int)c.V0 + (int)c.V1);                   // sra, addu
            if (c.A0 == 0u) { a.WriteU32(c.A1 + 36u, c.V0); }                            // Branch Equal (BEQ)
            else
            {
                a.WriteU32(c.A1 + 36u, c.V0);                           // Store Word (SW) at A1+36 (0x24)
                // A2 still holds the phase, 1 here, so this selects step 1; steps above 1 return
                // after the easing.
                if (c.A0 == c.A2) { c.V0 = 32767u; goto L_801ABD20; }
                c.V0 = 32767u;                                          // ori
                return;
            }
            // Step 0: +0 and +20 each grow by 192 while +8 and +28 stay at 32767 or below. When
            // +16 exceeds 98304 (0x18000), +0 is zeroed and the step advances.
            c.V0 = a.ReadU32(c.A1 + 8u);                             // Load Word (LW)
            c.V1 = 32767u;                                          // ori
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);            // angle: (r3 < r2 ? 1 : 0)
            if (c.V0 == 0u) { c.V0 = a.ReadU32(c.A1 + 0u); c.V0 = c.V0 + 192u; a.WriteU32(c.A1 + 0u, c.V0); }   // addiu

            c.V0 = a.ReadU32(c.A1 + 28u);                            // Load Word (LW)
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);            // angle: (r3 < r2 ? 1 : 0)
            if (c.V0 != 0u) { c.V0 = 65536u; }                              // lui
            else
            {
                c.V0 = 65536u;                                          // lui
                c.V0 = a.ReadU32(c.A1 + 20u);                        // Load Word (LW)
                c.V0 = c.V0 + 192u;                                     // addiu
                a.WriteU32(c.A1 + 20u, c.V0);                        // Store Word (SW) at A1+20 (0x14)
                c.V0 = 65536u;                                          // lui
            }
            c.V1 = a.ReadU32(c.A1 + 16u);                            // Load Word (LW)
            c.V0 = c.V0 | 32768u;                                       // ori
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);            // angle: (r2 < r3 ? 1 : 0)
            if (c.V0 == 0u)                                            return;
            c.V0 = a.ReadU8(c.A1 + 46u);                             // Load Byte Unsigned (LBU)
            a.WriteU32(c.A1 + 0u, 0u);                                            // Store Word (SW) at A1+0 (0x0)
// Shared by both step-0 exits; V0 holds the step byte read just before the jump.
L_801ABC40: ;
            c.V0 = c.V0 + 1u;                                       // addiu
            a.WriteU8(c.A1 + 46u, (byte)c.V0);                           // Store Byte (SB) at A1+46 (0x2e)
            return;

L_801ABD20: ;
            // Step 1: +20 keeps growing by 192 while +28 is 32767 or below. Once (+40 - +16)
            // exceeds 131071 (0x1FFFF), +20, step and phase reset to 0.
            c.V1 = a.ReadU32(c.A1 + 28u);                            // Load Word (LW)
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);            // angle: (r2 < r3 ? 1 : 0)
            if (c.V0 != 0u) { c.V0 = 65536u; }                              // lui
            else
            {
                c.V0 = 65536u;                                          // lui
                c.V0 = a.ReadU32(c.A1 + 20u);                        // Load Word (LW)
                c.V0 = c.V0 + 192u;                                     // addiu
                a.WriteU32(c.A1 + 20u, c.V0);                        // Store Word (SW) at A1+20 (0x14)
                c.V0 = 65536u;                                          // lui
            }
            c.V1 = a.ReadU32(c.A1 + 40u);                            // Load Word (LW)
            c.A0 = a.ReadU32(c.A1 + 16u);                            // Load Word (LW)
            c.V0 = c.V0 | 65535u;                                   // ori
            c.V1 = c.V1 - c.A0;                                     // subu
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);            // angle: (r2 < r3 ? 1 : 0)
            if (c.V0 != 0u)
            {
                a.WriteU32(c.A1 + 20u, 0u);                          // Store Word (SW) at A1+20 (0x14)
                a.WriteU8(c.A1 + 46u, (byte)0u);                         // Store Byte (SB) at A1+46 (0x2e)
                a.WriteU8(c.A1 + 45u, (byte)0u);                         // Store Byte (SB) at A1+45 (0x2d)
            }
        }
        /// <summary>
        /// Leaves memory and registers untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801ABDC0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
        }
        /// <summary>
        /// Moves words +0 and +20 down by 1024 each per call with no clamp; the unsigned
        /// subtraction wraps, so 0 becomes -1024 when read as signed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801ABDC8(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (PSMemory)m;
            c.V0 = a.ReadU32(c.A0 + 0u);                             // Load Word (LW)
            c.V1 = a.ReadU32(c.A0 + 20u);                            // Load Word (LW)
            c.V0 = c.V0 - 1024u;                                    // addiu
            c.V1 = c.V1 - 1024u;                                    // addiu
            a.WriteU32(c.A0 + 0u, c.V0);                             // Store Word (SW) at A0+0 (0x0)
            a.WriteU32(c.A0 + 20u, c.V1);                            // Store Word (SW) at A0+20 (0x14)
        }
    }
}
