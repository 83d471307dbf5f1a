/*
 * Updates an entity held in S1, with the halfword at +44 as its state. State 0 initializes it and
 * falls into the same animation as state 1, which calls PlaySfxPositional with 1561, clears +60
 * and calls SetStep(2) once +72 is nonzero. State 2 animates with another table. On a call where
 * AnimateEntity returns 0, it spawns a child from the entity, possibly a second one into an
 * address returned by a lookup, and then advances. State 3 writes 20 to +86.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rnz0 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityLifeMaxTank_rnz0(
    CpuContext c,
    IMemory m
) {
    var mem = (PSMemory)m;
    // The frame saves S0 as well as S1 and RA, because S0 holds the lookup's returned address
    // across the second CreateEntityFromEntity call.
    c.SP = c.SP - 32u;
    mem.WriteU32(c.SP + 20u, c.S1);
    c.S1 = c.A0;
    mem.WriteU32(c.SP + 24u, c.RA);
    mem.WriteU32(c.SP + 16u, c.S0);
    c.V1 = mem.ReadU16(c.S1 + 44u);
    c.V0 = 1u;
    if (c.V1 == c.V0) {
        c.V0 = c.V1 < 2u ? 1u : 0u;
    } else {
        c.V0 = c.V1 < 2u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.V0 = 3u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3356u;
                c.A1 = c.S1;
                c.RA = 2149237060u;
                AnimateEntity_rnz0(c, m);
                // Only a zero return from AnimateEntity leads to the spawns and the state
                // increment; a nonzero return leaves the state at 2 for the next call.
                if (c.V0 != 0u) {
                    c.A0 = 12u;
                } else {
                    c.A0 = 12u;
                    c.A1 = c.S1;
                    c.A2 = c.S1 + 188u;
                    c.RA = 2149237080u;
                    CreateEntityFromEntity_rnz0(c, m);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.V0 = mem.ReadU16(c.S1 + 48u);
                    c.A1 = c.A0 + 6016u;
                    mem.WriteU16(c.S1 + 236u, (ushort)c.V0);
                    c.RA = 2149237104u;
                    // The call at 2149255308 gets A0 = 2148007936-10152 and A1 = A0+6016; a
                    // nonzero V0 result is used as an entity address.
                    Dispatcher.Call(c, m, 2149255308u);
                    c.S0 = c.V0;
                    if (c.S0 == 0) {
                        c.A0 = 2u;
                    } else {
                        c.A0 = 2u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149237128u;
                        // Creates into that address with A0=2 and the entity as source, then sets
                        // its +48 to 2 and lowers its +6 by 8.
                        CreateEntityFromEntity_rnz0(c, m);
                        c.V0 = mem.ReadU16(c.S0 + 6u);
                        c.V1 = 2u;
                        mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
                        c.V0 = c.V0 - 8u;
                        mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    }
                    // The increment runs whether or not the lookup returned zero, moving the state
                    // from 2 to 3.
                    c.V0 = mem.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                }
            } else {
                c.V0 = 3u;
                if (c.V1 == c.V0) {
                    c.V0 = 20u;
                    mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
                } else {
                    c.V0 = 20u;
                }
            }
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }
        // Only 0 reaches initialization here, since 1 was handled before this test.
        if (c.V1 != 0u) {
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2700u;
        c.RA = 2149236940u;
        InitializeEntity_rnz0(c, m);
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
    }
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 3336u;
    c.A1 = c.S1;
    c.RA = 2149237000u;
    AnimateEntity_rnz0(c, m);
    // As in state 1 alone, a nonzero +72 after animating triggers the sound call, clears +60 and
    // calls SetStep with A0=2.
    c.V0 = mem.ReadU8(c.S1 + 72u);
    if (c.V0 != 0u) {
        c.A0 = 1561u;
        c.RA = 2149237024u;
        PlaySfxPositional_rnz0(c, m);
        mem.WriteU16(c.S1 + 60u, (ushort)0);
        c.A0 = 2u;
        c.RA = 2149237036u;
        SetStep_rnz0(c, m);
    }
    c.RA = mem.ReadU32(c.SP + 24u);
    c.S1 = mem.ReadU32(c.SP + 20u);
    c.S0 = mem.ReadU32(c.SP + 16u);
    c.SP = c.SP + 32u;
}
}
