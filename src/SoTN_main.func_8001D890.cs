/*
 * Advances a sequence player's timing and decodes its events. Sequence records are 172 bytes each;
 * the record is found by taking a pointer from a table at 2148073472 + 0x7C9C, indexed by the
 * first index times 4, and adding 172 times the second index. func_8001D890 is the per-call timing
 * step. It counts down the divider at +110 or subtracts the step at +112 from the pending delta at
 * +136. When an event is due, it calls _SsGetSeqData repeatedly until the deltas add up to the
 * step. _SsGetSeqData reads one MIDI-style event at the read pointer at +4 and dispatches it to
 * the note, program, control, pitch bend or meta handlers. Note-on and program change also store
 * the following delta at +136, which the loop reads back.
 */
using System.Runtime.CompilerServices;
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_main
{
    /// <summary>
    /// Saves RA and S0–S3 at SP+32..48 but never lowers SP, yet it ends with SP += 56. Entry
    /// therefore expects the 56-byte frame to be reserved already. A0 must arrive as a table byte
    /// offset (index*4), and V0 as the second index times 43; the shift by 2 then gives the
    /// 172-byte stride.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8001D890(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        a.WriteU32(c.SP + 48u, c.RA);
        a.WriteU32(c.SP + 44u, c.S3);
        a.WriteU32(c.SP + 40u, c.S2);
        a.WriteU32(c.SP + 36u, c.S1);
        a.WriteU32(c.SP + 32u, c.S0);
        c.At = 2148073472u;
        c.At += c.A0;
        c.V1 = a.ReadU32(c.At + 0x7C9Cu);
        c.V0 <<= 2;
        c.S1 = c.V0 + c.V1;
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 112u);
        c.V1 = a.ReadU32(c.S1 + 136u);
        // A0 is the pending delta minus the step; a positive result means this call does not reach
        // an event.
        c.A0 = c.V1 - c.V0;
        if ((int)c.A0 <= 0)
        {
            c.A2 = c.V0;
        }
        else
        {
            c.A2 = c.V0;
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 110u);
            // While the +110 counter is positive, the call only decrements it and returns. For
            // example, a value of 3 becomes 2 and no event is read.
            if ((int)c.V1 <= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 -= 1u;
                a.WriteU16(c.S1 + 110u, (ushort)c.V0);
                goto L_8001D984;
            }
            // When the counter hits zero, it is reloaded with the step value held in A2 and the
            // pending delta drops by one. A negative counter instead subtracts the step from the
            // pending delta.
            if (c.V1 == 0u)
            {
                c.V0 = a.ReadU32(c.S1 + 136u);
                a.WriteU16(c.S1 + 110u, (ushort)c.A2);
                c.V0 -= 1u;
                goto L_8001D980;
            }
            a.WriteU32(c.S1 + 136u, c.A0);
            goto L_8001D984;
        }
        c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.S0 = c.V1;
            goto L_8001D984;
        }
        // Event is due: S0 starts from the leftover delta, and A3/A1 are kept in S3/S2 because the
        // calls below overwrite the argument registers.
        c.S0 = c.V1;
        c.S3 = c.A3;
        c.S2 = c.A1;
        c.A0 = (uint)((int)c.S3 >> 16);
        // Worked example: step 10, leftover 4. An event with delta 3 gives S0 = 7 and the loop
        // reads another. The next delta of 5 gives S0 = 12 ≥ 10, which ends the loop and stores 2.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = (uint)((int)c.S2 >> 16);
            c.RA = 0x8001D92Cu;
            _SsGetSeqData(c, m);
            c.V0 = a.ReadU32(c.S1 + 136u);
            // A zero delta adds nothing, so the next event is decoded at the same time point.
            if (c.V0 == 0u)
            {
                c.A0 = (uint)((int)c.S3 >> 16);
            }
            else
            {
                c.A0 = (uint)((int)c.S3 >> 16);
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 112u);
                c.S0 = c.S0 + c.V0;
                c.V0 = (uint)(((int)c.S0 < (int)c.V1) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = c.S0 - c.V1;
            }
        }

        // Stores the remainder past the step as the new pending delta.
        c.V0 = c.S0 - c.V1;

    L_8001D980:
        a.WriteU32(c.S1 + 136u, c.V0);

    L_8001D984:
        c.RA = a.ReadU32(c.SP + 48u);
        c.S3 = a.ReadU32(c.SP + 44u);
        c.S2 = a.ReadU32(c.SP + 40u);
        c.S1 = a.ReadU32(c.SP + 36u);
        c.S0 = a.ReadU32(c.SP + 32u);
        c.SP += 56u;
    }

    /// <summary>
    /// Repeats the zero-counter branch of func_8001D890 as its own entry. It relies on S1, A2 and
    /// the 56-byte frame being set exactly as func_8001D890 leaves them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8001D8F0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = a.ReadU32(c.S1 + 136u);
        a.WriteU16(c.S1 + 110u, (ushort)c.A2);
        c.V0 -= 1u;
        a.WriteU32(c.S1 + 136u, c.V0);
        c.RA = a.ReadU32(c.SP + 48u);
        c.S3 = a.ReadU32(c.SP + 44u);
        c.S2 = a.ReadU32(c.SP + 40u);
        c.S1 = a.ReadU32(c.SP + 36u);
        c.S0 = a.ReadU32(c.SP + 32u);
        c.SP += 56u;
    }

    /// <summary>
    /// Consumes one event from the record's data stream and hands it to the matching handler.
    /// Status and channel are remembered at +17 and +18 so that bytes without bit 7 reuse the last
    /// status.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _SsGetSeqData(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 40u;
        // Only the low 16 bits of each index are used, sign-extended.
        c.A0 <<= 16;
        a.WriteU32(c.SP + 32u, c.S4);
        c.S4 = (uint)((int)c.A0 >> 16);
        c.V1 = c.S4 << 2;
        c.A1 <<= 16;
        a.WriteU32(c.SP + 24u, c.S2);
        c.S2 = (uint)((int)c.A1 >> 16);
        // V0 = S2*3, *12, *11, *44, *43. The shift below makes it S2*172, the record size.
        c.V0 = c.S2 << 1;
        c.V0 += c.S2;
        c.V0 <<= 2;
        c.V0 -= c.S2;
        c.V0 <<= 2;
        c.V0 -= c.S2;
        a.WriteU32(c.SP + 36u, c.RA);
        a.WriteU32(c.SP + 28u, c.S3);
        a.WriteU32(c.SP + 20u, c.S1);
        a.WriteU32(c.SP + 16u, c.S0);
        c.At = 2148073472u;
        c.At += c.V1;
        c.V1 = a.ReadU32(c.At + 0x7C9Cu);
        c.V0 <<= 2;
        c.S1 = c.V0 + c.V1;
        // Advances the read pointer past the byte before decoding it; A3 keeps that byte's
        // address.
        c.A3 = a.ReadU32(c.S1 + 4u);
        c.V0 = c.A3 + 1u;
        a.WriteU32(c.S1 + 4u, c.V0);
        c.S0 = a.ReadU8(c.A3);
        c.V0 = c.S0 & 0x80u;
        // Bit 7 clear means running status: this byte is already the first data byte.
        if (c.V0 == 0u)
        {
            c.A1 = c.S0 & 15u;
        }
        else
        {
            c.A1 = c.S0 & 15u;
            // The high nibble selects the handler and the low nibble is the channel, written to
            // +18.
            c.A2 = c.S0 & 0xF0u;
            c.V0 = 0xC0u;
            if (c.A2 == c.V0)
            {
                a.WriteU8(c.S1 + 18u, (byte)c.A1);
            }
            else
            {
                a.WriteU8(c.S1 + 18u, (byte)c.A1);
                // Statuses of 193 and above (the 0xD0, 0xE0 and 0xF0 groups) are checked here; the
                // rest fall to the 0x90/0xB0 tests.
                c.V0 = (uint)(((int)c.A2 < 193) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = 0x90u;
                }
                else
                {
                    c.V0 = 0x90u;
                    if (c.A2 == c.V0)
                    {
                        c.V0 = 0xB0u;
                        goto L_8001DAB0;
                    }
                    c.V0 = 0xB0u;
                    if (c.A2 == c.V0)
                    {
                        c.A0 = c.S4;
                        goto L_8001DA9C;
                    }
                    c.A0 = c.S4;
                    goto L_8001DB38;
                }
                c.V0 = 0xE0u;
                if (c.A2 == c.V0)
                {
                    c.V0 = 0xF0u;
                    goto L_8001DAD8;
                }
                c.V0 = 0xF0u;
                if (c.A2 == c.V0)
                {
                    c.A0 = c.S4;
                    goto L_8001DAC8;
                }
                // Any other status group (0x80, 0xA0, 0xD0) consumes only the status byte and does
                // nothing else.
                c.A0 = c.S4;
                goto L_8001DB38;
            // Note-on reads two data bytes, note and velocity. It then reads the delta after them
            // into +136 before _SsNoteOn runs.
            L_8001DAB0:
                c.A0 = c.S4;
                c.V1 = a.ReadU32(c.S1 + 4u);
                c.V0 = 0x90u;
                a.WriteU8(c.S1 + 17u, (byte)c.V0);
                c.V0 = c.V1 + 1u;
                a.WriteU32(c.S1 + 4u, c.V0);
                c.S0 = a.ReadU8(c.V1);
                c.V0 = c.V1 + 2u;
                a.WriteU32(c.S1 + 4u, c.V0);
                c.S3 = a.ReadU8(c.V1 + 1u);
                c.A1 = c.S2;
                c.RA = 0x8001DA74u;
                _SsReadDeltaValue(c, m);
                c.A0 = c.S4;
                c.A1 = c.S2;
                a.WriteU32(c.S1 + 136u, c.V0);
                c.A2 = c.S0;
                goto L_8001DADC;
            // Control change consumes one data byte and passes it in A2.
            L_8001DA9C:
                c.V0 = a.ReadU32(c.S1 + 4u);
                c.V1 = 0xB0u;
                a.WriteU8(c.S1 + 17u, (byte)c.V1);
                c.V1 = c.V0 + 1u;
                a.WriteU32(c.S1 + 4u, c.V1);
                c.A2 = a.ReadU8(c.V0);
                c.A1 = c.S2;
                c.RA = 0x8001DAA8u;
                _SsSetControlChange(c, m);
                goto L_8001DB38;
            }
            // Program change passes the next byte as the program; _SsSetProgramChange reads the
            // following delta itself.
            c.A0 = c.S4;
            c.V0 = a.ReadU32(c.S1 + 4u);
            c.V1 = 0xC0u;
            a.WriteU8(c.S1 + 17u, (byte)c.V1);
            c.V1 = c.V0 + 1u;
            a.WriteU32(c.S1 + 4u, c.V1);
            c.A2 = a.ReadU8(c.V0);
            c.A1 = c.S2;
            c.RA = 0x8001DAD4u;
            _SsSetProgramChange(c, m);
            goto L_8001DB38;
        // Pitch bend skips one byte without reading it here before calling _SsSetPitchBend.
        L_8001DAD8:
            c.A0 = c.S4;
            c.A1 = c.S2;
            c.V0 = a.ReadU32(c.S1 + 4u);
            c.V1 = 0xE0u;
            a.WriteU8(c.S1 + 17u, (byte)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU32(c.S1 + 4u, c.V0);
            c.RA = 0x8001DAFCu;
            _SsSetPitchBend(c, m);
            goto L_8001DB38;
        // The 0xF0 group is remembered as 0xFF in +17, and the running-status dispatch below
        // compares against 0xFF. The next byte goes to _SsGetMetaEvent in A2.
        L_8001DAC8:
            c.V0 = a.ReadU32(c.S1 + 4u);
            c.V1 = 0xFFu;
            a.WriteU8(c.S1 + 17u, (byte)c.V1);
            a.WriteU8(c.S1 + 18u, (byte)c.A1);
            c.V1 = c.V0 + 1u;
            a.WriteU32(c.S1 + 4u, c.V1);
            c.A2 = a.ReadU8(c.V0);
            c.A1 = c.S2;
            goto L_8001DB34;
        }
        // Running status: dispatches on the stored status, with S0 as the data byte already read.
        c.V1 = a.ReadU8(c.S1 + 17u);
        c.V0 = 0xC0u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)(((int)c.V1 < 193) ? 1 : 0);
            goto L_8001DBB0;
        }
        c.V0 = (uint)(((int)c.V1 < 193) ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = 0x90u;
        }
        else
        {
            c.V0 = 0x90u;
            if (c.V1 == c.V0)
            {
                c.V0 = 0xB0u;
                goto L_8001DB5C;
            }
            c.V0 = 0xB0u;
            if (c.V1 == c.V0)
            {
                c.A0 = c.S4;
                goto L_8001DB48;
            }
            c.A0 = c.S4;
            goto L_8001DB38;
        }
        c.V0 = 0xE0u;
        if (c.V1 == c.V0)
        {
            c.V0 = 0xFFu;
            goto L_8001DBA0;
        }
        c.V0 = 0xFFu;
        if (c.V1 == c.V0)
        {
            c.A0 = c.S4;
            goto L_8001DB98;
        }
        c.A0 = c.S4;
        goto L_8001DB38;
    // Running-status note-on: velocity is at A3+1 and the pointer moves to A3+2, two bytes past
    // the status-less start.
    L_8001DB5C:
        c.A0 = c.S4;
        c.V0 = c.A3 + 2u;
        a.WriteU32(c.S1 + 4u, c.V0);
        c.S3 = a.ReadU8(c.A3 + 1u);
        c.A1 = c.S2;
        c.RA = 0x8001DB8Cu;
        _SsReadDeltaValue(c, m);
        c.A0 = c.S4;
        c.A1 = c.S2;
        c.A2 = c.S0;
        a.WriteU32(c.S1 + 136u, c.V0);
    L_8001DADC:
        c.A3 = c.S3;
        c.RA = 0x8001DBA4u;
        _SsNoteOn(c, m);
        goto L_8001DB38;
    L_8001DB48:
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.RA = 0x8001DBB8u;
        _SsSetControlChange(c, m);
        goto L_8001DB38;
    L_8001DBB0:
        c.A0 = c.S4;
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.RA = 0x8001DBD0u;
        _SsSetProgramChange(c, m);
        goto L_8001DB38;
    L_8001DBA0:
        c.A0 = c.S4;
        c.A1 = c.S2;
        c.RA = 0x8001DBE4u;
        _SsSetPitchBend(c, m);
        goto L_8001DB38;
    L_8001DB98:
        c.A1 = c.S2;
        c.A2 = c.S0;
    L_8001DB34:
        c.RA = 0x8001DBFCu;
        _SsGetMetaEvent(c, m);

    L_8001DB38:
        c.RA = a.ReadU32(c.SP + 36u);
        c.S4 = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP += 40u;
    }

    /// <summary>
    /// Starts or stops a voice for a note on the record's current channel, unless that channel is
    /// masked or the record's +116 value is zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _SsNoteOn(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 40u;
        c.T0 = c.A0;
        c.T1 = c.A2;
        // Shifting left 16 and then right 14 sign-extends the low half and multiplies by 4 in one
        // step, giving the table byte offset.
        c.A0 = c.T0 << 16;
        c.A0 = (uint)((int)c.A0 >> 14);
        c.V1 = c.A1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 -= c.V1;
        c.V0 <<= 2;
        c.V0 -= c.V1;
        c.V0 <<= 2;
        a.WriteU32(c.SP + 32u, c.RA);
        a.WriteU32(c.SP + 28u, c.S1);
        a.WriteU32(c.SP + 24u, c.S0);
        c.At = 2148073472u;
        c.At += c.A0;
        c.V1 = a.ReadU32(c.At + 0x7C9Cu);
        c.S0 = c.V0 + c.V1;
        c.V1 = a.ReadU8(c.S0 + 18u);
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 170u);
        c.A2 = c.S0 + c.V1;
        // Tests the channel's bit in the mask at +170; a set bit skips the note entirely.
        c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
        c.V0 = c.V0 & 1u;
        c.V1 = a.ReadU8(c.A2 + 23u);
        if (c.V0 != 0u)
        {
            c.S1 = c.A3 & 255u;
        }
        else
        {
            c.S1 = c.A3 & 255u;
            c.V0 = a.ReadU16(c.S0 + 116u);
            if (c.V0 == 0u)
            {
                c.V0 = c.A3 & 255u;
            }
            else
            {
                c.V0 = c.A3 & 255u;
                // Velocity zero is treated as key off, taking the SpuVmKeyOff branch.
                if (c.V0 == 0u)
                {
                    c.A0 = c.A1 << 8;
                }
                else
                {
                    // Packs the second index into the high byte over the first, then sign-extends
                    // to 16 bits. For example, indices 1 and 2 give 0x0201.
                    c.A0 = c.A1 << 8;
                    c.A0 = c.T0 | c.A0;
                    c.A0 <<= 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    // Passes +76, the channel's program at +44+channel (written by
                    // _SsSetProgramChange) and the note. Velocity and the byte at +23+channel go
                    // on the stack at SP+16 and SP+20.
                    c.A1 = (uint)(short)a.ReadU16(c.S0 + 76u);
                    c.A2 = a.ReadU8(c.A2 + 44u);
                    c.A3 = c.T1 & 255u;
                    a.WriteU32(c.SP + 16u, c.S1);
                    a.WriteU32(c.SP + 20u, c.V1);
                    c.RA = 0x8001DCD4u;
                    SpuVmKeyOn(c, m);
                    // Records the velocity at +168 only after a key on.
                    a.WriteU16(c.S0 + 168u, (ushort)c.S1);
                    goto L_8001DCC0;
                }
                c.A0 = c.T0 | c.A0;
                c.A0 <<= 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = (uint)(short)a.ReadU16(c.S0 + 76u);
                c.A2 = a.ReadU8(c.A2 + 44u);
                c.A3 = c.T1 & 255u;
                c.RA = 0x8001DCF8u;
                SpuVmKeyOff(c, m);
            }
        }

    L_8001DCC0:
        c.RA = a.ReadU32(c.SP + 32u);
        c.S1 = a.ReadU32(c.SP + 28u);
        c.S0 = a.ReadU32(c.SP + 24u);
        c.SP += 40u;
    }

    /// <summary>
    /// Stores a program number for the record's current channel, then reads the following delta
    /// into +136.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _SsSetProgramChange(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 24u;
        c.A0 <<= 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = c.A0 << 2;
        c.A1 <<= 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A1 << 1;
        c.S0 += c.A1;
        c.S0 <<= 2;
        c.S0 -= c.A1;
        c.S0 <<= 2;
        c.S0 -= c.A1;
        a.WriteU32(c.SP + 20u, c.RA);
        c.At = 2148073472u;
        c.At += c.V0;
        c.V0 = a.ReadU32(c.At + 0x7C9Cu);
        c.S0 <<= 2;
        c.S0 += c.V0;
        c.V0 = a.ReadU8(c.S0 + 18u);
        c.V0 = c.S0 + c.V0;
        // The program slot is per channel, at +44 plus the channel byte at +18.
        a.WriteU8(c.V0 + 44u, (byte)c.A2);
        c.RA = 0x8001DD70u;
        // A0/A1 still hold the sign-extended indices, so _SsReadDeltaValue reads from the same
        // record's stream.
        _SsReadDeltaValue(c, m);
        a.WriteU32(c.S0 + 136u, c.V0);
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }
}
