/*
 * Updates an entity tied to a leader found by multiplying its halfword at +0x30 by 0xBC and adding
 * its own address, with the step at +0x2C choosing the work. Step 0 initializes it and, when +0x30
 * has bit 0x10, jumps to step 2, which does nothing here. Step 1 follows the leader and stores a
 * player-collision result at +0x80.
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
        public static void func_us_801C26B8(CpuContext c, IMemory m)
        {
            var pm = (PSMemory)m;
            c.SP = c.SP - 0x18;
            pm.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            pm.WriteU32(c.SP + 0x14, c.RA);
            c.V1 = pm.ReadU16(c.S0 + 0x30);
            c.A0 = pm.ReadU16(c.S0 + 0x2C);
            // The shifts give 3, then 48, 47, and 188 = 0xBC times the halfword. func_us_801C2184
            // creates entities 0xBC and 0x178 below itself with 1 and 2 here, so for those A3 is
            // that creator.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.A3 = c.S0 + c.V0;
            if (c.A0 != 0) goto L_801C2718;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xB60;
            c.RA = 0x801C2710;
            InitializeEntity_no0(c, m);
            c.V1 = pm.ReadU16(c.S0 + 0x30);
            c.V0 = c.V1 & 0x10;
            if (c.V0 == 0) goto L_801C2710;
            c.V0 = c.V1 & 0xF;
            pm.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            // With bit 0x10, +0x56 takes the low four bits of +0x30, +0x24 becomes 0x6A and the
            // step is written as 2. Without it, +0x56 is 0.
            c.V0 = 0x6A;
            pm.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            c.V0 = 2;
            pm.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto L_801C2734;
        L_801C2710:
            c.V0 = c.V1 & 0xF;
            pm.WriteU16(c.S0 + 0x56, (ushort)0);
            goto L_801C2734;
        L_801C2718:
            c.V0 = 1;
            if (c.A0 != c.V0) goto L_801C2734;
            // Step 1 copies the leader's +2. Value 1 sets +6 to the leader's +6 + 0x23 and passes
            // A3 = 4. Any other value uses - 0x18 and 6. For example, leader +6 = 0x100 gives
            // 0x123 or 0xE8.
            c.V0 = pm.ReadU16(c.A3 + 0x2);
            pm.WriteU16(c.S0 + 0x2, (ushort)c.V0);
            if (c.V1 != c.A0) goto L_801C2760;
            c.A0 = c.S0;
            c.A1 = 0xC;
            c.A2 = 8;
            c.V0 = pm.ReadU16(c.A3 + 0x6);
            c.A3 = 4;
            c.V0 = c.V0 + 0x23;
            goto L_801C2778;
        L_801C2760:
            c.A0 = c.S0;
            c.A1 = 0xC;
            c.A2 = 8;
            c.V0 = pm.ReadU16(c.A3 + 0x6);
            c.A3 = 6;
            c.V0 = c.V0 - 0x18;
        L_801C2778:
            pm.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            c.RA = 0x801C278C;
            GetPlayerCollisionWith_no0(c, m);
            // func_us_801C2184 reads this byte as S1 - 0x3C, which is +0x80 of the entity 0xBC
            // below it.
            pm.WriteU8(c.S0 + 0x80, (byte)c.V0);
        L_801C2734:
            c.RA = pm.ReadU32(c.SP + 0x14);
            c.S0 = pm.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
            return;
        }
    }
}
