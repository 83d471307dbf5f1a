/*
 * Runs one frame of a pickup entity whose address arrives in A0, driving the emulated registers in
 * CpuContext and memory through the PSMemory view. A 15-bit type taken from +48 selects the
 * animation and behaviour, and the halfword at +44 is the step. Steps below 8 are routed through a
 * word table to the handler labels, and each handler falls, lands, counts down, blinks or collects
 * before advancing the step. One group of handlers takes a 52-byte draw record and grows, then
 * fades, a square around the item. Another group claims one of 32 texture slots and shows the
 * item's text when it is collected.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rare {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityPrizeDrop_rare(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
// Reserves an 88-byte frame with S0 at 72, S1 at 76 and RA at 80. The area from SP+16 onward is
// the output buffer for the collision probes below.
c.SP = c.SP - 88u;
a.WriteU32((c.SP + 72u), c.S0);
c.S0 = c.A0;
a.WriteU32((c.SP + 80u), c.RA);
a.WriteU32((c.SP + 76u), c.S1);
// Bit 15 of +48 is masked out of S1, so S1 is the 15-bit type used by every type test below. Some
// later handlers test that bit separately to pause their countdown.
c.V0 = a.ReadU16((c.S0 + 48u));
c.V1 = a.ReadU16((c.S0 + 44u));
// Step 0 skips animation. Any other step passes the word at 0x80180000+4776+S1*4 to
// AnimateEntity_rare, together with the entity; for example, type 3 reads offset 4788.
if (c.V1 == 0u) {
    c.S1 = c.V0 & 32767u;
} else {
    c.S1 = c.V0 & 32767u;
    c.V0 = c.S1 << 2;
    c.At = 0x80180000u;
    c.At = c.At + c.V0;
    c.A0 = a.ReadU32((c.At + 4776u));
    c.A1 = c.S0;
    c.RA = 0x801AB9B8u;
    AnimateEntity_rare(c, m);
}
// Subtracting 2 and comparing unsigned against 3 selects steps 2, 3 and 4 in one test, because
// step 0 becomes 0xFFFFFFFE and fails. If byte +72 is nonzero in those steps, the step jumps to 5.
c.V0 = a.ReadU16((c.S0 + 44u));
c.V0 = c.V0 - 2u;
c.V0 = ((c.V0 < 3u) ? 1u : 0u);
if (c.V0 != 0u) {
    c.V0 = a.ReadU8((c.S0 + 72u));
    if (c.V0 == 0u) {
        c.V0 = 5u;
    } else {
        c.V0 = 5u;
        a.WriteU16((c.S0 + 44u), (ushort)c.V0);
    }
}
// Halfword +22 is cleared every frame. It is set to 33119 only when byte +109 is at least 24, bit
// 1 of the word at 0x80040000-14140 is clear, and +48 is not 1.
c.V0 = a.ReadU8((c.S0 + 109u));
c.V0 = ((c.V0 < 24u) ? 1u : 0u);
if (c.V0 != 0u) {
    a.WriteU16((c.S0 + 22u), (ushort)0u);
} else {
    a.WriteU16((c.S0 + 22u), (ushort)0u);
    c.V0 = 0x80040000u;
    c.V0 = a.ReadU32((c.V0 - 14140u));
    c.V0 = c.V0 & 2u;
    if (c.V0 != 0u) {
        c.V0 = 1u;
    } else {
        c.V0 = 1u;
        c.V1 = a.ReadU16((c.S0 + 48u));
        if (c.V1 == c.V0) {
            c.V0 = 33119u;
        } else {
            c.V0 = 33119u;
            a.WriteU16((c.S0 + 22u), (ushort)c.V0);
        }
    }
}
// Steps of 8 and above skip every handler and go straight to the common exit. Below 8, the step
// times 4 indexes the word table at 0x801A0000+21288, and the word read is matched to a handler
// label.
c.V1 = a.ReadU16((c.S0 + 44u));
c.V0 = ((c.V1 < 8u) ? 1u : 0u);
if (c.V0 == 0u) {
    c.V0 = c.V1 << 2;
} else {
    c.V0 = c.V1 << 2;
    c.At = 0x801A0000u;
    c.At = c.At + c.V0;
    c.V0 = a.ReadU32((c.At + 21288u));
    switch (c.V0) {
        case 0x801ABA50u: goto L_801aba50;
        case 0x801ABAE4u: goto L_801abae4;
        case 0x801ABB8Cu: goto L_801abb8c;
        case 0x801ABCC0u: goto L_801abcc0;
        case 0x801ABD20u: goto L_801abd20;
        case 0x801ABD58u: goto L_801abd58;
        case 0x801ABE00u: goto L_801abe00;
        case 0x801AC40Cu: goto L_801ac40c;
        case 0x801AC464u: goto L_801ac464;
        case 0x801AC68Cu: goto L_801ac68c;
        case 0x801AC770u: goto L_801ac770;
        case 0x801AC7DCu: goto L_801ac7dc;
        case 0x801AC84Cu: goto L_801ac84c;
    }
    // A table word that matches no label is handed to the dispatcher as a call target, and the
    // method returns right after it.
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (c.V0));
    return;
// Initialization step: InitializeEntity_rare gets the pointer 0x80180000+1816. Byte +24 is then
// cleared, and +36 gets the halfword at 0x80090000+29704 minus 20.
L_801aba50:
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 1816u;
    c.RA = 0x801ABA60u;
    InitializeEntity_rare(c, m);
    c.V0 = 0x80090000u;
    c.V0 = a.ReadU16((c.V0 + 29704u));
    a.WriteU8((c.S0 + 24u), (byte)0u);
    c.V0 = c.V0 - 20u;
    a.WriteU16((c.S0 + 36u), (ushort)c.V0);
    // Types 24 and above are collapsed to type 0, in both S1 and +48.
    c.V0 = ((c.S1 < 24u) ? 1u : 0u);
    if (c.V0 != 0u) {
        c.V0 = c.S1 - 14u;
    } else {
        c.V0 = c.S1 - 14u;
        a.WriteU16((c.S0 + 48u), (ushort)0u);
        c.S1 = 0u;
        c.V0 = c.S1 - 14u;
    }
    // The unsigned test S1-14 < 9 picks types 14 to 22. For these, the word at 0x80090000+31740
    // indexes the halfword table at 0x80180000+4676, and a type equal to that entry becomes type
    // 1. For example, index 2 reads offset 4680.
    c.V0 = ((c.V0 < 9u) ? 1u : 0u);
    if (c.V0 == 0u) {
        c.A0 = c.S1 & 65535u;
    } else {
        c.A0 = c.S1 & 65535u;
        c.V0 = 0x80090000u;
        c.V0 = a.ReadU32((c.V0 + 31740u));
        c.V0 = c.V0 << 1;
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU16((c.At + 4676u));
        if (c.S1 != c.V0) {
            c.S1 = 1u;
        } else {
            c.S1 = 1u;
            a.WriteU16((c.S0 + 48u), (ushort)c.S1);
            c.A0 = c.S1 & 65535u;
        }
    }
    // Only types 0 and 2 get byte +70 set to 4. Every other type returns without that write.
    if (c.A0 == 0u) {
        c.V0 = 2u;
    } else {
        c.V0 = 2u;
        if (c.A0 != c.V0) {
            goto L_return;
        }
    }
    c.V0 = 4u;
    a.WriteU8((c.S0 + 70u), (byte)c.V0);
    goto L_return;
// The probe function read from 0x80040000-14404 takes x from +2 and y from +6 as signed halfwords,
// with A3 = 0. It fills the buffer at SP+16.
L_801abae4:
    c.A2 = c.SP + 16u;
    c.A0 = (uint)(int)(short)a.ReadU16((c.S0 + 2u));
    c.A1 = (uint)(int)(short)a.ReadU16((c.S0 + 6u));
    c.V0 = 0x80040000u;
    c.V0 = a.ReadU32((c.V0 - 14404u));
    c.A3 = 0u;
    c.RA = 0x801ABB04u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (c.V0));
    // If any of the low three bits of the probe result is set, the entity goes to the routine at
    // 0x801A9F58. Otherwise the step advances by one.
    c.V0 = a.ReadU32((c.SP + 16u));
    c.V0 = c.V0 & 7u;
    if (c.V0 != 0u) {
        c.A0 = c.S0;
        c.RA = 0x801ABB20u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A9F58u);
    } else {
        c.V0 = a.ReadU16((c.S0 + 44u));
        c.V1 = (uint)(int)(short)a.ReadU16((c.S0 + 148u));
        c.V0 = c.V0 + 1u;
        c.A2 = c.V1;
        // A nonzero +148 sets a bit in the byte array at 0x80040000-16484. With n = value-1, the
        // byte is n>>3 (the <<16 then arithmetic >>19 also sign-extends) and the bit is n&7. For
        // example, 10 gives n=9, byte 1, mask 0x02.
        if (c.V1 == 0u) {
            a.WriteU16((c.S0 + 44u), (ushort)c.V0);
        } else {
            a.WriteU16((c.S0 + 44u), (ushort)c.V0);
            c.A0 = c.A2 - 1u;
            c.A1 = c.A0 << 16;
            c.A1 = (uint)((int)c.A1 >> 19);
            c.A0 = c.A0 & 7u;
            c.V0 = 1u;
            c.At = 0x80040000u;
            c.At = c.At + c.A1;
            c.V1 = a.ReadU8((c.At - 16484u));
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V1 = c.V1 | c.V0;
            c.At = 0x80040000u;
            c.At = c.At + c.A1;
            a.WriteU8((c.At - 16484u), (byte)c.V1);
        }
    }
    // Only type 0 gets word +132 = 0xFFFF0000 and halfword +136 = 2048. This runs after either
    // probe outcome.
    if (c.S1 != 0u) {
        c.V0 = 0xFFFF0000u;
        goto L_return;
    }
    c.V0 = 0xFFFF0000u;
    a.WriteU32((c.S0 + 132u), c.V0);
    c.V0 = 2048u;
    a.WriteU16((c.S0 + 136u), (ushort)c.V0);
    goto L_return;
// Falling step: while word +12 is negative, a probe 7 units above the entity is made. If it
// reports bit 0 or 2, +12 is zeroed so the upward motion stops.
L_801abb8c:
    c.V0 = a.ReadU32((c.S0 + 12u));
    if ((int)c.V0 >= 0) {
        c.A2 = c.SP + 16u;
    } else {
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = (uint)(int)(short)a.ReadU16((c.S0 + 2u));
        c.A1 = (uint)(int)(short)a.ReadU16((c.S0 + 6u));
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32((c.V0 - 14404u));
        c.A1 = c.A1 - 7u;
        c.RA = 0x801ABBBCu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (c.V0));
        c.V0 = a.ReadU32((c.SP + 16u));
        c.V0 = c.V0 & 5u;
        if (c.V0 != 0u) {
            a.WriteU32((c.S0 + 12u), 0u);
        }
    }
    // After MoveEntity_rare, a second probe 7 units below the entity decides whether it has
    // landed.
    c.RA = 0x801ABBDCu;
    MoveEntity_rare(c, m);
    c.A2 = c.SP + 16u;
    c.A3 = 0u;
    c.A0 = (uint)(int)(short)a.ReadU16((c.S0 + 2u));
    c.A1 = (uint)(int)(short)a.ReadU16((c.S0 + 6u));
    c.V0 = 0x80040000u;
    c.V0 = a.ReadU32((c.V0 - 14404u));
    c.A1 = c.A1 + 7u;
    c.RA = 0x801ABC00u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (c.V0));
    // Nonzero types land only when that probe hits and +12 is positive. Landing zeroes words +8
    // and +12, sets byte +128 to 240, adds the halfword at SP+40 (offset 24 of the probe result)
    // to y, and advances the step. A landing skips 0x801AA33C, but 0x801AAEB4 with 0x80180000+4872
    // and 2 runs either way.
    if (c.S1 != 0u) {
        c.V0 = a.ReadU32((c.SP + 16u));
        c.V0 = c.V0 & 5u;
        if (c.V0 != 0u) {
            c.V0 = a.ReadU32((c.S0 + 12u));
            if ((int)c.V0 <= 0) {
                c.V0 = 240u;
            } else {
                c.V0 = 240u;
                a.WriteU32((c.S0 + 8u), 0u);
                a.WriteU32((c.S0 + 12u), 0u);
                c.A0 = a.ReadU16((c.SP + 40u));
                c.V1 = a.ReadU16((c.S0 + 44u));
                a.WriteU8((c.S0 + 128u), (byte)c.V0);
                c.V0 = a.ReadU16((c.S0 + 6u));
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 + c.A0;
                a.WriteU16((c.S0 + 6u), (ushort)c.V0);
                a.WriteU16((c.S0 + 44u), (ushort)c.V1);
                goto L_801abc60;
            }
        }
        c.RA = 0x801ABC60u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AA33Cu);
    L_801abc60:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 4872u;
        c.A1 = 2u;
        c.RA = 0x801ABC70u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AAEB4u);
        goto L_return;
    }
    // Type 0 lands on any hit, whatever the sign of its velocity, and uses a timer of 96 instead
    // of 240. Without a hit, PrizeDropFall_rare moves it instead.
    c.V0 = a.ReadU32((c.SP + 16u));
    c.V0 = c.V0 & 5u;
    if (c.V0 == 0u) {
        c.V0 = 96u;
    } else {
        c.V0 = 96u;
        c.A0 = a.ReadU16((c.SP + 40u));
        c.V1 = a.ReadU16((c.S0 + 44u));
        a.WriteU8((c.S0 + 128u), (byte)c.V0);
        c.V0 = a.ReadU16((c.S0 + 6u));
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 + c.A0;
        a.WriteU16((c.S0 + 6u), (ushort)c.V0);
        a.WriteU16((c.S0 + 44u), (ushort)c.V1);
        goto L_return;
    }
    c.RA = 0x801ABCB8u;
    PrizeDropFall_rare(c, m);
    goto L_return;
// Waiting step: the routine at 0x801AB48C runs with the type first. A set bit 15 in +48 then
// freezes the countdown in byte +128. When the countdown reaches 0 it reloads 80 for nonzero types
// or 64 for type 0, and the step advances. A count of 0 on entry wraps to 255.
L_801abcc0:
    c.S1 = c.S1 & 65535u;
    c.A0 = c.S1;
    c.RA = 0x801ABCCCu;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AB48Cu);
    c.V0 = a.ReadU16((c.S0 + 48u));
    c.V0 = c.V0 & 32768u;
    if (c.V0 != 0u) {
        goto L_return;
    }
    c.V0 = a.ReadU8((c.S0 + 128u));
    c.V0 = c.V0 - 1u;
    a.WriteU8((c.S0 + 128u), (byte)c.V0);
    c.V0 = c.V0 & 255u;
    if (c.V0 != 0u) {
        goto L_return;
    }
    if (c.S1 != 0u) {
        c.V0 = 80u;
    } else {
        c.V0 = 80u;
        c.V0 = 64u;
    }
    a.WriteU8((c.S0 + 128u), (byte)c.V0);
    c.V0 = a.ReadU16((c.S0 + 44u));
    c.V0 = c.V0 + 1u;
    a.WriteU16((c.S0 + 44u), (ushort)c.V0);
    goto L_return;
// Adding 255 to the byte count is a decrement modulo 256. At 0 the entity goes to 0x801A9F58.
// Otherwise a set bit 1 in the new count clears +86: going from 7 to 6 clears it, going from 6 to
// 5 does not.
L_801abd20:
    c.A0 = c.S1;
    c.RA = 0x801ABD28u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AB48Cu);
    c.V0 = a.ReadU8((c.S0 + 128u));
    c.V1 = c.V0 + 255u;
    c.V0 = c.V1;
    a.WriteU8((c.S0 + 128u), (byte)c.V0);
    c.V0 = c.V0 & 255u;
    if (c.V0 == 0u) {
        c.V0 = c.V1 & 2u;
        goto L_801abdf0;
    }
    c.V0 = c.V1 & 2u;
    if (c.V0 == 0u) {
        goto L_return;
    }
    a.WriteU16((c.S0 + 86u), (ushort)0u);
    goto L_return;
// Ordered unsigned tests pick a routine by type: 0-1 go to 0x801AB5E8, 2-11 to 0x801AB668, 12 to
// CollectHeartVessel_rare, 13 to 0x801AB950, 14-22 to 0x801AB744 and 23 to CollectLifeVessel_rare.
// A0 still holds the type for those calls. Anything above 23 goes to 0x801A9F58 with the entity
// instead.
L_801abd58:
    c.A0 = c.S1 & 65535u;
    c.V0 = ((c.A0 < 2u) ? 1u : 0u);
    if (c.V0 == 0u) {
        c.V0 = ((c.A0 < 12u) ? 1u : 0u);
    } else {
        c.V0 = ((c.A0 < 12u) ? 1u : 0u);
        c.RA = 0x801ABD70u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AB5E8u);
        goto L_return;
    }
    if (c.V0 == 0u) {
        c.V0 = 12u;
    } else {
        c.V0 = 12u;
        c.RA = 0x801ABD88u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AB668u);
        goto L_return;
    }
    if (c.A0 != c.V0) {
        c.V0 = ((c.A0 < 14u) ? 1u : 0u);
    } else {
        c.V0 = ((c.A0 < 14u) ? 1u : 0u);
        c.RA = 0x801ABDA0u;
        CollectHeartVessel_rare(c, m);
        goto L_return;
    }
    if (c.V0 == 0u) {
        c.V0 = ((c.A0 < 23u) ? 1u : 0u);
    } else {
        c.V0 = ((c.A0 < 23u) ? 1u : 0u);
        c.RA = 0x801ABDB8u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AB950u);
        goto L_return;
    }
    if (c.V0 == 0u) {
        c.V0 = 23u;
    } else {
        c.V0 = 23u;
        c.RA = 0x801ABDD0u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AB744u);
        goto L_return;
    }
    if (c.A0 == c.V0) {
        c.RA = 0x801ABDE8u;
        CollectLifeVessel_rare(c, m);
        goto L_return;
    }
L_801abdf0:
    c.A0 = c.S0;
    c.RA = 0x801ABDF8u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A9F58u);
    goto L_return;
// The halfword +46 is a sub-step. Value 0 builds the draw record, 1 falls and waits, and 2 grows
// and fades it. Other values return, and the signed < 2 test also sends negative values to the
// return.
L_801abe00:
    c.V1 = a.ReadU16((c.S0 + 46u));
    c.V0 = 1u;
    if (c.V1 == c.V0) {
        c.V0 = (((int)c.V1 < 2) ? 1u : 0u);
    } else {
        c.V0 = (((int)c.V1 < 2) ? 1u : 0u);
        if (c.V0 != 0u) {
            if (c.V1 == 0u) {
                c.V0 = c.S1 - 14u;
                goto L_primInit;
            }
            c.V0 = c.S1 - 14u;
            goto L_return;
        }
        c.V0 = 2u;
        if (c.V1 != c.V0) {
            goto L_return;
        }
        goto L_primGrow;
    // This repeats the type 14 to 22 replacement from the initialization step, then requests a
    // record from the function at 0x80040000-14408 with A0 = 4 and A1 = 1.
    L_primInit:
        c.V0 = ((c.V0 < 9u) ? 1u : 0u);
        if (c.V0 == 0u) {
            a.WriteU16((c.S0 + 86u), (ushort)0u);
        } else {
            a.WriteU16((c.S0 + 86u), (ushort)0u);
            c.V0 = 0x80090000u;
            c.V0 = a.ReadU32((c.V0 + 31740u));
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16((c.At + 4676u));
            if (c.S1 != c.V0) {
                c.A0 = 4u;
                goto L_allocPrim;
            }
            c.A0 = 4u;
            c.S1 = 1u;
            a.WriteU16((c.S0 + 48u), (ushort)c.S1);
        }
        c.A0 = 4u;
    L_allocPrim:
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32((c.V0 - 14408u));
        c.A1 = 1u;
        c.RA = 0x801ABE90u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (c.V0));
        // The result is sign-extended from 16 bits. A value of -1 returns at once, leaving the
        // sub-step at 0.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto L_return;
        }
        // The shifts and adds compute index*52 as ((i*2+i)*4+i)*4; for i=3 the steps give 9, 36,
        // 39 and 156. The record sits at 0x80080000+28652 plus that amount.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        // The record index is stored in +100, and bit 0x00800000 is set in +52. Sub-step 2 clears
        // that bit again when it hands the record back.
        c.V0 = a.ReadU32((c.S0 + 52u));
        c.V1 = 0x00800000u;
        a.WriteU32((c.S0 + 100u), c.A0);
        c.V0 = c.V0 | c.V1;
        a.WriteU32((c.S0 + 52u), c.V0);
        // The record has four corners at a 12-byte stride. Colour bytes 4-6, 16-18, 28-30 and
        // 40-42 are all set to 128, and the byte pairs at 12/13, 24/25, 36/37 and 48/49 are set to
        // 0 or 32. Halfword +50 becomes 8, and +38 becomes the entity's +36 plus one.
        c.V0 = 26u;
        a.WriteU16((c.A1 + 26u), (ushort)c.V0);
        c.V0 = 368u;
        a.WriteU16((c.A1 + 14u), (ushort)c.V0);
        c.V0 = 32u;
        a.WriteU8((c.A1 + 49u), (byte)c.V0);
        a.WriteU8((c.A1 + 37u), (byte)c.V0);
        a.WriteU8((c.A1 + 48u), (byte)c.V0);
        a.WriteU8((c.A1 + 24u), (byte)c.V0);
        c.V0 = 128u;
        a.WriteU8((c.A1 + 42u), (byte)c.V0);
        a.WriteU8((c.A1 + 30u), (byte)c.V0);
        a.WriteU8((c.A1 + 18u), (byte)c.V0);
        a.WriteU8((c.A1 + 6u), (byte)c.V0);
        a.WriteU8((c.A1 + 41u), (byte)c.V0);
        a.WriteU8((c.A1 + 29u), (byte)c.V0);
        a.WriteU8((c.A1 + 17u), (byte)c.V0);
        a.WriteU8((c.A1 + 5u), (byte)c.V0);
        a.WriteU8((c.A1 + 40u), (byte)c.V0);
        a.WriteU8((c.A1 + 28u), (byte)c.V0);
        a.WriteU8((c.A1 + 16u), (byte)c.V0);
        a.WriteU8((c.A1 + 4u), (byte)c.V0);
        c.V0 = 8u;
        a.WriteU8((c.A1 + 25u), (byte)0u);
        a.WriteU8((c.A1 + 13u), (byte)0u);
        a.WriteU8((c.A1 + 36u), (byte)0u);
        a.WriteU8((c.A1 + 12u), (byte)0u);
        a.WriteU16((c.A1 + 50u), (ushort)c.V0);
        c.V0 = a.ReadU16((c.S0 + 36u));
        c.V0 = c.V0 + 1u;
        a.WriteU16((c.A1 + 38u), (ushort)c.V0);
        c.V0 = a.ReadU16((c.S0 + 46u));
        c.V0 = c.V0 + 1u;
        a.WriteU16((c.S0 + 46u), (ushort)c.V0);
        goto L_return;
    }
    // Sub-step 1 moves and probes below, as the falling step does. A landing with positive +12
    // zeroes the velocity, adds the SP+40 offset to y and moves to sub-step 2, skipping the
    // 0x801AA33C call.
    c.RA = 0x801ABF70u;
    MoveEntity_rare(c, m);
    c.A2 = c.SP + 16u;
    c.A3 = 0u;
    c.A0 = (uint)(int)(short)a.ReadU16((c.S0 + 2u));
    c.A1 = (uint)(int)(short)a.ReadU16((c.S0 + 6u));
    c.V0 = 0x80040000u;
    c.V0 = a.ReadU32((c.V0 - 14404u));
    c.A1 = c.A1 + 7u;
    c.RA = 0x801ABF94u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (c.V0));
    c.V0 = a.ReadU32((c.SP + 16u));
    c.V0 = c.V0 & 5u;
    if (c.V0 != 0u) {
        c.V0 = a.ReadU32((c.S0 + 12u));
        if ((int)c.V0 > 0) {
            c.V0 = a.ReadU16((c.S0 + 6u));
            c.V1 = a.ReadU16((c.S0 + 46u));
            a.WriteU32((c.S0 + 8u), 0u);
            a.WriteU32((c.S0 + 12u), 0u);
            c.A0 = a.ReadU16((c.SP + 40u));
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 + c.A0;
            a.WriteU16((c.S0 + 6u), (ushort)c.V0);
            a.WriteU16((c.S0 + 46u), (ushort)c.V1);
            goto L_afterLanding;
        }
    }
    c.RA = 0x801ABFE8u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AA33Cu);
L_afterLanding:
    c.A0 = 0x80180000u;
    c.A0 = c.A0 + 4872u;
    c.A1 = 2u;
    c.RA = 0x801ABFF8u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AAEB4u);
    // Halfword +138 is a delay. While it is nonzero it is decremented and the record corners are
    // left alone. At 0 the record becomes a square from x-1 to x+1 and y-1 to y+1, and +50 becomes
    // 55.
    c.V0 = (uint)(int)(short)a.ReadU16((c.S0 + 138u));
    a.WriteU16((c.S0 + 86u), (ushort)0u);
    if (c.V0 == 0u) {
        c.V1 = c.V0;
    } else {
        c.V1 = c.V0;
        c.V0 = c.V1 - 1u;
        a.WriteU16((c.S0 + 138u), (ushort)c.V0);
        goto L_return;
    }
    c.V1 = a.ReadU32((c.S0 + 100u));
    c.A0 = 0x80080000u;
    c.A0 = c.A0 + 28652u;
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = a.ReadU16((c.S0 + 2u));
    c.A1 = c.V0 + c.A0;
    c.V1 = c.V1 - 1u;
    a.WriteU16((c.A1 + 32u), (ushort)c.V1);
    a.WriteU16((c.A1 + 8u), (ushort)c.V1);
    c.V0 = a.ReadU16((c.S0 + 2u));
    c.V0 = c.V0 + 1u;
    a.WriteU16((c.A1 + 44u), (ushort)c.V0);
    a.WriteU16((c.A1 + 20u), (ushort)c.V0);
    c.V0 = a.ReadU16((c.S0 + 6u));
    c.V0 = c.V0 - 1u;
    a.WriteU16((c.A1 + 22u), (ushort)c.V0);
    a.WriteU16((c.A1 + 10u), (ushort)c.V0);
    c.V0 = a.ReadU16((c.S0 + 6u));
    c.V1 = 55u;
    a.WriteU16((c.A1 + 50u), (ushort)c.V1);
    c.V0 = c.V0 + 1u;
    a.WriteU16((c.A1 + 46u), (ushort)c.V0);
    a.WriteU16((c.A1 + 34u), (ushort)c.V0);
    goto L_return;
// In sub-step 2 the counter +138 rises by one per frame. Up to 16 the half-size equals the
// counter; past 16 it is 32 minus the counter. The square therefore widens to 16 and shrinks back
// to 0 at 32.
L_primGrow:
    c.A0 = c.S1;
    c.RA = 0x801AC094u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AB48Cu);
    c.V1 = a.ReadU32((c.S0 + 100u));
    c.A0 = a.ReadU16((c.S0 + 138u));
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80080000u;
    c.V1 = c.V1 + 28652u;
    c.A1 = c.V0 + c.V1;
    c.A0 = c.A0 + 1u;
    c.V1 = c.A0;
    c.V0 = c.A0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (((int)c.V0 < 17) ? 1u : 0u);
    if (c.V0 == 0u) {
        a.WriteU16((c.S0 + 138u), (ushort)c.V1);
    } else {
        a.WriteU16((c.S0 + 138u), (ushort)c.V1);
        c.A2 = c.V1;
        a.WriteU16((c.S0 + 86u), (ushort)0u);
        goto L_primResize;
    }
    // In the shrinking half, each colour byte drops by 8 and is copied to all four corners.
    // Starting from 128, the sixteen frames from counter 17 to 32 bring it to 0.
    c.V1 = 32u;
    c.A2 = c.V1 - c.A0;
    c.V0 = a.ReadU8((c.A1 + 40u));
    c.V1 = a.ReadU8((c.A1 + 41u));
    c.A0 = a.ReadU8((c.A1 + 42u));
    c.V0 = c.V0 - 8u;
    c.V1 = c.V1 - 8u;
    c.A0 = c.A0 - 8u;
    a.WriteU8((c.A1 + 40u), (byte)c.V0);
    a.WriteU8((c.A1 + 28u), (byte)c.V0);
    a.WriteU8((c.A1 + 16u), (byte)c.V0);
    a.WriteU8((c.A1 + 4u), (byte)c.V0);
    a.WriteU8((c.A1 + 41u), (byte)c.V1);
    a.WriteU8((c.A1 + 29u), (byte)c.V1);
    a.WriteU8((c.A1 + 17u), (byte)c.V1);
    a.WriteU8((c.A1 + 5u), (byte)c.V1);
    a.WriteU8((c.A1 + 42u), (byte)c.A0);
    a.WriteU8((c.A1 + 30u), (byte)c.A0);
    a.WriteU8((c.A1 + 18u), (byte)c.A0);
    a.WriteU8((c.A1 + 6u), (byte)c.A0);
// Corners are set to x and y plus or minus the half-size, with x in 8/20/32/44 and y in
// 10/22/34/46. For example, counter 20 gives a half-size of 12, so x spans x-12 to x+12.
L_primResize:
    c.V0 = a.ReadU16((c.S0 + 2u));
    c.V0 = c.V0 - c.A2;
    a.WriteU16((c.A1 + 32u), (ushort)c.V0);
    a.WriteU16((c.A1 + 8u), (ushort)c.V0);
    c.V0 = a.ReadU16((c.S0 + 2u));
    c.V0 = c.A2 + c.V0;
    a.WriteU16((c.A1 + 44u), (ushort)c.V0);
    a.WriteU16((c.A1 + 20u), (ushort)c.V0);
    c.V0 = a.ReadU16((c.S0 + 6u));
    c.V0 = c.V0 - c.A2;
    a.WriteU16((c.A1 + 22u), (ushort)c.V0);
    a.WriteU16((c.A1 + 10u), (ushort)c.V0);
    c.V0 = a.ReadU16((c.S0 + 6u));
    c.V0 = c.A2 + c.V0;
    a.WriteU16((c.A1 + 46u), (ushort)c.V0);
    a.WriteU16((c.A1 + 34u), (ushort)c.V0);
    // At 32 the record index goes to the function at 0x80040000-14412, and mask 0xFF7FFFFF clears
    // the 0x00800000 bit in +52. Byte +128 becomes 208, the step becomes 3 and the sub-step resets
    // to 0.
    c.V1 = (uint)(int)(short)a.ReadU16((c.S0 + 138u));
    c.V0 = 32u;
    if (c.V1 == c.V0) {
        c.A0 = a.ReadU32((c.S0 + 100u));
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32((c.V0 - 14412u));
        c.RA = 0x801AC1ACu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (c.V0));
        c.A0 = 0xFF7F0000u;
        c.A0 = c.A0 | 65535u;
        c.V1 = a.ReadU32((c.S0 + 52u));
        c.V0 = 208u;
        a.WriteU8((c.S0 + 128u), (byte)c.V0);
        c.V0 = 3u;
        a.WriteU16((c.S0 + 44u), (ushort)c.V0);
        a.WriteU16((c.S0 + 46u), (ushort)0u);
        c.V1 = c.V1 & c.A0;
        a.WriteU32((c.S0 + 52u), c.V1);
    }
}
// Common exit for the handlers above: it restores the three saved registers and releases the
// 88-byte frame.
L_return:
c.RA = a.ReadU32((c.SP + 80u));
c.S1 = a.ReadU32((c.SP + 76u));
c.S0 = a.ReadU32((c.SP + 72u));
c.SP = c.SP + 88u;
return;
// A nonzero word at 0x80040000-13920 causes several changes. +40 is set to 0x801B0000-18056, +48
// is cleared and +38 is set to 3, then SetStep_rare runs with A0 = 0 and this method runs again on
// the same entity. Otherwise the entity is initialized with the 0x80180000+1816 pointer and +124
// is cleared.
L_801ac40c:
c.V0 = 0x80040000u;
c.V0 = a.ReadU32((c.V0 - 13920u));
if (c.V0 == 0u) {
    c.A0 = 0u;
} else {
    c.A0 = 0u;
    c.V0 = 0x801B0000u;
    c.V0 = c.V0 - 18056u;
    a.WriteU32((c.S0 + 40u), c.V0);
    c.V0 = 3u;
    a.WriteU16((c.S0 + 48u), (ushort)0u);
    a.WriteU16((c.S0 + 38u), (ushort)c.V0);
    c.RA = 0x801AC43Cu;
    SetStep_rare(c, m);
    c.A0 = c.S0;
    c.RA = 0x801AC444u;
    EntityPrizeDrop_rare(c, m);
    goto L_returnOuter;
}
c.A0 = 0x80180000u;
c.A0 = c.A0 + 1816u;
c.RA = 0x801AC45Cu;
InitializeEntity_rare(c, m);
a.WriteU16((c.S0 + 124u), (ushort)0u);
goto L_blink;
// This probes at the entity's own position. If any of bits 0 to 2 is set, the entity goes straight
// to L_destroy.
L_801ac464:
c.A2 = c.SP + 16u;
c.A0 = (uint)(int)(short)a.ReadU16((c.S0 + 2u));
c.A1 = (uint)(int)(short)a.ReadU16((c.S0 + 6u));
c.V0 = 0x80040000u;
c.V0 = a.ReadU32((c.V0 - 14404u));
c.A3 = 0u;
c.RA = 0x801AC484u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (c.V0));
c.V0 = a.ReadU32((c.SP + 16u));
c.V0 = c.V0 & 7u;
if (c.V0 != 0u) {
    c.S1 = 0u;
    goto L_destroy;
}
// A linear scan looks for the first zero entry among 32 halfword slots at 0x801C0000-27824. The
// sign-extended index shifted right by 15 gives index*2, and interrupts are polled on each pass.
// If every slot is busy, S1 ends at 32.
c.S1 = 0u;
c.S5 = 0x801C0000u;
c.S5 = c.S5 - 27824u;
c.V0 = c.S1 << 16;
while (true) {
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.V0 = (uint)((int)c.V0 >> 15);
    c.V0 = c.V0 + c.S5;
    c.V0 = a.ReadU16(c.V0);
    if (c.V0 == 0u) {
        c.V0 = c.S1 + 1u;
        goto L_slotFound;
    }
    c.V0 = c.S1 + 1u;
    c.S1 = c.V0;
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (((int)c.V0 < 32) ? 1u : 0u);
    if (c.V0 == 0u) {
        break;
    }
    c.V0 = c.S1 << 16;
}
c.V0 = c.S1 << 16;
// S4 keeps the slot index. A value of 32 means no free slot, and, like a failed record request, it
// leads to 0x801A9F58 and the outer exit.
L_slotFound:
c.V0 = c.S1 << 16;
c.S4 = (uint)((int)c.V0 >> 16);
c.V0 = (((int)c.S4 < 32) ? 1u : 0u);
if (c.V0 != 0u) {
    c.V0 = (uint)(int)(short)a.ReadU16((c.S0 + 148u));
    if (c.V0 == 0u) {
        c.A0 = c.V0;
    } else {
        c.A0 = c.V0;
        c.A0 = c.A0 - 1u;
        c.A1 = c.A0 << 16;
        c.A1 = (uint)((int)c.A1 >> 19);
        c.A0 = c.A0 & 7u;
        c.V0 = 1u;
        c.At = 0x80040000u;
        c.At = c.At + c.A1;
        c.V1 = a.ReadU8((c.At - 16484u));
        c.V0 = c.V0 << ((int)c.A0 & 31);
        c.V1 = c.V1 | c.V0;
        c.At = 0x80040000u;
        c.At = c.At + c.A1;
        a.WriteU8((c.At - 16484u), (byte)c.V1);
    }
    c.A0 = 4u;
    c.V0 = 0x80040000u;
    c.V0 = a.ReadU32((c.V0 - 14408u));
    c.A1 = 1u;
    c.RA = 0x801AC544u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (c.V0));
    c.V0 = c.V0 << 16;
    c.S3 = (uint)((int)c.V0 >> 16);
    c.V0 = uint.MaxValue;
    if (c.S3 != c.V0) {
        c.V1 = 0x00800000u;
        goto L_primAllocated;
    }
    c.V1 = 0x00800000u;
}
c.A0 = c.S0;
c.RA = 0x801AC560u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A9F58u);
goto L_returnOuter;
// The record is recorded as for the square effect. The claimed slot is marked with 480, and its
// index is kept in +140 so the release path can overwrite it later.
L_primAllocated:
c.V0 = a.ReadU32((c.S0 + 52u));
a.WriteU32((c.S0 + 100u), c.S3);
c.V0 = c.V0 | c.V1;
a.WriteU32((c.S0 + 52u), c.V0);
c.V0 = c.S4 << 1;
c.V0 = c.V0 + c.S5;
c.V1 = 480u;
a.WriteU16(c.V0, (ushort)c.V1);
// The item number in S2 picks one of two tables. Below 169 it indexes 52-byte entries of the table
// at the word 0x80040000-14288, reading halfwords 44 and 46. Otherwise S2-169 indexes 32-byte
// entries at 0x80040000-14284, reading halfwords 24 and 26; for example, 170 reads the entry at
// byte 32.
c.V1 = c.S2 & 65535u;
c.V0 = ((c.V1 < 169u) ? 1u : 0u);
if (c.V0 == 0u) {
    a.WriteU16((c.S0 + 140u), (ushort)c.S1);
} else {
    a.WriteU16((c.S0 + 140u), (ushort)c.S1);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V1 = 0x80040000u;
    c.V1 = a.ReadU32((c.V1 - 14288u));
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.A0 = a.ReadU16((c.V0 + 44u));
    c.A1 = a.ReadU16((c.V0 + 46u));
    goto L_setTexture;
}
c.S2 = c.S2 - 169u;
c.V0 = c.S2 & 65535u;
c.V1 = 0x80040000u;
c.V1 = a.ReadU32((c.V1 - 14284u));
c.V0 = c.V0 << 5;
c.V0 = c.V0 + c.V1;
c.A0 = a.ReadU16((c.V0 + 24u));
c.A1 = a.ReadU16((c.V0 + 26u));
// The function at 0x80040000-14292 receives the two table halfwords in A0 and A1, and the slot
// index in A2.
L_setTexture:
c.V0 = 0x80040000u;
c.V0 = a.ReadU32((c.V0 - 14292u));
c.A2 = c.S4;
c.RA = 0x801AC5FCu;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (c.V0));
c.V0 = c.S3 << 1;
c.V0 = c.V0 + c.S3;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.S3;
c.V0 = c.V0 << 2;
c.V1 = 0x80080000u;
c.V1 = c.V1 + 28652u;
c.A3 = c.V0 + c.V1;
// The slot index maps to a 16-pixel cell. (slot&7)<<4 is the column base and (slot&24)<<1 is the
// row base. For slot 10, the column base 32 gives bytes 33 to 47, and the row base 16 gives 145 to
// 159.
c.V1 = c.S1;
c.A0 = c.V1 & 7u;
c.A0 = c.A0 << 4;
c.A1 = c.A0 | 1u;
c.A0 = c.A0 | 15u;
c.V1 = c.V1 & 24u;
c.V1 = c.V1 << 1;
c.A2 = c.V1 | 129u;
c.V1 = c.V1 | 143u;
// The record also gets +26 = 26, +14 = 464 plus the slot, +38 = 128 and +50 = 6. The entity's +124
// is set to 128 before the step advances.
c.V0 = 26u;
a.WriteU16((c.A3 + 26u), (ushort)c.V0);
c.V0 = c.S1 + 464u;
a.WriteU8((c.A3 + 49u), (byte)c.V1);
a.WriteU8((c.A3 + 37u), (byte)c.V1);
c.V1 = 128u;
a.WriteU16((c.A3 + 14u), (ushort)c.V0);
c.V0 = 6u;
a.WriteU8((c.A3 + 36u), (byte)c.A1);
a.WriteU8((c.A3 + 12u), (byte)c.A1);
a.WriteU8((c.A3 + 48u), (byte)c.A0);
a.WriteU8((c.A3 + 24u), (byte)c.A0);
a.WriteU8((c.A3 + 25u), (byte)c.A2);
a.WriteU8((c.A3 + 13u), (byte)c.A2);
a.WriteU16((c.A3 + 38u), (ushort)c.V1);
a.WriteU16((c.A3 + 50u), (ushort)c.V0);
c.V0 = a.ReadU16((c.S0 + 44u));
a.WriteU16((c.S0 + 124u), (ushort)c.V1);
goto L_nextStep;
// This falls as the earlier falling step does, but with no type branch. Any landing with positive
// velocity sets the 240 timer and advances the step, and the frame ends through L_blink.
L_801ac68c:
c.V0 = a.ReadU32((c.S0 + 12u));
if ((int)c.V0 >= 0) {
    c.A2 = c.SP + 16u;
} else {
    c.A2 = c.SP + 16u;
    c.A3 = 0u;
    c.A0 = (uint)(int)(short)a.ReadU16((c.S0 + 2u));
    c.A1 = (uint)(int)(short)a.ReadU16((c.S0 + 6u));
    c.V0 = 0x80040000u;
    c.V0 = a.ReadU32((c.V0 - 14404u));
    c.A1 = c.A1 - 7u;
    c.RA = 0x801AC6BCu;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (c.V0));
    c.V0 = a.ReadU32((c.SP + 16u));
    c.V0 = c.V0 & 5u;
    if (c.V0 != 0u) {
        a.WriteU32((c.S0 + 12u), 0u);
    }
}
c.RA = 0x801AC6DCu;
MoveEntity_rare(c, m);
c.A2 = c.SP + 16u;
c.A3 = 0u;
c.A0 = (uint)(int)(short)a.ReadU16((c.S0 + 2u));
c.A1 = (uint)(int)(short)a.ReadU16((c.S0 + 6u));
c.V0 = 0x80040000u;
c.V0 = a.ReadU32((c.V0 - 14404u));
c.A1 = c.A1 + 7u;
c.RA = 0x801AC700u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (c.V0));
c.V0 = a.ReadU32((c.SP + 16u));
c.V0 = c.V0 & 5u;
if (c.V0 != 0u) {
    c.V0 = a.ReadU32((c.S0 + 12u));
    if ((int)c.V0 <= 0) {
        c.V0 = 240u;
    } else {
        c.V0 = 240u;
        a.WriteU32((c.S0 + 8u), 0u);
        a.WriteU32((c.S0 + 12u), 0u);
        c.A0 = a.ReadU16((c.SP + 40u));
        c.V1 = a.ReadU16((c.S0 + 44u));
        a.WriteU8((c.S0 + 128u), (byte)c.V0);
        c.V0 = a.ReadU16((c.S0 + 6u));
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 + c.A0;
        a.WriteU16((c.S0 + 6u), (ushort)c.V0);
        a.WriteU16((c.S0 + 44u), (ushort)c.V1);
        goto L_relicAfterLanding;
    }
}
c.RA = 0x801AC758u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AA33Cu);
L_relicAfterLanding:
c.A0 = 0x80180000u;
c.A0 = c.A0 + 4872u;
c.A1 = 2u;
c.RA = 0x801AC768u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AAEB4u);
goto L_blink;
// This waiting step calls 0x801AB48C with A0 = 1. If bit 15 of +48 is set, 16 is written into the
// texture slot saved in +140 instead of counting down. Otherwise the +128 countdown reloads 80 at
// zero and the step advances.
L_801ac770:
c.A0 = 1u;
c.RA = 0x801AC778u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AB48Cu);
c.V0 = a.ReadU16((c.S0 + 48u));
c.V0 = c.V0 & 32768u;
if (c.V0 != 0u) {
    c.V1 = 16u;
    goto L_releaseSlot;
}
c.V1 = 16u;
c.V0 = a.ReadU8((c.S0 + 128u));
c.V0 = c.V0 - 1u;
a.WriteU8((c.S0 + 128u), (byte)c.V0);
c.V0 = c.V0 & 255u;
if (c.V0 != 0u) {
    c.V1 = 80u;
    goto L_blink;
}
c.V1 = 80u;
c.V0 = a.ReadU16((c.S0 + 44u));
a.WriteU8((c.S0 + 128u), (byte)c.V1);
L_nextStep:
c.V0 = c.V0 + 1u;
a.WriteU16((c.S0 + 44u), (ushort)c.V0);
goto L_blink;
L_releaseSlot:
c.V0 = (uint)(int)(short)a.ReadU16((c.S0 + 140u));
c.V0 = c.V0 << 1;
c.At = 0x801C0000u;
c.At = c.At + c.V0;
a.WriteU16((c.At - 27824u), (ushort)c.V1);
goto L_blink;
// Byte +128 counts down, and at 0 the entity goes to L_destroy. Otherwise record field +50 is 8
// when bit 1 of the new count is set and 2 when it is clear, so the value alternates every two
// frames.
L_801ac7dc:
c.A0 = 1u;
c.RA = 0x801AC7E4u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AB48Cu);
c.V0 = a.ReadU8((c.S0 + 128u));
c.A0 = c.V0 + 255u;
c.V0 = c.A0;
a.WriteU8((c.S0 + 128u), (byte)c.V0);
c.V0 = c.V0 & 255u;
if (c.V0 == 0u) {
    goto L_destroy;
}
c.V1 = a.ReadU32((c.S0 + 100u));
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = 0x80080000u;
c.V1 = c.V1 + 28652u;
c.A3 = c.V0 + c.V1;
c.V0 = c.A0 & 2u;
if (c.V0 == 0u) {
    c.V0 = 8u;
} else {
    c.V0 = 8u;
    a.WriteU16((c.A3 + 50u), (ushort)c.V0);
    goto L_blink;
}
c.V0 = 2u;
a.WriteU16((c.A3 + 50u), (ushort)c.V0);
goto L_blink;
// If the word at 0x80090000+29712 is nonzero, the word after it is passed to the function at
// 0x80040000-14412, and the first word is then cleared. The function at 0x80040000-14372 then runs
// with 1660.
L_801ac84c:
c.S1 = 0x80090000u;
c.S1 = c.S1 + 29712u;
c.V0 = a.ReadU32(c.S1);
if (c.V0 != 0u) {
    c.A0 = 0x80090000u;
    c.A0 = a.ReadU32((c.A0 + 29716u));
    c.V0 = 0x80040000u;
    c.V0 = a.ReadU32((c.V0 - 14412u));
    c.RA = 0x801AC880u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (c.V0));
    a.WriteU32(c.S1, 0u);
}
c.V0 = 0x80040000u;
c.V0 = a.ReadU32((c.V0 - 14372u));
c.A0 = 1660u;
c.RA = 0x801AC898u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (c.V0));
// The same two tables are chosen by item number, with A1 = 0 for the first and 2 for the second.
// The entry's first word, kept in S1, goes to BottomCornerText_rare with A1 = 1. This happens
// after the function at 0x80040000-14260 has received the index.
c.A0 = c.S2 & 65535u;
c.V0 = ((c.A0 < 169u) ? 1u : 0u);
if (c.V0 == 0u) {
    c.V0 = c.A0 << 1;
} else {
    c.V0 = c.A0 << 1;
    c.A1 = 0u;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.A0;
    c.V1 = 0x80040000u;
    c.V1 = a.ReadU32((c.V1 - 14288u));
    c.V0 = c.V0 << 2;
    goto L_showName;
}
c.S2 = c.S2 - 169u;
c.A0 = c.S2 & 65535u;
c.A1 = 2u;
c.V1 = 0x80040000u;
c.V1 = a.ReadU32((c.V1 - 14284u));
c.V0 = c.A0 << 5;
L_showName:
c.V0 = c.V0 + c.V1;
c.V1 = 0x80040000u;
c.V1 = a.ReadU32((c.V1 - 14260u));
c.S1 = a.ReadU32(c.V0);
c.RA = 0x801AC8F8u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (c.V1));
c.A0 = c.S1;
c.A1 = 1u;
c.RA = 0x801AC904u;
BottomCornerText_rare(c, m);
// Collection falls through to this point, so the entity goes to 0x801A9F58 and still passes
// through L_blink afterwards.
L_destroy:
c.A0 = c.S0;
c.RA = 0x801AC90Cu;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A9F58u);
// From step 2 onward, halfword +124 counts down to 0 and stops there. BlinkItem_rare receives the
// entity and the current count every frame.
L_blink:
c.V0 = a.ReadU16((c.S0 + 44u));
c.V0 = ((c.V0 < 2u) ? 1u : 0u);
if (c.V0 == 0u) {
    c.V0 = a.ReadU16((c.S0 + 124u));
    if (c.V0 != 0u) {
        c.V0 = a.ReadU16((c.S0 + 124u));
        c.V0 = c.V0 - 1u;
        a.WriteU16((c.S0 + 124u), (ushort)c.V0);
    }
    c.A1 = a.ReadU16((c.S0 + 124u));
    c.A0 = c.S0;
    c.RA = 0x801AC94Cu;
    BlinkItem_rare(c, m);
}
// Restores S0 to S5 and RA, and releases 96 bytes of stack.
L_returnOuter:
c.RA = a.ReadU32((c.SP + 88u));
c.S5 = a.ReadU32((c.SP + 84u));
c.S4 = a.ReadU32((c.SP + 80u));
c.S3 = a.ReadU32((c.SP + 76u));
c.S2 = a.ReadU32((c.SP + 72u));
c.S1 = a.ReadU32((c.SP + 68u));
c.S0 = a.ReadU32((c.SP + 64u));
c.SP = c.SP + 96u;
    }
}
