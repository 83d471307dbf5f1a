/*
 * Runs one update of the entity whose pointer arrives in A0, with the halfword at +44 selecting
 * the work. Value 0 initializes the entity and animates it in the same call, and 1 only animates.
 * Value 2 spawns a child from the entity and moves +44 to 3, 3 writes 18 to +86, and higher values
 * do nothing. The animation path makes an indirect call and SetStep(2) once the byte at +72
 * becomes nonzero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rnz0 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityBlueFlameTable_rnz0(
    CpuContext c,
    IMemory m
) {
    // Opens a 24-byte frame that saves S0 and RA, so S0 can carry the entity pointer across the
    // calls below; every exit restores both and pops the frame.
    var mem = (PSMemory)m;
    c.SP = c.SP - 24u;
    mem.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    mem.WriteU32(c.SP + 20u, c.RA);
    c.V1 = mem.ReadU16(c.S0 + 44u);
    c.V0 = 1u;
    if (c.V1 == c.V0) {
        c.V0 = c.V1 < 2u ? 1u : 0u;
    } else {
        c.V0 = c.V1 < 2u ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.V0 = 3u;
                // CreateEntityFromEntity gets 12 in A0, the entity in A1 and the address of the
                // entity's +188 field in A2.
                c.A0 = 12u;
                c.A1 = c.S0;
                c.A2 = c.S0 + 188u;
                c.RA = 2149238040u;
                CreateEntityFromEntity_rnz0(c, m);
                // Reloads +44 instead of reusing V1, because the call may overwrite V0 and V1;
                // from 2 this stores 3, so the spawn runs only once.
                c.V0 = mem.ReadU16(c.S0 + 44u);
                c.V1 = mem.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 236u, (ushort)c.V1);
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                c.V0 = 18u;
                mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
            } else {
                c.V0 = 3u;
                if (c.V1 == c.V0) {
                    c.V0 = 18u;
                    mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
                } else {
                    c.V0 = 18u;
                }
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }
        if (c.V1 != 0u) {
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }
        // Only 0 reaches this point, since 1 was handled first; InitializeEntity gets
        // 2149056512+2712, then the fields below are set before falling into animation.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2712u;
        c.RA = 2149237908u;
        InitializeEntity_rnz0(c, m);
        c.V0 = 106u;
        mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
        c.V0 = 8u;
        mem.WriteU8(c.S0 + 70u, (byte)c.V0);
        c.V0 = 16u;
        mem.WriteU8(c.S0 + 71u, (byte)c.V0);
        c.V0 = 10u;
        mem.WriteU16(c.S0 + 18u, (ushort)c.V0);
        c.V0 = 2u;
        mem.WriteU16(c.S0 + 16u, (ushort)0);
        mem.WriteU16(c.S0 + 60u, (ushort)c.V0);
    }
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 3440u;
    c.A1 = c.S0;
    c.RA = 2149237968u;
    AnimateEntity_rnz0(c, m);
    // A nonzero byte at +72 after AnimateEntity calls the word read from 2147745792-14372 with
    // A0=1588, clears +60, then calls SetStep with 2.
    c.V0 = mem.ReadU8(c.S0 + 72u);
    if (c.V0 != 0) {
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1588u;
        c.RA = 2149238004u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 2u;
        mem.WriteU16(c.S0 + 60u, (ushort)0);
        c.RA = 2149238016u;
        SetStep_rnz0(c, m);
    }
    c.RA = mem.ReadU32(c.SP + 20u);
    c.S0 = mem.ReadU32(c.SP + 16u);
    c.SP = c.SP + 24u;
}
}
