/*
 * Three routines share one calling pattern. Each takes the emulated register file c and memory m
 * and reads its arguments from A0–A3. It takes its own frame off SP, saves RA and the S registers
 * it uses there, and restores them before returning. ClutLerp_nz1 blends two 16-entry 15-bit
 * palettes using weights with 12 fractional bits, uploads each blend as a 16×1 VRAM strip through
 * LoadImage and stores the id GetClut returns into a halfword table. PlaySfxPositional_nz1 turns
 * an object's offset from 128 into a signed pan and a volume and calls a sound routine through a
 * function pointer read from memory. StageNamePopupDissolver_nz1 runs a small state machine on an
 * object record and passes it to PrimDecreaseBrightness_nz1.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using Recompiled;

namespace Recompiled;
public static partial class SoTN_nz1 {
    // Interpolates between two 16-colour palettes in S1 steps and uploads
    // every blended palette to VRAM, recording the resulting CLUT ids.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClutLerp_nz1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Prologue - allocate stack frame
        c.SP = c.SP - 96u;
        mem.WriteU32(c.SP + 84u, c.S5);
        // After the 96-byte frame is taken, SP+112 is 16 bytes into the caller's frame, where the
        // MIPS convention puts the fifth argument; only its low 16 bits are read.
        c.S5 = mem.ReadU16(c.SP + 112u);          // 112+sp = index of the first CLUT id to record
        mem.WriteU32(c.SP + 72u, c.S2);
        c.S2 = c.A0;                          // S2 = pointer to VRAM x, y
        mem.WriteU32(c.SP + 64u, c.S0);
        c.S0 = 0u;                            // S0 = counter, starts at zero
        mem.WriteU32(c.SP + 92u, c.RA);
        mem.WriteU32(c.SP + 88u, c.S6);
        mem.WriteU32(c.SP + 80u, c.S4);
        mem.WriteU32(c.SP + 76u, c.S3);
        mem.WriteU32(c.SP + 68u, c.S1);
        
        // V1 = VRAM x
        c.V1 = mem.ReadU16(c.S2);
        
        // Setup the upload rectangle (16 x 1)
        c.V0 = 16u;
        mem.WriteU16(c.SP + 52u, (ushort)c.V0);                  // 52+sp = 16
        c.V0 = 1u;
        c.S1 = c.A3;                          // S1 = number of steps
        
        // Source palette
        c.A1 = c.A1 & 65535u;
        // A palette is 16 halfwords, or 32 bytes, so shifting the 16-bit index left by 5 gives its
        // byte offset; index 3 starts 96 bytes past the base.
        c.A1 = (uint)((int)c.A1 << 5);
        mem.WriteU16(c.SP + 54u, (ushort)c.V0);                  // 54+sp = 1
        c.V0 = 2147942400u;
        c.V0 = c.V0 - 13364u;                 // V0 = palette table base
        c.S4 = c.A1 + c.V0;
        
        // Target palette
        c.A2 = c.A2 & 65535u;
        c.A2 = (uint)((int)c.A2 << 5);
        c.S3 = c.A2 + c.V0;
        
        // With zero or a negative step count nothing is blended, uploaded or recorded; only the
        // rectangle x is written before the registers are restored.
        if ((int)c.S1 <= 0) {
            mem.WriteU16(c.SP + 48u, (ushort)c.V1);
        } else {
            mem.WriteU16(c.SP + 48u, (ushort)c.V1);                  // 48+sp = VRAM x
            // S6 is the full weight, 1.0 with 12 fractional bits, so the two weights of each step
            // always add up to 4096.
            c.S6 = 4096u;
            
            // V0 = counter shift 12
            c.V0 = c.S0 << 12;
            
            // The counter S0 runs from 0 to S1-1, so the target weight S0*4096/S1 never reaches
            // 4096. For example S1 = 4 gives 0, 1024, 2048 and 3072, and the first strip is the
            // source palette unchanged.
            while (true) {
                // Division by integer: LO = counter / steps.
                // We check for the hardcoded minint case though!
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The dividend V0 holds S0<<12, set before the loop is entered and again at the
                // end of each pass.
                if (c.S1 != 0)
                {
                    if (c.V0 == 2147483648u && c.S1 == 0xFFFFFFFF)
                    {
                        c.LO = 2147483648u; // MIPS edge case for INT_MIN / -1
                        c.HI = 0u;
                    }
                    else
                    {
                        // Standard integer division and remainder
                        c.LO = (uint)((int)c.V0 / (int)c.S1);
                        c.HI = (uint)((int)c.V0 % (int)c.S1);
                    }
                }
                
                // Check for division by zero or overflow
                if (c.S1 == 0)
                {
                    Bios.Break(c, m);
                }

                // Break is called only on a zero divisor, or on a divisor of -1 with an INT_MIN
                // dividend. The loop is entered only with S1 > 0 and S1 does not change inside it,
                // so neither case arises here.
                c.At = 4294967295u;
                if (c.S1 != c.At)
                {
                    c.At = 2147483648u;
                }
                else {
                    c.At = 2147483648u;
                    if (c.V0 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                
                // T5 = weight of the target palette (0 - 4096)
                c.T5 = c.LO;
                c.T4 = 0u; // T4 - colour index (0 - 16)
                c.T3 = c.S3;
                c.T2 = c.S4;
                // T6 = 4096 - weight
                c.T6 = c.S6 - c.T5;
                
                // Both palettes are walked in step, one 16-bit entry from each per pass, through
                // the cursors T2 (source) and T3 (target).
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Red: source * T6
                    c.A1 = mem.ReadU16(c.T2);
                    c.V0 = c.A1 & 31u;
                    // A 5-bit channel times a weight of at most 4096 is at most 126976, so only LO
                    // carries the product.
                    long temp = (long)(int)c.V0 * (long)(int)c.T6;
                    c.LO = (uint)temp;
                    c.HI = (uint)(temp >> 32);
                    
                    // Red: target * T5
                    c.T0 = mem.ReadU16(c.T3);
                    c.A3 = c.LO;
                    c.V0 = c.T0 & 31u;
                    long temp2 = (long)(int)c.V0 * (long)(int)c.T5;
                    c.LO = (uint)temp2;
                    c.HI = (uint)(temp2 >> 32);
                    
                    // Green: source * T6
                    c.A0 = mem.ReadU16(c.T2);
                    c.T1 = c.LO;
                    c.V0 = c.A0 >> 5;
                    c.V0 = c.V0 & 31u;
                    long temp3 = (long)(int)c.V0 * (long)(int)c.T6;
                    c.LO = (uint)temp3;
                    c.HI = (uint)(temp3 >> 32);
                    
                    // Green: target * T5
                    c.V1 = mem.ReadU16(c.T3);
                    c.A2 = c.LO;
                    c.V0 = c.V1 >> 5;
                    c.V0 = c.V0 & 31u;
                    long temp4 = (long)(int)c.V0 * (long)(int)c.T5;
                    c.LO = (uint)temp4;
                    c.HI = (uint)(temp4 >> 32);
                    c.V0 = c.LO;
                    
                    // Blue: source * T6
                    c.A0 = c.A0 >> 10;
                    c.A0 = c.A0 & 31u;
                    long temp5 = (long)(int)c.A0 * (long)(int)c.T6;
                    c.LO = (uint)temp5;
                    c.HI = (uint)(temp5 >> 32);
                    
                    // Advance both palettes to the next entry
                    c.T3 = c.T3 + 2u;
                    c.T2 = c.T2 + 2u;
                    
                    // Extract and preserve the 0x8000 mask bits
                    c.A1 = c.A1 & 32768u;
                    c.T0 = c.T0 & 32768u;
                    c.A1 = c.A1 | c.T0;
                    
                    // Blue: target * T5
                    c.A0 = c.LO;
                    c.V1 = c.V1 >> 10;
                    c.V1 = c.V1 & 31u;
                    long temp7 = (long)(int)c.V1 * (long)(int)c.T5;
                    c.LO = (uint)temp7;
                    c.HI = (uint)(temp7 >> 32);
                    c.T0 = c.SP + 16u;
                    
                    // Combine R
                    c.A3 = c.A3 + c.T1;
                    // The two products share a total weight of 4096, so their sum is at most
                    // 31*4096 and the shift by 12 gives 0..31 without spilling into green. For
                    // example, source red 31 and target red 0 with T6 = 3072 give 95232 >> 12 =
                    // 23.
                    c.A3 = c.A3 >> 12;
                    
                    c.A1 = c.A1 | c.A3;
                    
                    // Combine G: sum >> 12 then << 5
                    c.A2 = c.A2 + c.V0;
                    c.A2 = c.A2 >> 12;
                    c.A2 = (uint)((int)c.A2 << 5);
                    
                    c.A1 = c.A1 | c.A2;
                    
                    // V1 = output slot in the stack buffer at 16+sp
                    c.V1 = (uint)((int)c.T4 << 1);
                    c.T4 = c.T4 + 1u;
                    c.V1 = c.V1 + c.T0;
                    
                    // Combine B: sum >> 12 then << 10
                    c.V0 = c.LO;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 >> 12;
                    c.A0 = (uint)((int)c.A0 << 10);
                    c.A1 = c.A1 | c.A0;
                    
                    // Check if all 16 colors are done
                    c.V0 = (uint)((int)c.T4 < 16 ? 1 : 0);
                    // The loop leaves after building the 16th colour and before storing it, so the
                    // store after the loop writes that entry; each of the 16 slots is written
                    // exactly once.
                    if (c.V0 == 0u) {
                        break;
                    }
                    
                    // Store result --> generate next color in the LUT line
                    mem.WriteU16(c.V1, (ushort)c.A1);
                }
                
                // Store the last color
                mem.WriteU16(c.V1, (ushort)c.A1);
                
                // A0 points at the rectangle {x at +48, y at +50, width 16 at +52, height 1 at
                // +54}, and A1 points at the colour buffer for LoadImage.
                c.A0 = c.SP + 48u;
                c.V0 = mem.ReadU16(c.S2 + 2u);         // Load VRAM y
                c.A1 = c.T0;
                // Each step goes one VRAM row lower, so S1 steps fill S1 consecutive rows starting
                // at the stored y.
                c.V0 = c.V0 + c.S0;                   // Add counter to y
                mem.WriteU16(c.SP + 50u, (ushort)c.V0);
                c.RA = 2149276544u;
                
                SoTN_main.LoadImage(c, m);                // **** CALL ****
                
                // GetClut gets x and y as sign-extended halfwords from the rectangle, and its V0
                // result is what the table records.
                c.A0 = (uint)(short)mem.ReadU16(c.SP + 48u);
                c.A1 = (uint)(short)mem.ReadU16(c.SP + 50u);
                c.RA = 2149276560u;
                
                SoTN_main.GetClut(c, m);                  // **** CALL ****
                
                // Record the CLUT id in the table
                c.V1 = c.S5 + c.S0;
                c.S0 = c.S0 + 1u;
                c.V1 = (uint)((int)c.V1 << 1);
                
                c.At = 2147745792u;
                c.At = c.At + c.V1;
                mem.WriteU16(c.At - 16124u, (ushort)c.V0);
                
                c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                // Increment counter and loop
                c.V0 = (uint)((int)c.S0 << 12);
            }
            c.V0 = (uint)((int)c.S0 << 12);
        }
        
        // Epilogue - Restore regs
        c.RA = mem.ReadU32(c.SP + 92u);
        c.S6 = mem.ReadU32(c.SP + 88u);
        c.S5 = mem.ReadU32(c.SP + 84u);
        c.S4 = mem.ReadU32(c.SP + 80u);
        c.S3 = mem.ReadU32(c.SP + 76u);
        c.S2 = mem.ReadU32(c.SP + 72u);
        c.S1 = mem.ReadU32(c.SP + 68u);
        c.S0 = mem.ReadU32(c.SP + 64u);
        // Free stack frame
        c.SP = c.SP + 96u;
        return;
    }
    
    // --------------------------------------------
    // Plays sound A0 with pan and volume taken from the position
    // of the object referenced at 0x8006C3B8.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlaySfxPositional_nz1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        
        // The object pointer is read from a fixed word. Its halfword at +2 gives the horizontal
        // position and its halfword at +6 the vertical one, both sign-extended.
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.RA);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
        
        // A1 = horizontal offset from 128
        c.A1 = c.V0 - 128u;
        // V0 becomes the absolute horizontal distance |A1|, while A1 keeps its sign for the pan
        // direction.
        if ((int)c.A1 >= 0) {
            c.V0 = c.A1;
        } else {
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
        }
        
        c.V0 = c.V0 - 32u;
        // Pan = (|offset| - 32) / 32
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A2 = c.V0;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        // Clamp pan to 0 - 8
        c.V0 = (uint)((int)c.V1 < 9 ? 1u : 0u);
        // Values of 9 or more clamp to 8 and negative ones to 0. The sign of the offset is then
        // put back, so pan runs from -8 to 8; x = 40 gives |−88| → 1 → -1.
        if (c.V0 == 0u) {
            c.A2 = 8u;
        } else if ((int)c.V1 < 0) {
            c.A2 = 0u;
        }
        if ((int)c.A1 < 0) {
            c.A2 = 0u - c.A2;
        }
        
        if ((int)c.A1 >= 0) {
            c.V0 = c.A1;
        } else {
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
        }
        
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        // Volume loss starts from the horizontal distance minus 96, and any vertical distance
        // beyond 112 from 128 is added to it.
        c.A1 = c.V0 - 96u;
        c.V0 = (uint)(short)mem.ReadU16(c.V1 + 6u);
        
        // Vertical offset from 128
        c.V0 = c.V0 - 128u;
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 - 112u;
        if ((int)c.V0 <= 0) {
            c.V1 = c.A1;
        } else {
            c.V1 = c.A1;
            c.V1 = c.A1 + c.V0;
        }
        // The total is sign-extended from 16 bits and halved by the shift of 17, and a negative
        // total counts as zero. For example a horizontal distance of 150 within the vertical
        // margin gives 54/2 = 27, so the volume is 100.
        c.V0 = (uint)((int)c.V1 << 16);
        if ((int)c.V0 >= 0) {
            c.V0 = (uint)((int)c.V0 >> 17);
        } else {
            c.V0 = (uint)((int)c.V0 >> 17);
            c.V1 = 0u;
            c.V0 = (uint)((int)c.V1 << 16);
            c.V0 = (uint)((int)c.V0 >> 17);
        }
        
        // A1 = volume
        c.V1 = 127u;
        c.A1 = c.V1 - c.V0;
        // A volume of zero or less skips the call, so no sound is started.
        if ((int)c.A1 <= 0) {
            c.A0 = c.A0 << 16;
        } else {
            c.A0 = c.A0 << 16;
            c.A2 = (uint)((int)c.A2 << 16);
            // The routine is a function pointer read from a fixed word. It gets A0 = sound id
            // sign-extended from 16 bits, A1 = volume 1..127 and A2 = the sign-extended pan.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14248u);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2149276872u;
            
            // **** CALL V0!! ****
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); 
        }
        
        // epilogue
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }

    /// <summary>
    /// Advances a state machine kept in the byte at A0+43 of the record A0 points to. State 0
    /// drives the byte at +19 toward zero. States 1 and 2 move the halfwords at +8 and +20 up or
    /// down by a step that grows with the counter at +31, then call PrimDecreaseBrightness_nz1 with
    /// A1 = 4. Any other state does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StageNamePopupDissolver_nz1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Prologue
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.RA);
        
        c.V1 = mem.ReadU8(c.A0 + 43u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            // Case 1
            c.V0 = (uint)((int)c.V1 < 2 ? 1u : 0u);
            c.V0 = mem.ReadU8(c.A0 + 31u);
            // The counter at +31 is incremented only while below 20, so it saturates at 20.
            c.V0 = (uint)((int)c.V0 < 20 ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V1 = 3435921408u;
            } else {
                c.V1 = 3435921408u;
                c.V0 = mem.ReadU8(c.A0 + 31u);
                c.V0 = c.V0 + 1u;
                mem.WriteU8(c.A0 + 31u, (byte)c.V0);
            }
            
            // Counter / 5 via multiply by 0xCCCCCCCD
            c.V0 = mem.ReadU8(c.A0 + 31u);
            c.V1 = c.V1 | 52429u;
            ulong temp = ((ulong)c.V0 * (ulong)c.V1);
            c.LO = (uint)temp;
            c.HI = (uint)(temp >> 32);
            c.A1 = 4u;
            c.V0 = c.HI;
            // For these small counts HI >> 2 equals counter/5. The step is 0 for counts 1–4 and
            // reaches 4 at 20; a count of 12 gives 2.
            c.V1 = c.V0 >> 2;
            c.V0 = mem.ReadU16(c.A0 + 8u);
            c.V1 = c.V1 & 255u;
            c.V0 = c.V1 + c.V0;
            // The new +8 value is also copied to +32 and +44, and +20 moves by the same step.
            mem.WriteU16(c.A0 + 8u, (ushort)c.V0);
            mem.WriteU16(c.A0 + 32u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A0 + 20u);
            c.A2 = mem.ReadU16(c.A0 + 8u);
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.A0 + 20u, (ushort)c.V1);
            mem.WriteU16(c.A0 + 44u, (ushort)c.A2);
            
            c.RA = 2149277336u;
            // A0 is still the record pointer and A1 is the 4 set above.
            PrimDecreaseBrightness_nz1(c, m);     // **** CALL ****
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1u : 0u);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    // Case 0
                    c.V0 = mem.ReadU8(c.A0 + 19u);
                    // Values below 128 count down to zero and enter state 1; values of 128 or more
                    // count up until they wrap to zero and enter state 2. For example 3 takes
                    // three calls and 250 takes six.
                    c.V0 = (uint)((int)c.V0 < 128 ? 1u : 0u);
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU8(c.A0 + 19u);
                        c.V0 = (uint)((int)c.V0 - 1);
                        mem.WriteU8(c.A0 + 19u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        if (c.V0 != 0u) {
                            c.V0 = 1u;
                        } else {
                            // Reached zero: switch to state 1
                            c.V0 = 1u;
                            mem.WriteU8(c.A0 + 43u, (byte)c.V0);
                        }
                    } else {
                        c.V0 = mem.ReadU8(c.A0 + 19u);
                        c.V0 = (uint)((int)c.V0 + 1);
                        mem.WriteU8(c.A0 + 19u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        if (c.V0 != 0u) {
                            c.V0 = 2u;
                        } else {
                            // Wrapped to zero: switch to state 2
                            c.V0 = 2u;
                            mem.WriteU8(c.A0 + 43u, (byte)c.V0);
                        }
                    }
                    
                    // The state is read again so that the entry work below runs on the same call
                    // as the transition; while it is still 0 nothing more happens.
                    c.V1 = mem.ReadU8(c.A0 + 43u);
                    if (c.V1 == 0u) {
                        c.V0 = 1u;
                    } else {
                        c.V0 = 1u;
                        // State 2 starts at +4 and state 1 at +16. Bytes A1..A1+2 and A1+24..A1+26
                        // are written, the inner loop counting V1 from 2 down to 0 and moving
                        // backwards from A1+2.
                        if (c.V1 != c.V0) {
                            c.A1 = c.A0 + 4u; // State 2
                        } else {
                            c.A1 = c.A0 + 4u; // State 1
                            c.A1 = c.A0 + 16u;
                        }
                        c.A3 = 80u;
                        c.A2 = 1u;
                        // Set three bytes to 80 in two records 24 bytes apart
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V1 = 2u;
                            c.V0 = c.A1 + 2u;
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                mem.WriteU8(c.V0, (byte)c.A3);
                                c.V1 = c.V1 - 1u;
                                if ((int)c.V1 < 0) {
                                    break;
                                }
                                c.V0 = c.V0 - 1u;
                            }
                            c.V0 = c.V0 - 1u;
                            c.A2 = c.A2 - 1u;
                            if ((int)c.A2 < 0) {
                                break;
                            }
                            c.A1 = c.A1 + 24u;
                        }
                        // Clearing +31 makes the step in state 1 or 2 ramp up from 0 again.
                        c.A1 = c.A1 + 24u;
                        // Reset the step counter
                        mem.WriteU8(c.A0 + 31u, (byte)0u);
                    }
                }
            } else {
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    // Case 2
                    c.V0 = mem.ReadU8(c.A0 + 31u);
                    c.V0 = (uint)((int)c.V0 < 20 ? 1u : 0u);
                    if (c.V0 == 0) {
                        c.V1 = 3435921408u;
                    } else {
                        c.V1 = 3435921408u;
                        c.V0 = mem.ReadU8(c.A0 + 31u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU8(c.A0 + 31u, (byte)c.V0);
                    }
                    
                    // Counter / 5 via multiply by 0xCCCCCCCD
                    c.V0 = mem.ReadU8(c.A0 + 31u);
                    c.V1 = c.V1 | 52429u;
                    ulong temp2 = ((ulong)c.V0 * (ulong)c.V1);
                    c.LO = (uint)temp2;
                    c.HI = (uint)(temp2 >> 32);
                    c.A1 = 4u;
                    c.V0 = c.HI;
                    c.V1 = c.V0 >> 2;
                    
                    c.V0 = mem.ReadU16(c.A0 + 8u);
                    c.A2 = c.V1 & 255u;
                    // Mirrors state 1 but subtracts the step from +8 and +20 instead of adding it.
                    c.V0 = c.V0 - c.A2;
                    mem.WriteU16(c.A0 + 8u, (ushort)c.V0);
                    mem.WriteU16(c.A0 + 32u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.A0 + 20u);
                    c.V1 = mem.ReadU16(c.A0 + 8u);
                    c.V0 = c.V0 - c.A2;
                    mem.WriteU16(c.A0 + 20u, (ushort)c.V0);
                    mem.WriteU16(c.A0 + 44u, (ushort)c.V1);
                    
                    c.RA = 2149277336u;
                    PrimDecreaseBrightness_nz1(c, m);     // **** CALL ****
                }
            }
        }
        
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }
}
