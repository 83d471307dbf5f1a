/*
 * Provides geometry helpers for one stage's entities: a free-slot search over fixed-size records,
 * angle and velocity conversions through ratan2, rcos, rsin and a 256-entry signed table, stepping
 * an angle toward a target, filling a record's fields, and a probe-based ground and wall check.
 * Each method works on the shared register context c: arguments arrive in A0–A3, results leave in
 * V0, and S0–S2 and RA are saved to and restored from a frame carved out of SP, so callers get
 * them back unchanged. Most methods find the record they update through the same global word at
 * 2147942400 + 0xFFFFC378, and often read it again after a call. Before each call, RA is set to
 * the resume address the callee may use.
 */
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled;

public static partial class SoTN_rno1 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_UnkCollisionFunc2(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        // The 72-byte frame uses SP+16 onward as the result buffer that each probe fills, and
        // SP+56, 60, 64 and 68 for the saved S0, S1, S2 and RA.
        c.SP -= 72u;
        a.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        c.A2 = c.SP + 16u;
        c.V1 = 2147942400u;
        c.V1 = (a.ReadU32(c.V1 + 0xFFFFC378u));
        c.A3 = 0u;
        a.WriteU32(c.SP + 68u, c.RA);
        a.WriteU32(c.SP + 64u, c.S2);
        a.WriteU32(c.SP + 60u, c.S1);
        // The word at +0 gains the word at +8 and the halfword at +6 gains 3, both before any
        // probe, so the probes test the moved position.
        c.V0 = (a.ReadU32(c.V1));
        c.A0 = (a.ReadU32(c.V1 + 8u));
        c.T0 = (a.ReadU16(c.V1 + 6u));
        c.V0 = c.V0 + c.A0;
        c.T0 = c.T0 + 3u;
        a.WriteU32(c.V1, c.V0);
        a.WriteU16(c.V1 + 6u, (ushort)c.T0);
        // The halfword at +2 is read after the add, so it lies inside the word just advanced; with
        // +2 = 100 and offset[0] = 0xFFF8, the probe x becomes 92.
        c.V1 = (a.ReadU16(c.V1 + 2u));
        c.V0 = (a.ReadU16(c.S0));
        c.S0 = c.S0 + 2u;
        c.S1 = c.V1 + c.V0;
        // Shifting left 16 and then arithmetically right 16 keeps only the low halfword,
        // sign-extended.
        c.A0 = c.S1 << 16;
        c.V0 = (a.ReadU16(c.S0));
        c.A0 = (uint)((int)c.A0 >> 16);
        // T0 is +6 after the +3, plus offset[1], and S2 keeps it for the later probes; for
        // example, +6 = 50 and offset[1] = 16 give y = 69.
        c.T0 = c.T0 + c.V0;
        c.A1 = c.T0 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = 2147745792u;
        c.V0 = (a.ReadU32(c.V0 + 0xFFFFC7BCu));
        c.S2 = c.T0;
        c.RA = 0x801ACB0Cu;
        // The first probe is called with A2 = SP+16 as the result buffer and A3 = 0; bit 0 of the
        // first result word decides whether anything else happens.
        Call(c, m, c.V0);
        c.V0 = (a.ReadU32(c.SP + 16u));
        c.V0 = c.V0 & 1u;
        // S0 now points at offset[2].
        c.S0 = c.S0 + 2u;
        if (c.V0 == 0u) {
            c.V0 = 0u;
        } else {
            c.V0 = 2147942400u;
            c.V0 = (a.ReadU32(c.V0 + 0xFFFFC378u));
            // On a hit, the halfword the probe wrote at buffer+24 (SP+40) is added to +6.
            c.A0 = (a.ReadU16(c.SP + 40u));
            c.V1 = (a.ReadU16(c.V0 + 6u));
            c.A1 = (a.ReadU32(c.V0 + 8u));
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.V0 + 6u, (ushort)c.V1);
            // If the word at +8 is zero, the check ends here with 1; otherwise its sign picks the
            // side on which offset[2] is applied.
            if (c.A1 == 0u) {
                c.V0 = 1u;
            } else {
                // A negative +8 subtracts offset[2] from x and a positive one adds it, so the
                // second probe sits on the side the +8 word points to.
                if ((int)c.A1 < 0) {
                    c.V0 = (a.ReadU16(c.S0));
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.S1 - c.V0;
                } else {
                    c.V0 = (a.ReadU16(c.S0));
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.V0 + c.S1;
                }
                c.V0 = c.V0 << 16;
                c.S1 = (uint)((int)c.V0 >> 16);
                c.A0 = c.S1;
                c.A2 = c.SP + 16u;
                c.V0 = (a.ReadU16(c.S0));
                c.A3 = 0u;
                // The second probe's y is S2 + offset[3] - 7, and S0 keeps S2 + offset[3] for the
                // third; for example, 69 + 4 - 7 = 66, and later 69 + 4 + 8 = 81.
                c.S0 = c.S2 + c.V0;
                c.A1 = c.S0 - 7u;
                // 2147745792 - 14404 is the same address as 2147745792 + 0xFFFFC7BC, so the second
                // and third probes call through the same pointer as the first.
                c.S2 = 2147745792u;
                c.S2 = c.S2 - 14404u;
                c.A1 = c.A1 << 16;
                c.V0 = (a.ReadU32(c.S2));
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801ACBA8u;
                Call(c, m, c.V0);
                c.V1 = (a.ReadU32(c.SP + 16u));
                c.V0 = c.V1 & 1u;
                // Mask 32770 keeps bits 0x8000 and 0x0002; only the value 2 (0x0002 set, 0x8000
                // clear) leads to the undo path below.
                c.V1 = c.V1 & 32770u;
                if (c.V0 != 0u) {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        c.V0 = 97u;
                    } else {
                        // Undo: +8 is cleared and its old value is subtracted from +0, restoring
                        // the pre-step word, and V0 is 255.
                        c.V1 = 2147942400u;
                        c.V1 = (a.ReadU32(c.V1 + 0xFFFFC378u));
                        c.A0 = (a.ReadU32(c.V1));
                        c.A1 = (a.ReadU32(c.V1 + 8u));
                        c.V0 = 255u;
                        a.WriteU32(c.V1 + 8u, 0u);
                        c.A0 = c.A0 - c.A1;
                        a.WriteU32(c.V1, c.A0);
                    }
                } else {
                    // If the second probe has no hit, a third probe runs at the same x with y = S0
                    // + 8, reusing the pointer held in S2.
                    c.A0 = c.S1;
                    c.A1 = c.S0 + 8u;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.A2 = c.SP + 16u;
                    c.V0 = (a.ReadU32(c.S2));
                    c.A3 = 0u;
                    c.RA = 0x801ACC08u;
                    Call(c, m, c.V0);
                    c.V1 = (a.ReadU32(c.SP + 16u));
                    c.V0 = c.V1 & 1u;
                    c.V1 = c.V1 & 32768u;
                    if (c.V0 != 0u) {
                        // A third-probe hit without bit 0x8000 returns 1; with that bit set it
                        // returns 97.
                        if (c.V1 == 0u) {
                            c.V0 = 1u;
                        } else {
                            c.V0 = 97u;
                        }
                    } else {
                        // If neither the second nor the third probe hit, the same undo of the step
                        // is done, returning 128 instead.
                        c.V1 = 2147942400u;
                        c.V1 = (a.ReadU32(c.V1 + 0xFFFFC378u));
                        c.A0 = (a.ReadU32(c.V1));
                        c.A1 = (a.ReadU32(c.V1 + 8u));
                        c.V0 = 128u;
                        a.WriteU32(c.V1 + 8u, 0u);
                        c.A0 = c.A0 - c.A1;
                        a.WriteU32(c.V1, c.A0);
                    }
                }
            }
        }
        // Every path reaches this restore, so S0–S2, RA and SP are returned as they were on entry.
        c.RA = a.ReadU32(c.SP + 68u);
        c.S2 = a.ReadU32(c.SP + 64u);
        c.S1 = a.ReadU32(c.SP + 60u);
        c.S0 = a.ReadU32(c.SP + 56u);
        c.SP += 72u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_AllocEntity(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = c.S0 < c.A1 ? 1u : 0u; // SLTU
        a.WriteU32(c.SP + 20u, c.RA);
        while (c.V0 != 0u) {
            // Interrupts are polled once for each record examined.
            Interrupts.Poll(c, m);
            c.V0 = (a.ReadU16(c.S0 + 38u));
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 0x801ACCA4u;
                DestroyEntity_rno1(c, m);
                c.V0 = c.S0;
                break;
            }
            // Records are 188 bytes apart; with A1 = A0 + 3 * 188, at most three records are
            // checked.
            c.S0 = c.S0 + 188u;
            c.V0 = c.S0 < c.A1 ? 1u : 0u; // SLTU
        }
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801ACCD4(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.A0 = c.A0 & 255u;
        c.A0 = c.A0 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)(a.ReadU16(c.At + 4600u));
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        var _ab = (long)(int)c.V0 * (int)c.A1; // MULT
        c.LO = (uint)_ab;
        c.HI = (uint)(_ab >> 32);
        c.V0 = c.LO;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801ACD00(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.A0 = c.A0 & 255u;
        c.A0 = c.A0 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)(a.ReadU16(c.At + 4600u));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801ACD1C_rno1(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        // S0 keeps the raw A0 and S1 the sign-extended A1, because func_801ACCD4 rewrites A0, A1
        // and V0 and both values are needed for the second call.
        c.A0 = c.S0 & 255u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        a.WriteU32(c.SP + 24u, c.RA);
        c.A1 = c.S1;
        c.RA = 0x801ACD44u;
        func_801ACCD4(c, m);
        c.S0 = c.S0 - 64u;
        c.A0 = c.S0 & 255u;
        c.V1 = 2147942400u;
        c.V1 = (a.ReadU32(c.V1 + 0xFFFFC378u));
        c.A1 = c.S1;
        a.WriteU32(c.V1 + 8u, c.V0);
        c.RA = 0x801ACD60u;
        func_801ACCD4(c, m);
        c.V1 = 2147942400u;
        c.V1 = (a.ReadU32(c.V1 + 0xFFFFC378u));
        a.WriteU32(c.V1 + 12u, c.V0);
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_Ratan2Shifted(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 24u;
        a.WriteU32(c.SP + 16u, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801ACDA4u;
        SoTN_main.ratan2(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 + 64u;
        c.V0 = c.V0 & 255u;
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 24u;
        a.WriteU32(c.SP + 16u, c.RA);
        c.V0 = (a.ReadU16(c.A1 + 2u));
        c.A2 = (a.ReadU16(c.A0 + 2u));
        c.A1 = (a.ReadU16(c.A1 + 6u));
        c.V1 = (a.ReadU16(c.A0 + 6u));
        c.V0 = c.V0 - c.A2;
        c.A1 = c.A1 - c.V1;
        c.V0 = c.V0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801ACDF4u;
        RNO1_Ratan2Shifted(c, m);
        c.V0 = c.V0 & 255u;
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_GetAnglePointToEntityShifted(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = (a.ReadU32(c.V0 + 0xFFFFC378u));
        c.SP -= 24u;
        a.WriteU32(c.SP + 16u, c.RA);
        c.V1 = (a.ReadU16(c.V0 + 2u));
        c.V0 = (a.ReadU16(c.V0 + 6u));
        c.A0 = c.A0 - c.V1;
        c.A1 = c.A1 - c.V0;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801ACE3Cu;
        RNO1_Ratan2Shifted(c, m);
        c.V0 = c.V0 & 255u;
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_AdjustValueWithinThreshold(CpuContext c, IMemory m) {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 << 24;
        c.A1 = c.A2;
        if ((int)c.V0 >= 0) {
            c.V0 = c.A1;
        } else {
            // For a negative low byte the magnitude is taken, and only its low byte is compared.
            c.V0 = 0u - c.A2;
        }
        c.V1 = c.V0 & 255u;
        c.V0 = c.A0 & 255u;
        // The comparison is unsigned and strict, so a step equal to the gap returns the target
        // exactly.
        c.V0 = c.V0 < c.V1 ? 1u : 0u; // SLTU
        if (c.V0 != 0u) {
            c.V0 = c.A1 << 24;
            if ((int)c.V0 >= 0) {
                c.V0 = c.A3 + c.A0;
            } else {
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 255u;
            return;
        }
        c.V0 = c.T0 & 255u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_UnkEntityFunc0(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A1;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0 & 65535u;
        a.WriteU32(c.SP + 24u, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801ACEC8u;
        SoTN_main.rcos(c, m);
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        var _ab = (long)(int)c.V0 * (int)c.S0; // MULT
        c.LO = (uint)_ab;
        c.HI = (uint)(_ab >> 32);
        c.V1 = 2147942400u;
        c.V1 = (a.ReadU32(c.V1 + 0xFFFFC378u));
        c.V0 = c.LO;
        // A0 is set from the angle saved in S1 so rsin receives the same input as rcos.
        c.A0 = c.S1;
        // Adding 15 before the arithmetic shift makes negative products round toward zero: -33
        // gives -2, where a plain shift would give -3.
        if ((int)c.V0 < 0) {
            c.V0 = c.V0 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        a.WriteU32(c.V1 + 8u, c.V0);
        c.RA = 0x801ACEF8u;
        SoTN_main.rsin(c, m);
        var _ac = (long)(int)c.V0 * (int)c.S0; // MULT
        c.LO = (uint)_ac;
        c.HI = (uint)(_ac >> 32);
        c.V1 = 2147942400u;
        c.V1 = (a.ReadU32(c.V1 + 0xFFFFC378u));
        c.V0 = c.LO;
        if ((int)c.V0 < 0) {
            c.V0 = c.V0 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        a.WriteU32(c.V1 + 12u, c.V0);
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_Ratan2(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 24u;
        a.WriteU32(c.SP + 16u, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801ACF50u;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_GetAngleBetweenEntities(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 24u;
        a.WriteU32(c.SP + 16u, c.RA);
        c.A2 = (uint)(short)(a.ReadU16(c.A1 + 2u));
        c.V1 = (uint)(short)(a.ReadU16(c.A1 + 6u));
        c.V0 = (uint)(short)(a.ReadU16(c.A0 + 6u));
        c.A1 = (uint)(short)(a.ReadU16(c.A0 + 2u));
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 0x801ACF88u;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_GetAnglePointToEntity(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = (a.ReadU32(c.V0 + 0xFFFFC378u));
        c.SP -= 24u;
        a.WriteU32(c.SP + 16u, c.RA);
        c.V1 = (a.ReadU16(c.V0 + 2u));
        c.A2 = (a.ReadU16(c.V0 + 6u));
        c.V0 = c.A0 - c.V1;
        c.A0 = c.A1 - c.A2;
        c.A0 = c.A0 << 16;
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801ACFD0u;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_GetNormalizedAngle(CpuContext c, IMemory m) {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 & 2048u;
        c.A1 = c.A2;
        if (c.V0 == 0u) {
            c.V0 = c.A1;
        } else {
            c.V0 = 2048u;
            c.V0 = c.V0 - c.A2;
            c.V0 = c.V0 & 2047u;
        }
        c.V1 = c.V0 & 65535u;
        c.V0 = c.A0 & 65535u;
        c.V0 = c.V0 < c.V1 ? 1u : 0u; // SLTU
        if (c.V0 != 0u) {
            c.V0 = c.A1 & 2048u;
            if (c.V0 == 0u) {
                c.V0 = c.A3 + c.A0;
            } else {
                c.V0 = c.A3 - c.A0;
            }
            // Only 16 bits are kept, not 12, so a step past 0 or 4095 is not folded back into that
            // range.
            c.V0 = c.V0 & 65535u;
            return;
        }
        c.V0 = c.T0 & 65535u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801AD044(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = (a.ReadU32(c.V0 + 0xFFFFC378u));
        c.A0 = c.A0 & 255u;
        a.WriteU16(c.V0 + 44u, (ushort)c.A0);
        a.WriteU16(c.V0 + 46u, (ushort)0);
        a.WriteU16(c.V0 + 80u, (ushort)0);
        a.WriteU16(c.V0 + 82u, (ushort)0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801AD064_rno1(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = (a.ReadU32(c.V0 + 0xFFFFC378u));
        c.A0 = c.A0 & 255u;
        a.WriteU16(c.V0 + 46u, (ushort)c.A0);
        a.WriteU16(c.V0 + 80u, (ushort)0);
        a.WriteU16(c.V0 + 82u, (ushort)0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_EntityExplosionSpawn(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        // A0 is kept in S0 because A0 is replaced by the sound argument before the call.
        c.S0 = c.A0;
        c.A0 = c.A1 & 65535u;
        a.WriteU32(c.SP + 20u, c.RA);
        if (c.A0 != 0u) {
            c.RA = 0x801AD060u;
            RNO1_PlaySfxPositional(c, m);
        }
        c.V1 = c.S0 & 65535u;
        c.V0 = 255u;
        if (c.V1 == c.V0) {
            c.V0 = 2u;
            c.A0 = 2147942400u;
            c.A0 = (a.ReadU32(c.A0 + 0xFFFFC378u));
            c.RA = 0x801AD080u;
            DestroyEntity_rno1(c, m);
        } else {
            c.V0 = 2u;
            c.V1 = 2147942400u;
            c.V1 = (a.ReadU32(c.V1 + 0xFFFFC378u));
            a.WriteU8(c.V1 + 25u, (byte)0);
            c.A0 = 2147942400u;
            c.A0 = (a.ReadU32(c.A0 + 0xFFFFC378u));
            a.WriteU16(c.V1 + 38u, (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = c.V0 - 6504u;
            a.WriteU32(c.V1 + 40u, c.V0);
            a.WriteU16(c.V1 + 48u, (ushort)c.S0);
            a.WriteU16(c.V1 + 86u, (ushort)0);
            a.WriteU16(c.A0 + 44u, (ushort)0);
            a.WriteU16(c.A0 + 46u, (ushort)0);
        }
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_InitializeEntity(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.A1 = 2147942400u;
        c.A1 = (a.ReadU32(c.A1 + 0xFFFFC378u));
        c.V0 = (a.ReadU16(c.A0));
        c.A0 = c.A0 + 2u;
        a.WriteU16(c.A1 + 84u, (ushort)c.V0);
        c.V0 = (a.ReadU16(c.A0));
        c.A0 = c.A0 + 2u;
        a.WriteU16(c.A1 + 86u, (ushort)c.V0);
        c.V0 = (a.ReadU16(c.A0));
        c.A0 = c.A0 + 2u;
        a.WriteU16(c.A1 + 90u, (ushort)c.V0);
        c.V0 = (a.ReadU16(c.A0));
        a.WriteU16(c.A1 + 22u, (ushort)c.V0);
        c.V1 = (a.ReadU16(c.A0 + 2u));
        // V1 * 4 + V1, then shifted left by 3, is V1 * 40, the entry size.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        a.WriteU16(c.A1 + 58u, (ushort)c.V1);
        c.V1 = 2147745792u;
        c.V1 = (a.ReadU32(c.V1 + 0xFFFFC808u));
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.V1 = (a.ReadU16(c.V0 + 4u));
        a.WriteU16(c.A1 + 62u, (ushort)c.V1);
        c.V1 = (a.ReadU16(c.V0 + 6u));
        a.WriteU16(c.A1 + 64u, (ushort)c.V1);
        c.V1 = (a.ReadU16(c.V0 + 8u));
        a.WriteU16(c.A1 + 66u, (ushort)c.V1);
        c.V1 = (a.ReadU16(c.V0 + 12u));
        a.WriteU16(c.A1 + 60u, (ushort)c.V1);
        c.V1 = (a.ReadU8(c.V0 + 34u));
        a.WriteU8(c.A1 + 70u, (byte)c.V1);
        c.A0 = 2147942400u;
        c.A0 = (a.ReadU32(c.A0 + 0xFFFFC378u));
        c.V1 = (a.ReadU8(c.V0 + 35u));
        a.WriteU8(c.A0 + 71u, (byte)c.V1);
        c.A0 = 2147942400u;
        c.A0 = (a.ReadU32(c.A0 + 0xFFFFC378u));
        c.V0 = (a.ReadU32(c.V0 + 36u));
        a.WriteU32(c.A0 + 52u, c.V0);
        // On both paths +44 is incremented and +16, +18 and +46 are cleared; +36 is changed only
        // if it was zero.
        c.V0 = (a.ReadU16(c.A0 + 44u));
        c.V1 = (a.ReadU16(c.A0 + 36u));
        a.WriteU16(c.A0 + 16u, (ushort)0);
        a.WriteU16(c.A0 + 18u, (ushort)0);
        a.WriteU16(c.A0 + 46u, (ushort)0);
        c.V0 = c.V0 + 1u;
        if (c.V1 != 0u) {
            a.WriteU16(c.A0 + 44u, (ushort)c.V0);
            return;
        }
        a.WriteU16(c.A0 + 44u, (ushort)c.V0);
        // A zero +36 takes the halfword at 2148073472 + 29704, minus 12.
        c.V0 = 2148073472u;
        c.V0 = (a.ReadU16(c.V0 + 29704u));
        c.V0 = c.V0 - 12u;
        a.WriteU16(c.A0 + 36u, (ushort)c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801AD210(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V0 = (a.ReadU16(c.A0 + 44u));
        if (c.V0 == 0u) {
            c.V0 = (a.ReadU16(c.A0 + 44u));
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.A0 + 44u, (ushort)c.V0);
        }
    }
}
