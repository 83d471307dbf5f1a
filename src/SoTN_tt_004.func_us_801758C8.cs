/*
 * Drives a multi-state sequence for the entity passed in A0, advancing one step per call through
 * the halfword state at entity+44. A three-word position vector at 0x801F0080 holds 1/32-scaled
 * copies of the entity's halfwords at +2 and +6, plus a third axis. The states steer that vector
 * toward a fixed point, raise and spin the entity, then build and rotate a ring of linked records.
 * Shared words below 0x80180000 carry the target, deltas, velocities and the step counters at
 * -0x7A1C and -0x7A18 between calls. Every handled state ends in one common tail that calls
 * ProcessEvent_tt_004, writes the vector back to +2 and +6 and calls func_us_80172E84.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_tt_004
{
    /// <summary>
    /// Runs one step of the entity whose address arrives in A0, keeping it in S6 for the whole
    /// body; the callee-saved registers and RA are spilled into a 0x80-byte frame and restored at
    /// the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801758C8(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP = c.SP - 0x80;
        ps.WriteU32(c.SP + 0x70, c.S6);
        c.S6 = c.A0;
        ps.WriteU32(c.SP + 0x7C, c.RA);
        ps.WriteU32(c.SP + 0x78, c.FP);
        ps.WriteU32(c.SP + 0x74, c.S7);
        ps.WriteU32(c.SP + 0x6C, c.S5);
        ps.WriteU32(c.SP + 0x68, c.S4);
        ps.WriteU32(c.SP + 0x64, c.S3);
        ps.WriteU32(c.SP + 0x60, c.S2);
        ps.WriteU32(c.SP + 0x5C, c.S1);
        ps.WriteU32(c.SP + 0x58, c.S0);
        c.RA = 0x801758FC;
        // CheckSwordLevel runs before the entity's position is read, so any change it makes to +2
        // or +6 is picked up this step.
        CheckSwordLevel(c, m);
        // Converts the halfword at +2 to the 1/32 fixed-point form the states work in:
        // sign-extend, subtract 0x80, shift left 5, so 0x90 becomes 0x200.
        c.V0 = (uint)(short)ps.ReadU16(c.S6 + 2);
        c.V0 = c.V0 - 0x80;
        c.V0 = c.V0 << 5;
        c.At = 0x801F0000;
        ps.WriteU32(c.At + 128, c.V0);
        c.V0 = (uint)(short)ps.ReadU16(c.S6 + 6);
        c.V0 = c.V0 - 0x80;
        c.V0 = c.V0 << 5;
        c.At = 0x801F0000;
        ps.WriteU32(c.At + 0x84, c.V0);
        // A state of 11 or more skips every handler and goes straight to the common tail.
        c.V1 = ps.ReadU16(c.S6 + 44);
        c.V0 = (uint)(c.V1 < 11 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L_80176854;
        }
        // The word at 0x801F0000 + 9120 + state*4 is the handler address for states 0 to 10.
        c.V0 = c.V1 << 2;
        c.At = 0x801F0000;
        c.At = c.At + c.V0;
        c.V0 = ps.ReadU32(c.At + 9120);
        switch(c.V0)
        {
            case 0x80175958: goto L_80175958;
            case 0x80175968: goto L_80175968;
            case 0x801759A8: goto L_801759A8;
            case 0x80175BC8: goto L_80175BC8;
            case 0x80175C1C: goto L_80175C1C;
            case 0x80175C70: goto L_80175C70;
            case 0x80175CA0: goto L_80175CA0;
            case 0x80175CEC: goto L_80175CEC;
            case 0x80175E2C: goto L_80175E2C;
            case 0x80175E90: goto L_80175E90;
            case 0x80176194: goto L_80176194;
        }
        Dispatcher.Call(c, m, c.V0);
        return;

        // State 0 only calls func_us_80172940 on the entity and then runs the tail.
        L_80175958:
        c.A0 = c.S6;
        c.RA = 0x80175960;
        func_us_80172940(c, m);
        c.A0 = c.S6;
        goto L_80176860;

        L_80175968:
        c.V1 = 0x80040000;
        c.V1 = ps.ReadU32(c.V1 - 0x3824);
        c.V0 = 0xFFFFF000;
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A44, c.V0);
        c.V0 = 0xFFFFF400;
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A48, 0);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A40, c.V0);
        c.A0 = 0x63F;
        c.RA = 0x80175998;
        Dispatcher.Call(c, m, c.V1);
        // Advances to state 2 and falls through, so the first steering step happens in this same
        // call.
        c.V0 = ps.ReadU16(c.S6 + 44);
        c.V0 = c.V0 + 1;
        ps.WriteU16(c.S6 + 44, (ushort)c.V0);

        L_801759A8:
        c.S0 = 0x801F0000;
        c.S0 = c.S0 + 128;
        c.A0 = 0x80180000;
        c.A0 = ps.ReadU32(c.A0 - 0x7A44);
        c.V0 = ps.ReadU32(c.S0 + 4);
        c.A1 = 0x80180000;
        c.A1 = ps.ReadU32(c.A1 - 0x7A48);
        c.A0 = c.A0 - c.V0;
        c.V0 = ps.ReadU32(c.S0);
        c.V1 = ps.ReadU32(c.S0 + 8);
        c.A1 = c.A1 - c.V0;
        c.V0 = 0x80180000;
        c.V0 = ps.ReadU32(c.V0 - 0x7A40);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A38, c.A0);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A3C, c.A1);
        c.V0 = c.V0 - c.V1;
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A34, c.V0);
        c.RA = 0x80175A00;
        // ratan2 takes the second-axis and first-axis deltas; the result masked to 0xFFF is the
        // wanted heading, saved at entity+132.
        SoTN_main.ratan2(c, m);
        c.A0 = c.V0 & 0xFFF;
        c.A1 = (uint)(short)ps.ReadU16(c.S6 + 136);
        c.A2 = 0x180;
        ps.WriteU16(c.S6 + 132, (ushort)c.A0);
        c.RA = 0x80175A14;
        // The result of StepAngleTowards_tt_004, given 0x180 in A2, becomes both the heading used
        // now (+134) and the value read back from +136 as A1 on the next call.
        StepAngleTowards_tt_004(c, m);
        ps.WriteU16(c.S6 + 134, (ushort)c.V0);
        c.A0 = (uint)(short)ps.ReadU16(c.S6 + 134);
        ps.WriteU16(c.S6 + 136, (ushort)c.V0);
        c.RA = 0x80175A24;
        // Per-step speed on the first axis is rcos(heading) * 128 / 4096. At heading 0, rcos gives
        // 4096, so the step is 128; either axis stays within plus or minus 128.
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 7;
        c.A0 = (uint)(short)ps.ReadU16(c.S6 + 134);
        c.V0 = (uint)((int)c.V0 >> 12);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A2C, c.V0);
        c.RA = 0x80175A40;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 7;
        c.V1 = 0x80180000;
        c.V1 = ps.ReadU32(c.V1 - 0x7A3C);
        c.V0 = (uint)((int)c.V0 >> 12);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A28, c.V0);
        c.V0 = ps.ReadU16(c.S6 + 134);
        // Takes the absolute value of the first-axis delta, in place of the signed one stored
        // above.
        if ((int)c.V1 >= 0) goto L_80175A98;
        c.V1 = 0 - c.V1;
        L_80175A98:
        c.A1 = c.V1;
        c.V1 = 0x80180000;
        c.V1 = ps.ReadU32(c.V1 - 0x7A38);
        // The heading minus 0x400 goes to the halfword at 0x801F007C; state 3 clears that
        // halfword, and states 6 and 7 rewrite it.
        c.V0 = c.V0 - 0x400;
        c.At = 0x801F0000;
        ps.WriteU16(c.At + 124, (ushort)c.V0);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A3C, c.A1);
        if ((int)c.V1 >= 0) goto L_80175AD0;
        c.V1 = 0 - c.V1;
        L_80175AD0:
        c.V0 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A38, c.V1);
        if (c.V0 == 0) goto L_80175AF0;
        c.A1 = c.V1;
        L_80175AF0:
        c.A0 = 0x80180000;
        c.A0 = ps.ReadU32(c.A0 - 0x7A34);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A30, c.A1);
        c.RA = 0x80175AC4;
        SoTN_main.ratan2(c, m);
        c.A0 = c.V0 & 0xFFF;
        c.A1 = (uint)(short)ps.ReadU16(c.S6 + 142);
        c.A2 = 0x40;
        ps.WriteU16(c.S6 + 138, (ushort)c.A0);
        c.RA = 0x80175AD8;
        // The pitch from ratan2 goes through StepAngleTowards_tt_004 the same way, with 0x40 in A2
        // and +142 as the stored angle.
        StepAngleTowards_tt_004(c, m);
        ps.WriteU16(c.S6 + 140, (ushort)c.V0);
        c.A0 = (uint)(short)ps.ReadU16(c.S6 + 140);
        ps.WriteU16(c.S6 + 142, (ushort)c.V0);
        c.RA = 0x80175AE8;
        SoTN_main.rsin(c, m);
        // Adds the three velocities to the vector and recomputes each remaining delta against the
        // target. The 64-bit products square the deltas for the distance check.
        c.T1 = ps.ReadU32(c.S0);
        c.V1 = 0x80180000;
        c.V1 = ps.ReadU32(c.V1 - 0x7A2C);
        c.T0 = 0x80180000;
        c.T0 = ps.ReadU32(c.T0 - 0x7A48);
        c.T1 = c.T1 + c.V1;
        c.T0 = c.T0 - c.T1;
        long hi_lo = (long)(int)c.T0 * (long)(int)c.T0;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.A3 = ps.ReadU32(c.S0 + 4);
        c.A2 = 0x80180000;
        c.A2 = ps.ReadU32(c.A2 - 0x7A44);
        c.V1 = 0x80180000;
        c.V1 = ps.ReadU32(c.V1 - 0x7A28);
        c.T2 = c.LO;
        c.A3 = c.A3 + c.V1;
        c.A2 = c.A2 - c.A3;
        hi_lo = (long)(int)c.A2 * (long)(int)c.A2;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.V0 = c.V0 << 7;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.A0 = 0x80180000;
        c.A0 = ps.ReadU32(c.A0 - 0x7A40);
        c.V1 = ps.ReadU32(c.S0 + 8);
        c.T3 = c.LO;
        c.V1 = c.V1 + c.V0;
        c.A0 = c.A0 - c.V1;
        hi_lo = (long)(int)c.A0 * (long)(int)c.A0;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.A1 = ps.ReadU16(c.S6 + 140);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A24, c.V0);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A3C, c.T0);
        c.At = 0x801F0000;
        ps.WriteU16(c.At + 120, (ushort)c.A1);
        ps.WriteU32(c.S0, c.T1);
        ps.WriteU32(c.S0 + 4, c.A3);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A38, c.A2);
        ps.WriteU32(c.S0 + 8, c.V1);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A34, c.A0);
        c.T2 = c.T2 + c.T3;
        c.A0 = c.LO;
        c.A0 = c.T2 + c.A0;
        c.RA = 0x80175B98;
        // SquareRoot0 gets the sum of the three squared deltas; the distance is kept at
        // 0x80180000-0x7A20.
        SoTN_main.SquareRoot0(c, m);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A20, c.V0);
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 0xFFFFF000;
            goto L_80176854;
        }
        // Within 256 fixed-point units (8 whole units), the vector snaps exactly onto the target
        // and the state advances.
        c.V0 = 0xFFFFF000;
        ps.WriteU32(c.S0 + 4, c.V0);
        c.V0 = 0xFFFFF400;
        ps.WriteU32(c.S0, 0);
        ps.WriteU32(c.S0 + 8, c.V0);
        c.V0 = ps.ReadU16(c.S6 + 44);
        c.V0 = c.V0 + 1;
        goto L_80176808;

        // State 3 calls func_us_8017280C(entity, (short)entity+128, 1), clears both pitch
        // halfwords and the flag at 0x80180000-0x748C, and resets +136 to 0x400. It then calls the
        // 0x8003C7DC pointer with 0x63F and falls into state 4.
        L_80175BC8:
        c.A0 = c.S6;
        c.A1 = (uint)(short)ps.ReadU16(c.S6 + 128);
        c.A2 = 1;
        c.RA = 0x80175BD8;
        func_us_8017280C(c, m);
        c.V0 = 0x400;
        ps.WriteU16(c.S6 + 142, (ushort)0);
        c.At = 0x801F0000;
        ps.WriteU16(c.At + 120, (ushort)0);
        c.At = 0x801F0000;
        ps.WriteU16(c.At + 124, (ushort)0);
        ps.WriteU16(c.S6 + 136, (ushort)c.V0);
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 0x3824);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x748C, 0);
        c.A0 = 0x63F;
        c.RA = 0x80175C0C;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU16(c.S6 + 44);
        c.V0 = c.V0 + 1;
        ps.WriteU16(c.S6 + 44, (ushort)c.V0);

        L_80175C1C:
        c.V1 = 0x801F0000;
        c.V1 = c.V1 + 132;
        c.V0 = ps.ReadU32(c.V1);
        c.V0 = c.V0 + 0x100;
        if ((int)c.V0 >= 0) goto L_80175C54;
        ps.WriteU32(c.V1, c.V0);
        goto L_80176854;

        L_80175C54:
        ps.WriteU32(c.V1, c.V0);
        c.A0 = 0x801F0000;
        c.A0 = (uint)(short)ps.ReadU16(c.A0 + 152);
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 0x3824);
        // The axis is clamped to exactly 0. The 0x8003C7DC pointer is then called with the
        // sign-extended halfword at 0x801F0098, and counter -0x7A1C is reset.
        ps.WriteU32(c.V1, 0);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A1C, 0);
        c.RA = 0x80175C5C;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU16(c.S6 + 44);
        c.At = 0x80040000;
        ps.WriteU32(c.At - 0x3748, 0);
        c.V0 = c.V0 + 1;
        goto L_80176808;

        L_80175C70:
        c.V0 = 0x80180000;
        c.V0 = ps.ReadU32(c.V0 - 0x7A1C);
        c.V0 = c.V0 + 1;
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A1C, c.V0);
        c.V0 = (uint)((int)c.V0 < 71 ? 1 : 0);
        if (c.V0 == 0) goto L_80175CC8;
        c.A0 = c.S6;
        goto L_80176860;

        L_80175CC8:
        c.A0 = c.S6;
        c.V0 = ps.ReadU16(c.S6 + 44);
        c.V0 = c.V0 + 1;
        goto L_80176808;

        L_80175CA0:
        c.V0 = ps.ReadU16(c.S6 + 136);
        c.A0 = 0x801F0000;
        c.A0 = c.A0 + 136;
        c.V0 = c.V0 + 0x40;
        c.V0 = c.V0 & 0xFFF;
        ps.WriteU16(c.S6 + 136, (ushort)c.V0);
        c.V1 = ps.ReadU32(c.A0);
        c.V0 = c.V0 - 0x400;
        c.At = 0x801F0000;
        ps.WriteU16(c.At + 124, (ushort)c.V0);
        c.V1 = c.V1 + 0x60;
        if ((int)c.V1 >= 0) goto L_80175D40;
        ps.WriteU32(c.A0, c.V1);
        goto L_80176854;

        L_80175D40:
        ps.WriteU32(c.A0, c.V1);
        ps.WriteU32(c.A0, 0);
        c.V0 = ps.ReadU16(c.S6 + 44);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A18, 0);
        c.V0 = c.V0 + 1;
        goto L_80176808;

        L_80175CEC:
        c.V0 = ps.ReadU16(c.S6 + 136);
        c.V0 = c.V0 + 0x40;
        c.V0 = c.V0 & 0xFFF;
        ps.WriteU16(c.S6 + 136, (ushort)c.V0);
        c.V0 = c.V0 - 0x400;
        c.At = 0x801F0000;
        ps.WriteU16(c.At + 124, (ushort)c.V0);
        c.V1 = (uint)(short)ps.ReadU16(c.S6 + 136);
        c.V0 = 0xC00;
        if (c.V1 == c.V0) goto L_80175DC0;
        c.FP = 0;
        goto L_80175DCC;

        L_80175DC0:
        c.FP = 0;
        c.V0 = ps.ReadU16(c.S6 + 44);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A1C, 0);
        c.V0 = c.V0 + 1;
        ps.WriteU16(c.S6 + 44, (ushort)c.V0);
        L_80175DCC:
        c.V0 = ps.ReadU32(c.S6 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 28652;
        c.A1 = c.V1 + c.V0;
        c.V1 = 0x80180000;
        c.V1 = ps.ReadU32(c.V1 - 0x7A18);
        c.S5 = ps.ReadU32(c.A1);
        if ((int)c.V1 <= 0) goto L_80175E58;
        // The record's first word heads a list linked through each node's first word. The walk
        // follows it -0x7A18 times to reach the node to set up on this call.
        L_80175E20:
        Interrupts.Poll(c, m);
        c.S5 = ps.ReadU32(c.S5);
        c.FP = c.FP + 1;
        c.V0 = (uint)((int)c.FP < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0) goto L_80175E20;
        L_80175E58:
        c.T1 = ps.ReadU32(c.S5);
        c.A3 = c.S5;
        c.A2 = c.A1;
        c.T0 = c.A2 + 48;
        L_80175E74:
        Interrupts.Poll(c, m);
        c.V0 = ps.ReadU32(c.A2);
        c.V1 = ps.ReadU32(c.A2 + 4);
        c.A0 = ps.ReadU32(c.A2 + 8);
        c.A1 = ps.ReadU32(c.A2 + 12);
        ps.WriteU32(c.A3, c.V0);
        ps.WriteU32(c.A3 + 4, c.V1);
        ps.WriteU32(c.A3 + 8, c.A0);
        ps.WriteU32(c.A3 + 12, c.A1);
        c.A2 = c.A2 + 16;
        if (c.A2 == c.T0) goto L_80175F34;
        c.A3 = c.A3 + 16;
        goto L_80175E74;

        L_80175F34:
        c.A3 = c.A3 + 16;
        c.V0 = ps.ReadU32(c.A2);
        ps.WriteU32(c.A3, c.V0);
        // Sets the halfword at +14 to 0x142, the halfword at +50 to 0x175, and twelve bytes to
        // 0x80: three bytes at each of offsets 4, 16, 28 and 40.
        c.V0 = 0x142;
        ps.WriteU16(c.S5 + 14, (ushort)c.V0);
        c.V0 = 0x80;
        ps.WriteU8(c.S5 + 42, (byte)c.V0);
        ps.WriteU8(c.S5 + 30, (byte)c.V0);
        ps.WriteU8(c.S5 + 18, (byte)c.V0);
        ps.WriteU8(c.S5 + 6, (byte)c.V0);
        ps.WriteU8(c.S5 + 41, (byte)c.V0);
        ps.WriteU8(c.S5 + 29, (byte)c.V0);
        ps.WriteU8(c.S5 + 17, (byte)c.V0);
        ps.WriteU8(c.S5 + 5, (byte)c.V0);
        ps.WriteU8(c.S5 + 40, (byte)c.V0);
        ps.WriteU8(c.S5 + 28, (byte)c.V0);
        ps.WriteU8(c.S5 + 16, (byte)c.V0);
        ps.WriteU8(c.S5 + 4, (byte)c.V0);
        // Advancing -0x7A18 means each call while in state 7 sets up the next node in the list.
        c.V0 = 0x80180000;
        c.V0 = ps.ReadU32(c.V0 - 0x7A18);
        c.V1 = 0x175;
        ps.WriteU32(c.S5, c.T1);
        ps.WriteU16(c.S5 + 50, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A18, c.V0);
        c.A0 = c.S6;
        goto L_80176860;

        L_80175E2C:
        c.V0 = 0x80180000;
        c.V0 = ps.ReadU32(c.V0 - 0x7A1C);
        c.V0 = c.V0 + 1;
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A1C, c.V0);
        c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
        if (c.V0 == 0) goto L_80175FF0;
        c.A0 = c.S6;
        goto L_80176860;

        L_80175FF0:
        c.A0 = c.S6;
        c.A1 = 1;
        c.V0 = 1;
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A1C, 0);
        c.At = 0x80040000;
        ps.WriteU32(c.At - 0x3748, c.V0);
        c.A2 = 0;
        c.RA = 0x80175E70;
        func_us_801724E8(c, m);
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x69D;
        c.RA = 0x80175E84;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU16(c.S6 + 44);
        c.V0 = c.V0 + 1;
        goto L_80176808;

        L_80175E90:
        c.FP = 0;
        c.V1 = ps.ReadU32(c.S6 + 100);
        c.A0 = 0x80180000;
        c.A0 = ps.ReadU32(c.A0 - 0x7A1C);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        // The starting angle is the counter times 32, so each call in this state starts the ring a
        // little further around.
        c.S7 = c.A0 << 5;
        c.V0 = ps.ReadU16(c.A1 + 32);
        c.S5 = ps.ReadU32(c.A1);
        c.V0 = c.V0 - 0x80;
        ps.WriteU16(c.SP + 16, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.A1 + 44);
        c.V1 = ps.ReadU16(c.A1 + 34);
        c.V0 = c.V0 - 0x80;
        c.V1 = c.V1 - 0x80;
        ps.WriteU16(c.SP + 24, (ushort)c.V0);
        ps.WriteU16(c.SP + 32, (ushort)c.V1);
        c.V1 = ps.ReadU16(c.A1 + 46);
        c.V0 = ps.ReadU16(c.A1 + 8);
        c.V1 = c.V1 - 0x80;
        c.V0 = c.V0 - 0x80;
        c.V0 = c.V0 << 16;
        ps.WriteU16(c.SP + 40, (ushort)c.V1);
        c.V1 = ps.ReadU16(c.A1 + 10);
        c.V0 = (uint)((int)c.V0 >> 16);
        ps.WriteU32(c.SP + 48, c.V0);
        c.A0 = ps.ReadU16(c.A1 + 20);
        c.V1 = c.V1 - 0x80;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.A0 = c.A0 - 0x80;
        c.A0 = c.A0 << 16;
        ps.WriteU32(c.SP + 56, c.V1);
        c.V0 = ps.ReadU16(c.A1 + 22);
        c.A0 = (uint)((int)c.A0 >> 16);
        ps.WriteU32(c.SP + 64, c.A0);
        c.V0 = c.V0 - 0x80;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        ps.WriteU32(c.SP + 72, c.V0);
        L_801761E4:
        Interrupts.Poll(c, m);
        c.A0 = c.S7;
        c.RA = 0x80175F50;
        SoTN_main.rsin(c, m);
        c.A0 = c.S7;
        c.S1 = c.V0;
        c.RA = 0x80175F5C;
        SoTN_main.rcos(c, m);
        // The centre lies 0xC00 further round the angle, at radius counter*16, offset by 0x80 on
        // both axes. For counter 8 and a cosine of 4096, cx is 4096*16*8/4096 + 0x80 = 0x100.
        c.S0 = c.S7 + 3072;
        c.A0 = c.S0;
        c.S2 = c.V0;
        c.RA = 0x80175F6C;
        SoTN_main.rcos(c, m);
        c.V1 = 0x80180000;
        c.V1 = ps.ReadU32(c.V1 - 0x7A1C);
        c.V0 = c.V0 << 4;
        hi_lo = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = c.V0 + 0x80;
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A3C, c.V0);
        c.A0 = c.S0;
        c.RA = 0x80175F98;
        SoTN_main.rsin(c, m);
        c.T8 = 0x80180000;
        c.T8 = ps.ReadU32(c.T8 - 0x7A1C);
        c.V0 = c.V0 << 4;
        hi_lo = (long)(int)c.V0 * (long)(int)c.T8;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.T1 = c.LO;
        c.T9 = ps.ReadU32(c.SP + 48);
        hi_lo = (long)(int)c.S2 * (long)(int)c.T9;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.A0 = c.LO;
        c.T9 = ps.ReadU32(c.SP + 56);
        hi_lo = (long)(int)c.S1 * (long)(int)c.T9;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.T5 = c.LO;
        c.T9 = ps.ReadU32(c.SP + 48);
        hi_lo = (long)(int)c.S1 * (long)(int)c.T9;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.A2 = c.LO;
        c.T9 = ps.ReadU32(c.SP + 56);
        hi_lo = (long)(int)c.S2 * (long)(int)c.T9;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.S0 = c.LO;
        c.T9 = ps.ReadU32(c.SP + 64);
        hi_lo = (long)(int)c.S2 * (long)(int)c.T9;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.A3 = c.LO;
        c.T9 = ps.ReadU32(c.SP + 72);
        hi_lo = (long)(int)c.S1 * (long)(int)c.T9;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.S3 = c.LO;
        c.T9 = ps.ReadU32(c.SP + 64);
        hi_lo = (long)(int)c.S1 * (long)(int)c.T9;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.T2 = c.LO;
        c.T9 = ps.ReadU32(c.SP + 72);
        hi_lo = (long)(int)c.S2 * (long)(int)c.T9;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.T9 = ps.ReadU16(c.SP + 16);
        c.S4 = c.LO;
        c.V1 = c.T9 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        hi_lo = (long)(int)c.S2 * (long)(int)c.V1;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.T9 = ps.ReadU16(c.SP + 32);
        c.T0 = c.LO;
        c.V0 = c.T9 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        hi_lo = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.T6 = c.LO;
        hi_lo = (long)(int)c.S1 * (long)(int)c.V1;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.A1 = c.LO;
        hi_lo = (long)(int)c.S2 * (long)(int)c.V0;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.T9 = ps.ReadU16(c.SP + 24);
        c.T7 = c.LO;
        c.V0 = c.T9 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        hi_lo = (long)(int)c.S2 * (long)(int)c.V0;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.T9 = ps.ReadU16(c.SP + 40);
        c.T4 = c.LO;
        c.T3 = c.T9 << 16;
        c.T3 = (uint)((int)c.T3 >> 16);
        hi_lo = (long)(int)c.S1 * (long)(int)c.T3;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        // Each node is 0x40 further round than the last. After masking with 0xFFF, 64 nodes cover
        // exactly one turn.
        c.S7 = c.S7 + 0x40;
        c.FP = c.FP + 1;
        c.T1 = (uint)((int)c.T1 >> 12);
        c.T1 = c.T1 + 0x80;
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A38, c.T1);
        c.T1 = 0x80180000;
        // Only the low halfword of the stored centre is read back, matching the halfword
        // coordinates written to the node.
        c.T1 = ps.ReadU16(c.T1 - 0x7A3C);
        c.A0 = c.A0 - c.T5;
        c.A0 = (uint)((int)c.A0 >> 12);
        c.A0 = c.T1 + c.A0;
        c.T5 = c.LO;
        c.A2 = c.A2 + c.S0;
        c.A2 = (uint)((int)c.A2 >> 12);
        hi_lo = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.A3 = c.A3 - c.S3;
        c.A3 = (uint)((int)c.A3 >> 12);
        c.A3 = c.T1 + c.A3;
        c.T2 = c.T2 + c.S4;
        c.T2 = (uint)((int)c.T2 >> 12);
        c.T0 = c.T0 - c.T6;
        c.T0 = (uint)((int)c.T0 >> 12);
        // Each stored pair (x, y) is rotated as (c*x - s*y, s*x + c*y) / 4096, plus the centre.
        // The results go to node offsets 8/10, 20/22, 32/34 and 44/46, and S5 then moves to the
        // next node by its link.
        ps.WriteU16(c.S5 + 8, (ushort)c.A0);
        c.A0 = 0x80180000;
        c.A0 = ps.ReadU16(c.A0 - 0x7A38);
        c.T0 = c.T1 + c.T0;
        ps.WriteU16(c.S5 + 20, (ushort)c.A3);
        c.V1 = c.LO;
        ps.WriteU16(c.S5 + 32, (ushort)c.T0);
        c.A2 = c.A0 + c.A2;
        hi_lo = (long)(int)c.S2 * (long)(int)c.T3;
        c.LO = (uint)hi_lo;
        c.HI = (uint)(hi_lo >> 32);
        c.T2 = c.A0 + c.T2;
        ps.WriteU16(c.S5 + 10, (ushort)c.A2);
        ps.WriteU16(c.S5 + 22, (ushort)c.T2);
        c.A1 = c.A1 + c.T7;
        c.A1 = (uint)((int)c.A1 >> 12);
        c.A1 = c.A0 + c.A1;
        ps.WriteU16(c.S5 + 34, (ushort)c.A1);
        c.T4 = c.T4 - c.T5;
        c.T4 = (uint)((int)c.T4 >> 12);
        c.T1 = c.T1 + c.T4;
        ps.WriteU16(c.S5 + 44, (ushort)c.T1);
        c.V0 = c.LO;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 12);
        c.A0 = c.A0 + c.V1;
        // The loop runs while FP is below 64, so 64 nodes are rewritten on each call.
        c.V0 = (uint)((int)c.FP < 64 ? 1 : 0);
        ps.WriteU16(c.S5 + 46, (ushort)c.A0);
        c.S5 = ps.ReadU32(c.S5);
        if (c.V0 == 0) goto L_80176490;
        c.S7 = c.S7 & 0xFFF;
        goto L_801761E4;

        L_80176490:
        c.S7 = c.S7 & 0xFFF;
        // The counter read before the loop, plus one, is stored back. After 16 calls the counter
        // resets and the state advances.
        c.V0 = c.T8 + 1;
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A1C, c.V0);
        c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
        if (c.V0 == 0) goto L_801764D0;
        c.A0 = c.S6;
        goto L_80176860;

        L_801764D0:
        c.A0 = c.S6;
        c.V0 = ps.ReadU16(c.S6 + 44);
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A1C, 0);
        c.V0 = c.V0 + 1;
        // The next state is stored here by every handler that jumps to this label.
        L_80176808:
        ps.WriteU16(c.S6 + 44, (ushort)c.V0);
        goto L_80176854;

        L_80176194:
        c.V0 = 0x80180000;
        c.V0 = ps.ReadU32(c.V0 - 0x7A1C);
        c.V0 = c.V0 + 1;
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x7A1C, c.V0);
        c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0);
        if (c.V0 == 0) goto L_80176524;
        c.A0 = c.S6;
        goto L_80176860;

        L_80176524:
        c.A0 = c.S6;
        c.A1 = (uint)(short)ps.ReadU16(c.S6 + 128);
        c.A2 = (uint)(short)ps.ReadU16(c.S6 + 130);
        c.A0 = c.S6;
        c.RA = 0x801761C8;
        func_us_8017259C(c, m);
        c.V0 = 1;
        c.At = 0x80180000;
        ps.WriteU32(c.At - 0x748C, c.V0);
        c.V0 = 0xD1;
        ps.WriteU16(c.S6 + 38, (ushort)c.V0);
        ps.WriteU16(c.S6 + 44, (ushort)0);
        // The common tail, reached by every handled state and by states 11 and above.
        L_80176854:
        c.A0 = c.S6;
        L_80176860:
        c.A1 = 0;
        c.RA = 0x801761EC;
        // ProcessEvent_tt_004 runs before the vector is copied back, so it still sees the entity's
        // +2 and +6 as they were on entry.
        ProcessEvent_tt_004(c, m);
        c.V0 = 0x801F0000;
        c.V0 = ps.ReadU32(c.V0 + 128);
        // Divides by 32 rounding toward zero: 31 is added to negatives before the shift. Thus -33
        // gives -1 and 0x7F, where a plain shift would give -2. The snapped -0x1000 gives 0x80 -
        // 128 = 0.
        if ((int)c.V0 >= 0) goto L_80176890;
        c.V0 = c.V0 + 0x1F;
        L_80176890:
        c.V0 = (uint)((int)c.V0 >> 5);
        c.V0 = c.V0 + 0x80;
        ps.WriteU16(c.S6 + 2, (ushort)c.V0);
        c.V0 = 0x801F0000;
        c.V0 = ps.ReadU32(c.V0 + 0x84);
        c.A0 = c.S6;
        if ((int)c.V0 >= 0) goto L_801768C0;
        c.V0 = c.V0 + 0x1F;
        L_801768C0:
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A1 = (uint)(short)ps.ReadU16(c.A0 + 128);
        c.V0 = c.V0 + 0x80;
        ps.WriteU16(c.A0 + 6, (ushort)c.V0);
        c.RA = 0x8017623C;
        // func_us_80172E84 gets the entity and its sign-extended halfword at +128, after both
        // positions have been written back.
        func_us_80172E84(c, m);
        // Restores every register spilled on entry and releases the frame.
        c.RA = ps.ReadU32(c.SP + 0x7C);
        c.FP = ps.ReadU32(c.SP + 0x78);
        c.S7 = ps.ReadU32(c.SP + 0x74);
        c.S6 = ps.ReadU32(c.SP + 0x70);
        c.S5 = ps.ReadU32(c.SP + 0x6C);
        c.S4 = ps.ReadU32(c.SP + 0x68);
        c.S3 = ps.ReadU32(c.SP + 0x64);
        c.S2 = ps.ReadU32(c.SP + 0x60);
        c.S1 = ps.ReadU32(c.SP + 0x5C);
        c.S0 = ps.ReadU32(c.SP + 0x58);
        c.SP = c.SP + 0x80;
    }
}
