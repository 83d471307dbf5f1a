/*
 * Checks an entity passed in A0 and held in S0. Two collision calls on fixed table addresses
 * decide whether the word at +0 is adjusted and whether SetStep_nz0 gets step 5 or 4.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_nz0 {    

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SkeletonAttackCheck_nz0(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            c.SP = (c.SP - 24);
            p.WriteU32((c.SP + 16), c.S0);
            c.S0 = c.A0;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x24B8;
            p.WriteU32((c.SP + 20), c.RA);
            c.RA = 0x801C5F4C;
            UnkCollisionFunc2_nz0(c, m);
            c.V0 = c.V0 & 96;
            c.V1 = 96;
            // Both bits 0x20 and 0x40 of the first result must be set; only then is the word at +8
            // subtracted from the word at +0.
            if (c.V0 == c.V1) {
                c.V0 = p.ReadU32(c.S0);
                c.V1 = p.ReadU32(c.S0 + 8);
                c.V0 = c.V0 - c.V1;
                p.WriteU32(c.S0, c.V0);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x24C0;
            c.A1 = 3;
            c.RA = 0x801C5F80;
            UnkCollisionFunc_nz0(c, m);
            c.V0 = c.V0 & 2;
            // Bit 2 of the second result selects step 5 at once. Otherwise the byte at +124 counts
            // down and selects step 4 only on reaching 0: 1 becomes 0 and triggers, while 0 wraps
            // to 255 and does not.
            if (c.V0 != 0) {
                c.A0 = 5;
                c.RA = 0x801C5FB0;
                SetStep_nz0(c, m);
            } else {
                c.A0 = 5;
                c.V0 = p.ReadU8(c.S0 + 124);
                c.V0 = c.V0 - 1;
                p.WriteU8((c.S0 + 124), (byte)c.V0);
                c.V0 = c.V0 & 255;
                // The 4 set here replaces the earlier 5, so this path's call receives step 4.
                c.A0 = 4;
                if (c.V0 == 0) {
                    c.RA = 0x801C5FB0;
                    SetStep_nz0(c, m);
                }
            }
            c.RA = p.ReadU32((c.SP + 20));
            c.S0 = p.ReadU32((c.SP + 16));
            c.SP = (c.SP + 24);
        }

    }
}
