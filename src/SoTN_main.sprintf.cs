/*
 * Formats a NUL-terminated format string (pointer in A1) with its arguments into the buffer at A0,
 * in the manner of C sprintf, and returns in V0 the number of bytes written, not counting the
 * terminating NUL. All working state lives in CPU registers and in a 584-byte frame in emulated
 * memory: the format pointer at SP+588, the next-argument pointer at SP+544, and a per-conversion
 * record of flags (SP+528), sign byte (SP+529), width (SP+532) and precision (SP+536). Converted
 * text is built backwards in the frame just below SP+528. Plain bytes are copied through. Each '%'
 * reloads the record from a fixed template, parses flags, width, precision and size modifiers, and
 * then jumps through a table of code addresses to a handler. A shared tail pads the field with
 * spaces and copies it out with memmove, and the saved registers are restored before return.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_main
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void sprintf(CpuContext c, IMemory m)
    {
        // The cast gives direct byte, halfword and word access. The original m is still passed to
        // Interrupts.Poll and to the helper calls.
        var pm = (PSMemory)m;
        {
            // A1 to A3 are spilled into the caller's argument slots just above SP. This puts the
            // format pointer and the variadic arguments next to any arguments the caller already
            // placed on the stack, and the 4-byte argument walk through SP+544 depends on that
            // layout.
            pm.WriteU32(c.SP + 4U, c.A1);
            pm.WriteU32(c.SP + 8U, c.A2);
            pm.WriteU32(c.SP + 12U, c.A3);
            // Allocates the frame. From here on, the old SP+4 is SP+588, which holds the format
            // pointer, and the old SP+8 is SP+592, which holds the first variadic argument (the
            // spilled A2).
            c.SP -= 584U;
            pm.WriteU32(c.SP + 564U, c.S3);
            // S3 holds the destination for the whole call and S2 counts output bytes, so S3+S2 is
            // always the address of the next output byte.
            c.S3 = c.A0;
            // The next-argument pointer starts at the spilled A2. Every conversion that consumes
            // an argument reads the word it points to and then advances it by 4.
            c.V0 = c.SP + 592U;
            // RA and S0 to S6 are saved at SP+552..580, and the same slots are reloaded at the
            // end.
            pm.WriteU32(c.SP + 580U, c.RA);
            pm.WriteU32(c.SP + 576U, c.S6);
            pm.WriteU32(c.SP + 572U, c.S5);
            pm.WriteU32(c.SP + 568U, c.S4);
            pm.WriteU32(c.SP + 560U, c.S2);
            pm.WriteU32(c.SP + 556U, c.S1);
            pm.WriteU32(c.SP + 552U, c.S0);
            pm.WriteU32(c.SP + 588U, c.A1);
            pm.WriteU32(c.SP + 544U, c.V0);
            // An empty format skips the loop entirely, so only the NUL is written and 0 is
            // returned.
            c.A1 = pm.ReadU8(c.A1);
            if (c.A1 == 0U) {
                c.S2 = 0U;
            } else {
                c.S2 = 0U;
                // These are constants for the whole loop: S6 is '-', S5 is '+', S4 is ' ' (also
                // the padding byte) and V0 is '%'.
                c.S6 = 45U;
                c.S5 = 43U;
                c.S4 = 32U;
                c.V0 = 37U;
                do {
                    Interrupts.Poll(c, m);
                    // Any byte other than '%' falls through to the single store after this
                    // if/else, which writes it at S3+S2 and counts it.
                    if (c.A1 != c.V0) {
                        c.V0 = c.S3 + c.S2;
                    } else {
                        c.V0 = c.S3 + c.S2;
                        // Starts a conversion. The three words at this fixed address are copied
                        // into the flags, width and precision slots, so nothing carries over from
                        // the previous conversion.
                        c.A1 = 0x80030000U;
                        c.A1 -= 0x2C58U;
                        c.V0 = pm.ReadU32(c.A1);
                        c.V1 = pm.ReadU32(c.A1 + 4U);
                        c.A0 = pm.ReadU32(c.A1 + 8U);
                        pm.WriteU32(c.SP + 528U, c.V0);
                        pm.WriteU32(c.SP + 532U, c.V1);
                        pm.WriteU32(c.SP + 536U, c.A0);
                        c.A2 = 35U;
                        c.V1 = 48U;
                        // The flag loop advances the format pointer one byte per pass. '-' sets
                        // bit 1 (left-justify), '+' sets bit 2, ' ' stores a space as the sign
                        // byte, '#' sets bit 4 and '0' sets bit 8. Any other byte leaves the loop
                        // with V0 = '*' for the width test.
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.A0 = pm.ReadU32(c.SP + 588U);
                            c.V0 = c.A0 + 1U;
                            pm.WriteU32(c.SP + 588U, c.V0);
                            c.A1 = pm.ReadU8(c.A0 + 1U);
                            if (c.A1 == c.S6) {
                                c.V0 = pm.ReadU32(c.SP + 528U);
                                c.V0 |= 1U;
                                pm.WriteU32(c.SP + 528U, c.V0);
                            } else if (c.A1 == c.S5) {
                                c.V0 = pm.ReadU32(c.SP + 528U);
                                c.V0 |= 2U;
                                pm.WriteU32(c.SP + 528U, c.V0);
                            } else if (c.A1 == c.S4) {
                                pm.WriteU8(c.SP + 529U, (byte)c.A1);
                            } else if (c.A1 == c.A2) {
                                c.V0 = pm.ReadU32(c.SP + 528U);
                                c.V0 |= 4U;
                                pm.WriteU32(c.SP + 528U, c.V0);
                            } else if (c.A1 != c.V1) {
                                c.V0 = 42U;
                                break;
                            } else {
                                c.V0 = 42U;
                                c.V0 = pm.ReadU32(c.SP + 528U);
                                c.V0 |= 8U;
                                pm.WriteU32(c.SP + 528U, c.V0);
                            }
                        }
                        // A width byte other than '*' goes straight to the digit test with V0 =
                        // byte - '0'. A '*' takes the width from the next argument instead.
                        if (c.A1 != c.V0) {
                            c.V0 = c.A1 - 48U;
                            goto Label1;
                        }
                        c.V0 = c.A1 - 48U;
                        c.V1 = pm.ReadU32(c.SP + 544U);
                        c.V0 = c.V1 + 4U;
                        pm.WriteU32(c.SP + 544U, c.V0);
                        c.V0 = pm.ReadU32(c.V1);
                        // A negative '*' width is stored as its absolute value and also turns on
                        // left-justify (bit 1). For example, -6 becomes width 6, with the padding
                        // placed on the right.
                        if ((int)c.V0 >= 0) {
                            pm.WriteU32(c.SP + 532U, c.V0);
                        } else {
                            pm.WriteU32(c.SP + 532U, c.V0);
                            c.V1 = pm.ReadU32(c.SP + 528U);
                            c.V0 = (uint)(-(int)c.V0);
                            pm.WriteU32(c.SP + 532U, c.V0);
                            c.V1 = c.V1 | 1U;
                            pm.WriteU32(c.SP + 528U, c.V1);
                        }
                        // Skips past the '*' and goes directly to the '.' test, because digits are
                        // not parsed after a '*' width.
                        c.V0 = c.A0 + 2U;
                        pm.WriteU32(c.SP + 588U, c.V0);
                        c.A1 = pm.ReadU8(c.A0 + 2U);
                        c.V0 = 46U;
                        goto Label2;
                        Label0: ;
                        // Each width digit applies width = width*10 + (c - '0'), computed as
                        // (((w<<2)+w)<<1) - 48 + c. For example, w = 1 and c = '5' (53) give 10 -
                        // 48 + 53 = 15.
                        Interrupts.Poll(c, m);
                        c.V1 = pm.ReadU32(c.SP + 532U);
                        c.V0 = c.V1 << 2;
                        c.V0 = (uint)((int)c.V0 + c.V1);
                        c.V0 <<= 1;
                        c.V0 = (uint)((int)c.V0 - 48);
                        c.V0 = (uint)((int)c.V0 + c.A1);
                        pm.WriteU32(c.SP + 532U, c.V0);
                        c.V1 = pm.ReadU32(c.SP + 588U);
                        c.V0 = c.V1 + 1U;
                        pm.WriteU32(c.SP + 588U, c.V0);
                        c.A1 = pm.ReadU8(c.V1 + 1U);
                        c.V0 = c.A1 - 48U;
                        Label1: ;
                        // The compare is unsigned, so bytes below '0' wrap to large values. Only
                        // '0'..'9' stay in the digit loop.
                        c.V0 = c.V0 < 10U ? 1U : 0U;
                        if (c.V0 != 0U) {
                            c.V0 = 46U;
                            goto Label0;
                        }
                        c.V0 = 46U;
                        Label2: ;
                        // After a '.', the precision is either taken from the next argument (when
                        // '*' follows) or accumulated from digits into SP+536 with the same
                        // times-ten step.
                        if (c.A1 == c.V0) {
                            c.A0 = pm.ReadU32(c.SP + 588U);
                            c.V0 = c.A0 + 1U;
                            pm.WriteU32(c.SP + 588U, c.V0);
                            c.A1 = pm.ReadU8(c.A0 + 1U);
                            c.V0 = 42U;
                            if (c.A1 != c.V0) {
                                c.V0 = c.A1 - 48U;
                                goto Label4;
                            }
                            c.V0 = c.A1 - 48U;
                            c.V1 = pm.ReadU32(c.SP + 544U);
                            c.V0 = c.V1 + 4U;
                            pm.WriteU32(c.SP + 544U, c.V0);
                            c.V0 = pm.ReadU32(c.V1);
                            pm.WriteU32(c.SP + 536U, c.V0);
                            c.V0 = c.A0 + 2U;
                            pm.WriteU32(c.SP + 588U, c.V0);
                            c.A1 = pm.ReadU8(c.A0 + 2U);
                            goto Label5;
                            Label3: ;
                            Interrupts.Poll(c, m);
                            c.V1 = pm.ReadU32(c.SP + 536U);
                            c.V0 = c.V1 << 2;
                            c.V0 = (uint)((int)c.V0 + c.V1);
                            c.V0 <<= 1;
                            c.V0 = (uint)((int)c.V0 - 48);
                            c.V0 = (uint)((int)c.V0 + c.A1);
                            pm.WriteU32(c.SP + 536U, c.V0);
                            c.V1 = pm.ReadU32(c.SP + 588U);
                            c.V0 = c.V1 + 1U;
                            pm.WriteU32(c.SP + 588U, c.V0);
                            c.A1 = pm.ReadU8(c.V1 + 1U);
                            c.V0 = c.A1 - 48U;
                            Label4: ;
                            c.V0 = c.V0 < 10U ? 1U : 0U;
                            if (c.V0 != 0U) {
                                goto Label3;
                            }
                            Label5: ;
                            c.V0 = pm.ReadU32(c.SP + 536U);
                            // The '.' sets bit 16 only when the resulting precision is
                            // non-negative. A negative '*' precision therefore leaves bit 16 as
                            // the template had it.
                            if ((int)c.V0 >= 0) {
                                c.V0 = pm.ReadU32(c.SP + 528U);
                                c.V0 |= 16U;
                                pm.WriteU32(c.SP + 528U, c.V0);
                            }
                        }
                        c.V1 = pm.ReadU32(c.SP + 528U);
                        c.V0 = c.V1 & 1U;
                        // Left-justify overrides zero padding, so bit 8 is cleared whenever bit 1
                        // is set. S1 = SP+528 marks the end of the digit area, and handlers write
                        // downward from there.
                        if (c.V0 == 0U) {
                            c.S1 = c.SP + 528U;
                        } else {
                            c.S1 = c.SP + 528U;
                            c.V0 = 0xFFFFFFF7U;
                            c.V0 &= c.V1;
                            pm.WriteU32(c.SP + 528U, c.V0);
                        }
                        // V1 = byte - 76 ('L'). When V1 as unsigned is 45 or more, meaning the
                        // byte is below 'L' or above 'x', control goes to the literal/end path.
                        // This includes the NUL after a trailing '%'.
                        c.V1 = (uint)((int)c.A1 - 76);
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = c.V1 < 45U ? 1U : 0U;
                            if (c.V0 == 0U) {
                                c.V0 = c.V1 << 2;
                                goto Label20;
                            }
                            c.V0 = c.V1 << 2;
                            c.At = 0x80010000U;
                            c.At += c.V0;
                            // Each of the 45 words in the table at 0x80010000+1172 is a code
                            // address, and the switch maps the listed addresses to the handlers
                            // below. Three entries only set size bit 32, 64 or 128 and then read
                            // the next byte, so modifiers can stack before the conversion byte.
                            c.V0 = pm.ReadU32(c.At + 1172U);
                            uint switchV0 = c.V0;
                            switch (switchV0) {
                                case 0x800163FCU:
                                    c.V0 = pm.ReadU32(c.SP + 528U);
                                    c.V0 |= 32U;
                                    break;
                                case 0x80016408U:
                                    c.V0 = pm.ReadU32(c.SP + 528U);
                                    c.V0 |= 64U;
                                    break;
                                case 0x80016414U:
                                    c.V0 = pm.ReadU32(c.SP + 528U);
                                    c.V0 |= 128U;
                                    break;
                                case 0x80016440U:
                                    goto Label9;
                                case 0x80016490U:
                                    goto Label10;
                                case 0x800165A8U:
                                    goto Label12;
                                case 0x80016698U:
                                    goto Label13;
                                case 0x800166ACU:
                                    goto Label14;
                                case 0x800166BCU:
                                    goto Label15;
                                case 0x800167B4U:
                                    goto Label17;
                                case 0x800167D4U:
                                    goto Label18;
                                case 0x80016858U:
                                    goto Label19;
                                case 0x8001688CU:
                                    goto Label20;
                                // For an address not listed here, control passes to
                                // Dispatcher.Call with that address, and this method returns right
                                // after that call.
                                default:
                                    Dispatcher.Call(c, m, c.V0);
                                    return;
                            }
                            pm.WriteU32(c.SP + 528U, c.V0);
                            c.V1 = pm.ReadU32(c.SP + 588U);
                            c.V0 = c.V1 + 1U;
                            pm.WriteU32(c.SP + 588U, c.V0);
                            c.A1 = pm.ReadU8(c.V1 + 1U);
                            c.V1 = (uint)((int)c.A1 - 76);
                        }
                        // Signed decimal. With bit 32, the low 16 bits are sign-extended by an
                        // arithmetic (x<<16)>>16, so 0x0001FFFF becomes -1.
                        Label9: ;
                        c.V1 = pm.ReadU32(c.SP + 544U);
                        c.V0 = c.V1 + 4U;
                        pm.WriteU32(c.SP + 544U, c.V0);
                        c.A0 = pm.ReadU32(c.V1);
                        c.V1 = pm.ReadU32(c.SP + 528U);
                        c.V0 = c.V1 & 32U;
                        if (c.V0 == 0U) {
                            c.V0 = c.A0 << 16;
                        } else {
                            c.V0 = c.A0 << 16;
                            c.A0 = (uint)((int)c.V0 >> 16);
                        }
                        // A negative value is negated and gets '-' as its sign byte. Otherwise '+'
                        // is stored only when bit 2 is set; if it is not, any space from the flags
                        // stays in place. Because the digit loop treats A0 as unsigned, negating
                        // 0x80000000 still prints 2147483648.
                        if ((int)c.A0 >= 0) {
                            c.V0 = c.V1 & 2U;
                        } else {
                            c.V0 = c.V1 & 2U;
                            c.A0 = (uint)(-(int)c.A0);
                            pm.WriteU8(c.SP + 529U, (byte)c.S6);
                            goto Label11;
                        }
                        if (c.V0 == 0U) {
                            goto Label11;
                        }
                        pm.WriteU8(c.SP + 529U, (byte)c.S5);
                        goto Label11;
                        // Unsigned decimal. The sign byte is cleared, and with bit 32 only the low
                        // 16 bits are kept.
                        Label10: ;
                        c.V1 = pm.ReadU32(c.SP + 544U);
                        c.V0 = c.V1 + 4U;
                        pm.WriteU32(c.SP + 544U, c.V0);
                        c.A0 = pm.ReadU32(c.V1);
                        c.V0 = pm.ReadU32(c.SP + 528U);
                        c.V0 = c.V0 & 32U;
                        if (c.V0 == 0U) {
                            pm.WriteU8(c.SP + 529U, (byte)0);
                        } else {
                            pm.WriteU8(c.SP + 529U, (byte)0);
                            c.A0 = c.A0 & 65535U;
                        }
                        Label11: ;
                        // If there is no explicit precision (bit 16 clear) but the zero flag (bit
                        // 8) is set, the precision becomes the width, minus 1 when a sign byte is
                        // pending. Any precision below 1 is then raised to 1. For width 5, value
                        // -42 and the '0' flag, this gives precision 4, digits 0042 and then
                        // "-0042".
                        c.V1 = pm.ReadU32(c.SP + 528U);
                        c.V0 = c.V1 & 16U;
                        if (c.V0 != 0U) {
                            c.V0 = c.V1 & 8U;
                        } else {
                            c.V0 = c.V1 & 8U;
                            if (c.V0 != 0U) {
                                c.V1 = pm.ReadU32(c.SP + 532U);
                                c.V0 = pm.ReadU8(c.SP + 529U);
                                if (c.V0 == 0U) {
                                    pm.WriteU32(c.SP + 536U, c.V1);
                                } else {
                                    pm.WriteU32(c.SP + 536U, c.V1);
                                    c.V0 = c.V1 - 1U;
                                    pm.WriteU32(c.SP + 536U, c.V0);
                                }
                            }
                            c.V0 = pm.ReadU32(c.SP + 536U);
                            if ((int)c.V0 > 0) {
                                c.V0 = 1U;
                            } else {
                                c.V0 = 1U;
                                pm.WriteU32(c.SP + 536U, c.V0);
                            }
                        }
                        // Decimal digits are produced least significant first and written downward
                        // from S1. A zero value produces no digits here; the minimum precision of
                        // 1 then supplies a single '0'. With an explicit precision of 0, a zero
                        // value prints nothing.
                        if (c.A0 == 0U) {
                            c.S0 = 0U;
                        } else {
                            c.S0 = 0U;
                            c.A1 = 0xCCCCCCCDU;
                            while (true) {
                                Interrupts.Poll(c, m);
                                // Divides by 10 without a divide: q is the high word of
                                // A0*0xCCCCCCCD shifted right by 3, and the digit is A0 - 10*q +
                                // '0'. For A0 = 123, q = 12 and the digit is 123 - 120 = 3, as
                                // '3'.
                                c.LO = (uint)((ulong)c.A0*(ulong)c.A1); c.HI = (uint)(((ulong)c.A0*(ulong)c.A1)>>32);
                                c.S1 = c.S1 - 1U;
                                c.S0 = c.S0 + 1U;
                                c.V1 = c.HI;
                                c.V1 >>= 3;
                                c.V0 = c.V1 << 2;
                                c.V0 = (uint)((int)c.V0 + c.V1);
                                c.V0 <<= 1;
                                c.V0 = (uint)((int)c.A0 - (int)c.V0);
                                c.V0 = (uint)((int)c.V0 + 48);
                                c.A0 = c.V1;
                                // The final digit is stored after the break, so each digit is
                                // written exactly once and S0 ends up equal to the digit count.
                                if (c.A0 == 0U) {
                                    break;
                                }
                                pm.WriteU8(c.S1, (byte)c.V0);
                            }
                            pm.WriteU8(c.S1, (byte)c.V0);
                        }
                        // Adds '0' bytes below the digits until S0 reaches the precision. The
                        // paired decrement and increment after the loop leave S1 on the first byte
                        // written.
                        c.V0 = pm.ReadU32(c.SP + 536U);
                        c.V0 = (int)c.S0 < (int)c.V0 ? 1U : 0U;
                        if (c.V0 != 0U) {
                            c.V1 = 48U;
                            c.S1 = c.S1 - 1U;
                            while (true) {
                                Interrupts.Poll(c, m);
                                pm.WriteU8(c.S1, (byte)c.V1);
                                c.V0 = pm.ReadU32(c.SP + 536U);
                                c.S0 = c.S0 + 1U;
                                c.V0 = (int)c.S0 < (int)c.V0 ? 1U : 0U;
                                if (c.V0 == 0U) {
                                    break;
                                }
                                c.S1 = c.S1 - 1U;
                            }
                            c.S1 = c.S1 - 1U;
                            c.S1 = c.S1 + 1U;
                        }
                        // A non-zero sign byte ('-', '+' or space) is placed before the digits and
                        // counted in S0.
                        c.V0 = pm.ReadU8(c.SP + 529U);
                        if (c.V0 == 0U) {
                            goto Label21;
                        }
                        c.S1 = c.S1 - 1U;
                        c.V0 = pm.ReadU8(c.SP + 529U);
                        c.S0 = c.S0 + 1U;
                        pm.WriteU8(c.S1, (byte)c.V0);
                        goto Label21;
                        // Octal. Bit 32 keeps 16 bits. Without an explicit precision, the zero
                        // flag sets precision to the full width with no sign adjustment, and
                        // precision is then raised to at least 1.
                        Label12: ;
                        c.V1 = pm.ReadU32(c.SP + 544U);
                        c.V0 = c.V1 + 4U;
                        pm.WriteU32(c.SP + 544U, c.V0);
                        c.A0 = pm.ReadU32(c.V1);
                        c.V1 = pm.ReadU32(c.SP + 528U);
                        c.V0 = c.V1 & 32U;
                        if (c.V0 == 0U) {
                            c.V0 = c.V1 & 16U;
                        } else {
                            c.V0 = c.V1 & 16U;
                            c.A0 = c.A0 & 65535U;
                        }
                        if (c.V0 != 0U) {
                            c.V0 = c.V1 & 8U;
                        } else {
                            c.V0 = c.V1 & 8U;
                            if (c.V0 != 0U) {
                                c.V0 = pm.ReadU32(c.SP + 532U);
                                pm.WriteU32(c.SP + 536U, c.V0);
                            }
                            c.V0 = pm.ReadU32(c.SP + 536U);
                            if ((int)c.V0 > 0) {
                                c.V0 = 1U;
                            } else {
                                c.V0 = 1U;
                                pm.WriteU32(c.SP + 536U, c.V0);
                            }
                        }
                        if (c.A0 == 0U) {
                            c.S0 = 0U;
                        } else {
                            c.S0 = 0U;
                            // Each pass emits the low 3 bits of A0 as a digit and shifts A0 right
                            // by 3. For example, 8 gives "10".
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.S1 = c.S1 - 1U;
                                c.V0 = c.A0 & 7U;
                                c.V0 = (uint)((int)c.V0 + 48);
                                pm.WriteU8(c.S1, (byte)c.V0);
                                c.A0 = c.A0 >> 3;
                                if (c.A0 == 0U) {
                                    break;
                                }
                                c.S0 = c.S0 + 1U;
                            }
                            c.S0 = c.S0 + 1U;
                        }
                        // With '#' (bit 4), a leading '0' is added only if at least one digit
                        // exists and the top digit is not already '0'. So 8 becomes "010", while 0
                        // gets no extra byte here.
                        c.V0 = pm.ReadU32(c.SP + 528U);
                        c.V0 = c.V0 & 4U;
                        if (c.V0 != 0U) {
                            if (c.S0 == 0U) {
                                c.V0 = 48U;
                            } else {
                                c.V0 = 48U;
                                c.V1 = pm.ReadU8(c.S1);
                                if (c.V1 == c.V0) {
                                    c.V0 = 48U;
                                } else {
                                    c.V0 = 48U;
                                    c.S1 = c.S1 - 1U;
                                    pm.WriteU8(c.S1, (byte)c.V0);
                                    c.S0 = c.S0 + 1U;
                                }
                            }
                        }
                        // Zero-fills up to the precision and then joins the shared field output.
                        c.V0 = pm.ReadU32(c.SP + 536U);
                        c.V0 = (int)c.S0 < (int)c.V0 ? 1U : 0U;
                        if (c.V0 == 0U) {
                            c.V1 = 48U;
                            goto Label21;
                        }
                        c.V1 = 48U;
                        c.S1 = c.S1 - 1U;
                        while (true) {
                            Interrupts.Poll(c, m);
                            pm.WriteU8(c.S1, (byte)c.V1);
                            c.V0 = pm.ReadU32(c.SP + 536U);
                            c.S0 = c.S0 + 1U;
                            c.V0 = (int)c.S0 < (int)c.V0 ? 1U : 0U;
                            if (c.V0 == 0U) {
                                break;
                            }
                            c.S1 = c.S1 - 1U;
                        }
                        c.S1 = c.S1 - 1U;
                        c.S1 = c.S1 + 1U;
                        goto Label21;
                        // Forces precision 8 and sets bits 16 and 64 (16+64 = 80), then falls into
                        // the first hex path. The result has at least 8 digits, and the zero flag
                        // is not turned into a precision.
                        Label13: ;
                        c.V1 = pm.ReadU32(c.SP + 528U);
                        c.V0 = 8U;
                        pm.WriteU32(c.SP + 536U, c.V0);
                        c.V1 = c.V1 | 80U;
                        pm.WriteU32(c.SP + 528U, c.V1);
                        // The two hex paths differ only in which 16-byte digit table address they
                        // load into A3.
                        Label14: ;
                        c.A3 = 0x80010000U;
                        c.A3 += 0x46CU;
                        goto Label16;
                        Label15: ;
                        c.A3 = 0x80010000U;
                        c.A3 += 0x480U;
                        // Takes the argument, keeps 16 bits when bit 32 is set, and without an
                        // explicit precision turns the zero flag into precision = width. When '#'
                        // is set, 2 is subtracted to leave room for the prefix, and precision is
                        // then at least 1.
                        Label16: ;
                        c.V1 = pm.ReadU32(c.SP + 544U);
                        c.V0 = c.V1 + 4U;
                        pm.WriteU32(c.SP + 544U, c.V0);
                        c.A0 = pm.ReadU32(c.V1);
                        c.V1 = pm.ReadU32(c.SP + 528U);
                        c.V0 = c.V1 & 32U;
                        if (c.V0 == 0U) {
                            c.V0 = c.V1 & 16U;
                        } else {
                            c.V0 = c.V1 & 16U;
                            c.A0 = c.A0 & 65535U;
                        }
                        if (c.V0 != 0U) {
                            c.V0 = c.V1 & 8U;
                        } else {
                            c.V0 = c.V1 & 8U;
                            if (c.V0 == 0U) {
                                c.V0 = c.V1 & 4U;
                            } else {
                                c.V0 = c.V1 & 4U;
                                c.A2 = pm.ReadU32(c.SP + 532U);
                                if (c.V0 == 0U) {
                                    pm.WriteU32(c.SP + 536U, c.A2);
                                } else {
                                    pm.WriteU32(c.SP + 536U, c.A2);
                                    c.V0 = c.A2 - 2U;
                                    pm.WriteU32(c.SP + 536U, c.V0);
                                }
                            }
                            c.V0 = pm.ReadU32(c.SP + 536U);
                            if ((int)c.V0 > 0) {
                                c.V0 = 1U;
                            } else {
                                c.V0 = 1U;
                                pm.WriteU32(c.SP + 536U, c.V0);
                            }
                        }
                        if (c.A0 == 0U) {
                            c.S0 = 0U;
                        } else {
                            c.S0 = 0U;
                            // Each pass uses A0 & 15 to pick a byte from the table at A3 and
                            // shifts A0 right by 4. As in the decimal loop, the last digit is
                            // stored after the break. For example, 0x1F gives two digits and S0 =
                            // 2.
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.S1 = c.S1 - 1U;
                                c.V0 = c.A0 & 15U;
                                c.A0 = c.A0 >> 4;
                                c.V0 = c.A3 + c.V0;
                                c.V0 = pm.ReadU8(c.V0);
                                c.S0 = c.S0 + 1U;
                                if (c.A0 == 0U) {
                                    break;
                                }
                                pm.WriteU8(c.S1, (byte)c.V0);
                            }
                            pm.WriteU8(c.S1, (byte)c.V0);
                        }
                        c.V0 = pm.ReadU32(c.SP + 536U);
                        c.V0 = (int)c.S0 < (int)c.V0 ? 1U : 0U;
                        if (c.V0 != 0U) {
                            c.V1 = 48U;
                            c.S1 = c.S1 - 1U;
                            while (true) {
                                Interrupts.Poll(c, m);
                                pm.WriteU8(c.S1, (byte)c.V1);
                                c.V0 = pm.ReadU32(c.SP + 536U);
                                c.S0 = c.S0 + 1U;
                                c.V0 = (int)c.S0 < (int)c.V0 ? 1U : 0U;
                                if (c.V0 == 0U) {
                                    break;
                                }
                                c.S1 = c.S1 - 1U;
                            }
                            c.S1 = c.S1 - 1U;
                            c.S1 = c.S1 + 1U;
                        }
                        // With '#', the conversion byte itself (still in A1) and then a '0' are
                        // placed in front, adding 2 to the count. This happens after zero padding,
                        // so padding zeros sit between the prefix and the digits.
                        c.V0 = pm.ReadU32(c.SP + 528U);
                        c.V0 = c.V0 & 4U;
                        if (c.V0 == 0U) {
                            c.V0 = 48U;
                            goto Label21;
                        }
                        c.V0 = 48U;
                        c.S1 = c.S1 - 1U;
                        pm.WriteU8(c.S1, (byte)c.A1);
                        c.S1 = c.S1 - 1U;
                        c.S0 = c.S0 + 2U;
                        pm.WriteU8(c.S1, (byte)c.V0);
                        goto Label21;
                        // Character. One argument word is consumed, but only its low byte becomes
                        // the one-byte field.
                        Label17: ;
                        c.V0 = pm.ReadU32(c.SP + 544U);
                        c.S1 = c.S1 - 1U;
                        c.V1 = c.V0 + 4U;
                        pm.WriteU32(c.SP + 544U, c.V1);
                        c.V0 = pm.ReadU8(c.V0);
                        c.S0 = 1U;
                        pm.WriteU8(c.S1, (byte)c.V0);
                        goto Label21;
                        // String. S1 becomes the pointer argument. With '#', the first byte is
                        // taken as the length and skipped, and when bit 16 is set that length is
                        // capped at the precision.
                        Label18: ;
                        c.V0 = pm.ReadU32(c.SP + 544U);
                        c.V1 = c.V0 + 4U;
                        pm.WriteU32(c.SP + 544U, c.V1);
                        c.V1 = pm.ReadU32(c.SP + 528U);
                        c.S1 = pm.ReadU32(c.V0);
                        c.V0 = c.V1 & 4U;
                        if (c.V0 == 0U) {
                            c.V0 = c.V1 & 16U;
                        } else {
                            c.V0 = c.V1 & 16U;
                            c.S0 = pm.ReadU8(c.S1);
                            if (c.V0 == 0U) {
                                c.S1 = c.S1 + 1U;
                                goto Label21;
                            }
                            c.S1 = c.S1 + 1U;
                            c.V1 = pm.ReadU32(c.SP + 536U);
                            c.V0 = (int)c.V1 < (int)c.S0 ? 1U : 0U;
                            if (c.V0 == 0U) {
                                goto Label21;
                            }
                            c.S0 = c.V1;
                            goto Label21;
                        }
                        if (c.V0 != 0U) {
                            c.A0 = c.S1;
                        } else {
                            c.A0 = c.S1;
                            c.A0 = c.S1;
                            // RA is set to a fixed return address before each helper call, and the
                            // helper's result comes back in V0. Without a precision, strlen gives
                            // the field length.
                            c.RA = 0x80016830U;
                            strlen(c, m);
                            c.S0 = c.V0;
                            goto Label21;
                        }
                        // memchr(S1, 0, precision) bounds the scan. A hit gives length = hit - S1,
                        // and no NUL within the precision gives length = precision.
                        c.A2 = pm.ReadU32(c.SP + 536U);
                        c.A1 = 0U;
                        c.RA = 0x80016844U;
                        memchr(c, m);
                        if (c.V0 != 0U) {
                            c.S0 = c.V0 - c.S1;
                            goto Label21;
                        }
                        c.S0 = c.V0 - c.S1;
                        c.S0 = pm.ReadU32(c.SP + 536U);
                        goto Label21;
                        // Stores the current output count S2 through the pointer argument, as 16
                        // bits when bit 32 is set and as 32 bits otherwise. Nothing is written to
                        // the output.
                        Label19: ;
                        c.V0 = pm.ReadU32(c.SP + 544U);
                        c.V1 = c.V0 + 4U;
                        pm.WriteU32(c.SP + 544U, c.V1);
                        c.V1 = pm.ReadU32(c.SP + 528U);
                        c.S1 = pm.ReadU32(c.V0);
                        c.V0 = c.V1 & 32U;
                        if (c.V0 != 0U) {
                            pm.WriteU16(c.S1, (ushort)c.S2);
                            goto Label23;
                        }
                        pm.WriteU32(c.S1, c.S2);
                        goto Label23;
                        // Reached for a byte outside the table range or a table entry mapped here.
                        // A '%' is emitted as a literal, while any other byte, including a NUL
                        // ending the format, stops formatting at Label24 with the text produced so
                        // far.
                        Label20: ;
                        c.V0 = 37U;
                        if (c.A1 != c.V0) {
                            c.V0 = c.S3 + c.S2;
                            goto Label24;
                        }
                        c.V0 = c.S3 + c.S2;
                    }
                    // Stores the literal byte at S3+S2 and counts it.
                    pm.WriteU8(c.V0, (byte)c.A1);
                    c.S2 = c.S2 + 1U;
                    goto Label23;
                    // Field output: S1 points at S0 bytes, and the width is at SP+532. A
                    // right-justified field first gets spaces, each one lowering the stored width.
                    // For example, S0 = 2 with width 5 writes 3 spaces, which brings the width
                    // down to 2.
                    Label21: ;
                    c.V0 = pm.ReadU32(c.SP + 532U);
                    c.V0 = (int)c.S0 < (int)c.V0 ? 1U : 0U;
                    if (c.V0 == 0U) {
                        c.A0 = c.S3 + c.S2;
                    } else {
                        c.A0 = c.S3 + c.S2;
                        c.V0 = pm.ReadU32(c.SP + 528U);
                        c.V0 = c.V0 & 1U;
                        if (c.V0 != 0U) {
                            c.A1 = c.S1;
                            goto Label22;
                        }
                        c.A1 = c.S1;
                        c.V1 = c.S2 + c.S3;
                        while (true) {
                            Interrupts.Poll(c, m);
                            pm.WriteU8(c.V1, (byte)c.S4);
                            c.V1 = c.V1 + 1U;
                            c.V0 = pm.ReadU32(c.SP + 532U);
                            c.V0 = c.V0 - 1U;
                            pm.WriteU32(c.SP + 532U, c.V0);
                            c.V0 = (int)c.S0 < (int)c.V0 ? 1U : 0U;
                            if (c.V0 == 0U) {
                                break;
                            }
                            c.S2 = c.S2 + 1U;
                        }
                        c.S2 = c.S2 + 1U;
                        c.A0 = c.S3 + c.S2;
                    }
                    c.A1 = c.S1;
                    // memmove copies the S0 field bytes to S3+S2. The source is either the digit
                    // area in the frame or, for strings, the caller's memory.
                    Label22: ;
                    c.A2 = c.S0;
                    c.RA = 0x80016904U;
                    memmove(c, m);
                    // Trailing spaces apply to left-justified fields, with S0 counted up to the
                    // width; for example, "ab" in width 4 gets two spaces. A right-justified field
                    // already has width ≤ S0 at this point, so it gets none.
                    c.V0 = pm.ReadU32(c.SP + 532U);
                    c.V0 = (int)c.S0 < (int)c.V0 ? 1U : 0U;
                    if (c.V0 == 0U) {
                        c.S2 = c.S2 + c.S0;
                    } else {
                        c.S2 = c.S2 + c.S0;
                        c.V1 = c.S2 + c.S3;
                        while (true) {
                            Interrupts.Poll(c, m);
                            pm.WriteU8(c.V1, (byte)c.S4);
                            c.V1 = c.V1 + 1U;
                            c.V0 = pm.ReadU32(c.SP + 532U);
                            c.S0 = c.S0 + 1U;
                            c.V0 = (int)c.S0 < (int)c.V0 ? 1U : 0U;
                            if (c.V0 == 0U) {
                                break;
                            }
                            c.S2 = c.S2 + 1U;
                        }
                        c.S2 = c.S2 + 1U;
                    }
                    // Moves the format pointer past the byte just handled, and a NUL ends the main
                    // loop.
                    Label23: ;
                    c.V1 = pm.ReadU32(c.SP + 588U);
                    c.V0 = c.V1 + 1U;
                    pm.WriteU32(c.SP + 588U, c.V0);
                    c.A1 = pm.ReadU8(c.V1 + 1U);
                    if (c.A1 == 0U) {
                        break;
                    }
                    c.V0 = 37U;
                } while (true);
                c.V0 = 37U;
            }
            // Terminates the output with a NUL and returns S2, the byte count without the NUL, in
            // V0. The saved registers and SP are then restored from the frame.
            Label24: ;
            c.V0 = c.S3 + c.S2;
            pm.WriteU8(c.V0, (byte)0);
            c.V0 = c.S2;
            c.RA = pm.ReadU32(c.SP + 580U);
            c.S6 = pm.ReadU32(c.SP + 576U);
            c.S5 = pm.ReadU32(c.SP + 572U);
            c.S4 = pm.ReadU32(c.SP + 568U);
            c.S3 = pm.ReadU32(c.SP + 564U);
            c.S2 = pm.ReadU32(c.SP + 560U);
            c.S1 = pm.ReadU32(c.SP + 556U);
            c.S0 = pm.ReadU32(c.SP + 552U);
            c.SP = c.SP + 584U;
        }
    }
}
