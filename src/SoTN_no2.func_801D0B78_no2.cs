/*
 * Picks a step number for the current entity from its current step, its horizontal distance to the
 * player and a halfword flag, and returns it in V0. The entity pointer comes from a fixed global
 * word, and its halfword at offset 44 selects a case. Each case runs signed distance checks
 * through GetDistanceToPlayerX_no2, where later matches override earlier ones, and S1 holds the
 * result throughout. Last, if the entity's halfword at offset 20 differs from the inverted low bit
 * of GetSideToPlayer_no2, the result becomes 12.
 */
namespace Recompiled
{
    public static partial class SoTN_no2
    {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static void func_801D0B78_no2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
		    // The 32-byte frame saves RA, S1 and S0 across the calls and is restored before
		    // return.
		    c.SP = c.SP - 32u;
		    a.WriteU32(c.SP + 24u, c.RA);
		    a.WriteU32(c.SP + 20u, c.S1);
		    a.WriteU32(c.SP + 16u, c.S0);
		    c.A0 = 2147942400u;
		    // A0 keeps the entity pointer, so the step-6 case reads offset 136 through it before
		    // any call runs.
		    c.A0 = a.ReadU32(c.A0 - 15432u);
		    c.V1 = a.ReadU16(c.A0 + 44u);
		    c.V0 = 8u;
		    // 0: step 8, 1: step 10, 2: step 12, 3: step 6, 4: any other step
		    int branch;
		    if (c.V1 == c.V0) {
		        // S1 starts at 0, which is the result when no check matches.
		        c.S1 = 0u;
		        branch = 0;
		    } else {
		        c.S1 = 0u;
		        // The signed compare sends steps below 9 to the step-6 test and the others to the
		        // tests for 10 and 12.
		        c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
		        if (c.V0 == 0u) {
		            c.V0 = 10u;
		            if (c.V1 == c.V0) {
		                c.V0 = 12u;
		                branch = 1;
		            } else {
		                c.V0 = 12u;
		                branch = c.V1 != c.V0 ? 4 : 2;
		            }
		        } else {
		            c.V0 = 6u;
		            branch = c.V1 != c.V0 ? 4 : 3;
		        }
		    }
		    if (branch == 0) {
		        c.RA = 2149368324u;
		        GetDistanceToPlayerX_no2(c, m);
		        c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
		        if (c.V0 != 0u) {
		            c.S1 = 10u;
		        }
		    } else if (branch == 1) {
		        c.RA = 2149368376u;
		        GetDistanceToPlayerX_no2(c, m);
		        c.V0 = (uint)((int)c.V0 < 88 ? 1 : 0);
		        if (c.V0 != 0u) {
		            c.S1 = 8u;
		        }
		        c.RA = 2149368400u;
		        GetDistanceToPlayerX_no2(c, m);
		        c.V0 = (uint)((int)c.V0 < 56 ? 1 : 0);
		        if (c.V0 != 0u) {
		            c.S1 = 7u;
		        }
		    }
		    // Steps 8 and 10 share this check, where a distance of 81 or more gives 6. For
		    // example, step 10 at distance 90 gives 6, while at 70 it gives 8.
		    if (branch <= 1) {
		        ZalriVel.Runtime.Interrupts.Poll(c, m);
		        c.RA = 2149368348u;
		        GetDistanceToPlayerX_no2(c, m);
		        c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
		        if (c.V0 == 0u) {
		            c.S1 = 6u;
		        }
		    } else if (branch == 2) {
		        c.RA = 2149368428u;
		        GetDistanceToPlayerX_no2(c, m);
		        c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
		        if (c.V0 != 0u) {
		            c.S1 = 10u;
		        }
		    } else if (branch == 3) {
		        // In step 6 the flag is read first, so a distance under 80 overrides its 7.
		        c.V0 = a.ReadU16(c.A0 + 136u);
		        if (c.V0 != 0u) {
		            c.S1 = 7u;
		        }
		        c.RA = 2149368476u;
		        GetDistanceToPlayerX_no2(c, m);
		        c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
		        if (c.V0 != 0u) {
		            c.S1 = 10u;
		        }
		        c.RA = 2149368500u;
		        GetDistanceToPlayerX_no2(c, m);
		        c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
		        if (c.V0 != 0u) {
		            c.S1 = 8u;
		        }
		    } else {
		        c.RA = 2149368528u;
		        GetDistanceToPlayerX_no2(c, m);
		        c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
		        if (c.V0 == 0u) {
		            c.S1 = 6u;
		        }
		        c.RA = 2149368552u;
		        GetDistanceToPlayerX_no2(c, m);
		        c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
		        if (c.V0 != 0u) {
		            c.S1 = 10u;
		        }
		    }
		    // Steps 6 and 12 skip this. Elsewhere, a nonzero halfword at offset 136 replaces any
		    // distance result with 7.
		    if (branch <= 1 || branch == 4) {
		        c.V0 = 2147942400u;
		        c.V0 = a.ReadU32(c.V0 - 15432u);
		        c.V0 = a.ReadU16(c.V0 + 136u);
		        if (c.V0 != 0u) {
		            c.S1 = 7u;
		        }
		    }
		    c.V0 = 2147942400u;
		    c.V0 = a.ReadU32(c.V0 - 15432u);
		    c.S0 = a.ReadU16(c.V0 + 20u);
		    c.RA = 2149368624u;
		    GetSideToPlayer_no2(c, m);
		    c.V0 = c.V0 & 1u;
		    c.V0 = c.V0 ^ 1u;
		    if (c.S0 == c.V0) {
		        c.V0 = c.S1;
		    } else {
		        c.V0 = c.S1;
		        c.S1 = 12u;
		        c.V0 = c.S1;
		    }
		    // Only V0 carries the result, since S1 is reloaded from the frame.
		    c.RA = a.ReadU32(c.SP + 24u);
		    c.S1 = a.ReadU32(c.SP + 20u);
		    c.S0 = a.ReadU32(c.SP + 16u);
		    c.SP = c.SP + 32u;
    }
    }
}
