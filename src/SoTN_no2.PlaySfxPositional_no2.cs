/*
 * Two per-frame routines that run on a shared CPU register context and memory, each saving RA in a
 * 24-byte stack frame and restoring it before returning. PlaySfxPositional_no2 derives a signed
 * pan and a volume from two halfwords of a structure reached through a fixed pointer, then calls a
 * function pointer only when the volume is positive. StageNamePopupDissolver_no2 runs a
 * three-state machine kept in the object at A0. State 0 counts a timer down or up until it picks
 * state 1 or 2. States 1 and 2 slide some halfword fields up or down by growing steps, then call
 * 0x801CDD24.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no2
    {
        /// <summary>
        /// Takes the caller's A0, whose low 16 bits are sign-extended and passed on unchanged.
        /// Besides A0, the called routine receives the volume in A1 and the pan in A2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlaySfxPositional_no2(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V0 = 0x80070000u;
            // Loads the structure pointer stored at 0x8006C3B8 (0x80070000 - 15432); the halfwords
            // at +2 and +6 are then read from it.
            c.V0 = p.ReadU32(c.V0 - 15432);
            c.SP = c.SP - 24;
            p.WriteU32(c.SP + 16, c.RA);
            c.V0 = p.ReadU16(c.V0 + 2);
            c.V0 = (uint)(short)c.V0;
            // A1 holds the signed offset of the +2 halfword from 128; its sign later sets the pan
            // direction, and its magnitude feeds both pan and volume.
            c.A1 = c.V0 - 128;
            if (((int)c.A1) >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 - 32;
            // Arithmetic shift, so offsets below 32 give a negative value that the clamp below
            // turns into 0. Example: offset 200 gives (200 - 32) >> 5 = 5.
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 <<= 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            // Clamps the pan magnitude to 0..8, tested on its sign-extended low 16 bits: values of
            // 9 or more become 8, and negatives become 0.
            c.V0 = ((int)c.V1 < 9) ? 1u : 0;
            if (c.V0 == 0)
            {
                c.A2 = 8;
            }
            else if ((int)c.V1 < 0)
            {
                c.A2 = 0;
            }
            // Restores the side. An offset of -300 gives magnitude 8, which becomes pan -8.
            if (((int)c.A1) < 0)
            {
                c.A2 = 0 - c.A2;
            }
            if (((int)c.A1) >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = 0 - c.V0;
            }
            c.V1 = 0x80070000u;
            c.V1 = p.ReadU32(c.V1 - 15432);
            // The volume falloff starts with the horizontal distance minus 96.
            c.A1 = c.V0 - 96;
            c.V0 = p.ReadU16(c.V1 + 6);
            c.V0 = (uint)(short)c.V0;
            c.V0 = c.V0 - 128;
            if (((int)c.V0) < 0)
            {
                c.V0 = 0 - c.V0;
            }
            // Only the part of the +6 halfword's distance from 128 that exceeds 112 is added to
            // the falloff.
            c.V0 = c.V0 - 112;
            if (((int)c.V0) <= 0)
            {
                c.V1 = c.A1;
            }
            else
            {
                c.V1 = c.A1 + c.V0;
            }
            // Keeps the falloff's low 16 bits as a signed value and halves it. A negative falloff
            // is clamped to 0, so it never raises the volume above 127.
            c.V0 = c.V1 << 16;
            if (((int)c.V0) >= 0)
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
            // Example: +2 = 328 and +6 = 300 give 104 + (172 - 112) = 164, halved to 82, so the
            // volume is 127 - 82 = 45 and the pan is 5.
            c.V1 = 127;
            c.A1 = c.V1 - c.V0;
            c.A0 <<= 16;
            // When the falloff reaches 254 or more, the volume is 0 or less and no call is made.
            if (((int)c.A1) > 0)
            {
                c.A2 <<= 16;
                c.V0 = 0x80040000u;
                c.V0 = p.ReadU32(c.V0 - 14248);
                c.RA = 0x801C1CD8;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                // The target is read from the word at 0x8003C858 on each call, not fixed.
                Dispatcher.Call(c, m, c.V0);
            }
            // Restores RA from the frame slot written on entry, because the dispatched call
            // overwrote it.
            c.RA = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// A0 points to an object whose byte +43 holds the state (0, 1 or 2). States above 2 do
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StageNamePopupDissolver_no2(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 24;
            p.WriteU32(c.SP + 16, c.RA);
            // State 1 is tested first, so the signed "< 2" test further down is reached only for
            // state 0 or for states of 2 and above.
            c.V1 = p.ReadU8(c.A0 + 43);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0;
                c.V0 = p.ReadU8(c.A0 + 31);
                // Byte +31 is a ramp counter that rises by one per call and saturates at 20.
                c.V0 = (uint)(c.V0 < 20 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V1 = 0xCCCD0000u;
                }
                else
                {
                    c.V1 = 0xCCCD0000u;
                    c.V0 = p.ReadU8(c.A0 + 31);
                    c.V0 = c.V0 + 1;
                    p.WriteU8(c.A0 + 31, (byte)c.V0);
                }
                c.V0 = p.ReadU8(c.A0 + 31);
                c.V1 |= 0x0000CCCDu;
                // Multiplying by 0xCCCCCCCD and keeping HI >> 2 is an unsigned division by 5.
                // Example: a counter of 13 gives 2, and 20 gives 4.
                ulong dMult1 = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)dMult1;
                c.HI = (uint)(dMult1 >> 32);
                c.A1 = 4;
                c.V0 = c.HI;
                c.V1 = c.V0 >> 2;
                c.V0 = p.ReadU16(c.A0 + 8);
                c.V1 &= 255;
                c.V0 = c.V1 + c.V0;
                // The new +8 value is mirrored into +32 and, below, into +44. Field +20 gets the
                // same step, so the step per call grows from 0 to 4.
                p.WriteU16(c.A0 + 8, (ushort)c.V0);
                p.WriteU16(c.A0 + 32, (ushort)c.V0);
                c.V0 = p.ReadU16(c.A0 + 20);
                c.A2 = p.ReadU16(c.A0 + 8);
                c.V1 += c.V0;
                p.WriteU16(c.A0 + 20, (ushort)c.V1);
                p.WriteU16(c.A0 + 44, (ushort)c.A2);
                c.RA = 0x801C1EA8;
                // The call is made with A0 still pointing at the object and A1 set to 4.
                Dispatcher.Call(c, m, 0x801CDD24);
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        // Byte +19 is a timer. Values 1..127 count down to 0 and then select state
                        // 1. A value of 0 wraps to 255 and stays in state 0 for that call.
                        c.V0 = p.ReadU8(c.A0 + 19);
                        c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = p.ReadU8(c.A0 + 19);
                            c.V0 -= 1;
                            p.WriteU8(c.A0 + 19, (byte)c.V0);
                            c.V0 &= 255;
                            if (c.V0 != 0)
                            {
                                c.V0 = 1;
                            }
                            else
                            {
                                c.V0 = 1;
                                p.WriteU8(c.A0 + 43, (byte)c.V0);
                            }
                        }
                        else
                        {
                            // Values 128..255 count up; wrapping from 255 to 0 selects state 2.
                            // Example: 253 takes three calls to reach state 2.
                            c.V0 = p.ReadU8(c.A0 + 19);
                            c.V0 = c.V0 + 1;
                            p.WriteU8(c.A0 + 19, (byte)c.V0);
                            c.V0 &= 255;
                            if (c.V0 != 0)
                            {
                                c.V0 = 2;
                            }
                            else
                            {
                                c.V0 = 2;
                                p.WriteU8(c.A0 + 43, (byte)c.V0);
                            }
                        }
                        // The state is read again so the transition just made is acted on in the
                        // same call.
                        c.V1 = p.ReadU8(c.A0 + 43);
                        if (c.V1 == 0)
                        {
                            c.V0 = 1;
                        }
                        else
                        {
                            c.V0 = 1;
                            // State 1 uses the area at +16, and state 2 uses the area at +4.
                            if (c.V1 != c.V0)
                            {
                                c.A1 = c.A0 + 4;
                            }
                            else
                            {
                                c.A1 = c.A0 + 4;
                                c.A1 = c.A0 + 16;
                            }
                            // The nested loops write 80 into three bytes at A1..A1+2, then into
                            // three more at A1+24..A1+26; Interrupts.Poll is called on each pass.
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
                                    p.WriteU8(c.V0, (byte)c.A3);
                                    c.V1 -= 1;
                                    if (((int)c.V1) < 0) break;
                                    c.V0 -= 1;
                                }
                                c.V0 -= 1;
                                c.A2 -= 1;
                                if (((int)c.A2) < 0) break;
                                c.A1 += 24;
                            }
                            c.A1 += 24;
                            // Clears the ramp counter so the state just entered starts its steps
                            // from 0.
                            p.WriteU8(c.A0 + 31, (byte)0);
                        }
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = p.ReadU8(c.A0 + 31);
                        c.V0 = (uint)(c.V0 < 20 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V1 = 0xCCCD0000u;
                        }
                        else
                        {
                            c.V1 = 0xCCCD0000u;
                            c.V0 = p.ReadU8(c.A0 + 31);
                            c.V0 = c.V0 + 1;
                            p.WriteU8(c.A0 + 31, (byte)c.V0);
                        }
                        c.V0 = p.ReadU8(c.A0 + 31);
                        c.V1 |= 0x0000CCCDu;
                        ulong dMult2 = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)dMult2;
                        c.HI = (uint)(dMult2 >> 32);
                        c.A1 = 4;
                        c.V0 = c.HI;
                        c.V1 = c.V0 >> 2;
                        c.V0 = p.ReadU16(c.A0 + 8);
                        c.A2 = c.V1 & 255;
                        // State 2 mirrors state 1 but subtracts the same divide-by-5 step from +8
                        // and +20.
                        c.V0 = c.V0 - c.A2;
                        p.WriteU16(c.A0 + 8, (ushort)c.V0);
                        p.WriteU16(c.A0 + 32, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.A0 + 20);
                        c.V1 = p.ReadU16(c.A0 + 8);
                        c.V0 = c.V0 - c.A2;
                        p.WriteU16(c.A0 + 20, (ushort)c.V0);
                        p.WriteU16(c.A0 + 44, (ushort)c.V1);
                        c.RA = 0x801C1EA8;
                        Dispatcher.Call(c, m, 0x801CDD24);
                    }
                }
            }
            // Both call paths and the fall-through paths share this epilogue, which undoes the
            // 24-byte frame.
            c.RA = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
