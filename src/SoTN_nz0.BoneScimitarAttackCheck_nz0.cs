/*
 * Picks the next step for an object on each call. If the first collision call returns exactly 128,
 * or the second returns a value with bit 1 set, it sets step 5. Otherwise a nonzero counter byte
 * at offset 124 of the current object is decremented. Only when that counter is zero, the X
 * distance is below 64 and the side differs does it set step 4.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_nz0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BoneScimitarAttackCheck_nz0(CpuContext c, IMemory m) {
        // S0 is saved in the frame because it carries the first collision result across the second
        // call.
        c.SP = c.SP - 24u;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8556u;
        m.WriteU32(c.SP + 20u, (c.RA));
        m.WriteU32(c.SP + 16u, (c.S0));
        c.RA = 2149332768u;
        UnkCollisionFunc2_nz0(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8564u;
        c.S0 = c.V0;
        c.A1 = 3u;
        c.RA = 2149332788u;
        UnkCollisionFunc_nz0(c, m);
        c.V1 = c.V0;
        c.V0 = 128u;
        bool collided = c.S0 == c.V0;
        c.V0 = c.V1 & 2u;
        if (collided || c.V0 != 0u) {
            c.A0 = 5u;
            c.RA = 2149332820u;
            SetStep_nz0(c, m);
        } else {
            c.V1 = 2147942400u;
            c.V1 = m.ReadU32(c.V1 - 15432u);
            c.V0 = m.ReadU8(c.V1 + 124u);
            if (c.V0 == 0u) {
                c.RA = 2149332864u;
                GetDistanceToPlayerX_nz0(c, m);
                // This is a signed comparison, so negative distances also pass.
                c.V0 = (int)c.V0 < 64 ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = 2147942400u;
                    c.V0 = m.ReadU32(c.V0 - 15432u);
                    c.S0 = m.ReadU16(c.V0 + 20u);
                    c.RA = 2149332900u;
                    GetSideToPlayer_nz0(c, m);
                    c.V0 = c.V0 & 1u;
                    // Offset 20 is compared with bit 0 of the side result, so any stored value
                    // above 1 always differs.
                    if (c.S0 != c.V0) {
                        c.A0 = 4u;
                        c.RA = 2149332920u;
                        SetStep_nz0(c, m);
                    }
                }
            } else {
                // For example, a counter of 3 becomes 2, which delays the distance check by three
                // calls.
                c.V0 = m.ReadU8(c.V1 + 124u);
                c.V0 = c.V0 - 1u;
                m.WriteU8(c.V1 + 124u, ((byte) (c.V0)));
            }
        }
        c.RA = m.ReadU32(c.SP + 20u);
        c.S0 = m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
