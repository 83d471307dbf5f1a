/*
 * Writes a sine-driven value into the entity's halfword at +0x1E on each call, after initializing
 * the entity once in step 0. The word at 0x80040000 - 0x3668 is reduced mod 120, scaled to an
 * angle for rsin, and the result is scaled down. When the result's low 16 bits are zero, the
 * pointer at 0x80040000 - 0x3824 is also called with 0x6B7.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled
{
    public static unsafe partial class SoTN_no0
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801C2A34(CpuContext c, IMemory m)
        {
            var pm = (PSMemory)m;
            c.SP = c.SP - 0x20;
            pm.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            pm.WriteU32(c.SP + 0x18, c.RA);
            pm.WriteU32(c.SP + 0x10, c.S0);
            c.V0 = pm.ReadU16(c.S1 + 0x2C);
            // A1 holds the upper half of 0x88888889 and is set again after InitializeEntity_no0,
            // so the multiply sees the same constant on both paths.
            c.A1 = 0x88880000;
            if (c.V0 != 0) goto L_801C2B10;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xAE8;
            c.RA = 0x801C2A68;
            InitializeEntity_no0(c, m);
            c.V0 = 0xFFFF8001;
            pm.WriteU16(c.S1 + 0x54, (ushort)c.V0);
            c.V0 = 0x21;
            pm.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.V0 = 0x50;
            pm.WriteU16(c.S1 + 0x24, (ushort)c.V0);
            c.V0 = 0xC;
            pm.WriteU8(c.S1 + 0x19, (byte)c.V0);
            c.V0 = 0x60;
            pm.WriteU16(c.S1 + 0x5A, (ushort)0);
            pm.WriteU16(c.S1 + 0x16, (ushort)0);
            pm.WriteU8(c.S1 + 0x6C, (byte)c.V0);
            c.A1 = 0x88880000;
        L_801C2B10:
            c.A0 = 0x80040000;
            c.A0 = pm.ReadU32(c.A0 - 0x3668);
            c.A1 = c.A1 | 0x8889;
            // The high word of the product with 0x88888889, shifted right 6, is the counter
            // divided by 120. Subtracting 15 * 8 * q leaves the remainder, so 250 gives q 2 and
            // remainder 10.
            ulong firstProduct = (ulong)c.A0 * (ulong)c.A1;
            c.LO = (uint)firstProduct;
            c.HI = (uint)(firstProduct >> 32);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 6;
            c.V0 = c.V1 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 3;
            c.A0 = c.A0 - c.V0;
            // The remainder times 4096 plus 60, divided by 120 with the same multiply, maps 0..119
            // onto 0..4062. For example, 30 gives (122880 + 60) / 120 = 1024.
            c.A0 = c.A0 << 12;
            c.A0 = c.A0 + 0x3C;
            ulong secondProduct = (ulong)c.A0 * (ulong)c.A1;
            c.LO = (uint)secondProduct;
            c.HI = (uint)(secondProduct >> 32);
            c.A0 = c.HI;
            c.A0 = c.A0 >> 6;
            c.RA = 0x801C2ADC;
            SoTN_main.rsin(c, m);
            // The low 16 bits of the rsin result, sign-extended, are shifted right 6 and right 7
            // and summed (x/64 + x/128). So 4096 gives 64 + 32 = 96 and -4096 gives -96.
            c.S0 = c.V0 << 16;
            c.V0 = (uint)((int)c.S0 >> 22);
            if (c.S0 != 0) goto L_801C2B00;
            // V0 is rebuilt from S0 after this call so the stored value does not depend on what
            // the call leaves in V0.
            c.V0 = 0x80040000;
            c.V0 = pm.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x6B7;
            c.RA = 0x801C2AFC;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)((int)c.S0 >> 22);
        L_801C2B00:
            c.V1 = (uint)((int)c.S0 >> 23);
            c.V0 = c.V0 + c.V1;
            pm.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
            c.RA = pm.ReadU32(c.SP + 0x18);
            c.S1 = pm.ReadU32(c.SP + 0x14);
            c.S0 = pm.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
            return;
        }
    }
}
