/*
 * Draws and animates a ring for the entity whose address arrives in A0, driven by a 16-bit step at
 * entity+0x2C. Step 0 gets a record index through a function pointer and fills 16 chained
 * 0x34-byte records with fixed bytes. It then sets the size at +0x7E to 0x20 and moves to step 1.
 * Step 1 grows the size by 0x18 per call and destroys the entity once the counter at +0x7C reaches
 * 0x1F; any other step only redraws. Redrawing places each record as one ring segment between
 * radius +0x7E and 0x20 less, around the values at +0x2 and +0x6.
 */
using System;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_ric
    {
        /// <summary>
        /// Arguments live in CpuContext registers and memory behind m; callee-saved registers are
        /// kept in a 0x38-byte stack frame, so the caller sees them unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicEntitySubwpnStopwatchCircle(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The cast requires m to be a PSMemory; any other IMemory throws InvalidCastException
            // here.
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            // RA and S0 to S7 are saved here; every exit passes through l8, which restores them
            // and pops the same 0x38 bytes.
            c.SP -= 0x38;
            pm.WriteU32(c.SP + 0x24, c.S5);
            c.S5 = c.A0;
            pm.WriteU32(c.SP + 0x30, c.RA);
            pm.WriteU32(c.SP + 0x2C, c.S7);
            pm.WriteU32(c.SP + 0x28, c.S6);
            pm.WriteU32(c.SP + 0x20, c.S4);
            pm.WriteU32(c.SP + 0x1C, c.S3);
            pm.WriteU32(c.SP + 0x18, c.S2);
            pm.WriteU32(c.SP + 0x14, c.S1);
            pm.WriteU32(c.SP + 0x10, c.S0);
            // The step chooses the path: 0 falls through to setup, 1 jumps to growth at l0, and
            // any other value jumps straight to drawing at l3 with S1 cleared.
            c.V1 = pm.ReadU16(c.S5 + 0x2C);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.S1 = 0;
                    goto l0;
                }
                else
                {
                    c.S1 = 0;
                    goto l3;
                }
            }
            // Setup calls, through Dispatcher.Call, the routine whose address is stored at
            // 0x80040000 - 0x3850, with A0 = 4 and A1 = 0x10.
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = pm.ReadU32(c.V0 - 0x3850);
            c.A1 = 0x10;
            c.RA = 2148996736;
            global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Only the low 16 bits of the result count: shifting left and arithmetically right by
            // 16 sign-extends them, so 0xFFFF becomes -1.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            // A result of -1 is still stored at +0x64, then the entity is destroyed through l1
            // without any record being touched.
            if (c.V0 == c.V1)
            {
                pm.WriteU32(c.S5 + 0x64, c.V0);
                goto l1;
            }
            pm.WriteU32(c.S5 + 0x64, c.V0);
            c.S1 = 0;
            c.S4 = 0x20;
            c.S2 = 0x40;
            c.V1 = pm.ReadU32(c.S5 + 0x64);
            c.V0 = 142606336;
            pm.WriteU32(c.S5 + 0x34, c.V0);
            // The record address is 0x80086FEC + index * 0x34, and the shifts build the multiply:
            // ((3v << 2) + v) << 2 = 52v. Index 2 gives 0x80086FEC + 0x68 = 0x80087054.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 0x6FEC;
            c.S3 = c.V0 + c.V1;
            c.S0 = c.S1 << 24;
        l2:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // S1 << 24 then >> 16 yields the angle S1 * 0x100 for rsin and rcos.
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.V0 = 0x1A;
            pm.WriteU16(c.S3 + 0x1A, (ushort)(c.V0));
            c.V0 = 0x15F;
            pm.WriteU16(c.S3 + 0xE, (ushort)(c.V0));
            c.V0 = 0xC2;
            pm.WriteU16(c.S5 + 0x24, (ushort)(c.V0));
            pm.WriteU16(c.S3 + 0x26, (ushort)(c.V0));
            c.V0 = 0x435;
            pm.WriteU16(c.S3 + 0x32, (ushort)(c.V0));
            c.RA = 2148996864;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            // (v << 5) >> 12 divides by 128 before the 0x20 offset: 0x1000 gives 32 + 0x20 = 0x40,
            // and -0x1000 gives 0.
            c.V0 = c.V0 << 5;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + 0x20;
            pm.WriteU8(c.S3 + 0xC, (byte)(c.V0));
            c.RA = 2148996888;
            SoTN_main.rcos(c, m);
            c.S1 = c.S1 + 1;
            c.S0 = c.S1 << 24;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.V0 = c.V0 << 5;
            c.V0 = (uint)((int)c.V0 >> 12);
            // The cosine byte is negated and 0x21 subtracted, so 0x1000 gives -32 - 33 = -65,
            // stored as 0xBF.
            c.V0 = 0x0 - c.V0;
            c.V0 = c.V0 - 0x21;
            pm.WriteU8(c.S3 + 0xD, (byte)(c.V0));
            c.RA = 2148996928;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 5;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + 0x20;
            pm.WriteU8(c.S3 + 0x18, (byte)(c.V0));
            c.RA = 2148996952;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 5;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = 0x0 - c.V0;
            c.V0 = c.V0 - 0x21;
            pm.WriteU8(c.S3 + 0x19, (byte)(c.V0));
            c.V0 = 0xE0;
            pm.WriteU8(c.S3 + 0x31, (byte)(c.V0));
            pm.WriteU8(c.S3 + 0x25, (byte)(c.V0));
            // The test uses the incremented S1, so the body runs for S1 = 0 to 15, filling 16
            // records.
            c.V0 = c.S1;
            c.V0 = (uint)((int)c.V0 < 0x10 ? 1 : 0);
            pm.WriteU8(c.S3 + 0x30, (byte)(c.S4));
            pm.WriteU8(c.S3 + 0x24, (byte)(c.S4));
            pm.WriteU8(c.S3 + 0x12, (byte)(c.S2));
            pm.WriteU8(c.S3 + 0x6, (byte)(c.S2));
            pm.WriteU8(c.S3 + 0x11, (byte)(c.S2));
            pm.WriteU8(c.S3 + 0x5, (byte)(c.S2));
            pm.WriteU8(c.S3 + 0x10, (byte)(c.S2));
            pm.WriteU8(c.S3 + 0x4, (byte)(c.S2));
            pm.WriteU8(c.S3 + 0x29, (byte)(0));
            pm.WriteU8(c.S3 + 0x1D, (byte)(0));
            pm.WriteU8(c.S3 + 0x28, (byte)(0));
            pm.WriteU8(c.S3 + 0x1C, (byte)(0));
            pm.WriteU8(c.S3 + 0x2A, (byte)(c.S4));
            pm.WriteU8(c.S3 + 0x1E, (byte)(c.S4));
            // The first word of each record is read as the address of the next one to fill.
            c.S3 = pm.ReadU32(c.S3);
            if (c.V0 == 0)
            {
                goto l4;
            }
            c.S0 = c.S1 << 24;
            goto l2;
        l4:
            c.S0 = c.S1 << 24;
            // Setup ends with the size at 0x20 and the step at 1, then draws in the same call via
            // l5.
            c.V0 = pm.ReadU16(c.S5 + 0x2C);
            c.V1 = 0x20;
            pm.WriteU16(c.S5 + 0x7E, (ushort)(c.V1));
            c.V0 = c.V0 + 1;
            pm.WriteU16(c.S5 + 0x2C, (ushort)(c.V0));
            goto l5;
        l0:
            c.V1 = pm.ReadU16(c.S5 + 0x7E);
            c.V0 = pm.ReadU16(c.S5 + 0x7C);
            c.V1 = c.V1 + 0x18;
            c.V0 = c.V0 + 1;
            pm.WriteU16(c.S5 + 0x7C, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x1F ? 1 : 0);
            if (c.V0 != 0)
            {
                pm.WriteU16(c.S5 + 0x7E, (ushort)(c.V1));
                goto l5;
            }
            pm.WriteU16(c.S5 + 0x7E, (ushort)(c.V1));
        // Shared exit for a failed setup and for the end of growth: the entity goes to
        // DestroyEntity_ric in A0, then l8 unwinds the frame.
        l1:
            c.A0 = c.S5;
            c.RA = 2148997128;
            DestroyEntity_ric(c, m);
            goto l8;
        l5:
            c.S1 = 0;
        l3:
            c.S7 = pm.ReadU16(c.S5 + 0x2);
            c.V0 = pm.ReadU32(c.S5 + 0x64);
            c.S6 = pm.ReadU16(c.S5 + 0x6);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 0x6FEC;
            c.S3 = c.V1 + c.V0;
            c.S0 = c.S1 << 8;
        // Segment i spans angles i * 0x100 and (i + 1) * 0x100, writing outer points at radius r
        // from +0x7E and inner points at r - 0x20. Each point is x = S7 + (sin * radius) >> 12, y
        // = S6 - (cos * radius) >> 12.
        l7:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 2148997196;
            SoTN_main.rsin(c, m);
            c.S4 = c.V0;
            c.A0 = c.S0;
            c.RA = 2148997208;
            SoTN_main.rcos(c, m);
            c.S0 = pm.ReadU16(c.S5 + 0x7E);
            c.V1 = c.S0 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            {
                // Only LO of the signed product is used: sin = 0x800 with r = 0x40 gives 0x20000,
                // and >> 12 adds 0x20 to S7.
                long f060___rc = (long)(int)c.S4 * (long)(int)c.V1;
                c.LO = (uint)f060___rc;
                c.HI = (uint)(f060___rc >> 32);
            }
            c.V1 = c.LO;
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V1 = c.S7 + c.V1;
            pm.WriteU16(c.S3 + 0x8, (ushort)(c.V1));
            c.V1 = (uint)(short)pm.ReadU16(c.S5 + 0x7E);
            c.A0 = c.V0;
            {
                long f060___rc = (long)(int)c.A0 * (long)(int)c.V1;
                c.LO = (uint)f060___rc;
                c.HI = (uint)(f060___rc >> 32);
            }
            // The inner radius is sign-extended from 16 bits, so a size below 0x20 gives a
            // negative distance and places those points on the opposite side.
            c.S0 = c.S0 - 0x20;
            c.V1 = c.LO;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            {
                long f060___rc = (long)(int)c.S4 * (long)(int)c.S0;
                c.LO = (uint)f060___rc;
                c.HI = (uint)(f060___rc >> 32);
            }
            c.V0 = c.LO;
            {
                long f060___rc = (long)(int)c.A0 * (long)(int)c.S0;
                c.LO = (uint)f060___rc;
                c.HI = (uint)(f060___rc >> 32);
            }
            // S2 holds i + 1 and becomes the next counter; S1 << 8 is the second angle of this
            // segment.
            c.S2 = c.S1 + 1;
            c.S1 = c.S2 << 8;
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V1 = c.S6 - c.V1;
            pm.WriteU16(c.S3 + 0xA, (ushort)(c.V1));
            c.A0 = c.S1;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.S7 + c.V0;
            pm.WriteU16(c.S3 + 0x20, (ushort)(c.V0));
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.S6 - c.V0;
            pm.WriteU16(c.S3 + 0x22, (ushort)(c.V0));
            // The second angle fills +0x14/+0x16 (outer) and +0x2C/+0x2E (inner), pairing with
            // +0x8/+0xA and +0x20/+0x22 from the first.
            c.RA = 2148997348;
            SoTN_main.rsin(c, m);
            c.S4 = c.V0;
            c.A0 = c.S1;
            c.RA = 2148997360;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)pm.ReadU16(c.S5 + 0x7E);
            {
                long f060___rc = (long)(int)c.S4 * (long)(int)c.V1;
                c.LO = (uint)f060___rc;
                c.HI = (uint)(f060___rc >> 32);
            }
            c.V1 = c.LO;
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V1 = c.S7 + c.V1;
            pm.WriteU16(c.S3 + 0x14, (ushort)(c.V1));
            c.V1 = (uint)(short)pm.ReadU16(c.S5 + 0x7E);
            c.A0 = c.V0;
            {
                long f060___rc = (long)(int)c.A0 * (long)(int)c.V1;
                c.LO = (uint)f060___rc;
                c.HI = (uint)(f060___rc >> 32);
            }
            c.V0 = c.LO;
            {
                long f060___rc = (long)(int)c.S4 * (long)(int)c.S0;
                c.LO = (uint)f060___rc;
                c.HI = (uint)(f060___rc >> 32);
            }
            c.V1 = c.LO;
            {
                long f060___rc = (long)(int)c.A0 * (long)(int)c.S0;
                c.LO = (uint)f060___rc;
                c.HI = (uint)(f060___rc >> 32);
            }
            c.S1 = c.S2;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.S6 - c.V0;
            pm.WriteU16(c.S3 + 0x16, (ushort)(c.V0));
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V1 = c.S7 + c.V1;
            pm.WriteU16(c.S3 + 0x2C, (ushort)(c.V1));
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.S6 - c.V0;
            pm.WriteU16(c.S3 + 0x2E, (ushort)(c.V0));
            c.V0 = c.S1;
            c.V0 = (uint)((int)c.V0 < 0x10 ? 1 : 0);
            c.S3 = pm.ReadU32(c.S3);
            if (c.V0 == 0)
            {
                goto l6;
            }
            c.S0 = c.S1 << 8;
            goto l7;
        l6:
            c.S0 = c.S1 << 8;
        l8:
            c.RA = pm.ReadU32(c.SP + 0x30);
            c.S7 = pm.ReadU32(c.SP + 0x2C);
            c.S6 = pm.ReadU32(c.SP + 0x28);
            c.S5 = pm.ReadU32(c.SP + 0x24);
            c.S4 = pm.ReadU32(c.SP + 0x20);
            c.S3 = pm.ReadU32(c.SP + 0x1C);
            c.S2 = pm.ReadU32(c.SP + 0x18);
            c.S1 = pm.ReadU32(c.SP + 0x14);
            c.S0 = pm.ReadU32(c.SP + 0x10);
            c.SP += 0x38;
        }
    }
}
