/*
 * Three routines that act on emulated PlayStation memory through a CpuContext of MIPS registers
 * and a PSMemory view, following MIPS calling conventions: arguments arrive in A0–A3 and on the
 * stack, results leave in V0, and callee-saved registers are spilled to a stack frame and restored
 * before return. ClutLerp_mar blends a start and an end 16-colour palette from a fixed table into
 * a run of intermediate palettes, uploads each as a 16x1 row through LoadImage and stores the
 * value GetClut returns in a halfword table. PlaySfxPositional_mar derives a pan and a volume from
 * two coordinates of a globally referenced struct and calls a routine through a stored address
 * only when the volume is positive. StageNamePopupDissolver_mar runs a small state machine on one
 * object and, in its moving states, calls PrimDecreaseBrightness_mar.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_mar {
        /// <summary>
        /// A0 points to two halfwords giving the destination x and first y, A1 and A2 index the
        /// start and end palettes, A3 is the step count, and a fifth stack argument is the first
        /// index in the output table. Step S0 (0..A3-1) gives the end palette weight S0*4096/A3 and
        /// writes row y+S0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ClutLerp_mar(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Frame layout: SP+16..47 is the 16-colour work buffer, SP+48..55 a rect of x, y,
            // width and height halfwords, SP+64..95 the saved registers.
            c.SP = unchecked(c.SP-96u);
            mem.WriteU32(unchecked(c.SP+84u), unchecked(c.S5));
            // After the 96-byte drop, SP+112 is the caller's SP+16, the slot of a fifth argument;
            // only its low halfword is read.
            c.S5 = mem.ReadU16(unchecked(c.SP+112u));
            mem.WriteU32(unchecked(c.SP+72u), unchecked(c.S2));
            c.S2 = unchecked(c.A0/*$a0*/);
            mem.WriteU32(unchecked(c.SP+64u), unchecked(c.S0));
            c.S0 = 0u;
            mem.WriteU32(unchecked(c.SP+92u), unchecked(c.RA));
            mem.WriteU32(unchecked(c.SP+88u), unchecked(c.S6));
            mem.WriteU32(unchecked(c.SP+80u), unchecked(c.S4));
            mem.WriteU32(unchecked(c.SP+76u), unchecked(c.S3));
            mem.WriteU32(unchecked(c.SP+68u), unchecked(c.S1));
            // V1 is the rect x, stored at SP+48 on both branches; width 16 and height 1 make each
            // upload exactly one palette row.
            c.V1 = mem.ReadU16(unchecked(c.S2));
            c.V0 = 16u;
            mem.WriteU16(unchecked(c.SP+52u), unchecked((ushort)(c.V0)));
            c.V0 = 1u;
            c.S1 = unchecked(c.A3);
            c.A1 &= 65535u;
            // Each palette is 16 halfwords, so index times 32 is its byte offset in the table; S4
            // is the start palette, S3 the end palette. Only the low 16 bits of each index are
            // used.
            c.A1 = unchecked((c.A1<<5)&0xFFFFFFFFu);
            mem.WriteU16(unchecked(c.SP+54u), unchecked((ushort)(c.V0)));
            c.V0 = 2147942400u;
            c.V0 = unchecked(c.V0-13364u);
            c.S4 = unchecked(c.A1+c.V0);
            c.A2 &= 65535u;
            c.A2 = unchecked((c.A2<<5)&0xFFFFFFFFu);
            c.S3 = unchecked(c.A2+c.V0);
            // A step count of zero or less skips every upload, and V0 then returns 0.
            if(unchecked((int)c.S1>0)) {
                mem.WriteU16(unchecked(c.SP+48u), unchecked((ushort)(c.V1)));
                // S6 is the full weight, 1.0 in 12-bit fixed point.
                c.S6 = 4096u;
                c.V0 = unchecked((c.S0<<12)&0xFFFFFFFFu);
                do {
                    Interrupts.Poll(c, m);
                    // Signed division S0*4096 / S1 with MIPS rules: LO gets the quotient, HI the
                    // remainder, a zero divisor raises Bios.Break, and INT_MIN / -1 yields
                    // INT_MIN. S1 is positive on this branch, so neither special case is reached.
                    if(c.S1 != 0) {
                        if(c.V0 == 2147483648u && c.S1 == 0xFFFFFFFFu) {
                            c.LO = 2147483648u;
                            c.HI = 0u;
                        } else {
                            c.LO = unchecked((uint)((int)c.V0 / (int)c.S1));
                            c.HI = unchecked((uint)((int)c.V0 % (int)c.S1));
                        }
                    }
                    if(c.S1 == 0) {
                        Bios.Break(c, m);
                    }
                    // Break here only when the divisor is -1 and the dividend is INT_MIN.
                    c.At = 0xFFFFFFFFu;
                    if(c.S1 != c.At) {
                        c.At = 2147483648u;
                    } else {
                        c.At = 2147483648u;
                        if(c.V0 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    // T5 weights the end palette, T6 = 4096 - T5 the start one; with 4 steps, step
                    // 1 gives T5 = 1024 and T6 = 3072. The pure end palette (T5 = 4096) is never
                    // produced, because S0 stops at S1 - 1.
                    c.T5 = unchecked(c.LO);
                    c.T4 = 0u;
                    c.T3 = unchecked(c.S3);
                    c.T2 = unchecked(c.S4);
                    c.T6 = unchecked(c.S6-c.T5);
                    // Colours are 16-bit values with 5-bit channels at bits 0, 5 and 10 and a flag
                    // in bit 15. Each channel becomes (start*T6 + end*T5) >> 12; start 31 and end
                    // 0 at T5 = 1024 give (31*3072) >> 12 = 23.
                    do {
                        Interrupts.Poll(c, m);
                        c.A1 = mem.ReadU16(unchecked(c.T2));
                        c.V0 = unchecked(c.A1 & 31u);
                        c.LO = unchecked((uint)(((long)(int)c.V0 * (long)(int)c.T6) & 0xFFFFFFFF));
                        c.HI = unchecked((uint)((((long)(int)c.V0 * (long)(int)c.T6) >> 32) & 0xFFFFFFFF));
                        c.T0 = mem.ReadU16(unchecked(c.T3));
                        c.A3 = unchecked(c.LO);
                        c.V0 = unchecked(c.T0 & 31u);
                        c.LO = unchecked((uint)(((long)(int)c.V0 * (long)(int)c.T5) & 0xFFFFFFFF));
                        c.HI = unchecked((uint)((((long)(int)c.V0 * (long)(int)c.T5) >> 32) & 0xFFFFFFFF));
                        c.A0 = mem.ReadU16(unchecked(c.T2));
                        c.T1 = unchecked(c.LO);
                        c.V0 = unchecked(c.A0>>5);
                        c.V0 &= 31u;
                        c.LO = unchecked((uint)(((long)(int)c.V0 * (long)(int)c.T6) & 0xFFFFFFFF));
                        c.HI = unchecked((uint)((((long)(int)c.V0 * (long)(int)c.T6) >> 32) & 0xFFFFFFFF));
                        c.V1 = mem.ReadU16(unchecked(c.T3));
                        c.A2 = unchecked(c.LO);
                        c.V0 = unchecked(c.V1>>5);
                        c.V0 &= 31u;
                        c.LO = unchecked((uint)(((long)(int)c.V0 * (long)(int)c.T5) & 0xFFFFFFFF));
                        c.HI = unchecked((uint)((((long)(int)c.V0 * (long)(int)c.T5) >> 32) & 0xFFFFFFFF));
                        c.V0 = unchecked(c.LO);
                        c.A0 = unchecked(c.A0>>10);
                        c.A0 &= 31u;
                        c.LO = unchecked((uint)(((long)(int)c.A0 * (long)(int)c.T6) & 0xFFFFFFFF));
                        c.HI = unchecked((uint)((((long)(int)c.A0 * (long)(int)c.T6) >> 32) & 0xFFFFFFFF));
                        c.T3 = unchecked(c.T3+2u);
                        c.T2 = unchecked(c.T2+2u);
                        // Bit 15 of the result is set if either source colour has it.
                        c.A1 &= 32768u;
                        c.T0 &= 32768u;
                        c.A1 |= c.T0;
                        c.A0 = unchecked(c.LO);
                        c.V1 = unchecked(c.V1>>10);
                        c.V1 &= 31u;
                        c.LO = unchecked((uint)(((long)(int)c.V1 * (long)(int)c.T5) & 0xFFFFFFFF));
                        c.HI = unchecked((uint)((((long)(int)c.V1 * (long)(int)c.T5) >> 32) & 0xFFFFFFFF));
                        c.T0 = unchecked(c.SP+16u);
                        c.A3 = unchecked(c.A3+c.T1);
                        // T5 + T6 is 4096 and channels are at most 31, so after the shift each
                        // channel fits in 5 bits without masking.
                        c.A3 = unchecked(c.A3>>12);
                        c.A1 |= c.A3;
                        c.A2 = unchecked(c.A2+c.V0);
                        c.A2 = unchecked(c.A2>>12);
                        c.A2 = unchecked((c.A2<<5)&0xFFFFFFFFu);
                        c.A1 |= c.A2;
                        // V1 is the slot of the entry just built, taken before T4 advances; the
                        // in-loop write covers entries 0..14 and the write after the loop stores
                        // entry 15, so all 16 are filled.
                        c.V1 = unchecked((c.T4<<1)&0xFFFFFFFFu);
                        c.T4 = unchecked(c.T4+1u);
                        c.V1 = unchecked(c.V1+c.T0);
                        c.V0 = unchecked(c.LO);
                        c.A0 = unchecked(c.A0+c.V0);
                        c.A0 = unchecked(c.A0>>12);
                        c.A0 = unchecked((c.A0<<10)&0xFFFFFFFFu);
                        c.A1 |= c.A0;
                        c.V0 = unchecked((uint)((int)c.T4<16 ? 1 : 0));
                        if(c.V0 != 0) {
                            mem.WriteU16(unchecked(c.V1), unchecked((ushort)(c.A1)));
                        }
                    } while(c.V0 != 0);
                    mem.WriteU16(unchecked(c.V1), unchecked((ushort)(c.A1)));
                    // LoadImage gets the rect in A0 and the buffer (T0 = SP+16) in A1; the row y
                    // is the caller's second halfword plus the step number, so steps fill
                    // consecutive rows.
                    c.A0 = unchecked(c.SP+48u);
                    c.V0 = mem.ReadU16(unchecked(c.S2+2u));
                    c.A1 = unchecked(c.T0);
                    c.V0 = unchecked(c.V0+c.S0);
                    mem.WriteU16(unchecked(c.SP+50u), unchecked((ushort)(c.V0)));
                    // RA is set to the link value the jump-and-link would leave, before each call.
                    c.RA = 2149147616u;
                    SoTN_main.LoadImage(c, m);
                    // GetClut receives the rect x and y as sign-extended shorts; its V0 result is
                    // stored as a halfword at index S5 + S0 of a table at a fixed address.
                    c.A0 = unchecked((uint)((short)(mem.ReadU16(unchecked(c.SP+48u)))));
                    c.A1 = unchecked((uint)((short)(mem.ReadU16(unchecked(c.SP+50u)))));
                    c.RA = 2149147632u;
                    SoTN_main.GetClut(c, m);
                    c.V1 = unchecked(c.S5+c.S0);
                    c.S0 = unchecked(c.S0+1u);
                    c.V1 = unchecked((c.V1<<1)&0xFFFFFFFFu);
                    c.At = 2147745792u;
                    c.At = unchecked(c.At+c.V1);
                    mem.WriteU16(unchecked(c.At-16124u), unchecked((ushort)(c.V0)));
                    // Signed compare; the loop repeats while S0 < S1.
                    c.V0 = unchecked((uint)((int)c.S0<(int)c.S1 ? 1 : 0));
                    if(c.V0 == 0) {
                        break;
                    }
                    c.V0 = unchecked((c.S0<<12)&0xFFFFFFFFu);
                } while(true);
                // The loop exits with S0 equal to S1, so V0 returns S1 * 4096.
                c.V0 = unchecked((c.S0<<12)&0xFFFFFFFFu);
            } else {
                mem.WriteU16(unchecked(c.SP+48u), unchecked((ushort)(c.V1)));
                c.V0 = unchecked((c.S0<<12)&0xFFFFFFFFu);
            }
            // RA and S0–S6 come back from the frame so the caller sees them unchanged; V0 keeps
            // the result.
            c.RA = mem.ReadU32(unchecked(c.SP+92u));
            c.S6 = mem.ReadU32(unchecked(c.SP+88u));
            c.S5 = mem.ReadU32(unchecked(c.SP+84u));
            c.S4 = mem.ReadU32(unchecked(c.SP+80u));
            c.S3 = mem.ReadU32(unchecked(c.SP+76u));
            c.S2 = mem.ReadU32(unchecked(c.SP+72u));
            c.S1 = mem.ReadU32(unchecked(c.SP+68u));
            c.S0 = mem.ReadU32(unchecked(c.SP+64u));
            c.SP = unchecked(c.SP+96u);
        }
        /// <summary>
        /// Reads signed halfwords at offsets 2 and 6 of the struct a global word points to, derives
        /// a pan in A2 and a volume in A1, and passes them with the low 16 bits of A0 to the
        /// routine at a stored address; nothing is called when the volume would be 0 or less.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void PlaySfxPositional_mar(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(unchecked(c.V0-15432u));
            c.SP = unchecked(c.SP-24u);
            mem.WriteU32(unchecked(c.SP+16u), unchecked(c.RA));
            c.V0 = unchecked((uint)((short)(mem.ReadU16(unchecked(c.V0+2u)))));
            // A1 is the first coordinate minus 128; its sign later picks the side of the pan.
            c.A1 = unchecked(c.V0-128u);
            if(unchecked((int)c.A1>=0)) {
                c.V0 = unchecked(c.A1);
            } else {
                c.V0 = unchecked(c.A1);
                c.V0 = unchecked(0-c.V0);
            }
            // Pan magnitude is (|A1| - 32) >> 5; coordinate 240 gives (112 - 32) >> 5 = 2, and
            // coordinate 0 gives (128 - 32) >> 5 = 3, negated to -3 because A1 is negative.
            c.V0 = unchecked(c.V0-32u);
            c.V0 = unchecked((uint)((int)c.V0>>5));
            c.A2 = unchecked(c.V0);
            c.V0 = unchecked((c.V0<<16)&0xFFFFFFFFu);
            c.V1 = unchecked((uint)((int)c.V0>>16));
            // Tested on the sign-extended low 16 bits: 9 or more clamps to 8, negative (|A1| below
            // 32) to 0.
            c.V0 = unchecked((uint)((int)c.V1<9 ? 1 : 0));
            if(c.V0 == 0) {
                c.A2 = 8u;
            } else if(unchecked((int)c.V1<0)) {
                c.A2 = 0u;
            }
            if(unchecked((int)c.A1<0)) {
                c.A2 = unchecked(0-c.A2);
            }
            if(unchecked((int)c.A1>=0)) {
                c.V0 = unchecked(c.A1);
            } else {
                c.V0 = unchecked(c.A1);
                c.V0 = unchecked(0-c.V0);
            }
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(unchecked(c.V1-15432u));
            // A1 becomes |A1| - 96, the horizontal part of the distance.
            c.A1 = unchecked(c.V0-96u);
            // The second coordinate is offset by 128 and made absolute; only the part beyond 112
            // adds to the distance.
            c.V0 = unchecked((uint)((short)(mem.ReadU16(unchecked(c.V1+6u)))));
            c.V0 = unchecked(c.V0-128u);
            if(unchecked((int)c.V0<0)) {
                c.V0 = unchecked(0-c.V0);
            }
            c.V0 = unchecked(c.V0-112u);
            if(unchecked((int)c.V0<=0)) {
                c.V1 = unchecked(c.A1);
            } else {
                c.V1 = unchecked(c.A1);
                c.V1 = unchecked(c.A1+c.V0);
            }
            // Attenuation is the distance's low 16 bits, signed, halved by the arithmetic shift; a
            // negative distance counts as 0.
            c.V0 = unchecked((c.V1<<16)&0xFFFFFFFFu);
            if(unchecked((int)c.V0>=0)) {
                c.V0 = unchecked((uint)((int)c.V0>>17));
            } else {
                c.V0 = unchecked((uint)((int)c.V0>>17));
                c.V1 = 0u;
                c.V0 = unchecked((c.V1<<16)&0xFFFFFFFFu);
                c.V0 = unchecked((uint)((int)c.V0>>17));
            }
            // Volume is 127 minus attenuation; coordinates 240 and 128 give distance 16,
            // attenuation 8, volume 119 and pan 2, while both at 128 give volume 127 and pan 0.
            c.V1 = 127u;
            c.A1 = unchecked(c.V1-c.V0);
            if(unchecked((int)c.A1<=0)) {
                c.A0 = unchecked((c.A0<<16)&0xFFFFFFFFu);
            } else {
                c.A0 = unchecked((c.A0<<16)&0xFFFFFFFFu);
                c.A2 = unchecked((c.A2<<16)&0xFFFFFFFFu);
                // The target address comes from a fixed word and is reached through
                // Dispatcher.Call; A0 and A2 are sign-extended from their low 16 bits first.
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(unchecked(c.V0-14248u));
                c.A0 = unchecked((uint)((int)c.A0>>16));
                c.A2 = unchecked((uint)((int)c.A2>>16));
                c.RA = 2149147944u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = mem.ReadU32(unchecked(c.SP+16u));
            c.SP = unchecked(c.SP+24u);
        }
        /// <summary>
        /// Uses the byte at offset 43 of the object in A0 as a state: 0 runs a timer at offset 19,
        /// 1 adds an accelerating step to halfwords at offsets 8 and 20, 2 subtracts it, and other
        /// values do nothing. States 1 and 2 end by calling PrimDecreaseBrightness_mar with the
        /// object in A0 and 4 in A1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void StageNamePopupDissolver_mar(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = unchecked(c.SP-24u);
            mem.WriteU32(unchecked(c.SP+16u), unchecked(c.RA));
            c.V1 = mem.ReadU8(unchecked(c.A0+43u));
            c.V0 = 1u;
            if(c.V1 == c.V0) {
                c.V0 = unchecked((uint)((int)c.V1<2 ? 1 : 0));
                // Offset 31 is a counter that rises by one per call and stops at 20.
                c.V0 = mem.ReadU8(unchecked(c.A0+31u));
                c.V0 = unchecked((uint)((int)c.V0<20 ? 1 : 0));
                if(c.V0 == 0) {
                    c.V1 = 3435921408u;
                } else {
                    c.V1 = 3435921408u;
                    c.V0 = mem.ReadU8(unchecked(c.A0+31u));
                    c.V0 = unchecked(c.V0+1u);
                    mem.WriteU8(unchecked(c.A0+31u), unchecked((byte)(c.V0)));
                }
                c.V0 = mem.ReadU8(unchecked(c.A0+31u));
                // The two halves form a multiplier whose high product word, shifted right 2, is
                // the counter divided by 5 rounded down: counts 1..4 give step 0, 7 gives 1, and
                // the cap of 20 gives 4.
                c.V1 = unchecked(c.V1|52429u);
                c.LO = unchecked((uint)(((ulong)c.V0 * (ulong)c.V1) & 0xFFFFFFFF));
                c.HI = unchecked((uint)((((ulong)c.V0 * (ulong)c.V1) >> 32) & 0xFFFFFFFF));
                c.A1 = 4u;
                c.V0 = unchecked(c.HI);
                c.V1 = unchecked(c.V0>>2);
                c.V0 = mem.ReadU16(unchecked(c.A0+8u));
                c.V1 &= 255u;
                c.V0 = unchecked(c.V1+c.V0);
                // Halfword adds wrap at 16 bits; offsets 32 and 44 both receive the new value of
                // offset 8.
                mem.WriteU16(unchecked(c.A0+8u), unchecked((ushort)(c.V0)));
                mem.WriteU16(unchecked(c.A0+32u), unchecked((ushort)(c.V0)));
                c.V0 = mem.ReadU16(unchecked(c.A0+20u));
                c.A2 = mem.ReadU16(unchecked(c.A0+8u));
                c.V1 = unchecked(c.V1+c.V0);
                mem.WriteU16(unchecked(c.A0+20u), unchecked((ushort)(c.V1)));
                mem.WriteU16(unchecked(c.A0+44u), unchecked((ushort)(c.A2)));
                c.RA = 2149148408u;
                SoTN_mar.PrimDecreaseBrightness_mar(c, m);
            } else {
                // State 1 is handled above and the byte is unsigned, so a state below 2 here is
                // state 0.
                c.V0 = unchecked((uint)((int)c.V1<2 ? 1 : 0));
                if(c.V0 != 0) {
                    if(c.V1 == 0) {
                        // Timer values 1..127 count down and select state 1 on reaching 0; values
                        // 128..255 count up and select state 2 when they wrap to 0. A timer of 0
                        // first wraps to 255, then on the next call wraps to 0 and selects state
                        // 2.
                        c.V0 = mem.ReadU8(unchecked(c.A0+19u));
                        c.V0 = unchecked((uint)((int)c.V0<128 ? 1 : 0));
                        if(c.V0 != 0) {
                            c.V0 = mem.ReadU8(unchecked(c.A0+19u));
                            c.V0 = unchecked(c.V0-1u);
                            mem.WriteU8(unchecked(c.A0+19u), unchecked((byte)(c.V0)));
                            c.V0 &= 255u;
                            if(c.V0 != 0) {
                                c.V0 = 1u;
                            } else {
                                c.V0 = 1u;
                                mem.WriteU8(unchecked(c.A0+43u), unchecked((byte)(c.V0)));
                            }
                        } else {
                            c.V0 = mem.ReadU8(unchecked(c.A0+19u));
                            c.V0 = unchecked(c.V0+1u);
                            mem.WriteU8(unchecked(c.A0+19u), unchecked((byte)(c.V0)));
                            c.V0 &= 255u;
                            if(c.V0 != 0) {
                                c.V0 = 2u;
                            } else {
                                c.V0 = 2u;
                                mem.WriteU8(unchecked(c.A0+43u), unchecked((byte)(c.V0)));
                            }
                        }
                        // On a state change this call writes 80 into three bytes at two places 24
                        // bytes apart (offsets 16..18 and 40..42 for state 1, 4..6 and 28..30 for
                        // state 2), then clears the counter at offset 31 so the step restarts at
                        // 0.
                        c.V1 = mem.ReadU8(unchecked(c.A0+43u));
                        if(c.V1 == 0) {
                            c.V0 = 1u;
                        } else {
                            c.V0 = 1u;
                            if(c.V1 != c.V0) {
                                c.A1 = unchecked(c.A0+4u);
                            } else {
                                c.A1 = unchecked(c.A0+4u);
                                c.A1 = unchecked(c.A0+16u);
                            }
                            c.A3 = 80u;
                            c.A2 = 1u;
                            // The outer loop runs twice (A2 = 1, 0) and the inner loop three times
                            // (V1 = 2, 1, 0), writing from the highest byte down.
                            do {
                                Interrupts.Poll(c, m);
                                c.V1 = 2u;
                                c.V0 = unchecked(c.A1+2u);
                                do {
                                    Interrupts.Poll(c, m);
                                    mem.WriteU8(unchecked(c.V0), unchecked((byte)(c.A3)));
                                    c.V1 = unchecked(c.V1-1u);
                                    if(unchecked((int)c.V1<0)) {
                                        break;
                                    }
                                    c.V0 = unchecked(c.V0-1u);
                                } while(true) ;
                                c.V0 = unchecked(c.V0-1u);
                                c.A2 = unchecked(c.A2-1u);
                                if(unchecked((int)c.A2<0)) {
                                    break;
                                }
                                c.A1 = unchecked(c.A1+24u);
                            } while(true) ;
                            c.A1 = unchecked(c.A1+24u);
                            mem.WriteU8(unchecked(c.A0+31u), 0);
                        }
                    }
                } else {
                    c.V0 = 2u;
                    // Mirrors state 1 with the same counter and step, but moves the positions the
                    // other way.
                    if(c.V1 == c.V0) {
                        c.V0 = mem.ReadU8(unchecked(c.A0+31u));
                        c.V0 = unchecked((uint)((int)c.V0<20 ? 1 : 0));
                        if(c.V0 == 0) {
                            c.V1 = 3435921408u;
                        } else {
                            c.V1 = 3435921408u;
                            c.V0 = mem.ReadU8(unchecked(c.A0+31u));
                            c.V0 = unchecked(c.V0+1u);
                            mem.WriteU8(unchecked(c.A0+31u), unchecked((byte)(c.V0)));
                        }
                        c.V0 = mem.ReadU8(unchecked(c.A0+31u));
                        c.V1 = unchecked(c.V1|52429u);
                        c.LO = unchecked((uint)(((ulong)c.V0 * (ulong)c.V1) & 0xFFFFFFFF));
                        c.HI = unchecked((uint)((((ulong)c.V0 * (ulong)c.V1) >> 32) & 0xFFFFFFFF));
                        c.A1 = 4u;
                        c.V0 = unchecked(c.HI);
                        c.V1 = unchecked(c.V0>>2);
                        c.V0 = mem.ReadU16(unchecked(c.A0+8u));
                        // The step is subtracted from offsets 8 and 20; offsets 32 and 44 again
                        // copy the new offset 8.
                        c.A2 = unchecked(c.V1&255u);
                        c.V0 = unchecked(c.V0-c.A2);
                        mem.WriteU16(unchecked(c.A0+8u), unchecked((ushort)(c.V0)));
                        mem.WriteU16(unchecked(c.A0+32u), unchecked((ushort)(c.V0)));
                        c.V0 = mem.ReadU16(unchecked(c.A0+20u));
                        c.V1 = mem.ReadU16(unchecked(c.A0+8u));
                        c.V0 = unchecked(c.V0-c.A2);
                        mem.WriteU16(unchecked(c.A0+20u), unchecked((ushort)(c.V0)));
                        mem.WriteU16(unchecked(c.A0+44u), unchecked((ushort)(c.V1)));
                        c.RA = 2149148408u;
                        SoTN_mar.PrimDecreaseBrightness_mar(c, m);
                    }
                }
            }
            c.RA = mem.ReadU32(unchecked(c.SP+16u));
            c.SP = unchecked(c.SP+24u);
        }
    }
}
