/*
 * Updates an entity held in S1 through states in the halfword at +44, with bit 256 of +48 choosing
 * between two setups. State 0 initializes it and, when the bit is clear, sets fields and spawns a
 * child with A0=42. States 0 and 1 then animate, and only the clear-bit variant moves to state 2
 * once +72 is nonzero. State 2 spawns children, calls PlaySfxPositional with 1565, sets +86 to 4
 * and advances, and state 3 also sets +86 to 4. State 255 prints +86 with FntPrint and lets two
 * bits of a global halfword raise or lower it, once per rising edge.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rnz0 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityRelicContainer_rnz0(
    CpuContext c,
    IMemory m
) {
    var mem = (PSMemory)m;
    // The 32-byte frame saves S0, S1 and RA; S1 keeps the entity and S0 holds the lookup's
    // returned address across calls.
    c.SP = c.SP - 32u;
    mem.WriteU32(c.SP + 20u, c.S1);
    c.S1 = c.A0;
    mem.WriteU32(c.SP + 24u, c.RA);
    mem.WriteU32(c.SP + 16u, c.S0);
    c.V1 = mem.ReadU16(c.S1 + 44u);
    c.V0 = 2u;
    // State 2 is tested first. It spawns a child with A0=12 into the entity's +188 area and copies
    // +48 to +236.
    if (c.V1 == c.V0) {
        c.V0 = c.V1 < 3u ? 1u : 0u;
        c.A0 = 12u;
        c.A1 = c.S1;
        c.A2 = c.S1 + 188u;
        c.RA = 2149237516u;
        CreateEntityFromEntity_rnz0(c, m);
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.V0 = mem.ReadU16(c.S1 + 48u);
        c.A1 = c.A0 + 6016u;
        mem.WriteU16(c.S1 + 236u, (ushort)c.V0);
        c.RA = 2149237540u;
        // A nonzero result from the call at 2149255308 is used as an entity address and filled by
        // a second CreateEntityFromEntity with A0=2.
        Dispatcher.Call(c, m, 2149255308u);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 2u;
        } else {
            c.A0 = 2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149237564u;
            CreateEntityFromEntity_rnz0(c, m);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V1 = 2u;
            mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
            c.V0 = c.V0 - 8u;
            mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
        }
        c.A0 = 1565u;
        c.RA = 2149237592u;
        PlaySfxPositional_rnz0(c, m);
        c.V0 = mem.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        // In one call this moves state 2 to 3 and stores 4 in +86.
        mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        c.V0 = 4u;
        mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
    } else {
        c.V0 = c.V1 < 3u ? 1u : 0u;
        if (c.V0 != 0) {
            if (c.V1 == 0u) {
                c.V0 = 1u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2712u;
                c.RA = 2149237308u;
                InitializeEntity_rnz0(c, m);
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0) {
                    // With bit 256 clear, the spawn arguments (42, entity, entity+188) are loaded
                    // first; the memory writes in between leave A0 to A2 unchanged.
                    c.V0 = 48u;
                    c.A0 = 42u;
                    c.A1 = c.S1;
                    c.A2 = c.S1 + 188u;
                    c.V0 = 106u;
                    mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
                    c.V0 = 8u;
                    mem.WriteU8(c.S1 + 70u, (byte)c.V0);
                    c.V0 = 12u;
                    mem.WriteU8(c.S1 + 71u, (byte)c.V0);
                    c.V0 = 10u;
                    mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
                    c.V0 = 2u;
                    mem.WriteU16(c.S1 + 16u, (ushort)0);
                    mem.WriteU16(c.S1 + 60u, (ushort)c.V0);
                    c.RA = 2149237396u;
                    CreateEntityFromEntity_rnz0(c, m);
                    c.V0 = 256u;
                    // After the spawn, +236 is overwritten with 256.
                    mem.WriteU16(c.S1 + 236u, (ushort)c.V0);
                } else {
                    c.V0 = 48u;
                    // With bit 256 set, only the byte at +24 changes, to 48.
                    mem.WriteU8(c.S1 + 24u, (byte)c.V0);
                }
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    c.RA = mem.ReadU32(c.SP + 24u);
                    c.S1 = mem.ReadU32(c.SP + 20u);
                    c.S0 = mem.ReadU32(c.SP + 16u);
                    c.SP = c.SP + 32u;
                    return;
                }
            }
            // States 0 and 1 re-test bit 256 of +48 on each call. When set, the entity animates
            // from 2149056512+3420 and never calls SetStep; when clear, it uses +3384 and moves to
            // state 2 once +72 is nonzero.
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3420u;
                c.A1 = c.S1;
                c.RA = 2149237440u;
                AnimateEntity_rnz0(c, m);
            } else {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3384u;
                c.A1 = c.S1;
                c.RA = 2149237464u;
                AnimateEntity_rnz0(c, m);
                c.V0 = mem.ReadU8(c.S1 + 72u);
                if (c.V0 != 0) {
                    mem.WriteU16(c.S1 + 60u, (ushort)0);
                    c.A0 = 2u;
                    c.RA = 2149237492u;
                    SetStep_rnz0(c, m);
                }
            }
        } else {
            c.V0 = 3u;
            if (c.V1 == c.V0) {
                c.V0 = 255u;
                c.V0 = 4u;
                mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
            } else {
                c.V0 = 255u;
                if (c.V1 == c.V0) {
                    // Sign-extends +86, so a value decremented past 0 prints as -1 rather than
                    // 65535.
                    c.A1 = (uint)(short)mem.ReadU16(c.S1 + 86u);
                    c.A0 = 2149253120u;
                    c.A0 = c.A0 - 21512u;
                    c.RA = 2149237640u;
                    SoTN_main.FntPrint(c, m);
                    c.V0 = 2148073472u;
                    c.V0 = mem.ReadU16(c.V0 + 29848u);
                    // Bit 128 of the halfword at 2148073472+29848 increments +86 only while +48 is
                    // 0, then sets bit 0 of +48. Holding the bit for three calls adds 1 once.
                    c.V0 = c.V0 & 128u;
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        // Returning here while the latch at +48 is set also skips the bit 32 check
                        // below.
                        if (c.V0 != 0u) {
                            c.RA = mem.ReadU32(c.SP + 24u);
                            c.S1 = mem.ReadU32(c.SP + 20u);
                            c.S0 = mem.ReadU32(c.SP + 16u);
                            c.SP = c.SP + 32u;
                            return;
                        }
                        c.V0 = mem.ReadU16(c.S1 + 86u);
                        c.V1 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 + 1u;
                        c.V1 = c.V1 | 1u;
                        mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
                        mem.WriteU16(c.S1 + 48u, (ushort)c.V1);
                    } else {
                        // Writes 0 to the whole of +48, which also clears bit 256 tested in states
                        // 0 and 1.
                        mem.WriteU16(c.S1 + 48u, (ushort)0);
                    }
                    c.V0 = 2148073472u;
                    c.V0 = mem.ReadU16(c.V0 + 29848u);
                    c.V0 = c.V0 & 32u;
                    // Bit 32 works the same way with +46 as its latch, but decrements +86; from 0
                    // the halfword wraps to 65535.
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU16(c.S1 + 46u);
                        if (c.V0 == 0u) {
                            c.V0 = mem.ReadU16(c.S1 + 86u);
                            c.V1 = mem.ReadU16(c.S1 + 46u);
                            c.V0 = c.V0 - 1u;
                            c.V1 = c.V1 | 1u;
                            mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
                            mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
                        }
                    } else {
                        mem.WriteU16(c.S1 + 46u, (ushort)0);
                    }
                }
            }
        }
    }
    c.RA = mem.ReadU32(c.SP + 24u);
    c.S1 = mem.ReadU32(c.SP + 20u);
    c.S0 = mem.ReadU32(c.SP + 16u);
    c.SP = c.SP + 32u;
}
}
