/*
 * Runs one frame of a number display owned by the entity in A0, driven by a step halfword at +44.
 * Step 0 splits the value in the low 14 bits of +48 into decimal digits at +128..+131. It then
 * requests a chain of 52-byte sprite records through the routine pointed to by 0x8003C7B8 and
 * fills the records with label and digit coordinates. Step 1 counts the halfword at +132 down from
 * 64, reshapes every record each frame, moves the entity, and destroys it when the count reaches
 * 0; steps 2 and above do nothing. Bits 14-15 of +48 select the label sprite, the table row
 * written to each record's +14, and which of two shape animations runs.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rcat
    {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDamageDisplay_rcat(CpuContext c, IMemory m) 
        { 
            PSMemory a = (PSMemory)m;

            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 28, c.RA);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 20, c.S1);
            // While +136 is nonzero, the position words at +0 and +4 are overwritten every frame
            // from 0x800733D8 and 0x800733DC. The second word is lowered by 0x100000, which is 16
            // in its upper halfword, the halfword that +6 reads.
            c.V0 = a.ReadU16(c.S0 + 136);
            if (c.V0 == 0)
            {
                c.V1 = 4293918720U; // 0xFFF00000
            }
            else
            {
                c.V1 = 4293918720U; // 0xFFF00000
                c.V0 = 2147942400U; // 0x80070000
                c.V0 = a.ReadU32(c.V0 + 13272);
                a.WriteU32(c.S0, c.V0);
                c.V0 = 2147942400U; // 0x80070000
                c.V0 = a.ReadU32(c.V0 + 13276);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S0 + 4, c.V0);
            }
            // The step at +44 works as follows. Step 0 builds the display. Step 1 jumps to the
            // countdown, with V0 = 0xFFFF acting as -1. Any higher value returns immediately.
            c.V1 = a.ReadU16(c.S0 + 44);
            if (c.V1 == 0)
            {
                c.V0 = 1U; // 0x00000001
            }
            else
            {
                c.V0 = 1U; // 0x00000001
                if (c.V1 == c.V0)
                {
                    c.V0 = 65535U; // 0x0000FFFF
                    goto L_Countdown;
                }
                c.V0 = 65535U; // 0x0000FFFF
                goto L_Return;
            }
            // The substep at +46 counts frames spent in step 0, and at 9 the entity is destroyed.
            // A nonzero substep skips digit extraction and only retries the sprite request at
            // L_DigitsReady.
            c.V1 = a.ReadU16(c.S0 + 46);
            c.V0 = 9U; // 0x00000009
            if (c.V1 == c.V0)
            {
                goto L_Destroy;
            }
            // S1 keeps the raw +48 halfword for the rest of the function: the low 14 bits are the
            // value, and bits 14 and 15 are flags.
            c.S1 = a.ReadU16(c.S0 + 48);
            if (c.V1 != 0)
            {
                // S2 points at +126, the count of significant digits. The digit code and the
                // sprite layout both use it later.
                c.S2 = c.S0 + 126;
            }
            else
            {
                c.S2 = c.S0 + 126;
                c.A0 = 2149056512U; // 0x80180000
                c.A0 = c.A0 + 4108U; // 0x0000100C
                c.RA = 2149274932U; // 0x801B5534
                // Initialization happens only on substep 0. The value was copied into S1 before
                // this call, so the flag test after it reads the copy.
                InitializeEntity_rcat(c, m);
                c.V1 = c.S1 & 65535U; // 0x0000FFFF
                c.V0 = 49152U; // 0x0000C000
                // Flags 0xC000 skip digit extraction. Only the increment of +124 after this block
                // runs, so the request asks for one more sprite, used for the label.
                if (c.V1 == c.V0)
                {
                    a.WriteU16(c.S0 + 44, (ushort)0U);
                }
                else
                {
                    a.WriteU16(c.S0 + 44, (ushort)0U);
                    // The high word of n*0x10624DD3, shifted right by 6, is n/1000; the
                    // subtraction of 1000q below confirms the quotient. A2 holds the value without
                    // its flag bits, so it is at most 16383.
                    c.V0 = 274857984U; // 0x10620000
                    c.V0 = c.V0 | 19923U; // 0x00004DD3
                    c.A2 = c.S1 & 16383U; // 0x00003FFF
                    ulong uwR26_10 = (ulong)c.A2 * (ulong)c.V0;
                    c.LO = (uint)uwR26_10;
                    c.HI = (uint)(uwR26_10 >> 32);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 6;
                    c.A1 = c.A0 & 65535U; // 0x0000FFFF
                    // A nonzero thousands digit counts as one sprite (+124) and one significant
                    // digit (+126).
                    if (c.A1 == 0)
                    {
                        c.V0 = c.A1 << 5;
                    }
                    else
                    {
                        c.V0 = c.A1 << 5;
                        c.V0 = a.ReadU16(c.S0 + 124);
                        c.V1 = a.ReadU16(c.S0 + 126);
                        c.V0 = c.V0 + 1U; // 0x00000001
                        c.V1 = c.V1 + 1U; // 0x00000001
                        a.WriteU16(c.S0 + 124, (ushort)c.V0);
                        a.WriteU16(c.S0 + 126, (ushort)c.V1);
                        c.V0 = c.A1 << 5;
                    }
                    // ((q*32 - q)*4 + q)*8 = 1000q, so T0 becomes the remainder below 1000.
                    c.V0 = c.V0 - c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 3;
                    c.T0 = c.A2 - c.V0;
                    // Taking the high word of the product with 0x51EB851F and shifting it right by
                    // 5 divides by 100. For example, 305 gives 3.
                    c.V1 = 1374355456U; // 0x51EB0000
                    c.V1 = c.V1 | 34079U; // 0x0000851F
                    c.V0 = c.T0 & 65535U; // 0x0000FFFF
                    ulong uwR26_52 = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)uwR26_52;
                    c.HI = (uint)(uwR26_52 >> 32);
                    // Each digit byte is stored a little after its quotient is computed. +128 gets
                    // the thousands digit here, +129 the hundreds and +130 the tens later, and
                    // +131 the final remainder.
                    a.WriteU8(c.S0 + 128, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 5;
                    c.V0 = c.A0 & 65535U; // 0x0000FFFF
                    // Leading zeros are suppressed: a zero hundreds digit is counted only if a
                    // higher digit has already raised +126.
                    if (c.V0 == 0)
                    {
                        c.V0 = a.ReadU16(c.S0 + 126);
                        if (c.V0 == 0)
                        {
                            c.V1 = c.A0 & 65535U; // 0x0000FFFF
                            goto L_TensDigit;
                        }
                        c.V1 = c.A0 & 65535U; // 0x0000FFFF
                    }
                    c.V0 = a.ReadU16(c.S0 + 124);
                    c.V1 = a.ReadU16(c.S0 + 126);
                    c.V0 = c.V0 + 1U; // 0x00000001
                    c.V1 = c.V1 + 1U; // 0x00000001
                    a.WriteU16(c.S0 + 124, (ushort)c.V0);
                    a.WriteU16(c.S0 + 126, (ushort)c.V1);
                    c.V1 = c.A0 & 65535U; // 0x0000FFFF
                L_TensDigit:
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.T0 = c.T0 - c.V0;
                    // Taking the high word of the product with 0xCCCCCCCD and shifting it right by
                    // 3 divides by 10.
                    c.V1 = 3435921408U; // 0xCCCC0000
                    c.V1 = c.V1 | 52429U; // 0x0000CCCD
                    c.V0 = c.T0 & 65535U; // 0x0000FFFF
                    ulong uwR26_104 = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)uwR26_104;
                    c.HI = (uint)(uwR26_104 >> 32);
                    a.WriteU8(c.S0 + 129, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 3;
                    c.V0 = c.A0 & 65535U; // 0x0000FFFF
                    // The tens digit gets the same suppression, tested through S2 (+126).
                    if (c.V0 == 0)
                    {
                        c.V0 = a.ReadU16(c.S2);
                        if (c.V0 == 0)
                        {
                            goto L_OnesDigit;
                        }
                    }
                    c.V0 = a.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 + 1U; // 0x00000001
                    a.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S2);
                    c.V0 = c.V0 + 1U; // 0x00000001
                    a.WriteU16(c.S2, (ushort)c.V0);
                L_OnesDigit:
                    c.V0 = a.ReadU16(c.S0 + 124);
                    c.V1 = c.A0 & 65535U; // 0x0000FFFF
                    a.WriteU8(c.S0 + 130, (byte)c.A0);
                    c.V0 = c.V0 + 1U; // 0x00000001
                    a.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.T0 = c.T0 - c.V0;
                    c.V1 = a.ReadU16(c.S2);
                    c.V0 = c.S1 & 16384U; // 0x00004000
                    c.V1 = c.V1 + 1U; // 0x00000001
                    a.WriteU16(c.S2, (ushort)c.V1);
                    // With bit 14 set, control falls through to one more increment of +124, for
                    // the label sprite. Otherwise it jumps past that increment.
                    if (c.V0 == 0)
                    {
                        a.WriteU8(c.S0 + 131, (byte)c.T0);
                        goto L_DigitsReady;
                    }
                    a.WriteU8(c.S0 + 131, (byte)c.T0);
                }
                c.V0 = a.ReadU16(c.S0 + 124);
                c.V0 = c.V0 + 1U; // 0x00000001
                a.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
        L_DigitsReady:
            c.V0 = 2147745792U; // 0x80040000
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = a.ReadU16(c.S0 + 124);
            c.A0 = 4U; // 0x00000004
            c.RA = 2149275324U; // 0x801B56BC
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            // An index of 0 leaves +44 at 0 and only bumps the substep. The request is therefore
            // retried on later frames until the substep reaches 9.
            if (c.A0 == 0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // ((i*3)*4 + i)*4 = 52i. For example, index 2 gives the record at 0x80087054.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936U; // 0x80080000
                c.V1 = c.V1 + 28652U; // 0x00006FEC
                c.A3 = c.V0 + c.V1;
                c.T2 = 0U;
                c.V0 = a.ReadU32(c.S0 + 52);
                c.V1 = 8388608U; // 0x00800000
                // The index is saved at +100 so that step 1 can find the chain again, and bit 23
                // of the word at +52 is set.
                a.WriteU32(c.S0 + 100, c.A0);
                c.A0 = 4U; // 0x00000004
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 52, c.V0);
                c.V1 = a.ReadU16(c.S2);
                c.V0 = a.ReadU16(c.S2);
                // Digits are read from +128 + A0, with A0 = 4 - digit count, so three digits start
                // at +129 (hundreds). T0 starts at -2 * digit count and advances by 4 per digit,
                // giving -6, -2, 2 for three digits.
                c.A0 = c.A0 - c.V1;
                c.V0 = c.V0 << 1;
                // A zero record address skips the fill loop and goes straight to the step update.
                if (c.A3 == 0)
                {
                    c.T0 = 0U - c.V0;
                }
                else
                {
                    c.T0 = 0U - c.V0;
                    // Setup for the loop: T5 holds both flag bits and V1 holds bit 14. T1 and A2
                    // are the 74 and 82 used for a label's +13/+25 and +37/+49 bytes, and T3 and
                    // T4 are the label's +30 value (5) and its +18 value (-16).
                    c.T5 = c.S1 & 49152U; // 0x0000C000
                    c.T1 = 74U; // 0x0000004A
                    c.A2 = 82U; // 0x00000052
                    c.T3 = 5U; // 0x00000005
                    c.T4 = 4294967280U; // 0xFFFFFFF0
                    c.V1 = c.S1 & 16384U; // 0x00004000
                    c.V0 = c.T2 & 65535U; // 0x0000FFFF
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // T2 is zero only on the first pass. With flags 0xC000 the first record
                        // becomes one label, and with bit 14 alone it becomes another. With bit 14
                        // clear, the first record is not consumed: L_NextSprite keeps A3, so the
                        // record is filled as the first digit on the next pass.
                        if (c.V0 != 0)
                        {
                            c.V0 = 49152U; // 0x0000C000
                        }
                        else
                        {
                            c.V0 = 49152U; // 0x0000C000
                            if (c.T5 != c.V0)
                            {
                                c.T2 = c.T2 + 1U; // 0x00000001
                            }
                            else
                            {
                                c.T2 = c.T2 + 1U; // 0x00000001
                                c.V0 = 67U; // 0x00000043
                                // The byte pairs (+12,+13), (+24,+25), (+36,+37) and (+48,+49)
                                // each combine a left or right value with a top or bottom value.
                                // Here they span 67..89 by 74..82, with +28/+30 set to 11 and 5
                                // and +16/+18 set to 0 and -16.
                                a.WriteU8(c.A3 + 36, (byte)c.V0);
                                a.WriteU8(c.A3 + 12, (byte)c.V0);
                                c.V0 = 89U; // 0x00000059
                                a.WriteU8(c.A3 + 48, (byte)c.V0);
                                a.WriteU8(c.A3 + 24, (byte)c.V0);
                                c.V0 = 11U; // 0x0000000B
                                a.WriteU8(c.A3 + 25, (byte)c.T1);
                                a.WriteU8(c.A3 + 13, (byte)c.T1);
                                a.WriteU8(c.A3 + 49, (byte)c.A2);
                                a.WriteU8(c.A3 + 37, (byte)c.A2);
                                a.WriteU16(c.A3 + 28, (ushort)c.V0);
                                a.WriteU16(c.A3 + 30, (ushort)c.T3);
                                a.WriteU16(c.A3 + 16, (ushort)0U);
                                a.WriteU16(c.A3 + 18, (ushort)c.T4);
                                goto L_SpriteCommon;
                            }
                            if (c.V1 == 0)
                            {
                                c.V0 = 32U; // 0x00000020
                                goto L_NextSprite;
                            }
                            c.V0 = 32U; // 0x00000020
                            // The bit-14 label spans 32..66 by 74..82, with +28/+30 set to 17 and
                            // 5 and +16/+18 set to 0 and -24.
                            a.WriteU8(c.A3 + 36, (byte)c.V0);
                            a.WriteU8(c.A3 + 12, (byte)c.V0);
                            c.V0 = 66U; // 0x00000042
                            a.WriteU8(c.A3 + 48, (byte)c.V0);
                            a.WriteU8(c.A3 + 24, (byte)c.V0);
                            c.V0 = 17U; // 0x00000011
                            a.WriteU16(c.A3 + 28, (ushort)c.V0);
                            c.V0 = 4294967272U; // 0xFFFFFFE8
                            a.WriteU8(c.A3 + 25, (byte)c.T1);
                            a.WriteU8(c.A3 + 13, (byte)c.T1);
                            a.WriteU8(c.A3 + 49, (byte)c.A2);
                            a.WriteU8(c.A3 + 37, (byte)c.A2);
                            a.WriteU16(c.A3 + 30, (ushort)c.T3);
                            a.WriteU16(c.A3 + 16, (ushort)0U);
                            a.WriteU16(c.A3 + 18, (ushort)c.V0);
                            goto L_SpriteCommon;
                        }
                        // Digit records get offset T0 in +16 and -16 in +18. Their size at +28/+30
                        // starts at 3 by 5 when bit 14 is set, and otherwise at 23 by 0, which the
                        // flags-0/0x8000 animation later narrows and heightens.
                        a.WriteU16(c.A3 + 16, (ushort)c.T0);
                        if (c.V1 == 0)
                        {
                            a.WriteU16(c.A3 + 18, (ushort)c.T4);
                        }
                        else
                        {
                            a.WriteU16(c.A3 + 18, (ushort)c.T4);
                            c.V0 = 3U; // 0x00000003
                            a.WriteU16(c.A3 + 28, (ushort)c.V0);
                            a.WriteU16(c.A3 + 30, (ushort)c.T3);
                            goto L_DigitFrame;
                        }
                        c.V0 = 23U; // 0x00000017
                        a.WriteU16(c.A3 + 28, (ushort)c.V0);
                        a.WriteU16(c.A3 + 30, (ushort)0U);
                    L_DigitFrame:
                        c.V0 = c.A0 & 65535U; // 0x0000FFFF
                        c.V0 = c.S0 + c.V0;
                        c.V0 = a.ReadU8(c.V0 + 128);
                        if (c.V0 == 0)
                        {
                            c.V0 = c.V0 << 3;
                        }
                        else
                        {
                            c.V0 = c.V0 << 3;
                            c.A1 = c.V0 + 24U; // 0x00000018
                            c.V0 = c.V0 + 30U; // 0x0000001E
                            a.WriteU8(c.A3 + 36, (byte)c.A1);
                            a.WriteU8(c.A3 + 12, (byte)c.A1);
                            goto L_DigitColumn;
                        }
                        c.V0 = 104U; // 0x00000068
                        a.WriteU8(c.A3 + 36, (byte)c.V0);
                        a.WriteU8(c.A3 + 12, (byte)c.V0);
                        c.V0 = 110U; // 0x0000006E
                    L_DigitColumn:
                        a.WriteU8(c.A3 + 48, (byte)c.V0);
                        a.WriteU8(c.A3 + 24, (byte)c.V0);
                        c.T0 = c.T0 + 4U; // 0x00000004
                        c.A0 = c.A0 + 1U; // 0x00000001
                        c.V0 = 64U; // 0x00000040
                        a.WriteU8(c.A3 + 25, (byte)c.V0);
                        a.WriteU8(c.A3 + 13, (byte)c.V0);
                        c.V0 = 73U; // 0x00000049
                        a.WriteU8(c.A3 + 49, (byte)c.V0);
                        a.WriteU8(c.A3 + 37, (byte)c.V0);
                    L_SpriteCommon:
                        c.V0 = 26U; // 0x0000001A
                        a.WriteU16(c.A3 + 26, (ushort)c.V0);
                        c.V0 = 504U; // 0x000001F8
                        a.WriteU16(c.A3 + 38, (ushort)c.V0);
                        c.V0 = 8U; // 0x00000008
                        a.WriteU16(c.A3 + 50, (ushort)c.V0);
                        c.A3 = a.ReadU32(c.A3);
                    L_NextSprite:
                        if (c.A3 == 0)
                        {
                            break;
                        }
                        c.V0 = c.T2 & 65535U; // 0x0000FFFF
                    }
                    c.V0 = c.T2 & 65535U; // 0x0000FFFF
                }
                // On success the entity moves to step 1 with the countdown at +132 set to 64. The
                // substep is cleared here and raised to 1 just below.
                c.V0 = a.ReadU16(c.S0 + 44);
                c.V1 = 64U; // 0x00000040
                a.WriteU16(c.S0 + 46, (ushort)0U);
                a.WriteU16(c.S0 + 132, (ushort)c.V1);
                c.V0 = c.V0 + 1U; // 0x00000001
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 1U; // 0x00000001
            a.WriteU16(c.S0 + 46, (ushort)c.V0);
            goto L_Return;
        L_Countdown:
            c.V1 = a.ReadU16(c.S0 + 132);
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            a.WriteU16(c.S0 + 132, (ushort)c.V0);
            c.V0 = c.V0 & 65535U; // 0x0000FFFF
            if (c.V0 != 0)
            {
                goto L_Animate;
            }
        L_Destroy:
            c.A0 = c.S0;
            c.RA = 2149275864U; // 0x801B58D8
            DestroyEntity_rcat(c, m);
            goto L_Return;
        L_Animate:
            c.V1 = a.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U; // 0x80080000
            c.V1 = c.V1 + 28652U; // 0x00006FEC
            c.A3 = c.V0 + c.V1;
            c.V1 = a.ReadU16(c.S0 + 48);
            c.V0 = c.A0 & 1U; // 0x00000001
            // (+48 >> 13) & 6 maps the flag bits to 0, 2, 4 or 6. ORing in the count's low bit and
            // doubling the result indexes halfwords at 0x80181940, so the value written to each
            // record's +14 alternates between two entries on alternate frames. For example, flags
            // 0x4000 with an odd count read 0x80181946.
            c.V1 = c.V1 >> 13;
            c.V1 = c.V1 & 6U; // 0x00000006
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;
            c.At = 2149056512U; // 0x80180000
            c.At = c.At + c.V0;
            c.T0 = a.ReadU16(c.At + 6464);
            // Flags 0 and 0x8000 (V1 = 0 or 4) take the second loop, and flags 0x4000 and 0xC000
            // take the first.
            if (c.V1 == 0)
            {
                c.V0 = 4U; // 0x00000004
            }
            else
            {
                c.V0 = 4U; // 0x00000004
                if (c.V1 != c.V0)
                {
                    if (c.A3 != 0)
                    {
                        c.T1 = 65535U; // 0x0000FFFF
                        do
                        {
                            Interrupts.Poll(c, m);
                            // While the count is 60..63, width and height grow by 1 each frame.
                            // During 56..59 they shrink by 1 (T1 = 0xFFFF), and below 56 they
                            // hold, so four frames of growth and four of shrinking return the
                            // record to its starting size.
                            c.V1 = a.ReadU16(c.S0 + 132);
                            c.V0 = (uint)(c.V1 < 60U ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = (uint)(c.V1 < 56U ? 1 : 0);
                            }
                            else
                            {
                                c.V0 = (uint)(c.V1 < 56U ? 1 : 0);
                                c.V0 = a.ReadU16(c.A3 + 28);
                                c.V1 = a.ReadU16(c.A3 + 30);
                                c.V0 = c.V0 + 1U; // 0x00000001
                                c.V1 = c.V1 + 1U; // 0x00000001
                                goto L_StoreSize;
                            }
                            if (c.V0 != 0)
                            {
                                goto L_Position;
                            }
                            c.V0 = a.ReadU16(c.A3 + 28);
                            c.V1 = a.ReadU16(c.A3 + 30);
                            c.V0 = c.V0 + c.T1;
                            c.V1 = c.V1 + c.T1;
                        L_StoreSize:
                            a.WriteU16(c.A3 + 28, (ushort)c.V0);
                            a.WriteU16(c.A3 + 30, (ushort)c.V1);
                        L_Position:
                            c.V1 = a.ReadU16(c.S0 + 2);
                            c.A2 = a.ReadU16(c.S0 + 6);
                            c.V0 = a.ReadU16(c.A3 + 16);
                            c.A1 = a.ReadU16(c.A3 + 28);
                            c.A0 = a.ReadU16(c.A3 + 28);
                            c.V1 = c.V1 + c.V0;
                            c.A1 = c.V1 - c.A1;
                            c.A0 = c.A0 + c.V1;
                            c.V0 = a.ReadU16(c.A3 + 18);
                            c.V1 = a.ReadU16(c.A3 + 30);
                            a.WriteU16(c.A3 + 14, (ushort)c.T0);
                            a.WriteU16(c.A3 + 32, (ushort)c.A1);
                            a.WriteU16(c.A3 + 8, (ushort)c.A1);
                            a.WriteU16(c.A3 + 44, (ushort)c.A0);
                            a.WriteU16(c.A3 + 20, (ushort)c.A0);
                            c.A2 = c.A2 + c.V0;
                            c.V0 = a.ReadU16(c.A3 + 30);
                            c.V1 = c.V1 + c.A2;
                            a.WriteU16(c.A3 + 46, (ushort)c.V1);
                            a.WriteU16(c.A3 + 34, (ushort)c.V1);
                            c.V0 = c.A2 - c.V0;
                            a.WriteU16(c.A3 + 22, (ushort)c.V0);
                            a.WriteU16(c.A3 + 10, (ushort)c.V0);
                            // +50 becomes 19 for the last five counts (1..5) and 2 before that.
                            c.V0 = a.ReadU16(c.S0 + 132);
                            c.V0 = (uint)(c.V0 < 6U ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = 19U; // 0x00000013
                            }
                            else
                            {
                                c.V0 = 19U; // 0x00000013
                                c.V0 = 2U; // 0x00000002
                            }
                            a.WriteU16(c.A3 + 50, (ushort)c.V0);
                            c.A3 = a.ReadU32(c.A3);
                        } while (c.A3 != 0U);
                    }
                    // In this branch the entity moves only when +136 is zero.
                    c.V0 = a.ReadU16(c.S0 + 136);
                    if (c.V0 != 0)
                    {
                        goto L_Return;
                    }
                    goto L_Rise;
                }
            }
            if (c.A3 != 0)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    // Width (+28) shrinks by 1 per frame until it reaches 3, and height (+30)
                    // grows until it reaches 10. A 23-by-0 digit therefore needs 20 frames to
                    // narrow and 10 to reach full height.
                    c.V0 = a.ReadU16(c.A3 + 28);
                    c.V0 = (uint)(c.V0 < 4U ? 1 : 0);
                    if (c.V0 == 0U)
                    {
                        c.V0 = a.ReadU16(c.A3 + 28);
                        c.V0 = c.V0 - 1U; // 0x00000001
                        a.WriteU16(c.A3 + 28, (ushort)c.V0);
                    }
                    c.V0 = a.ReadU16(c.A3 + 30);
                    c.V0 = (uint)(c.V0 < 10U ? 1 : 0);
                    if (c.V0 != 0U)
                    {
                        c.V0 = a.ReadU16(c.A3 + 30);
                        c.V0 = c.V0 + 1U; // 0x00000001
                        a.WriteU16(c.A3 + 30, (ushort)c.V0);
                    }
                    // The bottom edge (+34/+46) stays at entity Y + offset + 5, and the top edge
                    // (+10/+22) sits height above it. The top corners spread by plus or minus the
                    // width, while the bottom corners use a fixed plus or minus 3.
                    c.A1 = a.ReadU16(c.S0 + 2);
                    c.A0 = a.ReadU16(c.S0 + 6);
                    c.V1 = a.ReadU16(c.A3 + 18);
                    c.V0 = a.ReadU16(c.A3 + 30);
                    c.A2 = a.ReadU16(c.A3 + 30);
                    a.WriteU16(c.A3 + 14, (ushort)c.T0);
                    c.A0 = c.A0 + c.V1;
                    c.V0 = c.V0 - 5;
                    c.A0 = c.A0 - c.V0;
                    c.A2 = c.A2 + c.A0;
                    c.V0 = a.ReadU16(c.A3 + 16);
                    c.V1 = a.ReadU16(c.A3 + 28);
                    a.WriteU16(c.A3 + 22, (ushort)c.A0);
                    a.WriteU16(c.A3 + 10, (ushort)c.A0);
                    a.WriteU16(c.A3 + 46, (ushort)c.A2);
                    a.WriteU16(c.A3 + 34, (ushort)c.A2);
                    c.A1 = c.A1 + c.V0;
                    c.V0 = a.ReadU16(c.A3 + 28);
                    c.V1 = c.A1 + c.V1;
                    a.WriteU16(c.A3 + 20, (ushort)c.V1);
                    c.V0 = c.A1 - c.V0;
                    a.WriteU16(c.A3 + 8, (ushort)c.V0);
                    c.V0 = c.A1 - 3;
                    c.A1 = c.A1 + 3;
                    a.WriteU16(c.A3 + 32, (ushort)c.V0);
                    a.WriteU16(c.A3 + 44, (ushort)c.A1);
                    c.V0 = a.ReadU16(c.S0 + 132);
                    c.V0 = (uint)(c.V0 < 6U ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 19U; // 0x00000013
                    }
                    else
                    {
                        c.V0 = 19U; // 0x00000013
                        c.V0 = 2U; // 0x00000002
                    }
                    a.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.A3 = a.ReadU32(c.A3);
                } while (c.A3 != 0U);
            }
        L_Rise:
            c.V0 = a.ReadU32(c.S0 + 4);
            c.V1 = 4294934528U; // 0xFFFF8000
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S0 + 4, c.V0);
        L_Return:
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }
    }
}
