/*
 * Entity logic for nz1, working on a CpuContext register set and PSMemory: arguments arrive in
 * A0/A1, results leave in V0, and methods that call others save RA and the S registers they use in
 * a stack frame popped before return. Two entity behaviours advance through phases kept in the u16
 * at entity+44. Random_nz1 steps a 32-bit generator, and Update_nz1_Impl ticks global counters
 * before walking the 188-byte entity slots. Both walkers run a slot by storing its address at
 * 0x8006C3B8 and calling the function pointer at slot+40 with A0 set to the slot.
 */
using System;

namespace Recompiled {
public static partial class SoTN_nz1 {
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntityKarasumanFeather(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    var N = (ZalriVel.Runtime.Memory.PSMemory)m;
    // Reserves a 40-byte frame and saves RA and S0–S3, since the body overwrites them; the restore
    // at the end must use the same offsets.
    c.SP = c.SP - 40;
    N.WriteU32(c.SP + 28, c.S3);
    c.S3 = c.A0;
    N.WriteU32(c.SP + 32, c.RA);
    N.WriteU32(c.SP + 24, c.S2);
    N.WriteU32(c.SP + 20, c.S1);
    N.WriteU32(c.SP + 16, c.S0);
    // The u16 step at entity+44 selects the phase: 0 runs setup and then the fly code in the same
    // call, 1 flies, 2 falls, and any other value does nothing. The read is unsigned, so once 1 is
    // handled the < 2 test leaves only 0.
    c.V1 = N.ReadU16(c.S3 + 44);
    c.V0 = 1;
    var init = false;
    var fly = false;
    var fall = false;
    if (c.V1 == c.V0) {
        fly = true;
    } else {
        c.V0 = (uint)(((int)c.V1 < 2)?1:0);
        if (c.V0 != 0) {
            if (c.V1 == 0) {
                init = true;
                fly = true;
            }
        } else {
            c.V0 = 2;
            fall = c.V1 == c.V0;
        }
    }
    if (init) {
        // InitializeEntity_nz1 receives 0x80180CCC in A0.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 3276;
        c.RA = 0x801ac3c0;
        InitializeEntity_nz1(c, m);
        c.V0 = 0x3f;
        N.WriteU16(c.S3 + 86, (ushort)c.V0);
        c.V0 = 4;
        N.WriteU8(c.S3 + 25, (byte)c.V0);
        c.RA = 0x801ac3d4;
        // Three calls to the routine at 0x801ac6e0 each return a value r in V0; bit 0 of the first
        // goes to entity+20.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801ac6e0);
        c.V0 = c.V0 & 1;
        N.WriteU16(c.S3 + 20, (ushort)c.V0);
        c.RA = 0x801ac3e0;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801ac6e0);
        // From the second r, S2 = (r & 31) + 16, a magnitude from 16 to 47.
        c.S2 = c.V0 & 31;
        c.S2 = c.S2 + 16;
        c.RA = 0x801ac3ec;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801ac6e0);
        // From the third r, S0 = r*6 + 2304 built from shifts and adds (r = 10 gives 2364). S1 is
        // its low 16 bits sign-extended and is the angle passed to rcos and rsin.
        c.S0 = c.V0 << 1;
        c.S0 = c.S0 + c.V0;
        c.S0 = c.S0 << 1;
        c.S0 = c.S0 + 2304;
        c.S1 = c.S0 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        c.A0 = c.S1;
        c.RA = 0x801ac40c;
        SoTN_main.rcos(c, m);
        {
            // The signed 64-bit product is split into HI and LO; only LO (magnitude times cosine)
            // is kept, stored at entity+8.
            var t = (long)(int)c.S2 * (int)c.V0;
            c.LO = (uint)t;
            c.HI = (uint)(t >> 32);
        }
        c.A0 = c.S1;
        c.V0 = c.LO;
        N.WriteU32(c.S3 + 8, c.V0);
        c.RA = 0x801ac420;
        SoTN_main.rsin(c, m);
        {
            var t = (long)(int)c.S2 * (int)c.V0;
            c.LO = (uint)t;
            c.HI = (uint)(t >> 32);
        }
        c.V0 = 0x40;
        // entity+128 = 64 sets how many fly-phase calls pass before the switch to the fall phase.
        N.WriteU16(c.S3 + 128, (ushort)c.V0);
        c.V0 = N.ReadU32(c.S3 + 8);
        c.V1 = N.ReadU32(c.S3);
        N.WriteU16(c.S3 + 30, (ushort)c.S0);
        // Moves the words at entity+0 and entity+4 by 16 times the cosine and sine products just
        // computed.
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 + c.V1;
        N.WriteU32(c.S3, c.V0);
        c.V0 = c.LO;
        N.WriteU32(c.S3 + 12, c.V0);
        c.V0 = N.ReadU32(c.S3 + 12);
        c.V1 = N.ReadU32(c.S3 + 4);
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 + c.V1;
        N.WriteU32(c.S3 + 4, c.V0);
    }
    if (fly) {
        c.RA = 0x801ac468;
        MoveEntity_nz1(c, m);
        c.V1 = N.ReadU32(c.S3 + 8);
        // Damps the word at entity+8 by a sixteenth rounded toward zero: adding 15 before the
        // arithmetic shift makes negatives round like positives. For 100 the sixteenth is 6,
        // leaving 94; for -33 it is (-18)>>4 = -2, leaving -31.
        if ((int)c.V1 >= 0) {
            c.V0 = c.V1;
        } else {
            c.V0 = c.V1;
            c.V0 = c.V1 + 15;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        // Same one-sixteenth damping for the word at entity+12.
        c.A0 = N.ReadU32(c.S3 + 12);
        c.V0 = c.V1 - c.V0;
        N.WriteU32(c.S3 + 8, c.V0);
        if ((int)c.A0 >= 0) {
            c.V0 = c.A0;
        } else {
            c.V0 = c.A0;
            c.V0 = c.A0 + 15;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.A0 - c.V0;
        N.WriteU32(c.S3 + 12, c.V0);
        // entity+30 grows by 64 on every fly call.
        c.V0 = N.ReadU16(c.S3 + 30);
        c.V1 = N.ReadU16(c.S3 + 128);
        c.V0 = c.V0 + 64;
        // Counts entity+128 down, testing only its low 16 bits. At zero the word at entity+8 is
        // cleared and the step advances to 2, so the next call runs the fall phase.
        c.V1 = c.V1 - 1;
        N.WriteU16(c.S3 + 128, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0) {
            N.WriteU16(c.S3 + 30, (ushort)c.V0);
        } else {
            N.WriteU16(c.S3 + 30, (ushort)c.V0);
            c.V0 = N.ReadU16(c.S3 + 44);
            N.WriteU32(c.S3 + 8, 0);
            c.V0 = c.V0 + 1;
            N.WriteU16(c.S3 + 44, (ushort)c.V0);
        }
    }
    if (fall) {
        c.RA = 0x801ac4e0;
        MoveEntity_nz1(c, m);
        // V1 = 0x17FFF. While the word at entity+12 is at most 0x17FFF it gains 0x800 per call, so
        // it stops growing once above that: 0x17800 becomes 0x18000 and then stays. entity+30
        // grows by 32 either way.
        c.V1 = 0x10000;
        c.V1 = c.V1 | 0x7fff;
        c.V0 = N.ReadU16(c.S3 + 30);
        c.A0 = N.ReadU32(c.S3 + 12);
        c.V0 = c.V0 + 32;
        c.V1 = (uint)(((int)c.V1 < (int)c.A0)?1:0);
        if (c.V1 != 0) {
            N.WriteU16(c.S3 + 30, (ushort)c.V0);
        } else {
            N.WriteU16(c.S3 + 30, (ushort)c.V0);
            c.V0 = c.A0 + 2048;
            N.WriteU32(c.S3 + 12, c.V0);
        }
    }
    c.RA = N.ReadU32(c.SP + 32);
    c.S3 = N.ReadU32(c.SP + 28);
    c.S2 = N.ReadU32(c.SP + 24);
    c.S1 = N.ReadU32(c.SP + 20);
    c.S0 = N.ReadU32(c.SP + 16);
    c.SP = c.SP + 40;
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntityKarasumanRavenAbsorb(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    var N = (ZalriVel.Runtime.Memory.PSMemory)m;
    // Reserves a 32-byte frame and saves RA, S0 and S1, which hold the entity pointer and the
    // angle.
    c.SP = c.SP - 32;
    N.WriteU32(c.SP + 20, c.S1);
    c.S1 = c.A0;
    N.WriteU32(c.SP + 24, c.RA);
    N.WriteU32(c.SP + 16, c.S0);
    // Step at entity+44: 0 sets up and may fly in the same call, 1 flies, 4 runs the absorb
    // sequence, any other value does nothing. A0 is left at 1 here, and the absorb code compares
    // against it.
    c.V1 = N.ReadU16(c.S1 + 44);
    c.A0 = 1;
    var init = false;
    var fly = false;
    var absorb = false;
    if (c.V1 == c.A0) {
        c.V0 = (uint)(((int)c.V1 < 2)?1:0);
        fly = true;
    } else {
        c.V0 = (uint)(((int)c.V1 < 2)?1:0);
        if (c.V0 != 0) {
            if (c.V1 == 0) {
                init = true;
                fly = true;
            }
        } else {
            c.V0 = 4;
            absorb = c.V1 == c.V0;
        }
    }
    if (init) {
        // InitializeEntity_nz1 receives 0x80180CC0 in A0.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 3264;
        c.RA = 0x801ac588;
        InitializeEntity_nz1(c, m);
        c.A0 = 0x80000000;
        c.V0 = 0x10;
        N.WriteU8(c.S1 + 24, (byte)c.V0);
        c.V0 = 4;
        N.WriteU8(c.S1 + 25, (byte)c.V0);
        // Sets bits 0x80002000 in the word at entity+52 and clears entity+60 before either branch.
        c.V0 = N.ReadU32(c.S1 + 52);
        c.V1 = N.ReadU16(c.S1 + 48);
        c.A0 = c.A0 | 8192;
        N.WriteU16(c.S1 + 60, (ushort)0);
        c.V0 = c.V0 | c.A0;
        // A nonzero u16 at entity+48 skips flying: entity+86 is cleared, the step jumps straight
        // to 4 and fly is cancelled, so the absorb sequence begins on the next call.
        if (c.V1 != 0) {
            N.WriteU32(c.S1 + 52, c.V0);
            c.V0 = 4;
            N.WriteU16(c.S1 + 86, (ushort)0);
            N.WriteU16(c.S1 + 44, (ushort)c.V0);
            fly = false;
        } else {
            N.WriteU32(c.S1 + 52, c.V0);
            c.RA = 0x801ac5d0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801ac6e0);
            // With k = r & 63, A0 = -256 - 16k, so entity+30 gets 256 + 16k (256..1264). The angle
            // S0 stays A0 when entity+20 is nonzero, otherwise becomes 2048 - A0; for k = 0 and
            // entity+20 = 0 that is 2304.
            c.V0 = c.V0 & 63;
            c.V0 = c.V0 << 4;
            c.V1 = 0xffffff00;
            c.A0 = c.V1 - c.V0;
            c.S0 = c.A0;
            c.V1 = N.ReadU16(c.S1 + 20);
            c.V0 = 0 - c.A0;
            if (c.V1 != 0) {
                N.WriteU16(c.S1 + 30, (ushort)c.V0);
            } else {
                N.WriteU16(c.S1 + 30, (ushort)c.V0);
                c.V0 = 0x800;
                c.S0 = c.V0 - c.A0;
            }
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801ac60c;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // Cosine times 56, computed as ((v<<3) - v)<<3, goes to entity+8; the sine is scaled
            // the same way into entity+12.
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 3;
            N.WriteU32(c.S1 + 8, c.V1);
            c.RA = 0x801ac624;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 3;
            N.WriteU32(c.S1 + 12, c.V1);
        }
    }
    if (fly) {
        c.RA = 0x801ac63c;
        MoveEntity_nz1(c, m);
        // AnimateEntity_nz1 receives 0x80181254 in A0 and the entity in A1.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 4692;
        c.A1 = c.S1;
        c.RA = 0x801ac64c;
        AnimateEntity_nz1(c, m);
    }
    if (absorb) {
        // Sub-step at entity+46 is compared with 0 and with A0, which still holds 1. Sub-step 0
        // sets entity+128 to 96 and moves to 1; any other value leaves the entity idle.
        c.V0 = N.ReadU16(c.S1 + 46);
        c.V1 = 96;
        if (c.V0 == 0 || c.V0 == c.A0) {
            if (c.V0 == 0) {
                c.V0 = N.ReadU16(c.S1 + 46);
                N.WriteU16(c.S1 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                N.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            // While counting, entity+86 is 61 on odd counts and 0 on even ones, so it alternates
            // on each call.
            c.V0 = N.ReadU16(c.S1 + 128);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.V0 = 61;
                N.WriteU16(c.S1 + 86, (ushort)c.V0);
            } else {
                c.V0 = 61;
                N.WriteU16(c.S1 + 86, (ushort)0);
            }
            // When the low 16 bits of entity+128 reach zero, after 96 calls, DestroyEntity_nz1 is
            // called on the entity.
            c.V0 = N.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            N.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0) {
                c.A0 = c.S1;
                c.RA = 0x801ac6c8;
                DestroyEntity_nz1(c, m);
            }
        }
    }
    c.RA = N.ReadU32(c.SP + 24);
    c.S1 = N.ReadU32(c.SP + 20);
    c.S0 = N.ReadU32(c.SP + 16);
    c.SP = c.SP + 32;
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void Random_nz1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    var N = (ZalriVel.Runtime.Memory.PSMemory)m;
    // The state is the word at 0x800978B8. It is multiplied by 257 and then by 65537, a total
    // factor of 0x01010101, plus 1, modulo 2^32; the top byte of the new state is returned in V0
    // (0..255). From state 1 the new state is 0x01010102, returning 1.
    c.V1 = 0x80090000;
    c.V1 = N.ReadU32(c.V1 + 30904);
    c.V0 = c.V1 << 8;
    c.V0 = c.V0 + c.V1;
    c.V1 = c.V0 << 16;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1;
    c.At = 0x80090000;
    N.WriteU32(c.At + 30904, c.V0);
    c.V0 = c.V0 >> 24;
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void Update_nz1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    // Runs the widescreen pre-hook first; the implementation runs only when the hook returns true.
    if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
    Update_nz1_Impl(c, m);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void Update_nz1_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    var N = (ZalriVel.Runtime.Memory.PSMemory)m;
    c.SP = c.SP - 40;
    // A0 counts 0..31, and (A0<<16)>>15 is the byte offset 2*A0 into 32 u16 counters at
    // 0x801C2300. Each nonzero counter has 0xFFFF added, a decrement modulo 2^16, so counters stop
    // at zero.
    c.A0 = 0;
    c.A2 = 0x801c0000;
    c.A2 = c.A2 + 8960;
    c.A1 = 0xffff;
    N.WriteU32(c.SP + 32, c.RA);
    N.WriteU32(c.SP + 28, c.S1);
    N.WriteU32(c.SP + 24, c.S0);
    c.V0 = c.A0 << 16;
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V1 = c.V0 + c.A2;
        c.V0 = N.ReadU16(c.V1);
        if (c.V0 == 0) {
            c.V0 = c.A0 + 1;
        } else {
            c.V0 = c.A0 + 1;
            c.V0 = N.ReadU16(c.V1);
            c.V0 = c.V0 + c.A1;
            N.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = c.A0 + 1;
        }
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V0 < 32)?1:0);
        if (c.V0 == 0) {
            break;
        }
        c.V0 = c.A0 << 16;
    }
    c.V0 = c.A0 << 16;
    // The word at 0x80097410 is a countdown: zero stays zero; otherwise it is decremented, and on
    // reaching zero the function pointer at 0x8003C7B4 is called with A0 set to the word at
    // 0x80097414. A value of 1 therefore fires on this call.
    c.V1 = 0x80090000;
    c.V1 = c.V1 + 29712;
    c.V0 = N.ReadU32(c.V1);
    if (c.V0 == 0) {
        c.V0 = c.V0 - 1;
    } else {
        c.V0 = c.V0 - 1;
        if (c.V0 != 0) {
            N.WriteU32(c.V1, c.V0);
        } else {
            N.WriteU32(c.V1, c.V0);
            c.A0 = 0x80090000;
            c.A0 = N.ReadU32(c.A0 + 29716);
            c.V0 = 0x80040000;
            c.V0 = N.ReadU32(c.V0 - 14412);
            c.RA = 0x801ac7b4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (uint)c.V0);
        }
    }
    // S1 steps 188 bytes from 0x800762D8 to below 0x8007EFD8, which is 192 slots, with S0 = S1 +
    // 72; so S0-32 is slot+40 (the function pointer), S0-28 is slot+44 and S0-20 is the flags word
    // at slot+52.
    c.S1 = 0x80070000;
    c.S1 = c.S1 + 25304;
    c.V0 = 0x80080000;
    c.V0 = c.V0 - 4136;
    c.V0 = (uint)(c.S1 < c.V0?1:0);
    if (c.V0 == 0) {
        c.S0 = c.S1 + 72;
    } else {
        c.S0 = c.S1 + 72;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = N.ReadU32(c.S0 - 32);
            // Slots with a zero pointer at slot+40 are skipped. A zero step at slot+44 bypasses
            // every check below and runs the slot.
            if (c.V0 != 0) {
                var run = true;
                c.V0 = N.ReadU16(c.S0 - 28);
                if (c.V0 != 0) {
                    c.A1 = N.ReadU32(c.S0 - 20);
                    var destroy = false;
                    // With flag bit 31 set, the u16 values at slot+2 and slot+6 are range-checked
                    // unsigned after an offset, so negative coordinates wrap and one compare
                    // covers both sides. With bit 30 also set the window is -64..320 by -64..288,
                    // otherwise -128..384 by -128..352; x = 330 gives 394, not below 385, so the
                    // slot is destroyed.
                    if ((int)c.A1 >= 0) {
                        c.V0 = 0x2000000;
                    } else {
                        c.V0 = 0x2000000;
                        c.V0 = 0x40000000;
                        c.V0 = c.A1 & c.V0;
                        c.A0 = N.ReadU16(c.S0 - 70);
                        c.V1 = N.ReadU16(c.S0 - 66);
                        if (c.V0 != 0) {
                            c.V0 = c.A0 + 64;
                            c.V0 = c.V0 & 65535;
                            c.V0 = (uint)(c.V0 < 385?1:0);
                            if (c.V0 == 0) {
                                c.V0 = c.V1 + 64;
                                destroy = true;
                            } else {
                                c.V0 = c.V1 + 64;
                                c.V0 = c.V0 & 65535;
                                c.V0 = (uint)(c.V0 < 353?1:0);
                                destroy = c.V0 == 0;
                                c.V0 = 0x2000000;
                            }
                        } else {
                            c.V0 = c.A0 + 128;
                            c.V0 = c.V0 & 65535;
                            c.V0 = (uint)(c.V0 < 513?1:0);
                            if (c.V0 == 0) {
                                c.V0 = c.V1 + 128;
                                destroy = true;
                            } else {
                                c.V0 = c.V1 + 128;
                                c.V0 = c.V0 & 65535;
                                c.V0 = (uint)(c.V0 < 481?1:0);
                                destroy = c.V0 == 0;
                                c.V0 = 0x2000000;
                            }
                        }
                    }
                    if (!destroy) {
                        // Flag 0x2000000 destroys the slot when the u16 at slot+6 plus the u16 at
                        // 0x80073092, sign-extended, exceeds (u16 at 0x800730A8 << 8) + 128, e.g.
                        // 384 when that u16 is 1. V0 ends up holding flags & 15 on every path that
                        // does not destroy.
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0) {
                            c.V0 = c.A1 & 15;
                        } else {
                            c.V0 = c.A1 & 15;
                            c.V0 = N.ReadU16(c.S0 - 66);
                            c.A0 = 0x80070000;
                            c.A0 = N.ReadU16(c.A0 + 12434);
                            c.V1 = 0x80070000;
                            c.V1 = N.ReadU16(c.V1 + 12456);
                            c.V0 = c.V0 + c.A0;
                            c.V1 = c.V1 << 8;
                            c.V1 = c.V1 + 128;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = c.V1 << 16;
                            c.V1 = (uint)((int)c.V1 >> 16);
                            c.V1 = (uint)((int)c.V1 < (int)c.V0?1:0);
                            destroy = c.V1 != 0;
                            c.V0 = c.A1 & 15;
                        }
                    }
                    // Destroyed slots are not run on this call.
                    if (destroy) {
                        c.A0 = c.S1;
                        c.RA = 0x801ac8b4;
                        DestroyEntity_nz1(c, m);
                        run = false;
                    } else {
                        // A nonzero low nibble of the flags is a countdown: each call it indexes
                        // the u16 table at 0x80181318 by ((u8 at slot+73) * 2 + flag bit 0) * 2,
                        // writes that entry to slot+22, then decrements the flags word. When the
                        // nibble reaches zero, slot+22 takes the u16 at slot+106 instead, which is
                        // then cleared.
                        if (c.V0 == 0) {
                            c.V1 = c.A1 & 1;
                        } else {
                            c.V1 = c.A1 & 1;
                            c.V0 = N.ReadU8(c.S0 + 1);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V1 = N.ReadU32(c.S0 - 20);
                            c.At = 0x80180000;
                            c.At = c.At + c.V0;
                            c.V0 = N.ReadU16(c.At + 4888);
                            c.V1 = c.V1 - 1;
                            N.WriteU32(c.S0 - 20, c.V1);
                            c.V1 = c.V1 & 15;
                            if (c.V1 == 0) {
                                N.WriteU16(c.S0 - 50, (ushort)c.V0);
                                c.V0 = N.ReadU16(c.S0 + 34);
                                N.WriteU16(c.S0 + 34, (ushort)0);
                                N.WriteU16(c.S0 - 50, (ushort)c.V0);
                            } else {
                                N.WriteU16(c.S0 - 50, (ushort)c.V0);
                            }
                        }
                        // Flag 0x20000000 without 0x10000000 skips the slot, without destroying
                        // it, when it lies outside the narrower -64..320 by -64..288 window.
                        c.V0 = 0x20000000;
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0) {
                            c.V0 = 0x10000000;
                        } else {
                            c.V0 = 0x10000000;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0) {
                                c.V0 = N.ReadU16(c.S0 - 70);
                                c.V0 = c.V0 + 64;
                                c.V0 = c.V0 & 65535;
                                c.V0 = (uint)(c.V0 < 385?1:0);
                                if (c.V0 == 0) {
                                    run = false;
                                } else {
                                    c.V0 = N.ReadU16(c.S0 - 66);
                                    c.V0 = c.V0 + 64;
                                    c.V0 = c.V0 & 65535;
                                    c.V0 = (uint)(c.V0 < 353?1:0);
                                    if (c.V0 == 0) {
                                        run = false;
                                    }
                                }
                            }
                        }
                        if (run) {
                            // A nonzero signed u16 at slot+88 is decremented and suspends the slot
                            // unless flag 0x100000 is set.
                            c.V0 = (uint)(short)N.ReadU16(c.S0 + 16);
                            if (c.V0 == 0) {
                                c.V1 = c.V0;
                            } else {
                                c.V1 = c.V0;
                                c.V0 = c.V1 - 1;
                                N.WriteU16(c.S0 + 16, (ushort)c.V0);
                                c.V0 = 0x100000;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0) {
                                    run = false;
                                }
                            }
                        }
                        if (run) {
                            // When the word at 0x800973FC is nonzero, a slot with neither 0x2000
                            // nor 0x100 set is skipped unless flag 0x200 is set and the low two
                            // bits of the word at 0x8003C8C4 are zero.
                            c.V0 = 0x80090000;
                            c.V0 = N.ReadU32(c.V0 + 29692);
                            if (c.V0 == 0) {
                                c.V0 = c.A1 & 8448;
                            } else {
                                c.V0 = c.A1 & 8448;
                                if (c.V0 != 0) {
                                    c.V0 = c.A1 & 512;
                                } else {
                                    c.V0 = c.A1 & 512;
                                    if (c.V0 == 0) {
                                        run = false;
                                    } else {
                                        c.V0 = 0x80040000;
                                        c.V0 = N.ReadU32(c.V0 - 14140);
                                        c.V0 = c.V0 & 3;
                                        if (c.V0 != 0) {
                                            run = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (run) {
                    // A slot that runs has its address stored at 0x8006C3B8 and its function
                    // pointer called with A0 = slot; afterwards the u16 at slot+68 and the byte at
                    // slot+72 are cleared.
                    c.V0 = N.ReadU32(c.S0 - 32);
                    c.At = 0x80070000;
                    N.WriteU32(c.At - 15432, c.S1);
                    c.A0 = c.S1;
                    c.RA = 0x801ac9d4;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (uint)c.V0);
                    N.WriteU16(c.S0 - 4, (ushort)0);
                    N.WriteU8(c.S0, (byte)0);
                }
            }
            c.S1 = c.S1 + 188;
            c.V0 = 0x80080000;
            c.V0 = c.V0 - 4136;
            c.V0 = (uint)(c.S1 < c.V0?1:0);
            if (c.V0 == 0) {
                break;
            }
            c.S0 = c.S0 + 188;
        }
        c.S0 = c.S0 + 188;
    }
    c.RA = N.ReadU32(c.SP + 32);
    c.S1 = N.ReadU32(c.SP + 28);
    c.S0 = N.ReadU32(c.SP + 24);
    c.SP = c.SP + 40;
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void UpdateStageEntities_nz1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    var N = (ZalriVel.Runtime.Memory.PSMemory)m;
    c.SP = c.SP - 32;
    N.WriteU32(c.SP + 20, c.S1);
    // Walks the same 192 slots as Update_nz1_Impl, with S2 holding the u16 table at 0x80181318.
    c.S1 = 0x80070000;
    c.S1 = c.S1 + 25304;
    c.V0 = 0x80080000;
    c.V0 = c.V0 - 4136;
    c.V0 = (uint)(c.S1 < c.V0?1:0);
    N.WriteU32(c.SP + 28, c.RA);
    N.WriteU32(c.SP + 24, c.S2);
    if (c.V0 != 0) {
        N.WriteU32(c.SP + 16, c.S0);
        c.S2 = 0x80180000;
        c.S2 = c.S2 + 4888;
        c.S0 = c.S1 + 72;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = N.ReadU32(c.S0 - 32);
            if (c.V0 != 0) {
                var run = true;
                c.V0 = N.ReadU16(c.S0 - 28);
                // A zero step runs the slot unconditionally; otherwise the slot runs only when
                // flag 0x10000 is set.
                if (c.V0 == 0) {
                    c.V0 = 0x10000;
                } else {
                    c.V0 = 0x10000;
                    c.V1 = N.ReadU32(c.S0 - 20);
                    c.V0 = c.V1 & c.V0;
                    if (c.V0 == 0) {
                        c.V0 = c.V1 & 15;
                        run = false;
                    } else {
                        c.V0 = c.V1 & 15;
                        // Same low-nibble countdown and slot+22 update as in Update_nz1_Impl, with
                        // flag bit 0 read through a 16-bit load at slot+52.
                        if (c.V0 != 0) {
                            c.V0 = N.ReadU8(c.S0 + 1);
                            c.V1 = N.ReadU16(c.S0 - 20);
                            c.V0 = c.V0 << 1;
                            c.V1 = c.V1 & 1;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 + c.S2;
                            c.V1 = N.ReadU32(c.S0 - 20);
                            c.V0 = N.ReadU16(c.V0);
                            c.V1 = c.V1 - 1;
                            N.WriteU32(c.S0 - 20, c.V1);
                            c.V1 = c.V1 & 15;
                            if (c.V1 == 0) {
                                N.WriteU16(c.S0 - 50, (ushort)c.V0);
                                c.V0 = N.ReadU16(c.S0 + 34);
                                N.WriteU16(c.S0 + 34, (ushort)0);
                                N.WriteU16(c.S0 - 50, (ushort)c.V0);
                            } else {
                                N.WriteU16(c.S0 - 50, (ushort)c.V0);
                            }
                        }
                    }
                }
                if (run) {
                    // Same run sequence as Update_nz1_Impl: record the slot at 0x8006C3B8, call
                    // its pointer, then clear slot+68 and slot+72.
                    c.V0 = N.ReadU32(c.S0 - 32);
                    c.At = 0x80070000;
                    N.WriteU32(c.At - 15432, c.S1);
                    c.A0 = c.S1;
                    c.RA = 0x801acad8;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (uint)c.V0);
                    N.WriteU16(c.S0 - 4, (ushort)0);
                    N.WriteU8(c.S0, (byte)0);
                }
            }
            c.S1 = c.S1 + 188;
            c.V0 = 0x80080000;
            c.V0 = c.V0 - 4136;
            c.V0 = (uint)(c.S1 < c.V0?1:0);
            if (c.V0 == 0) {
                break;
            }
            c.S0 = c.S0 + 188;
        }
        c.S0 = c.S0 + 188;
    } else {
        N.WriteU32(c.SP + 16, c.S0);
    }
    c.RA = N.ReadU32(c.SP + 28);
    c.S2 = N.ReadU32(c.SP + 24);
    c.S1 = N.ReadU32(c.SP + 20);
    c.S0 = N.ReadU32(c.SP + 16);
    c.SP = c.SP + 32;
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void HitDetection_nz1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    // Runs the widescreen pre-hook and continues to HitDetection_nz1_Impl only when it returns
    // true.
    if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
    HitDetection_nz1_Impl(c, m);
}

}
}
