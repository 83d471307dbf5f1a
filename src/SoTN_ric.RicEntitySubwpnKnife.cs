/*
 * Runs one frame of a projectile entity, plus two helpers for a second entity and a gated update
 * wrapper, all on an emulated register set (CpuContext) over PSMemory. RicEntitySubwpnKnife is a
 * state machine keyed on the 16-bit step at entity+44. Step 0 sets the entity up and claims a pair
 * of 52-byte drawing records. Step 1 flies, probing for a hit one unit at a time. Step 2 bounces
 * back and spins while fading. Step 3 waits out a short timer. Steps 2 and 3 end in
 * DestroyEntity_ric. The two ReboundStone helpers update counters on an entity reached through a
 * global pointer, and the last method runs its _Impl only when a pre-hook allows it.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_ric {
    /// <summary>
    /// The entity pointer arrives in A0 and stays in S2 for the whole call. Every path, including
    /// destruction, leaves through epilogue, so the saved registers and the 96-byte frame are
    /// always restored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RicEntitySubwpnKnife(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        // The callee-saved registers sit at sp+56..sp+92. sp+16 is the output buffer that the
        // probe in the flight loop fills.
        c.SP = c.SP - 96u;
        memory.WriteU32(c.SP + 64u, c.S2);
        c.S2 = c.A0;
        memory.WriteU32(c.SP + 92u, c.RA);
        memory.WriteU32(c.SP + 88u, c.FP);
        memory.WriteU32(c.SP + 84u, c.S7);
        memory.WriteU32(c.SP + 80u, c.S6);
        memory.WriteU32(c.SP + 76u, c.S5);
        memory.WriteU32(c.SP + 72u, c.S4);
        memory.WriteU32(c.SP + 68u, c.S3);
        memory.WriteU32(c.SP + 60u, c.S1);
        memory.WriteU32(c.SP + 56u, c.S0);
        // Step values: 0 goes to stateInit, 1 falls through to the flight code after this if/else,
        // 2 goes to stateSpin and 3 to stateWait. Any other value returns without changes.
        c.V1 = memory.ReadU16(c.S2 + 44u);
        c.V0 = 1u;
        // For step 1 control continues at the flight code, and V1 still holds 1 there; the test
        // against byte +72 relies on that.
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    // A0 = 4 is the first argument of the table call at stateInit.
                    c.A0 = 4u;
                    goto stateInit;
                }
                c.A0 = 4u;
                goto epilogue;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.V0 = 3u;
                goto stateSpin;
            }
            c.V0 = 3u;
            if (c.V1 != c.V0) {
                goto epilogue;
            }
            goto stateWait;
            stateInit:
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32(c.V0 - 14408u);
            c.A1 = 2u;
            c.RA = 2148970824u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = uint.MaxValue;
            if (c.V0 == c.V1) {
                memory.WriteU32(c.S2 + 100u, c.V0);
                goto destroy;
            }
            memory.WriteU32(c.S2 + 100u, c.V0);
            c.A0 = c.S2;
            c.V0 = 142606336u;
            memory.WriteU32(c.S2 + 52u, c.V0);
            c.V1 = 2147942400u;
            // A global 16-bit value is copied into +20. Later, zero there gives offsets of +12/+8
            // and a falling rotation; nonzero mirrors both.
            c.V1 = memory.ReadU16(c.V1 + 13292u);
            c.V0 = 1u;
            memory.WriteU16(c.S2 + 176u, (ushort)c.V0);
            memory.WriteU16(c.S2 + 20u, (ushort)c.V1);
            c.RA = 2148970880u;
            RicSetSubweaponParams(c, m);
            // The upper byte of +48, read after RicSetSubweaponParams, chooses how Y (+6) is
            // adjusted.
            c.V1 = memory.ReadU16(c.S2 + 48u);
            c.V0 = 4u;
            memory.WriteU8(c.S2 + 70u, (byte)c.V0);
            c.V0 = 2u;
            memory.WriteU8(c.S2 + 71u, (byte)c.V0);
            c.V0 = 4u;
            memory.WriteU16(c.S2 + 16u, (ushort)c.V0);
            c.V1 = c.V1 & 65280u;
            // When the upper byte is zero, Y simply moves up by 9.
            if (c.V1 == 0u) {
                memory.WriteU16(c.S2 + 18u, (ushort)0);
            } else {
                memory.WriteU16(c.S2 + 18u, (ushort)0);
                // Otherwise Y gets an entry from an eight-entry 16-bit table chosen by the low
                // three bits of a global counter, and the counter is then incremented. Example:
                // counter 13 picks entry 5 (byte offset 10) and becomes 14.
                c.V1 = 2148990976u;
                c.V1 = memory.ReadU32(c.V1 + 22668u);
                c.A0 = memory.ReadU16(c.S2 + 6u);
                c.V0 = c.V1 & 7u;
                c.V0 = c.V0 << 1;
                c.At = 2148859904u;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU16(c.At + 24216u);
                c.V1 = c.V1 + 1u;
                c.At = 2148990976u;
                memory.WriteU32(c.At + 22668u, c.V1);
                c.A0 = c.A0 + c.V0;
                memory.WriteU16(c.S2 + 6u, (ushort)c.A0);
                goto afterOffsetY;
            }
            c.V0 = memory.ReadU16(c.S2 + 6u);
            c.V0 = c.V0 - 9u;
            memory.WriteU16(c.S2 + 6u, (ushort)c.V0);
            afterOffsetY:
            c.A0 = 524288u;
            c.V1 = memory.ReadU32(c.S2 + 100u);
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 13308u;
            // Shifts and adds multiply the index by 52: 2v+v = 3v, times 4 = 12v, plus v = 13v,
            // times 4 = 52v. Index 3 lands at base+156. The same sequence appears in every step
            // that touches the records.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            c.V0 = 28u;
            memory.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.V0 = 427u;
            memory.WriteU16(c.S1 + 14u, (ushort)c.V0);
            c.V0 = 24u;
            memory.WriteU8(c.S1 + 24u, (byte)c.V0);
            memory.WriteU8(c.S1 + 12u, (byte)c.V0);
            memory.WriteU8(c.S1 + 37u, (byte)c.V0);
            memory.WriteU8(c.S1 + 13u, (byte)c.V0);
            c.V0 = 32u;
            memory.WriteU8(c.S1 + 48u, (byte)c.V0);
            memory.WriteU8(c.S1 + 36u, (byte)c.V0);
            memory.WriteU8(c.S1 + 49u, (byte)0);
            memory.WriteU8(c.S1 + 25u, (byte)0);
            c.V0 = memory.ReadU16(c.A1);
            c.V1 = 10u;
            memory.WriteU16(c.S1 + 50u, (ushort)c.V1);
            c.V0 = c.V0 + 2u;
            memory.WriteU16(c.S1 + 38u, (ushort)c.V0);
            // The first word of the record points to a second record, which gets its own settings
            // here and is updated together with the first from then on.
            c.S1 = memory.ReadU32(c.S1);
            c.V0 = 2u;
            memory.WriteU8(c.S1 + 7u, (byte)c.V0);
            c.V1 = memory.ReadU16(c.A1);
            c.V0 = 59u;
            memory.WriteU16(c.S1 + 50u, (ushort)c.V0);
            c.V0 = 127u;
            memory.WriteU8(c.S1 + 4u, (byte)c.V0);
            c.V0 = 63u;
            memory.WriteU8(c.S1 + 5u, (byte)c.V0);
            memory.WriteU8(c.S1 + 6u, (byte)0);
            c.V1 = c.V1 + 2u;
            memory.WriteU16(c.S1 + 38u, (ushort)c.V1);
            c.RA = 2148971172u;
            // A0 still holds 524288 from the start of this block, so that is the argument
            // RicSetSpeedX receives.
            RicSetSpeedX(c, m);
            c.V0 = 2147745792u;
            // Another table pointer with argument 1548 joins the advanceStep tail, which makes the
            // call and moves the step from 0 to 1.
            c.V0 = memory.ReadU32(c.V0 - 14372u);
            c.A0 = 1548u;
            goto advanceStep;
        }
        // Flight: the timer at +124 counts up every frame. S1 becomes +8 or -8 from the sign of
        // the X velocity at +8; it is the probe's lead offset and, on a hit, the spawn offset.
        c.V0 = memory.ReadU16(c.S2 + 124u);
        c.A0 = memory.ReadU32(c.S2 + 8u);
        c.V0 = c.V0 + 1u;
        if ((int)c.A0 <= 0) {
            memory.WriteU16(c.S2 + 124u, (ushort)c.V0);
        } else {
            memory.WriteU16(c.S2 + 124u, (ushort)c.V0);
            c.S1 = 8u;
        }
        if ((int)c.A0 < 0) {
            c.S1 = 4294967288u;
        }
        c.V0 = memory.ReadU8(c.S2 + 72u);
        // When byte +72 equals 1, the entity enters step 3 with a 4-frame timer and +60 cleared,
        // and it does not move this frame.
        if (c.V0 != c.V1) {
            c.S0 = 0u;
        } else {
            c.S0 = 0u;
            c.V0 = 4u;
            memory.WriteU16(c.S2 + 124u, (ushort)c.V0);
            c.V0 = 3u;
            memory.WriteU16(c.S2 + 44u, (ushort)c.V0);
            memory.WriteU16(c.S2 + 60u, (ushort)0);
            goto epilogue;
        }
        // S4 is the base of a function-pointer table. Entry 0 is the probe called each pass, and
        // the entry at +32 is called on a hit.
        c.S4 = 2147745792u;
        c.S4 = c.S4 - 14404u;
        c.V0 = c.S1 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        // Each pass moves the integer X at +2 by one unit toward the velocity sign. It then probes
        // the point (X+S3, Y) with the result buffer at sp+16. With at most 8 passes, the entity
        // covers at most 8 units per frame.
        bounceLoop:
        Interrupts.Poll(c, m);
        c.V0 = memory.ReadU32(c.S2 + 8u);
        if ((int)c.V0 > 0) {
            c.V0 = memory.ReadU16(c.S2 + 2u);
            c.V0 = c.V0 + 1u;
            memory.WriteU16(c.S2 + 2u, (ushort)c.V0);
            c.V0 = memory.ReadU32(c.S2 + 8u);
        }
        if ((int)c.V0 >= 0) {
            c.A2 = c.SP + 16u;
        } else {
            c.A2 = c.SP + 16u;
            c.V0 = memory.ReadU16(c.S2 + 2u);
            c.V0 = c.V0 - 1u;
            memory.WriteU16(c.S2 + 2u, (ushort)c.V0);
        }
        c.A3 = 0u;
        c.A0 = (uint)(short)memory.ReadU16(c.S2 + 2u);
        c.A1 = (uint)(short)memory.ReadU16(c.S2 + 6u);
        c.V0 = memory.ReadU32(c.S4);
        c.A0 = c.A0 + c.S3;
        c.RA = 2148971372u;
        Dispatcher.Call(c, m, c.V0);
        // A value of 2 in byte +72 counts as a hit whatever the probe returned. Otherwise a hit
        // needs a nonzero value in the low two bits of the result word. S0 is incremented on both
        // paths, so it counts this pass.
        c.V1 = memory.ReadU8(c.S2 + 72u);
        c.V0 = 2u;
        if (c.V1 == c.V0) {
            c.A3 = 4294770688u;
        } else {
            c.A3 = 4294770688u;
            c.V0 = memory.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0u) {
                c.S0 = c.S0 + 1u;
                goto bounceCheck;
            }
            c.S0 = c.S0 + 1u;
        }
        // 0xFFFD0000 | 0x8000 = 0xFFFD8000. As a 16.16 vertical velocity at +12, this is -2.5.
        c.A3 = c.A3 | 32768u;
        c.A0 = c.S2;
        c.A1 = 131072u;
        c.A1 = c.A1 | 42u;
        c.V1 = memory.ReadU32(c.S2 + 8u);
        c.V0 = 64u;
        // The spin step lasts 64 frames.
        memory.WriteU16(c.S2 + 124u, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S2 + 2u);
        c.A2 = 0u;
        memory.WriteU32(c.S2 + 12u, c.A3);
        memory.WriteU16(c.S2 + 60u, (ushort)0);
        // The new X velocity is the old one shifted right by 3 and negated. Example: 0x80000 (8.0)
        // becomes -0x10000 (-1.0), reversing at an eighth of the speed.
        c.V1 = (uint)((int)c.V1 >> 3);
        c.V1 = 0u - c.V1;
        // X is moved ahead by S1 only for the RicCreateEntFactoryFromEntity call (A1 = 0x2002A),
        // then put back.
        c.V0 = c.S1 + c.V0;
        memory.WriteU32(c.S2 + 8u, c.V1);
        memory.WriteU16(c.S2 + 2u, (ushort)c.V0);
        c.RA = 2148971476u;
        RicCreateEntFactoryFromEntity(c, m);
        c.V0 = memory.ReadU16(c.S2 + 2u);
        c.V0 = c.V0 - c.S1;
        memory.WriteU16(c.S2 + 2u, (ushort)c.V0);
        c.V0 = memory.ReadU32(c.S4 + 32u);
        c.A0 = 1700u;
        // This tail is shared by init and hit. It calls V0 with A0, then increments the step (0 to
        // 1, or 1 to 2).
        advanceStep:
        c.RA = 2148971508u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU16(c.S2 + 44u);
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.S2 + 44u, (ushort)c.V0);
        goto epilogue;
        bounceCheck:
        c.V0 = (uint)((int)c.S0 < 8 ? 1 : 0);
        if (c.V0 != 0u) {
            c.A1 = 12u;
            goto bounceLoop;
        }
        c.A1 = 12u;
        c.S4 = memory.ReadU16(c.S2 + 2u);
        c.V0 = memory.ReadU16(c.S2 + 20u);
        c.S5 = memory.ReadU16(c.S2 + 6u);
        // A1 and A2 set the half-width and trail start: 12 and 8 when +20 is zero, -12 and -8
        // otherwise.
        if (c.V0 == 0u) {
            c.A2 = 8u;
        } else {
            c.A2 = 8u;
            c.A1 = 4294967284u;
            c.A2 = 4294967288u;
        }
        c.V1 = memory.ReadU32(c.S2 + 100u);
        c.A0 = c.S4 + c.A1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S1 = c.V0 + c.V1;
        // The first record gets corners (x-A1, y-4), (x+A1, y-4), (x-A1, y+4) and (x+A1, y+4).
        // Example: x=100, y=50, A1=12 spans 88..112 and 46..54.
        c.V0 = c.S5 - 4u;
        memory.WriteU16(c.S1 + 10u, (ushort)c.V0);
        memory.WriteU16(c.S1 + 22u, (ushort)c.V0);
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 14140u);
        c.V1 = c.S4 - c.A1;
        memory.WriteU16(c.S1 + 8u, (ushort)c.V1);
        memory.WriteU16(c.S1 + 32u, (ushort)c.V1);
        c.V1 = c.S5 + 4u;
        memory.WriteU16(c.S1 + 20u, (ushort)c.A0);
        memory.WriteU16(c.S1 + 44u, (ushort)c.A0);
        c.A0 = c.S5 - 1u;
        memory.WriteU16(c.S1 + 34u, (ushort)c.V1);
        memory.WriteU16(c.S1 + 46u, (ushort)c.V1);
        c.V1 = memory.ReadU16(c.S1 + 50u);
        // Bit 1 of a global word picks 427 or 428 for +14, so the value flips each time that word
        // advances by 2.
        c.V0 = c.V0 >> 1;
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 + 427u;
        // 65527 is 0xFFF7, which clears bit 3 of the flags at +50.
        c.V1 = c.V1 & 65527u;
        memory.WriteU16(c.S1 + 14u, (ushort)c.V0);
        memory.WriteU16(c.S1 + 50u, (ushort)c.V1);
        c.S1 = memory.ReadU32(c.S1);
        c.V0 = c.S4 - c.A2;
        memory.WriteU16(c.S1 + 8u, (ushort)c.V0);
        memory.WriteU16(c.S1 + 10u, (ushort)c.A0);
        // The second record runs from x-A2 to x - A1*(timer/2) on row y-1. The halving adds the
        // sign bit so it rounds toward zero. Example: A1=12 and timer 10 put the far end at x-60,
        // so the line grows 6 units every two frames.
        c.V0 = memory.ReadU16(c.S2 + 124u);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        long product = (long)(int)c.A1 * (long)(int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V0 = memory.ReadU16(c.S1 + 50u);
        memory.WriteU16(c.S1 + 22u, (ushort)c.A0);
        c.A0 = c.V0 & 65527u;
        memory.WriteU16(c.S1 + 50u, (ushort)c.A0);
        c.V0 = c.LO;
        c.V0 = c.S4 - c.V0;
        memory.WriteU16(c.S1 + 20u, (ushort)c.V0);
        c.V1 = memory.ReadU16(c.S2 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = c.A0 | 8u;
            goto epilogue;
        }
        c.V0 = c.A0 | 8u;
        memory.WriteU16(c.S1 + 50u, (ushort)c.V0);
        goto epilogue;
        // Spin: the timer counts down and destroys the entity at 0. At exactly 32 it sets twelve
        // bytes, three before each corner's coordinates, to 96 and ORs 0x35 into +50.
        stateSpin:
        c.V1 = memory.ReadU32(c.S2 + 100u);
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28652u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = memory.ReadU16(c.S2 + 124u);
        c.V1 = c.V1 - 1u;
        memory.WriteU16(c.S2 + 124u, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        if (c.V1 == 0u) {
            c.S1 = c.V0 + c.A0;
            goto destroy;
        }
        c.S1 = c.V0 + c.A0;
        c.V0 = 32u;
        if (c.V1 != c.V0) {
            c.V0 = 96u;
        } else {
            c.V0 = 96u;
            c.V1 = memory.ReadU16(c.S1 + 50u);
            memory.WriteU8(c.S1 + 42u, (byte)c.V0);
            memory.WriteU8(c.S1 + 41u, (byte)c.V0);
            memory.WriteU8(c.S1 + 40u, (byte)c.V0);
            memory.WriteU8(c.S1 + 30u, (byte)c.V0);
            memory.WriteU8(c.S1 + 29u, (byte)c.V0);
            memory.WriteU8(c.S1 + 28u, (byte)c.V0);
            memory.WriteU8(c.S1 + 18u, (byte)c.V0);
            memory.WriteU8(c.S1 + 17u, (byte)c.V0);
            memory.WriteU8(c.S1 + 16u, (byte)c.V0);
            memory.WriteU8(c.S1 + 6u, (byte)c.V0);
            memory.WriteU8(c.S1 + 5u, (byte)c.V0);
            memory.WriteU8(c.S1 + 4u, (byte)c.V0);
            c.V1 = c.V1 | 53u;
            memory.WriteU16(c.S1 + 50u, (ushort)c.V1);
        }
        // The 16.16 position is integrated: X += vx and Y += vy. S4 and S5 take the integer halves
        // after the add. vy then grows by 0x2000 (1/8) each frame.
        c.V0 = memory.ReadU32(c.S2);
        c.V1 = memory.ReadU32(c.S2 + 8u);
        c.V0 = c.V0 + c.V1;
        memory.WriteU32(c.S2, c.V0);
        c.V0 = memory.ReadU32(c.S2 + 4u);
        c.V1 = memory.ReadU32(c.S2 + 12u);
        c.S4 = memory.ReadU16(c.S2 + 2u);
        c.V0 = c.V0 + c.V1;
        memory.WriteU32(c.S2 + 4u, c.V0);
        c.S5 = memory.ReadU16(c.S2 + 6u);
        c.V0 = memory.ReadU32(c.S2 + 12u);
        c.V1 = memory.ReadU16(c.S2 + 20u);
        c.V0 = c.V0 + 8192u;
        // When +20 is nonzero, rotation +30 rises by 128 and the base angles are 210, 1838, -210
        // and 2258. When it is zero, rotation falls by 128 with 1838, 210, 2258 and -210. The
        // pairs lie 210 either side of 2048 and of 0.
        if (c.V1 != 0u) {
            memory.WriteU32(c.S2 + 12u, c.V0);
        } else {
            memory.WriteU32(c.S2 + 12u, c.V0);
            c.S0 = 1838u;
            c.A1 = 210u;
            c.V1 = 2258u;
            c.V0 = memory.ReadU16(c.S2 + 30u);
            c.A0 = 4294967086u;
            c.V0 = c.V0 - 128u;
            goto applyRotation;
        }
        c.A1 = 1838u;
        c.S0 = 210u;
        c.A0 = 2258u;
        c.V0 = memory.ReadU16(c.S2 + 30u);
        c.V1 = 4294967086u;
        c.V0 = c.V0 + 128u;
        applyRotation:
        memory.WriteU16(c.S2 + 30u, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S2 + 30u);
        // Each corner's angle is its base angle plus the rotation, sign-extended to 16 bits before
        // rcos/rsin.
        c.S0 = c.S0 + c.V0;
        c.S6 = c.A1 + c.V0;
        c.S7 = c.V1 + c.V0;
        c.FP = c.A0 + c.V0;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.V1 = memory.ReadU32(c.S2 + 100u);
        c.A0 = c.S0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S1 = c.V0 + c.V1;
        c.RA = 2148972124u;
        SoTN_main.rcos(c, m);
        // The shifts multiply the result by 3232 (101v shifted left 5), and the arithmetic shift
        // right by 20 scales it. A result of 4096 gives 12.
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 3;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        c.S3 = (uint)((int)c.V1 >> 20);
        c.A0 = c.S0;
        c.RA = 2148972164u;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 3;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        // The sine term is negated before the shift and then subtracted from Y. This adds the sine
        // with its rounding mirrored.
        c.V1 = 0u - c.V1;
        c.V1 = (uint)((int)c.V1 >> 20);
        // The next corner's angle is loaded into A0 before this corner's coordinates are written,
        // so the calls run back to back.
        c.S0 = c.S6 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.V0 = c.S4 + c.S3;
        memory.WriteU16(c.S1 + 8u, (ushort)c.V0);
        c.V0 = c.S5 - c.V1;
        memory.WriteU16(c.S1 + 10u, (ushort)c.V0);
        c.RA = 2148972232u;
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 3;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        c.S3 = (uint)((int)c.V1 >> 20);
        c.A0 = c.S0;
        c.RA = 2148972272u;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 3;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        c.V1 = 0u - c.V1;
        c.V1 = (uint)((int)c.V1 >> 20);
        c.S0 = c.S7 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.V0 = c.S4 + c.S3;
        memory.WriteU16(c.S1 + 20u, (ushort)c.V0);
        c.V0 = c.S5 - c.V1;
        memory.WriteU16(c.S1 + 22u, (ushort)c.V0);
        c.RA = 2148972340u;
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 3;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        c.S3 = (uint)((int)c.V1 >> 20);
        c.A0 = c.S0;
        c.RA = 2148972380u;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 3;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        c.V1 = 0u - c.V1;
        c.V1 = (uint)((int)c.V1 >> 20);
        c.S0 = c.FP << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.V0 = c.S4 + c.S3;
        memory.WriteU16(c.S1 + 32u, (ushort)c.V0);
        c.V0 = c.S5 - c.V1;
        memory.WriteU16(c.S1 + 34u, (ushort)c.V0);
        c.RA = 2148972448u;
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 3;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        c.S3 = (uint)((int)c.V1 >> 20);
        c.A0 = c.S0;
        c.RA = 2148972488u;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 3;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        c.V1 = 0u - c.V1;
        c.V1 = (uint)((int)c.V1 >> 20);
        c.V0 = c.S4 + c.S3;
        memory.WriteU16(c.S1 + 44u, (ushort)c.V0);
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 14140u);
        c.V1 = c.S5 - c.V1;
        memory.WriteU16(c.S1 + 46u, (ushort)c.V1);
        c.V0 = c.V0 >> 1;
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 + 427u;
        memory.WriteU16(c.S1 + 14u, (ushort)c.V0);
        // Below 33 the corner bytes fade. Byte +4 plus 254 wraps to minus 2, and the result is
        // copied to all twelve. At timer 32 it goes 96 to 94, and timer k gives 30+2k, down to 32
        // at timer 1; timer 0 destroys first.
        c.V0 = (uint)(short)memory.ReadU16(c.S2 + 124u);
        c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = memory.ReadU8(c.S1 + 4u);
            c.V0 = c.V0 + 254u;
            memory.WriteU8(c.S1 + 4u, (byte)c.V0);
            memory.WriteU8(c.S1 + 42u, (byte)c.V0);
            memory.WriteU8(c.S1 + 41u, (byte)c.V0);
            memory.WriteU8(c.S1 + 40u, (byte)c.V0);
            memory.WriteU8(c.S1 + 30u, (byte)c.V0);
            memory.WriteU8(c.S1 + 29u, (byte)c.V0);
            memory.WriteU8(c.S1 + 28u, (byte)c.V0);
            memory.WriteU8(c.S1 + 18u, (byte)c.V0);
            memory.WriteU8(c.S1 + 17u, (byte)c.V0);
            memory.WriteU8(c.S1 + 16u, (byte)c.V0);
            memory.WriteU8(c.S1 + 6u, (byte)c.V0);
            memory.WriteU8(c.S1 + 5u, (byte)c.V0);
        }
        // Bit 3 of +50 is cleared on the first record and set on the second.
        c.V0 = memory.ReadU16(c.S1 + 50u);
        c.V0 = c.V0 & 65527u;
        memory.WriteU16(c.S1 + 50u, (ushort)c.V0);
        c.S1 = memory.ReadU32(c.S1);
        c.V0 = memory.ReadU16(c.S1 + 50u);
        c.V0 = c.V0 | 8u;
        memory.WriteU16(c.S1 + 50u, (ushort)c.V0);
        goto epilogue;
        stateWait:
        c.V0 = memory.ReadU16(c.S2 + 124u);
        c.V0 = c.V0 - 1u;
        memory.WriteU16(c.S2 + 124u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
            goto epilogue;
        }
        destroy:
        c.A0 = c.S2;
        c.RA = 2148972724u;
        DestroyEntity_ric(c, m);
        epilogue:
        c.RA = memory.ReadU32(c.SP + 92u);
        c.FP = memory.ReadU32(c.SP + 88u);
        c.S7 = memory.ReadU32(c.SP + 84u);
        c.S6 = memory.ReadU32(c.SP + 80u);
        c.S5 = memory.ReadU32(c.SP + 76u);
        c.S4 = memory.ReadU32(c.SP + 72u);
        c.S3 = memory.ReadU32(c.SP + 68u);
        c.S2 = memory.ReadU32(c.SP + 64u);
        c.S1 = memory.ReadU32(c.SP + 60u);
        c.S0 = memory.ReadU32(c.SP + 56u);
        c.SP = c.SP + 96u;
    }

    /// <summary>
    /// The target entity comes from a global pointer. +124 becomes 2*sext16(A0) minus the old
    /// value, always written. Example: A0=1024 and +124=300 give 1748. Only while the signed +130
    /// is zero are +128 and +130 incremented, so +130 goes from 0 to 1 and then stops further
    /// counting here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReboundStoneBounce1_ric(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.A0 = c.A0 << 16;
        c.A1 = 2147942400u;
        c.A1 = memory.ReadU32(c.A1 - 15432u);
        // Shifting left 16 and then arithmetically right 15 sign-extends the low half and doubles
        // it; 0xFFFF gives -2.
        c.A0 = (uint)((int)c.A0 >> 15);
        c.V0 = memory.ReadU16(c.A1 + 124u);
        c.V1 = (uint)(short)memory.ReadU16(c.A1 + 130u);
        c.A0 = c.A0 - c.V0;
        if (c.V1 != 0u) {
            memory.WriteU16(c.A1 + 124u, (ushort)c.A0);
            return;
        }
        memory.WriteU16(c.A1 + 124u, (ushort)c.A0);
        c.V0 = memory.ReadU16(c.A1 + 128u);
        c.V1 = memory.ReadU16(c.A1 + 130u);
        c.V0 = c.V0 + 1u;
        c.V1 = c.V1 + 1u;
        memory.WriteU16(c.A1 + 128u, (ushort)c.V0);
        memory.WriteU16(c.A1 + 130u, (ushort)c.V1);
    }

    /// <summary>
    /// The formula and counters match ReboundStoneBounce1_ric, but +124 is also written only when
    /// +130 is zero. Otherwise nothing is stored; A0 is only copied to V1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReboundStoneBounce2_ric(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.A2 = 2147942400u;
        c.A2 = memory.ReadU32(c.A2 - 15432u);
        c.V0 = (uint)(short)memory.ReadU16(c.A2 + 130u);
        if (c.V0 != 0u) {
            c.V1 = c.A0;
        } else {
            c.V1 = c.A0;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 15);
            c.A0 = memory.ReadU16(c.A2 + 128u);
            c.A1 = memory.ReadU16(c.A2 + 130u);
            c.V1 = memory.ReadU16(c.A2 + 124u);
            c.A0 = c.A0 + 1u;
            c.A1 = c.A1 + 1u;
            c.V0 = c.V0 - c.V1;
            memory.WriteU16(c.A2 + 124u, (ushort)c.V0);
            memory.WriteU16(c.A2 + 128u, (ushort)c.A0);
            memory.WriteU16(c.A2 + 130u, (ushort)c.A1);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RicEntitySubwpnReboundStone(CpuContext c, IMemory m) {
        // When PreHook.Run returns false for this hook and context, the _Impl body does not run at
        // all this call.
        if (!PreHook.Run((Func<CpuContext, IMemory, bool>)WidescreenPatch.RicEntitySubwpnReboundStoneWide, c, m)) {
            return;
        }
        RicEntitySubwpnReboundStone_Impl(c, m);
    }
}
