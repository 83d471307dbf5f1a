/*
 * Steps a 16-bit value in a record by 3 in one of four ways, chosen by the low two bits of A0,
 * then tests the new spot with a probe function. The record is reached through a pointer at a
 * fixed address, and the change goes to its +6 halfword for 0 and 1 or its +2 halfword for 2 and
 * 3. A probe result of zero steps the +0 or +4 word back and moves one of the +8/+C words into the
 * other. A nonzero result adds a correction from the probe buffer and probes again 4 units
 * further, and a second hit also moves the word. The probe writes a buffer at SP+0x10, whose first
 * halfword becomes the S1 flag bits. V0 returns a byte packing a direction code, a 128 or 64
 * outcome and values taken from S1.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te3 {
    /// <summary>
    /// Takes the selector in A0 and returns the packed byte in V0. S0 to S5 and RA are saved in the
    /// 0x58-byte frame and restored before return, so the caller sees them unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_UnkCollisionFunc4(CpuContext c, IMemory m) {
        PSMemory __p = (PSMemory)m;
        c.SP -= 0x58;
        __p.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = c.A0;
        __p.WriteU32(c.SP + 0x50, c.RA);
        __p.WriteU32(c.SP + 0x4C, c.S5);
        __p.WriteU32(c.SP + 0x48, c.S4);
        __p.WriteU32(c.SP + 0x44, c.S3);
        __p.WriteU32(c.SP + 0x40, c.S2);
        __p.WriteU32(c.SP + 0x3C, c.S1);
        // func_801BE058 runs before A0 is masked, with A0 as passed; S0 keeps the full A0 across
        // that call.
        c.RA = 2149326580u;
        func_801BE058(c, m);
        // S2, S4 and S5 start at zero, so any path that reaches the packing code without setting
        // them adds nothing from them; S1 is zeroed on every branch below for the same reason.
        c.S2 = 0u;
        c.S4 = 0u;
        c.S5 = 0u;
        // Only the low two bits pick the path. A value of 1 continues after the else and subtracts
        // 3 from +6; 0 goes to block_3 and adds 3 to +6; 2 goes to L_801BE3DC and adds 3 to +2; 3
        // goes to L_801BE618 and subtracts 3 from +2. S0 keeps this value unless a path below
        // overwrites it.
        c.S0 = c.S0 & 3u;
        c.V1 = c.S0 & 255u;
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.S1 = 0u;
        } else {
            c.S1 = 0u;
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.A2 = c.SP + 0x10;
                    goto block_3;
                }
                c.A2 = c.SP + 0x10;
                c.V0 = c.S1 & 32768u;
                goto L_801BE760;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.V0 = 3u;
                goto L_801BE3DC;
            }
            c.V0 = 3u;
            if (c.V1 == c.V0) {
                c.A2 = c.SP + 0x10;
                goto L_801BE618;
            }
            c.A2 = c.SP + 0x10;
            c.V0 = c.S1 & 32768u;
            goto L_801BE760;
            // Selector 0 adds 3 to the +6 halfword, stores it back and probes there. A0 holds the
            // +2 halfword sign-extended, A2 points at the SP+0x10 result buffer and A3 is zero.
            block_3:
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = __p.ReadU32(c.V0 - 15764u);
            // S3 holds the address of the probe's function pointer slot, and the second probe
            // reloads the pointer through it.
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14664u;
            c.A1 = __p.ReadU16(c.V0 + 0x6);
            c.A0 = unchecked((uint)(short)(__p.ReadU16(c.V0 + 0x2)));
            c.A1 = c.A1 + 3u;
            __p.WriteU16(c.V0 + 0x6, (ushort)(int)(short)(c.A1));
            // The shift pair truncates A1 to 16 bits and sign-extends it, so the probe gets the
            // value that was stored as a halfword; 0x0001FFFF becomes -1.
            c.A1 = c.A1 << 16;
            c.V0 = __p.ReadU32(c.S3 + 0x0);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149326724u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = __p.ReadU32(c.SP + 0x10);
            // A zero first word in the buffer skips this else and runs the block after it, which
            // steps +0 back by +8.
            if (c.V0 == 0u) {
                c.A2 = c.SP + 0x10;
            } else {
                c.A2 = c.SP + 0x10;
                c.A3 = 0u;
                c.V0 = 2147942400u;
                // V0 was overwritten by the result word, so the record pointer is loaded again.
                c.V0 = __p.ReadU32(c.V0 - 15764u);
                // S1 keeps the buffer's first halfword for the flag packing at the end. The
                // SP+0x28 halfword is added to the stepped +6 and stored, then the probe repeats
                // at that value minus 4. With +6 moved to 103 and an offset of 0xFFFE, 101 is
                // stored and the second probe is at 97.
                c.S1 = __p.ReadU16(c.SP + 0x10);
                c.V1 = __p.ReadU16(c.SP + 0x28);
                c.A1 = __p.ReadU16(c.V0 + 0x6);
                c.A0 = unchecked((uint)(short)(__p.ReadU16(c.V0 + 0x2)));
                c.A1 = c.A1 + c.V1;
                __p.WriteU16(c.V0 + 0x6, (ushort)(int)(short)(c.A1));
                c.A1 = c.A1 - 4u;
                c.A1 = c.A1 << 16;
                c.V0 = __p.ReadU32(c.S3 + 0x0);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149326800u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = __p.ReadU32(c.SP + 0x10);
                // Only bit 1 of the second result decides here, whereas selectors 2 and 3 test bit
                // 0; when it is clear, packing runs with S0 still 0 and S2 still 0.
                c.V0 = c.V0 & 2u;
                if (c.V0 == 0u) {
                    c.V0 = c.S1 & 32768u;
                    goto L_801BE760;
                }
                c.V0 = c.S1 & 32768u;
                // On a second hit S2 becomes 64, +C gets minus the absolute value of +8, and +8 is
                // cleared. A positive +8 takes S0 = 2 and goes to L_801BE25C, which negates it.
                // Any other value takes S0 = 3, is negated in +8, and is negated again there, so
                // +8 = 5 and +8 = -5 both give +C = -5.
                c.V1 = 2147942400u;
                c.V1 = __p.ReadU32(c.V1 - 15764u);
                c.V0 = __p.ReadU32(c.V1 + 0x8);
                if ((int)c.V0 <= 0) {
                    c.S2 = 64u;
                } else {
                    c.S2 = 64u;
                    c.S0 = 2u;
                    goto L_801BE25C;
                }
                c.S0 = 3u;
                c.V0 = 0u - c.V0;
                __p.WriteU32(c.V1 + 0x8, c.V0);
                goto L_801BE1F0;
            }
            // With a zero first result, S2 becomes 128 and +8 is subtracted from +0. +C then gets
            // the absolute value of +8 through L_801BE0E4, with S0 = 3 when +8 was positive and 2
            // otherwise.
            c.A0 = 2147942400u;
            c.A0 = __p.ReadU32(c.A0 - 15764u);
            c.S2 = 128u;
            c.V0 = __p.ReadU32(c.A0 + 0x0);
            c.V1 = __p.ReadU32(c.A0 + 0x8);
            c.A1 = __p.ReadU32(c.A0 + 0x8);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0) {
                __p.WriteU32(c.A0 + 0x0, c.V0);
            } else {
                __p.WriteU32(c.A0 + 0x0, c.V0);
                c.S0 = 3u;
                goto L_801BE0E4;
            }
            c.S0 = 2u;
            c.V0 = 0u - c.A1;
            __p.WriteU32(c.A0 + 0x8, c.V0);
            goto L_801BE0E4;
        }
        // Selector 1 mirrors block_3 with 3 subtracted from +6; its second probe adds the SP+0x30
        // halfword and probes at the stored value plus 4.
        c.A2 = c.SP + 0x10;
        c.A3 = 0u;
        c.V0 = 2147942400u;
        c.V0 = __p.ReadU32(c.V0 - 15764u);
        c.S3 = 2147745792u;
        c.S3 = c.S3 - 14664u;
        c.A1 = __p.ReadU16(c.V0 + 0x6);
        c.A0 = unchecked((uint)(short)(__p.ReadU16(c.V0 + 0x2)));
        c.A1 = c.A1 - 3u;
        __p.WriteU16(c.V0 + 0x6, (ushort)(int)(short)(c.A1));
        c.A1 = c.A1 << 16;
        c.V0 = __p.ReadU32(c.S3 + 0x0);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149326992u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = __p.ReadU32(c.SP + 0x10);
        if (c.V0 == 0u) {
            c.A2 = c.SP + 0x10;
            goto block_20;
        }
        c.A2 = c.SP + 0x10;
        c.A3 = 0u;
        c.V0 = 2147942400u;
        c.V0 = __p.ReadU32(c.V0 - 15764u);
        c.S1 = __p.ReadU16(c.SP + 0x10);
        c.V1 = __p.ReadU16(c.SP + 0x30);
        c.A1 = __p.ReadU16(c.V0 + 0x6);
        c.A0 = unchecked((uint)(short)(__p.ReadU16(c.V0 + 0x2)));
        c.A1 = c.A1 + c.V1;
        __p.WriteU16(c.V0 + 0x6, (ushort)(int)(short)(c.A1));
        c.A1 = c.A1 + 4u;
        c.A1 = c.A1 << 16;
        c.V0 = __p.ReadU32(c.S3 + 0x0);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149327068u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = __p.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 2u;
        if (c.V0 == 0u) {
            c.V0 = c.S1 & 32768u;
            goto L_801BE760;
        }
        c.V0 = c.S1 & 32768u;
        c.V1 = 2147942400u;
        c.V1 = __p.ReadU32(c.V1 - 15764u);
        c.V0 = __p.ReadU32(c.V1 + 0x8);
        // A second hit under selector 1 sets S2 = 64, gives +C the absolute value of +8 and clears
        // +8. S0 is 2 for a positive +8 and 3 otherwise; +8 = -6 is negated to 6, and L_801BE0E4
        // copies 6 to +C.
        if ((int)c.V0 <= 0) {
            c.S2 = 64u;
        } else {
            c.S2 = 64u;
            c.S0 = 2u;
            goto L_801BE0E4;
        }
        c.S0 = 3u;
        c.V0 = 0u - c.V0;
        __p.WriteU32(c.V1 + 0x8, c.V0);
        // This shared tail copies the current +8 word to +C unchanged and clears +8, so any sign
        // change must happen before the jump here.
        L_801BE0E4:
        c.V0 = 2147942400u;
        c.V0 = __p.ReadU32(c.V0 - 15764u);
        c.V1 = __p.ReadU32(c.V0 + 0x8);
        __p.WriteU32(c.V0 + 0x8, 0u);
        __p.WriteU32(c.V0 + 0xC, c.V1);
        goto L_801BE754;
        // With a zero first result under selector 1, S2 = 128 and +0 is stepped back by +8. +C
        // ends equal to the original +8 on both branches: a positive value takes S0 = 3 and goes
        // straight to L_801BE0E4, while any other value takes S0 = 2, is negated here and negated
        // back at L_801BE25C.
        block_20:
        c.A0 = 2147942400u;
        c.A0 = __p.ReadU32(c.A0 - 15764u);
        c.S2 = 128u;
        c.V0 = __p.ReadU32(c.A0 + 0x0);
        c.V1 = __p.ReadU32(c.A0 + 0x8);
        c.A1 = __p.ReadU32(c.A0 + 0x8);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            __p.WriteU32(c.A0 + 0x0, c.V0);
        } else {
            __p.WriteU32(c.A0 + 0x0, c.V0);
            c.S0 = 3u;
            goto L_801BE1F0;
        }
        c.S0 = 2u;
        c.V0 = 0u - c.A1;
        __p.WriteU32(c.A0 + 0x8, c.V0);
        // This reloads the record and its +8 word for L_801BE25C, which stores the negation of
        // that word in +C and clears +8.
        L_801BE1F0:
        c.V1 = 2147942400u;
        c.V1 = __p.ReadU32(c.V1 - 15764u);
        c.V0 = __p.ReadU32(c.V1 + 0x8);
        L_801BE25C:
        __p.WriteU32(c.V1 + 0x8, 0u);
        c.V0 = 0u - c.V0;
        __p.WriteU32(c.V1 + 0xC, c.V0);
        goto L_801BE754;
        // Selector 2 works on the other halfword: 3 is added to +2, passed in A0, while +6 goes
        // sign-extended in A1. The second probe adds the SP+0x24 halfword, probes at minus 4 and
        // tests bit 0, and +4 and +C take the roles of +0 and +8.
        L_801BE3DC:
        c.A2 = c.SP + 0x10;
        c.A3 = 0u;
        c.V0 = 2147942400u;
        c.V0 = __p.ReadU32(c.V0 - 15764u);
        c.S3 = 2147745792u;
        c.S3 = c.S3 - 14664u;
        c.A0 = __p.ReadU16(c.V0 + 0x2);
        c.A1 = unchecked((uint)(short)(__p.ReadU16(c.V0 + 0x6)));
        c.A0 = c.A0 + 3u;
        __p.WriteU16(c.V0 + 0x2, (ushort)(int)(short)(c.A0));
        c.A0 = c.A0 << 16;
        c.V0 = __p.ReadU32(c.S3 + 0x0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149327312u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = __p.ReadU32(c.SP + 0x10);
        if (c.V0 == 0u) {
            c.A2 = c.SP + 0x10;
        } else {
            c.A2 = c.SP + 0x10;
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = __p.ReadU32(c.V0 - 15764u);
            c.S1 = __p.ReadU16(c.SP + 0x10);
            c.V1 = __p.ReadU16(c.SP + 0x24);
            c.A0 = __p.ReadU16(c.V0 + 0x2);
            c.A1 = unchecked((uint)(short)(__p.ReadU16(c.V0 + 0x6)));
            c.A0 = c.A0 + c.V1;
            __p.WriteU16(c.V0 + 0x2, (ushort)(int)(short)(c.A0));
            c.A0 = c.A0 - 4u;
            c.A0 = c.A0 << 16;
            c.V0 = __p.ReadU32(c.S3 + 0x0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149327388u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = __p.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.V0 = c.S1 & 32768u;
                goto L_801BE760;
            }
            c.V0 = c.S1 & 32768u;
            c.V1 = 2147942400u;
            c.V1 = __p.ReadU32(c.V1 - 15764u);
            // A second hit sets S2 = 64, gives +8 minus the absolute value of +C and clears +C. S0
            // is 0 for a positive +C and 1 otherwise.
            c.V0 = __p.ReadU32(c.V1 + 0xC);
            if ((int)c.V0 <= 0) {
                c.S2 = 64u;
            } else {
                c.S2 = 64u;
                c.S0 = 0u;
                goto block_54;
            }
            c.S0 = 1u;
            c.V0 = 0u - c.V0;
            __p.WriteU32(c.V1 + 0xC, c.V0);
            goto L_801BE544;
        }
        // With a zero first result, S2 = 128 and +4 is stepped back by +C. +8 then gets the
        // absolute value of +C through L_801BE51C, with S0 = 1 for a positive +C and 0 otherwise.
        c.A0 = 2147942400u;
        c.A0 = __p.ReadU32(c.A0 - 15764u);
        c.S2 = 128u;
        c.V0 = __p.ReadU32(c.A0 + 0x4);
        c.V1 = __p.ReadU32(c.A0 + 0xC);
        c.A1 = __p.ReadU32(c.A0 + 0xC);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            __p.WriteU32(c.A0 + 0x4, c.V0);
        } else {
            __p.WriteU32(c.A0 + 0x4, c.V0);
            c.S0 = 1u;
            goto L_801BE51C;
        }
        c.S0 = 0u;
        c.V0 = 0u - c.A1;
        __p.WriteU32(c.A0 + 0xC, c.V0);
        goto L_801BE51C;
        // Selector 3 subtracts 3 from +2; its second probe adds the SP+0x2C halfword and probes at
        // plus 4.
        L_801BE618:
        c.A3 = 0u;
        c.V0 = 2147942400u;
        c.V0 = __p.ReadU32(c.V0 - 15764u);
        c.S3 = 2147745792u;
        c.S3 = c.S3 - 14664u;
        c.A0 = __p.ReadU16(c.V0 + 0x2);
        c.A1 = unchecked((uint)(short)(__p.ReadU16(c.V0 + 0x6)));
        c.A0 = c.A0 - 3u;
        __p.WriteU16(c.V0 + 0x2, (ushort)(int)(short)(c.A0));
        c.A0 = c.A0 << 16;
        c.V0 = __p.ReadU32(c.S3 + 0x0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149327576u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = __p.ReadU32(c.SP + 0x10);
        if (c.V0 == 0u) {
            c.A2 = c.SP + 0x10;
            goto L_801BE698;
        }
        c.A2 = c.SP + 0x10;
        c.A3 = 0u;
        c.V0 = 2147942400u;
        c.V0 = __p.ReadU32(c.V0 - 15764u);
        c.S1 = __p.ReadU16(c.SP + 0x10);
        c.V1 = __p.ReadU16(c.SP + 0x2C);
        c.A0 = __p.ReadU16(c.V0 + 0x2);
        c.A1 = unchecked((uint)(short)(__p.ReadU16(c.V0 + 0x6)));
        c.A0 = c.A0 + c.V1;
        __p.WriteU16(c.V0 + 0x2, (ushort)(int)(short)(c.A0));
        c.A0 = c.A0 + 4u;
        c.A0 = c.A0 << 16;
        c.V0 = __p.ReadU32(c.S3 + 0x0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149327652u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = __p.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            c.V0 = c.S1 & 32768u;
            goto L_801BE760;
        }
        c.V0 = c.S1 & 32768u;
        c.V1 = 2147942400u;
        c.V1 = __p.ReadU32(c.V1 - 15764u);
        c.V0 = __p.ReadU32(c.V1 + 0xC);
        // A second hit sets S2 = 64, and +8 gets the absolute value of +C through L_801BE51C. S0
        // is 0 for a positive +C and 1 otherwise.
        if ((int)c.V0 <= 0) {
            c.S2 = 64u;
        } else {
            c.S2 = 64u;
            c.S0 = 0u;
            goto L_801BE51C;
        }
        c.S0 = 1u;
        c.V0 = 0u - c.V0;
        __p.WriteU32(c.V1 + 0xC, c.V0);
        // This counterpart of L_801BE0E4 copies +C to +8 unchanged and clears +C.
        L_801BE51C:
        c.V0 = 2147942400u;
        c.V0 = __p.ReadU32(c.V0 - 15764u);
        c.V1 = __p.ReadU32(c.V0 + 0xC);
        __p.WriteU32(c.V0 + 0xC, 0u);
        __p.WriteU32(c.V0 + 0x8, c.V1);
        goto L_801BE754;
        // With a zero first result under selector 3, S2 = 128 and +4 is stepped back by +C. +8
        // gets minus the absolute value of +C through L_801BE544 and block_54, with S0 = 1 for a
        // positive +C and 0 otherwise.
        L_801BE698:
        c.A0 = 2147942400u;
        c.A0 = __p.ReadU32(c.A0 - 15764u);
        c.S2 = 128u;
        c.V0 = __p.ReadU32(c.A0 + 0x4);
        c.V1 = __p.ReadU32(c.A0 + 0xC);
        c.A1 = __p.ReadU32(c.A0 + 0xC);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            __p.WriteU32(c.A0 + 0x4, c.V0);
        } else {
            __p.WriteU32(c.A0 + 0x4, c.V0);
            c.S0 = 1u;
            goto L_801BE544;
        }
        c.S0 = 0u;
        c.V0 = 0u - c.A1;
        __p.WriteU32(c.A0 + 0xC, c.V0);
        L_801BE544:
        c.V1 = 2147942400u;
        c.V1 = __p.ReadU32(c.V1 - 15764u);
        c.V0 = __p.ReadU32(c.V1 + 0xC);
        // This stores the negation of V0 in +8 and clears +C.
        block_54:
        __p.WriteU32(c.V1 + 0xC, 0u);
        c.V0 = 0u - c.V0;
        __p.WriteU32(c.V1 + 0x8, c.V0);
        // On the zero-first-result paths S1 is still 0, so they add no flag values.
        L_801BE754:
        c.V0 = c.S1 & 32768u;
        // Each test reads the mask computed in the step before it. 0x8000 sets S4 = 4, 0x1000 sets
        // S4 = 8 and 0x2000 sets S4 = 12, while 0x800 sets S5 = 32 and 0x4000 sets S5 = 16. A
        // later test overrides an earlier one that sets the same register.
        L_801BE760:
        if (c.V0 == 0u) {
            c.V0 = c.S1 & 4096u;
        } else {
            c.V0 = c.S1 & 4096u;
            c.S4 = 4u;
        }
        if (c.V0 == 0u) {
            c.V0 = c.S1 & 8192u;
        } else {
            c.V0 = c.S1 & 8192u;
            c.S4 = 8u;
        }
        if (c.V0 == 0u) {
            c.V0 = c.S1 & 2048u;
        } else {
            c.V0 = c.S1 & 2048u;
            c.S4 = 12u;
        }
        if (c.V0 == 0u) {
            c.V0 = c.S1 & 16384u;
        } else {
            c.V0 = c.S1 & 16384u;
            c.S5 = 32u;
        }
        if (c.V0 == 0u) {
            c.V0 = c.S0 + c.S2;
        } else {
            c.V0 = c.S0 + c.S2;
            c.S5 = 16u;
        }
        // The result is (S0 + S2 + S4 + S5) & 0xFF. Selector 1 with a second hit and a positive +8
        // gives S0 = 2 and S2 = 64, and flags 0x8000|0x4000 add 4 and 16 for 86.
        c.V0 = c.S4 + c.V0;
        c.S0 = c.S5 + c.V0;
        c.V0 = c.S0 & 255u;
        // Saved registers are restored only after V0 is set, so the result survives the epilogue.
        c.RA = __p.ReadU32(c.SP + 0x50);
        c.S5 = __p.ReadU32(c.SP + 0x4C);
        c.S4 = __p.ReadU32(c.SP + 0x48);
        c.S3 = __p.ReadU32(c.SP + 0x44);
        c.S2 = __p.ReadU32(c.SP + 0x40);
        c.S1 = __p.ReadU32(c.SP + 0x3C);
        c.S0 = __p.ReadU32(c.SP + 0x38);
        c.SP += 0x58;
        return;
    }

}
