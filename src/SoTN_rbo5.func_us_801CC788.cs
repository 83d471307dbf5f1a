/*
 * Drives a chain of 52-byte nodes owned by an entity through a two-step state machine held in the
 * entity's halfword at +44. The high byte of the entity's halfword at +48 picks a config record
 * whose fields set node flags and bytes and, at +10, the motion kind. In step 0 a routine reached
 * through a stored function pointer returns the first node index; each node in the chain then gets
 * a position at the entity and a random velocity, and the step advances. Calls in step 1 may count
 * down a per-entity timer at +124, then move every node by its 16.16 velocity, destroying the
 * entity when the timer runs out or a node's fading byte drops below 8. Both walks stop at the
 * node whose link at +0 is zero, which is blanked instead of moved.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rbo5 {

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801CC788(CpuContext c, IMemory m) {
    PSMemory ps_mem = (PSMemory)m;

// Saves RA and S0–S7 in a 96-byte frame; the exit at L_801CD250 restores them.
c.SP = c.SP - 96u;
ps_mem.WriteU32(c.SP + 68u, c.S3);
// S3 holds the entity pointer for the whole call; S7 and S5 are its halfwords at +2 and +6, which
// seed the integer parts of each node's two fixed-point coordinates.
c.S3 = c.A0;
ps_mem.WriteU32(c.SP + 88u, c.RA);
ps_mem.WriteU32(c.SP + 84u, c.S7);
ps_mem.WriteU32(c.SP + 80u, c.S6);
ps_mem.WriteU32(c.SP + 76u, c.S5);
ps_mem.WriteU32(c.SP + 72u, c.S4);
ps_mem.WriteU32(c.SP + 64u, c.S2);
ps_mem.WriteU32(c.SP + 60u, c.S1);
ps_mem.WriteU32(c.SP + 56u, c.S0);
c.V0 = ps_mem.ReadU16(c.S3 + 48u);
c.S7 = ps_mem.ReadU16(c.S3 + 2u);
c.V1 = ps_mem.ReadU16(c.S3 + 44u);
c.S5 = ps_mem.ReadU16(c.S3 + 6u);
// S0 is the high byte of the halfword at +48; it indexes a word table of config pointers (S4),
// e.g. 0x0502 gives index 5 and table offset 20, and S0 - 3 later indexes the per-variant jump
// tables.
c.S0 = c.V0 >> 8;
c.V0 = c.S0 << 2;
c.At = 2149056512u;
c.At = c.At + c.V0;
c.S4 = ps_mem.ReadU32(c.At + 7576u);
// Step at +44: 0 runs setup, 1 runs the per-frame update, and any other value returns at once.
if (c.V1 == 0) {
c.V0 = 1u;
} else {
c.V0 = 1u;
if (c.V1 == c.V0) {
    c.V1 = c.S0 - 3u;
    goto L_801CCB90;
}
c.V1 = c.S0 - 3u;
goto L_801CD250;
}
// Setup calls the routine whose address is stored at a fixed word, passing 17 and config byte 0
// plus 1; its result, sign-extended from 16 bits, is the first node's index.
c.A0 = 17u;
c.A1 = ps_mem.ReadU8(c.S4);
c.V0 = 2147745792u;
c.V0 = ps_mem.ReadU32(c.V0 - 14368u);
c.A1 = c.A1 + 1u;
c.RA = 2149369868u;
Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V1 = 4294967295u;
// -1 means no nodes were obtained; the index is still stored and the entity is destroyed.
if (c.V0 == c.V1) {
    ps_mem.WriteU32(c.S3 + 100u, c.V0);
    goto L_801CD2CC;
}
ps_mem.WriteU32(c.S3 + 100u, c.V0);
c.V0 = ps_mem.ReadU32(c.S4 + 12u);
c.V1 = c.S0 - 3u;
ps_mem.WriteU32(c.S3 + 52u, c.V0);
// The unsigned compare folds S0 < 3 into the out-of-range case, which skips the countdown setup.
c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
if (c.V0 == 0) {
    c.V0 = c.V1 << 2;
    goto L_801CC884;
}
c.V0 = c.V1 << 2;
c.At = 2149253120u;
c.At = c.At + c.V0;
c.V0 = ps_mem.ReadU32(c.At + 12760u);
// Three targets set the countdown at +124 to 63, 47 or 31, one leaves it unset, and any other
// address is handed to the dispatcher and the method returns.
uint switch_jump_cond_hintable_0x801CC830 = c.V0;
if (switch_jump_cond_hintable_0x801CC830 <= 2149369944u) {
    if (switch_jump_cond_hintable_0x801CC830 == 2149369936u) {
        goto L_801CC850;
    }
    if (switch_jump_cond_hintable_0x801CC830 == 2149369944u) {
        goto L_801CC858;
    }
}
else {
    if (switch_jump_cond_hintable_0x801CC830 == 2149369980u) {
        goto L_801CC87C;
    }
    if (switch_jump_cond_hintable_0x801CC830 == 2149369988u) {
        goto L_801CC884;
    }
}
Dispatcher.Call(c, m, c.V0);
return;
L_801CC850:
c.V0 = 63u;
goto L_801CC880;
L_801CC858:
c.V0 = 47u;
goto L_801CC880;
// Reached when a node's link at +0 is zero: that node is blanked (byte +12, halfwords +8 and +10
// zeroed, bit 3 of +50 cleared) and setup ends by advancing the step.
L_801CC8CC:
Interrupts.Poll(c, m);
c.V0 = ps_mem.ReadU16(c.S2 + 50u);
ps_mem.WriteU8(c.S2 + 12u, (byte)0u);
ps_mem.WriteU16(c.S2 + 8u, (ushort)0u);
ps_mem.WriteU16(c.S2 + 10u, (ushort)0u);
c.V0 = c.V0 & 65527u;
ps_mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
goto L_801CCED8;
L_801CC87C:
c.V0 = 31u;
L_801CC880:
ps_mem.WriteU16(c.S3 + 124u, (ushort)c.V0);
L_801CC884:
c.V0 = ps_mem.ReadU32(c.S3 + 100u);
c.S6 = 0u;
c.V1 = c.V0 << 1;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 2;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 2;
c.V0 = 2148007936u;
c.V0 = c.V0 + 28652u;
c.S2 = c.V1 + c.V0;
// Walks the chain by the link at +0, with S6 counting nodes from 0; the node whose link is zero is
// blanked, not initialised.
while (true) {
    Interrupts.Poll(c, m);
    c.V0 = ps_mem.ReadU16(c.S4 + 8u);
    ps_mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
    c.V0 = 2147942400u;
    c.V0 = ps_mem.ReadU16(c.V0 + 25340u);
    c.V1 = ps_mem.ReadU16(c.S4 + 6u);
    c.A0 = ps_mem.ReadU32(c.S2 + 0u);
    c.V0 = c.V0 + c.V1;
if (c.A0 == 0) {
    ps_mem.WriteU16(c.S2 + 38u, (ushort)c.V0);
    goto L_801CC8CC;
}
ps_mem.WriteU16(c.S2 + 38u, (ushort)c.V0);
// Positions are 16.16 words at +16 and +20; their high halfwords +18 and +22 take the entity's
// coordinates and the fractions are zeroed.
ps_mem.WriteU16(c.S2 + 18u, (ushort)c.S7);
ps_mem.WriteU16(c.S2 + 22u, (ushort)c.S5);
ps_mem.WriteU16(c.S2 + 20u, (ushort)0u);
ps_mem.WriteU16(c.S2 + 16u, (ushort)0u);
// Config +10, sign-extended, picks the motion kind; negative or ≥14 values go straight to the copy
// step without setting velocity.
c.V1 = (uint)((short)ps_mem.ReadU16(c.S4 + 10u));
c.V0 = (uint)(c.V1 < 14u ? 1 : 0);
if (c.V0 == 0) {
    c.V0 = c.V1 << 2;
} else {
c.V0 = c.V1 << 2;
c.At = 2149253120u;
c.At = c.At + c.V0;
c.V0 = ps_mem.ReadU32(c.At + 12800u);
// Some entries point into the update code (L_801CCBCC, L_801CCBE8, L_801CCC3C), leaving setup for
// the update path; an address matching no label goes to the dispatcher.
uint switch_jump_cond_hintable_0x801CC8F0 = c.V0;
if (switch_jump_cond_hintable_0x801CC8F0 <= 2149370496u) {
    if (switch_jump_cond_hintable_0x801CC8F0 <= 2149370192u) {
        if (switch_jump_cond_hintable_0x801CC8F0 == 2149370128u) {
            goto L_801CC910;
        }
        if (switch_jump_cond_hintable_0x801CC8F0 == 2149370192u) {
            goto L_801CC950;
        }
    }
    else {
        if (switch_jump_cond_hintable_0x801CC8F0 == 2149370236u) {
            goto L_801CC97C;
        }
        if (switch_jump_cond_hintable_0x801CC8F0 == 2149370344u) {
            goto L_801CC9E8;
        }
        if (switch_jump_cond_hintable_0x801CC8F0 == 2149370496u) {
            goto L_801CCA80;
        }
    }
}
else if (switch_jump_cond_hintable_0x801CC8F0 <= 2149370684u) {
    if (switch_jump_cond_hintable_0x801CC8F0 == 2149370588u) {
        goto L_801CCADC;
    }
    if (switch_jump_cond_hintable_0x801CC8F0 == 2149370684u) {
        goto L_801CCB3C;
    }
}
else {
    if (switch_jump_cond_hintable_0x801CC8F0 == 2149370828u) {
        goto L_801CCBCC;
    }
    if (switch_jump_cond_hintable_0x801CC8F0 == 2149370856u) {
        goto L_801CCBE8;
    }
    if (switch_jump_cond_hintable_0x801CC8F0 == 2149370940u) {
        goto L_801CCC3C;
    }
}
Dispatcher.Call(c, m, c.V0);
return;
L_801CC910:
c.RA = 2149370136u;
Recompiled.SoTN_main.rand(c, m);
c.S0 = c.V0;
c.S1 = c.S0 << 16;
c.S1 = (uint)((int)c.S1 >> 16);
c.A0 = c.S1;
c.S0 = c.S0 & 1u;
c.S0 = c.S0 + 2u;
c.RA = 2149370164u;
Recompiled.SoTN_main.rcos(c, m);
c.A0 = c.S1;
c.V0 = c.V0 << ((int)c.S0 & 31);
ps_mem.WriteU32(c.S2 + 24u, c.V0);
c.RA = 2149370180u;
Recompiled.SoTN_main.rsin(c, m);
c.V0 = c.V0 << ((int)c.S0 & 31);
c.V0 = 0u - c.V0;
goto L_801CCB38;
L_801CC950:
c.RA = 2149370200u;
Recompiled.SoTN_main.rand(c, m);
c.V0 = c.V0 & 511u;
c.V0 = c.V0 - 256u;
c.V0 = c.V0 << 8;
ps_mem.WriteU32(c.S2 + 24u, c.V0);
c.RA = 2149370220u;
Recompiled.SoTN_main.rand(c, m);
c.V0 = c.V0 & 511u;
c.V0 = c.V0 - 256u;
c.V0 = c.V0 << 8;
goto L_801CCB38;
L_801CC97C:
c.RA = 2149370244u;
Recompiled.SoTN_main.rand(c, m);
c.V0 = c.V0 << 1;
c.V1 = 4294934528u;
c.V0 = c.V0 + c.V1;
c.V0 = (uint)((int)c.V0 >> 1);
ps_mem.WriteU32(c.S2 + 24u, c.V0);
c.RA = 2149370268u;
Recompiled.SoTN_main.rand(c, m);
c.V0 = c.V0 & 16383u;
c.A0 = ps_mem.ReadU32(c.S2 + 24u);
c.V1 = ps_mem.ReadU32(c.S2 + 16u);
c.V0 = 0u - c.V0;
ps_mem.WriteU32(c.S2 + 28u, c.V0);
c.V0 = c.A0 << 2;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V0 = c.V0 - c.A0;
c.V0 = c.V0 + c.V1;
ps_mem.WriteU32(c.S2 + 16u, c.V0);
c.RA = 2149370316u;
Recompiled.SoTN_main.rand(c, m);
// Integer y is offset by rand & 7 minus 3, i.e. -3..+4.
c.V0 = c.V0 & 7u;
c.V0 = c.S5 + c.V0;
c.V0 = c.V0 - 3u;
ps_mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
c.RA = 2149370336u;
Recompiled.SoTN_main.rand(c, m);
// Lifetime at +36 becomes (rand & 15) + 16 through the shared tail at L_801CCA74.
c.V0 = c.V0 & 15u;
goto L_801CCA74;
L_801CC9E8:
c.V0 = 2147942400u;
c.V0 = ps_mem.ReadU16(c.V0 + 25324u);
if (c.V0 == 0) {
    c.S0 = 4294967284u;
} else {
    c.S0 = 4294967284u;
    c.S0 = 12u;
}
c.RA = 2149370376u;
Recompiled.SoTN_main.rand(c, m);
// x velocity is rand*4 - 65536; x moves by 35 times it ((8v+v)*4 - v) plus the offset shifted into
// the integer half, and the velocity is then quartered by an arithmetic shift.
c.V0 = c.V0 << 2;
c.V1 = 4294901760u;
c.V0 = c.V0 + c.V1;
ps_mem.WriteU32(c.S2 + 24u, c.V0);
c.RA = 2149370396u;
Recompiled.SoTN_main.rand(c, m);
c.V0 = c.V0 & 16383u;
c.V1 = ps_mem.ReadU32(c.S2 + 24u);
c.A0 = ps_mem.ReadU32(c.S2 + 16u);
c.V0 = 0u - c.V0;
ps_mem.WriteU32(c.S2 + 28u, c.V0);
c.V0 = c.V1 << 3;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 - c.V1;
c.V1 = c.S0 << 16;
c.V0 = c.V0 + c.V1;
c.V1 = ps_mem.ReadU32(c.S2 + 24u);
c.V0 = c.V0 + c.A0;
ps_mem.WriteU32(c.S2 + 16u, c.V0);
c.V1 = (uint)((int)c.V1 >> 2);
ps_mem.WriteU32(c.S2 + 24u, c.V1);
c.RA = 2149370464u;
Recompiled.SoTN_main.rand(c, m);
// y rises by rand & 31 and lifetime is (rand & 31) + 16.
c.V0 = c.V0 & 31u;
c.V0 = c.S5 - c.V0;
ps_mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
c.RA = 2149370480u;
Recompiled.SoTN_main.rand(c, m);
c.V0 = c.V0 & 31u;
L_801CCA74:
c.V0 = c.V0 + 16u;
ps_mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
goto L_801CCB3C;
L_801CCA80:
c.RA = 2149370504u;
Recompiled.SoTN_main.rand(c, m);
c.V0 = c.V0 & 15u;
c.V0 = c.S7 + c.V0;
c.V0 = c.V0 - 7u;
ps_mem.WriteU16(c.S2 + 18u, (ushort)c.V0);
c.RA = 2149370524u;
Recompiled.SoTN_main.rand(c, m);
c.V0 = c.V0 & 31u;
c.V0 = c.S5 - c.V0;
ps_mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
c.RA = 2149370540u;
Recompiled.SoTN_main.rand(c, m);
c.V1 = 4294901760u;
c.V1 = c.V1 | 16384u;
c.V0 = c.V0 & 32767u;
c.V1 = c.V1 - c.V0;
ps_mem.WriteU32(c.S2 + 28u, c.V1);
c.V1 = ps_mem.ReadU32(c.S3 + 140u);
c.V0 = c.S6 << 1;
c.V1 = ps_mem.ReadU32(c.V1 + 8u);
c.V0 = c.V0 + 15u;
ps_mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
ps_mem.WriteU32(c.S2 + 24u, c.V1);
goto L_801CCB3C;
L_801CCADC:
c.RA = 2149370596u;
Recompiled.SoTN_main.rand(c, m);
c.V0 = c.V0 & 31u;
c.V0 = c.S7 + c.V0;
c.V0 = c.V0 - 16u;
ps_mem.WriteU16(c.S2 + 18u, (ushort)c.V0);
c.RA = 2149370616u;
Recompiled.SoTN_main.rand(c, m);
c.V0 = c.V0 & 31u;
c.V0 = c.S5 + c.V0;
c.V0 = c.V0 - 20u;
ps_mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
c.RA = 2149370636u;
Recompiled.SoTN_main.rand(c, m);
c.V0 = c.V0 & 31u;
c.V0 = c.V0 << 2;
c.At = 2149384192u;
c.At = c.At + c.V0;
c.V1 = ps_mem.ReadU32(c.At + 14056u);
ps_mem.WriteU32(c.S2 + 24u, c.V1);
c.At = 2149384192u;
c.At = c.At + c.V0;
c.V0 = ps_mem.ReadU32(c.At + 14184u);
L_801CCB38:
ps_mem.WriteU32(c.S2 + 28u, c.V0);
}
L_801CCB3C:
c.V0 = ps_mem.ReadU16(c.S2 + 18u);
c.V1 = ps_mem.ReadU16(c.S2 + 22u);
ps_mem.WriteU16(c.S2 + 8u, (ushort)c.V0);
ps_mem.WriteU16(c.S2 + 10u, (ushort)c.V1);
c.V0 = ps_mem.ReadU8(c.S4 + 1u);
ps_mem.WriteU8(c.S2 + 4u, (byte)c.V0);
c.V0 = ps_mem.ReadU8(c.S4 + 2u);
ps_mem.WriteU8(c.S2 + 5u, (byte)c.V0);
c.V0 = ps_mem.ReadU8(c.S4 + 3u);
ps_mem.WriteU8(c.S2 + 6u, (byte)c.V0);
c.V0 = ps_mem.ReadU8(c.S4 + 4u);
ps_mem.WriteU8(c.S2 + 12u, (byte)c.V0);
c.V0 = ps_mem.ReadU8(c.S4 + 5u);
ps_mem.WriteU8(c.S2 + 13u, (byte)c.V0);
c.S2 = ps_mem.ReadU32(c.S2 + 0u);
c.S6 = c.S6 + 1u;
}
L_801CCED8:
c.V0 = ps_mem.ReadU16(c.S3 + 44u);
c.V0 = c.V0 + 1u;
ps_mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
goto L_801CD250;
L_801CCB90:
c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
if (c.V0 == 0) {
    c.V0 = c.V1 << 2;
    goto L_801CCC3C;
}
c.V0 = c.V1 << 2;
c.At = 2149253120u;
c.At = c.At + c.V0;
c.V0 = ps_mem.ReadU32(c.At + 12856u);
uint switch_jump_cond_hintable_0x801CCE90 = c.V0;
if (switch_jump_cond_hintable_0x801CCE90 != 2149370828u) {
    if (switch_jump_cond_hintable_0x801CCE90 == 2149370856u) {
        goto L_801CCBE8;
    }
    if (switch_jump_cond_hintable_0x801CCE90 == 2149370940u) {
        goto L_801CCC3C;
    }
    Dispatcher.Call(c, m, c.V0);
    return;
}
L_801CCBCC:
c.V0 = ps_mem.ReadU16(c.S3 + 124u);
c.V0 = c.V0 - 1u;
ps_mem.WriteU16(c.S3 + 124u, (ushort)c.V0);
c.V0 = c.V0 << 16;
if (c.V0 == 0) {
    goto L_801CD2CC;
}
L_801CCBE8:
c.V0 = ps_mem.ReadU16(c.S3 + 124u);
c.V0 = c.V0 - 1u;
ps_mem.WriteU16(c.S3 + 124u, (ushort)c.V0);
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
if (c.V0 != 0) {
    c.A2 = c.V0;
    goto L_801CCF60;
}
c.A2 = c.V0;
goto L_801CD2CC;
L_801CCF3C:
Interrupts.Poll(c, m);
c.V0 = ps_mem.ReadU16(c.S2 + 50u);
ps_mem.WriteU8(c.S2 + 12u, (byte)0u);
ps_mem.WriteU16(c.S2 + 8u, (ushort)0u);
ps_mem.WriteU16(c.S2 + 10u, (ushort)0u);
c.V0 = c.V0 & 65527u;
ps_mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
goto L_801CD250;
L_801CCF60:
c.V0 = (uint)((int)c.A2 < 9 ? 1 : 0);
if (c.V0 == 0) {
    c.A3 = 2u;
} else {
    c.A3 = 2u;
    c.A3 = 1u;
}
L_801CCC3C:
c.V0 = ps_mem.ReadU32(c.S3 + 100u);
c.V1 = c.V0 << 1;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 2;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 2;
c.V0 = 2148007936u;
c.V0 = c.V0 + 28652u;
c.S2 = c.V1 + c.V0;
L_801CCC60:
Interrupts.Poll(c, m);
c.V0 = ps_mem.ReadU32(c.S2 + 0u);
if (c.V0 == 0) {
    goto L_801CCF3C;
}
// Each frame reloads +18/+22 from the published +8/+10 before moving, and republishes them at
// L_801CCE60.
c.V0 = ps_mem.ReadU16(c.S2 + 8u);
c.V1 = ps_mem.ReadU16(c.S2 + 10u);
ps_mem.WriteU16(c.S2 + 18u, (ushort)c.V0);
ps_mem.WriteU16(c.S2 + 22u, (ushort)c.V1);
// Kinds 0..9 from config +10 pick the motion; any other value only republishes the position.
c.V1 = (uint)((short)ps_mem.ReadU16(c.S4 + 10u));
c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
if (c.V0 == 0) {
    c.V0 = c.V1 << 2;
    goto L_801CCE60;
}
c.V0 = c.V1 << 2;
c.At = 2149253120u;
c.At = c.At + c.V0;
c.V0 = ps_mem.ReadU32(c.At + 12896u);
uint switch_jump_cond_hintable_0x801CCFFC = c.V0;
if (switch_jump_cond_hintable_0x801CCFFC <= 2149371236u) {
    if (switch_jump_cond_hintable_0x801CCFFC == 2149371056u) {
        goto L_801CCCB0;
    }
    if (switch_jump_cond_hintable_0x801CCFFC == 2149371128u) {
        goto L_801CCCF8;
    }
    if (switch_jump_cond_hintable_0x801CCFFC == 2149371236u) {
        goto L_801CCD64;
    }
}
else {
    if (switch_jump_cond_hintable_0x801CCFFC == 2149371328u) {
        goto L_801CCDC0;
    }
    if (switch_jump_cond_hintable_0x801CCFFC == 2149371384u) {
        goto L_801CCDF8;
    }
    if (switch_jump_cond_hintable_0x801CCFFC == 2149371488u) {
        goto L_801CCE60;
    }
}
Dispatcher.Call(c, m, c.V0);
return;
L_801CCCB0:
c.V0 = ps_mem.ReadU32(c.S2 + 20u);
c.A0 = ps_mem.ReadU32(c.S2 + 28u);
c.V1 = ps_mem.ReadU32(c.S2 + 16u);
c.A1 = ps_mem.ReadU32(c.S2 + 24u);
c.V0 = c.V0 + c.A0;
ps_mem.WriteU32(c.S2 + 20u, c.V0);
c.V0 = ps_mem.ReadU8(c.S2 + 4u);
c.V1 = c.V1 + c.A1;
ps_mem.WriteU32(c.S2 + 16u, c.V1);
c.V1 = ps_mem.ReadU8(c.S2 + 5u);
c.V0 = c.V0 + 250u;
ps_mem.WriteU8(c.S2 + 4u, (byte)c.V0);
c.V0 = ps_mem.ReadU8(c.S2 + 6u);
c.V1 = c.V1 + 250u;
ps_mem.WriteU8(c.S2 + 5u, (byte)c.V1);
c.V1 = ps_mem.ReadU8(c.S2 + 4u);
c.V0 = c.V0 + 250u;
goto L_801CCD40;
L_801CCCF8:
c.V0 = ps_mem.ReadU32(c.S2 + 20u);
c.V1 = ps_mem.ReadU32(c.S2 + 28u);
c.A0 = ps_mem.ReadU32(c.S2 + 24u);
c.V0 = c.V0 + c.V1;
ps_mem.WriteU32(c.S2 + 20u, c.V0);
c.V0 = ps_mem.ReadU32(c.S2 + 16u);
c.V1 = ps_mem.ReadU32(c.S2 + 28u);
c.V0 = c.V0 + c.A0;
ps_mem.WriteU32(c.S2 + 16u, c.V0);
c.V0 = ps_mem.ReadU8(c.S2 + 4u);
c.V1 = c.V1 + 10240u;
ps_mem.WriteU32(c.S2 + 28u, c.V1);
c.V1 = ps_mem.ReadU8(c.S2 + 5u);
c.V0 = c.V0 + 253u;
ps_mem.WriteU8(c.S2 + 4u, (byte)c.V0);
c.V0 = ps_mem.ReadU8(c.S2 + 6u);
c.V1 = c.V1 + 253u;
ps_mem.WriteU8(c.S2 + 5u, (byte)c.V1);
c.V1 = ps_mem.ReadU8(c.S2 + 4u);
c.V0 = c.V0 + 253u;
L_801CCD40:
c.V1 = (uint)(c.V1 < 8u ? 1 : 0);
if (c.V1 == 0) {
    ps_mem.WriteU8(c.S2 + 6u, (byte)c.V0);
    goto L_801CCE60;
}
ps_mem.WriteU8(c.S2 + 6u, (byte)c.V0);
L_801CD2CC:
c.A0 = c.S3;
c.RA = 2149371228u;
DestroyEntity_rbo5(c, m);
goto L_801CD250;
L_801CCD64:
c.V0 = ps_mem.ReadU16(c.S2 + 36u);
c.V0 = c.V0 - 1u;
ps_mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
c.V0 = c.V0 << 16;
if (c.V0 == 0) {
    c.V0 = ps_mem.ReadU16(c.S2 + 50u);
    c.V0 = c.V0 | 8u;
    ps_mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
}
c.V0 = ps_mem.ReadU32(c.S2 + 16u);
c.V1 = ps_mem.ReadU32(c.S2 + 24u);
c.A0 = ps_mem.ReadU32(c.S2 + 28u);
c.V0 = c.V0 + c.V1;
ps_mem.WriteU32(c.S2 + 16u, c.V0);
c.V0 = ps_mem.ReadU32(c.S2 + 20u);
c.V1 = ps_mem.ReadU32(c.S2 + 28u);
c.V0 = c.V0 + c.A0;
c.V1 = c.V1 + 5120u;
ps_mem.WriteU32(c.S2 + 20u, c.V0);
ps_mem.WriteU32(c.S2 + 28u, c.V1);
goto L_801CCE60;
L_801CCDC0:
c.V0 = ps_mem.ReadU32(c.S2 + 20u);
c.A0 = ps_mem.ReadU32(c.S2 + 28u);
c.V1 = ps_mem.ReadU16(c.S2 + 36u);
c.V0 = c.V0 + c.A0;
c.V1 = c.V1 - 1u;
ps_mem.WriteU16(c.S2 + 36u, (ushort)c.V1);
c.V1 = c.V1 << 16;
if ((int)c.V1 >= 0) {
    ps_mem.WriteU32(c.S2 + 20u, c.V0);
    goto L_801CCE60;
}
ps_mem.WriteU32(c.S2 + 20u, c.V0);
c.V0 = ps_mem.ReadU16(c.S2 + 50u);
c.V0 = c.V0 | 8u;
ps_mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
goto L_801CCE60;
L_801CCDF8:
c.V0 = ps_mem.ReadU32(c.S2 + 16u);
c.V1 = ps_mem.ReadU32(c.S2 + 24u);
c.A0 = ps_mem.ReadU32(c.S2 + 28u);
c.V0 = c.V0 + c.V1;
ps_mem.WriteU32(c.S2 + 16u, c.V0);
c.V0 = ps_mem.ReadU32(c.S2 + 20u);
c.V1 = ps_mem.ReadU32(c.S2 + 28u);
c.V0 = c.V0 + c.A0;
ps_mem.WriteU32(c.S2 + 20u, c.V0);
c.V0 = (uint)((int)c.V1 >> 5);
c.V1 = c.V1 - c.V0;
c.V0 = c.A2 & 7u;
if (c.V0 != 0) {
    ps_mem.WriteU32(c.S2 + 28u, c.V1);
} else {
    ps_mem.WriteU32(c.S2 + 28u, c.V1);
    c.V0 = ps_mem.ReadU32(c.S2 + 24u);
    c.V1 = ps_mem.ReadU32(c.S2 + 28u);
    c.V0 = (uint)((int)c.V0 >> 1);
    ps_mem.WriteU32(c.S2 + 24u, c.V0);
    c.V0 = (uint)((int)c.V1 >> 1);
    ps_mem.WriteU32(c.S2 + 28u, c.V0);
    c.V0 = c.A2 & 32u;
    if (c.V0 == 0) {
        c.V0 = (uint)((int)c.V1 >> 2);
    } else {
        c.V0 = (uint)((int)c.V1 >> 2);
        ps_mem.WriteU32(c.S2 + 28u, c.V0);
    }
}
ps_mem.WriteU8(c.S2 + 13u, (byte)c.A3);
ps_mem.WriteU8(c.S2 + 12u, (byte)c.A3);
L_801CCE60:
c.V0 = ps_mem.ReadU16(c.S2 + 18u);
c.V1 = ps_mem.ReadU16(c.S2 + 22u);
ps_mem.WriteU16(c.S2 + 8u, (ushort)c.V0);
ps_mem.WriteU16(c.S2 + 10u, (ushort)c.V1);
c.S2 = ps_mem.ReadU32(c.S2 + 0u);
goto L_801CCC60;
L_801CD250:
c.RA = ps_mem.ReadU32(c.SP + 88u);
c.S7 = ps_mem.ReadU32(c.SP + 84u);
c.S6 = ps_mem.ReadU32(c.SP + 80u);
c.S5 = ps_mem.ReadU32(c.SP + 76u);
c.S4 = ps_mem.ReadU32(c.SP + 72u);
c.S3 = ps_mem.ReadU32(c.SP + 68u);
c.S2 = ps_mem.ReadU32(c.SP + 64u);
c.S1 = ps_mem.ReadU32(c.SP + 60u);
c.S0 = ps_mem.ReadU32(c.SP + 56u);
c.SP = c.SP + 96u;
}
    }
}
