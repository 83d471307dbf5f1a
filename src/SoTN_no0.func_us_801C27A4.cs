/*
 * Runs one frame of the entity in A0 by its step at +0x2C: setup (0), hold (1), or adding to (3)
 * or subtracting from (2) the word at +4. Setup claims a record list through the same pointer and
 * index * 0x34 table as func_us_801C2184 and fills every node alike. It then copies the global
 * halfword at 0x800733DE into +6 and picks step 2 or 3 by that value. The moving steps write the
 * global block each frame. Every frame that keeps the entity restacks the nodes 0x20 apart and
 * ends with the |+6| ≥ 0x181 destroy test.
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
        public static void func_us_801C27A4(CpuContext c, IMemory m)
        {
            var pm = (PSMemory)m;
            c.SP = c.SP - 0x28;
            pm.WriteU32(c.SP + 0x18, c.S0);
            c.S0 = c.A0;
            pm.WriteU32(c.SP + 0x1C, c.S1);
            c.S1 = 0x80070000;
            c.S1 += 0x33D8;
            pm.WriteU32(c.SP + 0x20, c.RA);
            // Step 1 and any value above 3 run only the tail. A0 = 2 stays live for step 3's
            // store.
            c.V1 = pm.ReadU16(c.S0 + 0x2C);
            c.A0 = 2;
            if (c.V1 == c.A0) goto L_801C28B4;
            c.V0 = c.V1 < 3 ? 1U : 0U;
            if (c.V0 != 0)
            {
                if (c.V1 == 0) goto L_801C27F4;
                goto L_801C2A08;
            }
            c.V0 = 3;
            if (c.V1 == c.V0) goto L_801C2874;
            goto L_801C2A08;
        L_801C27F4:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xB60;
            c.RA = 0x801C280C;
            InitializeEntity_no0(c, m);
            c.V0 = 3;
            pm.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            // +0x24 is the halfword at 0x800733FC plus 2, where func_us_801C2184 adds 0xC.
            c.V0 = 0x80070000;
            c.V0 = pm.ReadU16(c.V0 + 0x33FC);
            c.A0 = 4;
            c.V0 = c.V0 + 2;
            pm.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            c.V0 = 0x80040000;
            c.V0 = pm.ReadU32(c.V0 - 0x3848);
            c.A1 = 0xC;
            c.RA = 0x801C283C;
            // The result is sign-extended from 16 bits. -1 destroys the entity before +0x7C is
            // set. Otherwise it indexes records of 0x34 bytes from 0x80086FEC, so index 2 gives
            // 0x80087054.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                goto L_801C2A90;
            }
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A0 = c.V0 + c.V1;
            c.V0 = pm.ReadU32(c.S0 + 0x34);
            c.V1 = 0x800000;
            pm.WriteU32(c.S0 + 0x64, c.A1);
            pm.WriteU32(c.S0 + 0x7C, c.A0);
            c.V0 = c.V0 | c.V1;
            pm.WriteU32(c.S0 + 0x34, c.V0);
            // Unlike func_us_801C2184, every node, the first included, gets identical values,
            // including 0x6A at +0x26 and 8 at +0x32.
            if (c.A0 == 0) goto L_801C24F8;
            c.T2 = 0x12;
            c.A2 = 0x50;
            c.A1 = 0x60;
            c.V1 = 6;
            c.V0 = 0x26;
            c.T1 = 0x223;
            c.T0 = 0x6A;
            c.A3 = 8;
        L_801C24CC:
            Poll(c, m);
            pm.WriteU16(c.A0 + 0x1A, (ushort)c.T2);
            pm.WriteU8(c.A0 + 0x24, (byte)c.A2);
            pm.WriteU8(c.A0 + 0x0C, (byte)c.A2);
            pm.WriteU8(c.A0 + 0x30, (byte)c.A1);
            pm.WriteU8(c.A0 + 0x18, (byte)c.A1);
            pm.WriteU8(c.A0 + 0x19, (byte)c.V1);
            pm.WriteU8(c.A0 + 0x0D, (byte)c.V1);
            pm.WriteU8(c.A0 + 0x31, (byte)c.V0);
            pm.WriteU8(c.A0 + 0x25, (byte)c.V0);
            pm.WriteU16(c.A0 + 0x0E, (ushort)c.T1);
            pm.WriteU16(c.A0 + 0x26, (ushort)c.T0);
            pm.WriteU16(c.A0 + 0x32, (ushort)c.A3);
            c.A0 = pm.ReadU32(c.A0);
            if (c.A0 != 0) goto L_801C24CC;
        L_801C24F8:
            c.V0 = (uint)(short)pm.ReadU16(c.S1 + 0x6);
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V0 < (int)193 ? 1 : 0);
            if (c.V0 != 0) goto L_801C2538;
            c.A0 = 3;
            c.V0 = pm.ReadU16(c.S0 + 0x2);
            c.A0 = 2;
            goto L_801C2548;
        L_801C2538:
            c.A0 = 3;
            c.V0 = pm.ReadU16(c.S0 + 0x2);
        L_801C2548:
            pm.WriteU16(c.S0 + 0x6, (ushort)c.V1);
            pm.WriteU16(c.S1 + 0x2, (ushort)c.V0);
            c.V0 = 0xA;
            pm.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            c.V0 = 1;
            c.At = 0x80070000;
            pm.WriteU8(c.At + 0x3510, (byte)c.V0);
            c.RA = 0x801C2934;
            SetStep_no0(c, m);
            goto L_801C2A08;
        // Step 3 stores the 2 left in A0 by the dispatch at 0x80072EFC and adds 0x8000 to +4. Step
        // 2 stores its own value 2 and adds 0xFFFF8000, which wraps to subtracting 0x8000.
        L_801C2874:
            c.At = 0x80070000;
            pm.WriteU32(c.At + 0x2EFC, c.A0);
            c.At = 0x80070000;
            pm.WriteU32(c.At + 0x2EF4, 0);
            c.V0 = pm.ReadU32(c.S0 + 0x4);
            c.V1 = 0x8000;
            goto L_801C2938;
        L_801C28B4:
            c.At = 0x80070000;
            pm.WriteU32(c.At + 0x2EFC, c.V1);
            c.At = 0x80070000;
            pm.WriteU32(c.At + 0x2EF4, 0);
            c.V0 = pm.ReadU32(c.S0 + 0x4);
            c.V1 = 0xFFFF8000;
        L_801C2938:
            c.V0 = c.V0 + c.V1;
            pm.WriteU32(c.S0 + 0x4, c.V0);
            c.V0 = pm.ReadU16(c.S0 + 0x6);
            c.V1 = 0x41;
            c.At = 0x80070000;
            pm.WriteU32(c.At + 0x2F20, c.V1);
            c.V0 = c.V0 + 4;
            c.At = 0x80070000;
            pm.WriteU16(c.At + 0x33DE, (ushort)c.V0);
        L_801C2A08:
            c.V0 = pm.ReadU16(c.S0 + 0x6);
            c.A0 = pm.ReadU32(c.S0 + 0x7C);
            c.V1 = c.V0 - 0x28;
            if (c.A0 == 0) goto L_801C2A4C;
        L_801C2A30:
            Poll(c, m);
            pm.WriteU16(c.A0 + 0x32, (ushort)0);
            c.V0 = pm.ReadU16(c.S0 + 0x2);
            c.V0 = c.V0 - 8;
            pm.WriteU16(c.A0 + 0x20, (ushort)c.V0);
            pm.WriteU16(c.A0 + 0x8, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S0 + 0x2);
            pm.WriteU16(c.A0 + 0x2E, (ushort)c.V1);
            pm.WriteU16(c.A0 + 0x22, (ushort)c.V1);
            c.V1 = c.V1 - 0x20;
            pm.WriteU16(c.A0 + 0x16, (ushort)c.V1);
            pm.WriteU16(c.A0 + 0xA, (ushort)c.V1);
            c.V0 = c.V0 + 8;
            pm.WriteU16(c.A0 + 0x2C, (ushort)c.V0);
            pm.WriteU16(c.A0 + 0x14, (ushort)c.V0);
            c.A0 = pm.ReadU32(c.A0);
            if (c.A0 != 0) goto L_801C2A30;
        L_801C2A4C:
            c.V0 = (uint)(short)pm.ReadU16(c.S0 + 0x6);
            if ((int)c.V0 >= 0) goto L_801C2A74;
            c.V0 = 0 - c.V0;
        L_801C2A74:
            c.V0 = (uint)((int)c.V0 < (int)0x181 ? 1 : 0);
            if (c.V0 == 0) goto L_801C2A90;
            goto L_801C2AC4;
        L_801C2A90:
            c.A0 = c.S0;
            c.RA = 0x801C2A1C;
            DestroyEntity_no0(c, m);
        L_801C2AC4:
            c.RA = pm.ReadU32(c.SP + 0x20);
            c.S1 = pm.ReadU32(c.SP + 0x1C);
            c.S0 = pm.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x28;
            return;
        }
    }
}
