using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled{
    public static partial class SoTN_te4{
#if false // Left out of the build (see README): needs TE4_CreateEntityFromCurrentEntity, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D7428(CpuContext c, IMemory m) {
            // Passing an IMemory that is not a PSMemory throws InvalidCastException here, before
            // any write.
            PSMemory cpu = (PSMemory)m;
            c.SP = c.SP - 48;
            cpu.WriteU32(c.SP + 32, c.S2);
            c.S2 = c.A0;
            cpu.WriteU32(c.SP + 44, c.RA);
            cpu.WriteU32(c.SP + 40, c.S4);
            cpu.WriteU32(c.SP + 36, c.S3);
            cpu.WriteU32(c.SP + 28, c.S1);
            cpu.WriteU32(c.SP + 24, c.S0);
            // If either low bit of the byte at +72 is set and the halfword at +44 is below 10,
            // func_801C3650 is called with 10. From 10 upward the call is skipped.
            c.V0 = cpu.ReadU8(c.S2 + 72);
            c.V0 = c.V0 & 0x3;
            if (c.V0 != 0) {
                c.V0 = cpu.ReadU16(c.S2 + 44);
                c.V0 = (c.V0 < 0xA) ? 1 : 0;
                if (c.V0 != 0) {
                    c.A0 = 0xA;
                    c.RA = 0x801D7478;
                    func_801C3650(c, m);
                }
            }
            // Bit 0x100 of the word at +52 leads to func_801C3650 with 11, unless +44 already
            // holds 11.
            c.V0 = cpu.ReadU32(c.S2 + 52);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0) {
                c.V0 = 0xB;
            } else {
                c.V0 = 0xB;
                c.V1 = cpu.ReadU16(c.S2 + 44);
                if (c.V1 == c.V0) {
                    // No call was made on this path, so the bound test uses the value already read
                    // and skips the reread below.
                    c.V0 = (c.V1 < 0xC) ? 1 : 0;
                    goto L0;
                }
                
                c.V0 = (c.V1 < 0xC) ? 1 : 0;
                c.A0 = 0xB;
                c.RA = 0x801D74A4;
                func_801C3650(c, m);
            }
            // Read again after any call above, so the handler picked reflects memory as it is at
            // this point.
            c.V1 = cpu.ReadU16(c.S2 + 44);
            c.V0 = (c.V1 < 0xC) ? 1 : 0;
            L0:
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // The table has 12 word entries starting at 0x801BDF78 (0x801C0000 - 0x2088).
                // Entry n is at 0x801BDF78 + 4n, so +44 = 3 reads 0x801BDF84. Each entry is
                // matched against the handler addresses below.
                c.At = 0x801C0000;
                c.At = c.At + c.V0;
                c.V0 = cpu.ReadU32(c.At - 0x2088);
                uint tgt = c.V0;
                if (tgt <= 0x801D77A8) {
                    if (tgt <= 0x801D74F0) {
                        if (tgt == 0x801D74D0) goto L1;
                        if (tgt == 0x801D74F0) goto L2;
                    } else {
                        if (tgt == 0x801D751C) goto L3;
                        if (tgt == 0x801D76EC) goto L4;
                        if (tgt == 0x801D77A8) goto L5;
                    }
                } else if (tgt <= 0x801D7C54) {
                    if (tgt == 0x801D79CC) goto L10;
                    if (tgt == 0x801D7C54) goto L16;
                } else {
                    if (tgt == 0x801D7E34) goto L20;
                    if (tgt == 0x801D7FB8) goto L25;
                    if (tgt == 0x801D807C) goto L27;
                }
                // An entry that matches none of the labels is run through the dispatcher instead.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                // First handler: TE4_InitializeEntity with 0x80180AF4, then func_801C3650 with 2,
                // both in the same frame.
                L1:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xAF4;
                c.RA = 0x801D74E0;
                TE4_InitializeEntity(c, m);
                c.A0 = 0x2;
                c.RA = 0x801D74E8;
                func_801C3650(c, m);
                goto L27;
                // Animates until TE4_GetDistanceToPlayerX returns less than 128 (signed compare).
                // Then it takes the shared L24 exit, which calls func_801C3650 with 3.
                L2:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x24FC;
                c.A1 = c.S2;
                c.RA = 0x801D7500;
                TE4_AnimateEntity(c, m);
                c.RA = 0x801D7508;
                TE4_GetDistanceToPlayerX(c, m);
                c.V0 = (((int)c.V0 < 128) ? 1 : 0);
                if (c.V0 != 0) {
                    goto L24;
                }
                goto L27;
                // Substep 0 only loads a 192-frame timer into +128 and moves to substep 1. It then
                // falls through to the per-frame work in the same frame.
                L3:
                c.V0 = cpu.ReadU16(c.S2 + 46);
                if (c.V0 != 0) {
                    c.V1 = 0xC0;
                } else {
                    c.V1 = 0xC0;
                    c.V0 = cpu.ReadU16(c.S2 + 46);
                    cpu.WriteU16(c.S2 + 128, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    cpu.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x24FC;
                c.A1 = c.S2;
                c.RA = 0x801D754C;
                TE4_AnimateEntity(c, m);
                c.RA = 0x801D7554;
                func_801C2B70(c, m);
                c.RA = 0x801D755C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C2B2C);
                // +138 is an angle in 4096-per-turn units, read signed. It advances by 8 each
                // frame below, so one full circle takes 512 frames.
                c.S0 = (uint)(short)cpu.ReadU16(c.S2 + 138);
                c.S3 = c.V0 & 0x1;
                cpu.WriteU16(c.S2 + 20, (ushort)c.S3);
                c.A0 = c.S0;
                c.RA = 0x801D7570;
                SoTN_main.rcos(c, m);
                // rcos returns 4096 for 1.0. ((v*4)+v)*16 >> 12 scales it to an X offset of at
                // most ±80; for example, 4096 gives 80.
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                c.S1 = (uint)((int)c.V1 >> 12);
                c.A0 = c.S0;
                c.RA = 0x801D7588;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                c.S0 = (uint)((int)c.V1 >> 12);
                // Forces the Y offset to zero or negative, so the goal point never has a larger Y
                // than the reference at 0x80072E8E.
                if ((int)c.S0 > 0) {
                    c.S0 = (uint)(0 - c.S0);
                }
                // The goal is the reference pair at 0x80072E8A/0x80072E8E plus the offsets. A0
                // gets the Y difference and A1 the X difference, in the order ratan2 takes them.
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)cpu.ReadU16(c.V0 + 0x2E8A);
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)cpu.ReadU16(c.V1 + 0x2E8E);
                c.A0 = (uint)(short)cpu.ReadU16(c.S2 + 6);
                c.A1 = (uint)(short)cpu.ReadU16(c.S2 + 2);
                c.S1 = c.S1 + c.V0;
                c.S0 = c.S0 + c.V1;
                c.A0 = c.S0 - c.A0;
                c.A1 = c.S1 - c.A1;
                c.RA = 0x801D75D0;
                SoTN_main.ratan2(c, m);
                // Sign-extends the low 16 bits of the angle before it is passed to rcos and rsin.
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x801D75E0;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // <<16 followed by an arithmetic >>12 multiplies by 16 and keeps the sign. A unit
                // value of 4096 becomes a velocity of 0x10000.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 12);
                cpu.WriteU32(c.S2 + 8, c.V0);
                c.RA = 0x801D75F4;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 16;
                c.V1 = cpu.ReadU16(c.S2 + 138);
                c.V0 = (uint)((int)c.V0 >> 12);
                cpu.WriteU32(c.S2 + 12, c.V0);
                c.V0 = (uint)(short)cpu.ReadU16(c.S2 + 2);
                c.V1 = c.V1 + 0x8;
                cpu.WriteU16(c.S2 + 138, (ushort)c.V1);
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)cpu.ReadU16(c.V1 + 0x2E8A);
                c.S3 = 0x80070000;
                // S3 is overwritten with the halfword at 0x80072E9C, replacing the bit stored to
                // +20 above. It is compared with +20 here and again when the timer runs out.
                c.S3 = cpu.ReadU16(c.S3 + 0x2E9C);
                c.A0 = 0x80070000;
                c.A0 = (uint)(short)cpu.ReadU16(c.A0 + 0x2E8E);
                c.S1 = c.V1 - c.V0;
                c.V0 = (uint)(short)cpu.ReadU16(c.S2 + 6);
                c.V1 = cpu.ReadU16(c.S2 + 20);
                // The proximity checks below run only when +20 differs from that halfword.
                if (c.S3 == c.V1) {
                    c.S0 = c.A0 - c.V0;
                } else {
                    c.S0 = c.A0 - c.V0;
                    c.S4 = 0x80070000;
                    c.S4 = cpu.ReadU32(c.S4 + 0x29E0);
                    // With bit 0x400 of the word at 0x800729E0 set, func_801C3650 gets 8 when |dx|
                    // < 64 and |dy| < 32. Both are measured to the raw reference point, not the
                    // orbit goal.
                    c.V0 = c.S4 & 0x400;
                    if (c.V0 == 0) {
                        c.V0 = c.S4 & 0x1800;
                    } else {
                        c.V0 = c.S4 & 0x1800;
                        if ((int)c.S1 >= 0) {
                            c.V0 = c.S1;
                        } else {
                            c.V0 = c.S1;
                            c.V0 = 0 - c.V0;
                        }
                        c.V0 = (((int)c.V0 < 0x40) ? 1 : 0);
                        if (c.V0 == 0) {
                            c.V0 = c.S4 & 0x1800;
                        } else {
                            c.V0 = c.S4 & 0x1800;
                            if ((int)c.S0 >= 0) {
                                c.V0 = c.S0;
                            } else {
                                c.V0 = c.S0;
                                c.V0 = 0 - c.V0;
                            }
                            c.V0 = (((int)c.V0 < 0x20) ? 1 : 0);
                            if (c.V0 == 0) {
                                c.V0 = c.S4 & 0x1800;
                            } else {
                                c.V0 = c.S4 & 0x1800;
                                c.A0 = 0x8;
                                c.RA = 0x801D7690;
                                func_801C3650(c, m);
                                c.V0 = c.S4 & 0x1800;
                            }
                        }
                    }
                    // With either bit of 0x1800 set, the unsigned test (dy + 12) < 80 passes
                    // exactly for -12 ≤ dy ≤ 67, because a negative sum wraps to a large value. A
                    // match calls func_801C3650 with 9, and both checks can fire in the same
                    // frame.
                    if (c.V0 == 0) {
                        c.S0 = c.S0 + 0xC;
                    } else {
                        c.S0 = c.S0 + 0xC;
                        c.V0 = (c.S0 < 0x50) ? 1 : 0;
                        if (c.V0 != 0) {
                            c.A0 = 0x9;
                            c.RA = 0x801D76B0;
                            func_801C3650(c, m);
                        }
                    }
                }
                // +128 is a 16-bit down-counter and only its low 16 bits are tested. A timer that
                // starts at 0 wraps to 0xFFFF instead of ending.
                c.V0 = cpu.ReadU16(c.S2 + 128);
                c.V0 = c.V0 - 0x1;
                cpu.WriteU16(c.S2 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    goto L27;
                }
                // When the timer runs out, func_801C3650 gets 5 (via L14) if +20 equals S3, and 4
                // otherwise.
                c.V0 = cpu.ReadU16(c.S2 + 20);
                if (c.V0 == c.S3) {
                    goto L14;
                }
                c.A0 = 0x4;
                c.RA = 0x801D76E4;
                func_801C3650(c, m);
                goto L27;
                // Substep 0 stores bit 0 of the value returned from 0x801C2B2C in +20. X velocity
                // is set to +0x80000 when that bit is 1 and -0x80000 when it is 0, and a 32-frame
                // timer starts.
                L4:
                c.V0 = cpu.ReadU16(c.S2 + 46);
                if (c.V0 == 0) {
                    c.RA = 0x801D7704;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C2B2C);
                    c.V0 = c.V0 & 0x1;
                    cpu.WriteU16(c.S2 + 20, (ushort)c.V0);
                    c.V0 = cpu.ReadU16(c.S2 + 20);
                    if (c.V0 != 0) {
                        c.V0 = 0x80000;
                    } else {
                        c.V0 = 0x80000;
                        c.V0 = 0xFFF80000;
                    }
                    cpu.WriteU32(c.S2 + 8, c.V0);
                    c.V1 = cpu.ReadU16(c.S2 + 44);
                    c.V0 = 0x9;
                    // When +44 is 9, the motion is straight up instead: X velocity 0 and Y
                    // velocity -0x40000. Otherwise Y velocity keeps its old value.
                    if (c.V1 != c.V0) {
                        c.V0 = 0xFFFC0000;
                    } else {
                        c.V0 = 0xFFFC0000;
                        cpu.WriteU32(c.S2 + 8, 0);
                        cpu.WriteU32(c.S2 + 12, c.V0);
                    }
                    c.V0 = cpu.ReadU16(c.S2 + 46);
                    c.V1 = 0x20;
                    cpu.WriteU16(c.S2 + 128, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    cpu.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x24FC;
                c.A1 = c.S2;
                c.RA = 0x801D7760;
                TE4_AnimateEntity(c, m);
                c.RA = 0x801D7768;
                func_801C2B70(c, m);
                c.V0 = cpu.ReadU32(c.S2 + 8);
                c.V1 = cpu.ReadU32(c.S2 + 12);
                // Each frame X velocity loses 1/8 and Y velocity loses 1/16. The arithmetic shifts
                // keep the sign; for example, 0x80000 becomes 0x70000 after one frame. When the
                // timer ends, L24 runs.
                c.A0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V0 - c.A0;
                c.A0 = (uint)((int)c.V1 >> 4);
                cpu.WriteU32(c.S2 + 8, c.V0);
                c.V0 = cpu.ReadU16(c.S2 + 128);
                c.V1 = c.V1 - c.A0;
                cpu.WriteU32(c.S2 + 12, c.V1);
                c.V0 = c.V0 - 0x1;
                cpu.WriteU16(c.S2 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    goto L27;
                }
                goto L24;
                L5:
                c.V1 = cpu.ReadU16(c.S2 + 46);
                c.V0 = 0x1;
                if (c.V1 == c.V0) {
                    c.V0 = ((c.V1 < 0x2) ? 1 : 0);
                } else {
                    c.V0 = ((c.V1 < 0x2) ? 1 : 0);
                    if (c.V0 != 0) {
                        if (c.V1 != 0) {
                            goto L27;
                        }
                        
                    } else {
                        c.V0 = 0x2;
                        if (c.V1 != c.V0) {
                            goto L27;
                        }
                        goto L9;
                    }
                    // Aims so that its own Y plus 24 meets the reference point.
                    c.A0 = (uint)(short)cpu.ReadU16(c.S2 + 6);
                    c.V1 = 0x80070000;
                    c.V1 = (uint)(short)cpu.ReadU16(c.V1 + 0x2E8A);
                    c.V0 = 0x80070000;
                    c.V0 = (uint)(short)cpu.ReadU16(c.V0 + 0x2E8E);
                    c.A1 = (uint)(short)cpu.ReadU16(c.S2 + 2);
                    c.A0 = c.A0 + 0x18;
                    c.A0 = c.V0 - c.A0;
                    c.A1 = c.V1 - c.A1;
                    c.RA = 0x801D780C;
                    SoTN_main.ratan2(c, m);
                    c.S0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 0x801D781C;
                    SoTN_main.rcos(c, m);
                    c.A0 = c.S0;
                    // (v*3)*4 - v gives 11v, and <<14 followed by >>12 multiplies that by 4. Speed
                    // is therefore 44 times the unit value: a rcos of 4096 gives 0x2C000.
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 14;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    cpu.WriteU32(c.S2 + 8, c.V1);
                    c.RA = 0x801D7840;
                    SoTN_main.rsin(c, m);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 14;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    cpu.WriteU32(c.S2 + 12, c.V1);
                    c.V1 = cpu.ReadU32(c.S2 + 8);
                    c.V0 = 0x50;
                    // +20 becomes 0 for a positive X velocity and 1 otherwise. The timer at +128
                    // is set to 80.
                    if ((int)c.V1 <= 0) {
                        cpu.WriteU16(c.S2 + 128, (ushort)c.V0);
                    } else {
                        cpu.WriteU16(c.S2 + 128, (ushort)c.V0);
                        cpu.WriteU16(c.S2 + 20, (ushort)0);
                        goto L6;
                    }
                    c.V0 = 0x1;
                    cpu.WriteU16(c.S2 + 20, (ushort)c.V0);
                    L6:
                    c.V0 = cpu.ReadU16(c.S2 + 46);
                    c.V0 = c.V0 + 0x1;
                    cpu.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x24FC;
                c.A1 = c.S2;
                c.RA = 0x801D789C;
                TE4_AnimateEntity(c, m);
                c.RA = 0x801D78A4;
                func_801C2B70(c, m);
                // S1 and S0 are the distances past the aim point along the direction of travel; a
                // positive value means the entity has gone beyond it. The X distance carries a
                // bias of 4.
                c.A0 = 0x80070000;
                c.A0 = (uint)(short)cpu.ReadU16(c.A0 + 0x2E8A);
                c.V1 = (uint)(short)cpu.ReadU16(c.S2 + 2);
                c.V0 = (uint)(short)cpu.ReadU16(c.S2 + 6);
                c.S1 = c.A0 - c.V1;
                c.V0 = c.V0 + 0x18;
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)cpu.ReadU16(c.V1 + 0x2E8E);
                c.A0 = cpu.ReadU32(c.S2 + 8);
                if ((int)c.A0 <= 0) {
                    c.S0 = c.V1 - c.V0;
                } else {
                    c.S0 = c.V1 - c.V0;
                    c.S1 = c.S1 - 0x4;
                    c.S1 = (uint)(0 - c.S1);
                    goto L7;
                }
                c.S1 = c.S1 + 0x4;
                L7:
                c.V0 = cpu.ReadU32(c.S2 + 12);
                if ((int)c.V0 > 0) {
                    c.S0 = (uint)(0 - c.S0);
                }
                // While +128 is nonzero, an overshoot of 33 or more on either axis switches to
                // substep 2 with a 64-frame timer. When +128 is zero, it is only set to 0xFFFF
                // here.
                c.V0 = (uint)(short)cpu.ReadU16(c.S2 + 128);
                if (c.V0 == 0) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V0 = (((int)c.S1 < 0x21) ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V1 = 0x40;
                    } else {
                        c.V1 = 0x40;
                        c.V0 = (((int)c.S0 < 0x21) ? 1 : 0);
                        if (c.V0 != 0) {
                            goto L8;
                        }
                    }
                    c.V0 = cpu.ReadU16(c.S2 + 46);
                    cpu.WriteU16(c.S2 + 128, (ushort)c.V1);
                    c.V0 = c.V0 + 0x1;
                    cpu.WriteU16(c.S2 + 46, (ushort)c.V0);
                    goto L8;
                }
                c.V0 = c.V1 - 0x1;
                cpu.WriteU16(c.S2 + 128, (ushort)c.V0);
                // When |S0| < 6 and |S1| < 4, func_801C3650 is called with 6. Because of the bias,
                // the X gap must be 1 to 7 units short of the aim point on the side it approaches
                // from.
                L8:
                if ((int)c.S0 < 0) {
                    c.S0 = (uint)(0 - c.S0);
                }
                if ((int)c.S1 >= 0) {
                    c.V0 = (((int)c.S0 < 0x6) ? 1 : 0);
                } else {
                    c.V0 = (((int)c.S0 < 0x6) ? 1 : 0);
                    c.S1 = (uint)(0 - c.S1);
                }
                if (c.V0 == 0) {
                    c.V0 = (((int)c.S1 < 0x4) ? 1 : 0);
                    goto L27;
                }
                c.V0 = (((int)c.S1 < 0x4) ? 1 : 0);
                if (c.V0 == 0) {
                    goto L27;
                }
                c.A0 = 0x6;
                c.RA = 0x801D796C;
                func_801C3650(c, m);
                goto L27;
                // Substep 2 loses 1/16 of each velocity per frame and ends through L24 when the
                // timer expires.
                L9:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x24FC;
                c.A1 = c.S2;
                c.RA = 0x801D7984;
                TE4_AnimateEntity(c, m);
                c.RA = 0x801D798C;
                func_801C2B70(c, m);
                c.V0 = cpu.ReadU32(c.S2 + 8);
                c.V1 = cpu.ReadU32(c.S2 + 12);
                c.A0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V0 - c.A0;
                c.A0 = (uint)((int)c.V1 >> 4);
                cpu.WriteU32(c.S2 + 8, c.V0);
                c.V0 = cpu.ReadU16(c.S2 + 128);
                c.V1 = c.V1 - c.A0;
                cpu.WriteU32(c.S2 + 12, c.V1);
                c.V0 = c.V0 - 0x1;
                cpu.WriteU16(c.S2 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    goto L27;
                }
                goto L24;
                L10:
                c.V1 = cpu.ReadU16(c.S2 + 46);
                c.V0 = 0x1;
                if (c.V1 == c.V0) {
                    c.V0 = ((c.V1 < 0x2) ? 1 : 0);
                } else {
                    c.V0 = ((c.V1 < 0x2) ? 1 : 0);
                    if (c.V0 != 0) {
                        if (c.V1 != 0) {
                            goto L27;
                        }
                        
                    } else {
                        c.V0 = 0x2;
                        if (c.V1 == c.V0) {
                            c.V0 = 0x3;
                            goto L11;
                        }
                        c.V0 = 0x3;
                        if (c.V1 != c.V0) {
                            goto L27;
                        }
                        goto L13;
                    }
                    // Aims at the reference point shifted 80 lower in Y and loads a 512-frame
                    // timer.
                    c.V0 = 0x80070000;
                    c.V0 = (uint)(short)cpu.ReadU16(c.V0 + 0x2E8E);
                    c.S1 = 0x80070000;
                    c.S1 = (uint)(short)cpu.ReadU16(c.S1 + 0x2E8A);
                    c.A0 = (uint)(short)cpu.ReadU16(c.S2 + 6);
                    c.A1 = (uint)(short)cpu.ReadU16(c.S2 + 2);
                    c.S0 = c.V0 - 0x50;
                    c.A0 = c.S0 - c.A0;
                    c.A1 = c.S1 - c.A1;
                    c.RA = 0x801D7A38;
                    SoTN_main.ratan2(c, m);
                    c.S0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 0x801D7A48;
                    SoTN_main.rcos(c, m);
                    c.A0 = c.S0;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 14;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    cpu.WriteU32(c.S2 + 8, c.V1);
                    c.RA = 0x801D7A6C;
                    SoTN_main.rsin(c, m);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 14;
                    c.V0 = cpu.ReadU16(c.S2 + 46);
                    c.V1 = (uint)((int)c.V1 >> 12);
                    cpu.WriteU32(c.S2 + 12, c.V1);
                    c.V1 = 0x200;
                    cpu.WriteU16(c.S2 + 128, (ushort)c.V1);
                    c.V0 = c.V0 + 0x1;
                    cpu.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x24FC;
                c.A1 = c.S2;
                c.RA = 0x801D7AAC;
                TE4_AnimateEntity(c, m);
                c.RA = 0x801D7AB4;
                func_801C2B70(c, m);
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)cpu.ReadU16(c.V0 + 0x2E8A);
                c.V1 = (uint)(short)cpu.ReadU16(c.S2 + 2);
                // S1 is refX - posX, with its sign flipped when +20 is 0. As soon as it is
                // positive, the substep advances to 2 through L21.
                c.A0 = cpu.ReadU16(c.S2 + 20);
                if (c.A0 != 0) {
                    c.S1 = c.V0 - c.V1;
                } else {
                    c.S1 = c.V0 - c.V1;
                    c.S1 = (uint)(0 - c.S1);
                }
                if ((int)c.S1 > 0) {
                    goto L21;
                }
                c.V0 = cpu.ReadU16(c.S2 + 128);
                c.V0 = c.V0 - 0x1;
                c.V1 = c.V0 << 16;
                c.S3 = (uint)((int)c.V1 >> 16);
                cpu.WriteU16(c.S2 + 128, (ushort)c.V0);
                // Whenever the low 4 bits of the timer are zero, the substep steps back to re-aim.
                // Re-aiming reloads 0x200, so counting down from 0x200 the timer never reaches
                // zero on this path.
                c.V0 = c.S3 & 0xF;
                if (c.V0 == 0) {
                    c.V0 = cpu.ReadU16(c.S2 + 46);
                    c.V0 = c.V0 - 0x1;
                    cpu.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                if (c.S3 != 0) {
                    goto L27;
                }
                goto L24;
                // Aims at refY - 24 and at 64 units to one side: refX - 64 when +20 is nonzero,
                // refX + 64 when it is 0.
                L11:
                c.S1 = 0x80070000;
                c.S1 = (uint)(short)cpu.ReadU16(c.S1 + 0x2E8A);
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)cpu.ReadU16(c.V0 + 0x2E8E);
                c.V1 = cpu.ReadU16(c.S2 + 20);
                if (c.V1 != 0) {
                    c.S0 = c.V0 - 0x18;
                } else {
                    c.S0 = c.V0 - 0x18;
                    c.S1 = c.S1 + 0x40;
                    goto L12;
                }
                c.S1 = c.S1 - 0x40;
                L12:
                c.A0 = (uint)(short)cpu.ReadU16(c.S2 + 6);
                c.A1 = (uint)(short)cpu.ReadU16(c.S2 + 2);
                c.A0 = c.S0 - c.A0;
                c.A1 = c.S1 - c.A1;
                c.RA = 0x801D7B60;
                SoTN_main.ratan2(c, m);
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x801D7B70;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 14;
                c.V1 = (uint)((int)c.V1 >> 12);
                cpu.WriteU32(c.S2 + 8, c.V1);
                c.RA = 0x801D7B94;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 14;
                c.V0 = cpu.ReadU16(c.S2 + 46);
                c.V1 = (uint)((int)c.V1 >> 12);
                cpu.WriteU32(c.S2 + 12, c.V1);
                c.V0 = c.V0 + 0x1;
                cpu.WriteU16(c.S2 + 46, (ushort)c.V0);
                L13:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x24FC;
                c.A1 = c.S2;
                c.RA = 0x801D7BCC;
                TE4_AnimateEntity(c, m);
                c.RA = 0x801D7BD4;
                func_801C2B70(c, m);
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)cpu.ReadU16(c.V0 + 0x2E8A);
                c.V1 = (uint)(short)cpu.ReadU16(c.S2 + 2);
                c.A0 = cpu.ReadU16(c.S2 + 20);
                if (c.A0 != 0) {
                    c.S1 = c.V0 - c.V1;
                } else {
                    c.S1 = c.V0 - c.V1;
                    c.S1 = (uint)(0 - c.S1);
                }
                // While the signed X distance is at most 64, the timer keeps running. A larger
                // distance calls func_801C3650 with 5.
                c.V0 = (((int)c.S1 < 0x41) ? 1 : 0);
                if (c.V0 != 0) {
                    goto L15;
                }
                L14:
                c.A0 = 0x5;
                c.RA = 0x801D7C08;
                func_801C3650(c, m);
                goto L27;
                L15:
                c.V0 = cpu.ReadU16(c.S2 + 128);
                c.V0 = c.V0 - 0x1;
                c.V1 = c.V0 << 16;
                c.S3 = (uint)((int)c.V1 >> 16);
                cpu.WriteU16(c.S2 + 128, (ushort)c.V0);
                // Same 16-frame re-aim as the earlier handler; when the timer reaches zero, L24
                // runs.
                c.V0 = c.S3 & 0xF;
                if (c.V0 == 0) {
                    c.V0 = cpu.ReadU16(c.S2 + 46);
                    c.V0 = c.V0 - 0x1;
                    cpu.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                if (c.S3 != 0) {
                    goto L27;
                }
                goto L24;
                L16:
                c.V1 = cpu.ReadU16(c.S2 + 46);
                if (c.V1 == 0) {
                    c.V0 = 0x1;
                } else {
                    c.V0 = 0x1;
                    if (c.V1 != c.V0) {
                        goto L27;
                    }
                    goto L17;
                }
                // The X offset at +140 is 8 when +20 is nonzero and -8 otherwise. It is doubled to
                // ±16 when +20 differs from the halfword at 0x80072E9C (0x80072E88 + 0x14). The Y
                // offset at +142 is -24.
                c.V0 = cpu.ReadU16(c.S2 + 20);
                c.S0 = 0x80070000;
                c.S0 = c.S0 + 0x2E88;
                if (c.V0 != 0) {
                    c.V0 = 0x8;
                } else {
                    c.V0 = 0x8;
                    c.V0 = 0xFFFFFFF8;
                }
                cpu.WriteU16(c.S2 + 140, (ushort)c.V0);
                c.V1 = cpu.ReadU16(c.S0 + 0x14);
                c.V0 = cpu.ReadU16(c.S2 + 20);
                if (c.V1 == c.V0) {
                    c.V1 = 0x41C40000;
                } else {
                    c.V1 = 0x41C40000;
                    c.V0 = cpu.ReadU16(c.S2 + 140);
                    c.V0 = c.V0 << 1;
                    cpu.WriteU16(c.S2 + 140, (ushort)c.V0);
                }
                c.V0 = 0xFFFFFFE8;
                cpu.WriteU16(c.S2 + 142, (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = cpu.ReadU32(c.V0 + 0x29E0);
                // If any bit of 0x41C400F7 is set in the word at 0x800729E0, func_801C3650 is
                // called with 3. The substep still advances afterwards.
                c.V1 = c.V1 | 0xF7;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0) {
                    c.A0 = 0x3;
                    c.RA = 0x801D7CDC;
                    func_801C3650(c, m);
                }
                c.V0 = cpu.ReadU16(c.S2 + 46);
                c.V1 = 0x20;
                cpu.WriteU16(c.S2 + 0x3C, (ushort)0x0);
                // +136 counts 32 changes of the watched bits before func_801C3650 is called with
                // 7.
                cpu.WriteU16(c.S2 + 136, (ushort)c.V1);
                c.V0 = c.V0 + 0x1;
                cpu.WriteU16(c.S2 + 46, (ushort)c.V0);
                L17:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x24FC;
                c.A1 = c.S2;
                c.RA = 0x801D7D04;
                TE4_AnimateEntity(c, m);
                // Position is rewritten every frame as the reference point plus the stored
                // offsets, so velocity has no effect here. The 16-bit adds wrap.
                c.V0 = 0x80070000;
                c.V0 = cpu.ReadU16(c.V0 + 0x2E8A);
                c.V1 = cpu.ReadU16(c.S2 + 140);
                c.A0 = cpu.ReadU16(c.S2 + 142);
                c.V0 = c.V0 + c.V1;
                cpu.WriteU16(c.S2 + 2, (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = cpu.ReadU16(c.V0 + 0x2E8E);
                // When the low 4 bits of the word at 0x8003C854 are zero, an entity is allocated
                // in the range 0x8007D308–0x8007EA88 and created with 0x4F. A zero result skips
                // the creation.
                c.V1 = 0x80040000;
                c.V1 = cpu.ReadU32(c.V1 - 0x37AC);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 & 0xF;
                if (c.V1 != 0) {
                    cpu.WriteU16(c.S2 + 6, (ushort)c.V0);
                } else {
                    cpu.WriteU16(c.S2 + 6, (ushort)c.V0);
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x2CF8;
                    c.A1 = 0x80080000;
                    c.A1 = c.A1 - 0x1578;
                    c.RA = 0x801D7D54;
                    TE4_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0) {
                        c.A0 = 0x4F;
                    } else {
                        c.A0 = 0x4F;
                        c.A1 = c.S0;
                        c.RA = 0x801D7D68;
                        TE4_CreateEntityFromCurrentEntity(c, m);
                    }
                }
                // 1 is written to 0x800729B0 on every frame of this substep. 0x800729A8 gets 0x80
                // or 0x20, picked by a Random_te4 bit, when the word at 0x8003C854 is odd, and 0
                // when it is even.
                c.V0 = 0x80040000;
                c.V0 = cpu.ReadU32(c.V0 - 0x37AC);
                c.V1 = 0x1;
                c.At = 0x80070000;
                cpu.WriteU32(c.At + 0x29B0, c.V1);
                c.V0 = c.V0 & 0x1;
                if (c.V0 != 0) {
                    c.RA = 0x801D7D90;
                    Random_te4(c, m);
                    c.V0 = c.V0 & 0x1;
                    if (c.V0 == 0) {
                        c.V0 = 0x80;
                    } else {
                        c.V0 = 0x80;
                        c.At = 0x80070000;
                        cpu.WriteU32(c.At + 0x29A8, c.V0);
                        goto L18;
                    }
                    c.V0 = 0x20;
                    c.At = 0x80070000;
                    cpu.WriteU32(c.At + 0x29A8, c.V0);
                } else {
                    c.At = 0x80070000;
                    cpu.WriteU32(c.At + 0x29A8, 0);
                }
                L18:
                c.V0 = 0x80090000;
                c.V0 = cpu.ReadU16(c.V0 + 0x6F40);
                c.V1 = cpu.ReadU32(c.S2 + 132);
                c.S3 = c.V0 & 0xF000;
                if (c.S3 != c.V1) {
                    c.V0 = cpu.ReadU16(c.S2 + 136);
                    c.V0 = c.V0 - 0x1;
                    cpu.WriteU16(c.S2 + 136, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0) {
                        c.V1 = 0x41C40000;
                        goto L19;
                    }
                    c.V1 = 0x41C40000;
                    c.A0 = 0x7;
                    c.RA = 0x801D7E04;
                    func_801C3650(c, m);
                }
                c.V1 = 0x41C40000;
                L19:
                cpu.WriteU32(c.S2 + 132, c.S3);
                // The same 0x41C400F7 mask on 0x800729E0 also calls func_801C3650 with 7. A single
                // frame can therefore make that call twice.
                c.V0 = 0x80070000;
                c.V0 = cpu.ReadU32(c.V0 + 0x29E0);
                c.V1 = c.V1 | 0xF7;
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0) {
                    goto L27;
                }
                c.A0 = 0x7;
                c.RA = 0x801D7E2C;
                func_801C3650(c, m);
                goto L27;
                // Substep 0 takes the facing bit from 0x801C2B2C and sets X velocity to ±0x40000
                // by it. Y velocity becomes 0xFFFD8000 (-0x28000), and a 48-frame timer starts.
                L20:
                c.V1 = cpu.ReadU16(c.S2 + 46);
                c.V0 = 0x1;
                if (c.V1 == c.V0) {
                    c.V0 = ((c.V1 < 0x2) ? 1 : 0);
                } else {
                    c.V0 = ((c.V1 < 0x2) ? 1 : 0);
                    if (c.V0 != 0) {
                        if (c.V1 != 0) {
                            goto L27;
                        }
                        
                    } else {
                        c.V0 = 0x2;
                        if (c.V1 == c.V0) {
                            c.V0 = 0x3;
                            goto L22;
                        }
                        c.V0 = 0x3;
                        if (c.V1 != c.V0) {
                            goto L27;
                        }
                        goto L23;
                    }
                    c.RA = 0x801D7E80;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C2B2C);
                    c.V0 = c.V0 & 0x1;
                    cpu.WriteU16(c.S2 + 20, (ushort)c.V0);
                    c.V0 = cpu.ReadU16(c.S2 + 20);
                    if (c.V0 != 0) {
                        c.V0 = 0x40000;
                    } else {
                        c.V0 = 0x40000;
                        c.V0 = 0xFFFC0000;
                    }
                    cpu.WriteU32(c.S2 + 8, c.V0);
                    c.V0 = 0xFFFD0000;
                    c.V0 = c.V0 | 0x8000;
                    cpu.WriteU32(c.S2 + 12, c.V0);
                    c.V0 = cpu.ReadU16(c.S2 + 46);
                    c.V1 = 0x30;
                    cpu.WriteU16(c.S2 + 128, (ushort)c.V1);
                    c.V0 = c.V0 + 0x1;
                    cpu.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                // Once the signed timer drops below 40, +0x3C is set to 3 every frame. Both
                // velocities lose 1/8 per frame, and when the timer reaches zero the substep
                // advances.
                c.V0 = (uint)(short)cpu.ReadU16(c.S2 + 128);
                c.V0 = (((int)c.V0 < 0x28) ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 0x3;
                } else {
                    c.V0 = 0x3;
                    cpu.WriteU16(c.S2 + 0x3C, (ushort)0x3);
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x24FC;
                c.A1 = c.S2;
                c.RA = 0x801D7EE8;
                TE4_AnimateEntity(c, m);
                c.RA = 0x801D7EF0;
                func_801C2B70(c, m);
                c.V0 = cpu.ReadU32(c.S2 + 8);
                c.V1 = cpu.ReadU32(c.S2 + 12);
                c.A0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V0 - c.A0;
                c.A0 = (uint)((int)c.V1 >> 3);
                cpu.WriteU32(c.S2 + 8, c.V0);
                c.V0 = cpu.ReadU16(c.S2 + 128);
                c.V1 = c.V1 - c.A0;
                cpu.WriteU32(c.S2 + 12, c.V1);
                c.V0 = c.V0 - 0x1;
                cpu.WriteU16(c.S2 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    goto L27;
                }
                L21:
                c.V0 = cpu.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 0x1;
                cpu.WriteU16(c.S2 + 46, (ushort)c.V0);
                goto L27;
                // The bit is inverted before being stored. X velocity is -0x28000 when +20 is 1
                // and +0x28000 when it is 0, the opposite sign rule from the handler with
                // ±0x80000. Y velocity carries over from before.
                L22:
                c.RA = 0x801D7F44;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C2B2C);
                c.V0 = c.V0 & 0x1;
                c.V0 = c.V0 ^ 0x1;
                cpu.WriteU16(c.S2 + 20, (ushort)c.V0);
                c.V0 = cpu.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.V0 = 0xFFFD0000;
                } else {
                    c.V0 = 0xFFFD0000;
                    c.V0 = 0x20000;
                }
                c.V0 = c.V0 | 0x8000;
                cpu.WriteU32(c.S2 + 8, c.V0);
                c.V0 = cpu.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 0x1;
                cpu.WriteU16(c.S2 + 46, (ushort)c.V0);
                L23:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x24FC;
                c.A1 = c.S2;
                c.RA = 0x801D7F8C;
                TE4_AnimateEntity(c, m);
                c.RA = 0x801D7F94;
                func_801C2B70(c, m);
                c.RA = 0x801D7F9C;
                // Keeps moving until TE4_GetDistanceToPlayerX reaches 97 or more, then takes L24.
                TE4_GetDistanceToPlayerX(c, m);
                c.V0 = (((int)c.V0 < 0x61) ? 1 : 0);
                if (c.V0 != 0) {
                    goto L27;
                }
                L24:
                c.A0 = 0x3;
                c.RA = 0x801D7FB0;
                func_801C3650(c, m);
                goto L27;
                L25:
                c.V1 = cpu.ReadU16(c.S2 + 46);
                if (c.V1 == 0) {
                    c.V0 = 0x1;
                } else {
                    c.V0 = 0x1;
                    if (c.V1 != c.V0) {
                        goto L27;
                    }
                    goto L26;
                }
                // Writes 4 to the byte at +25, clears +0x3C and both velocities, and starts a
                // 48-frame timer.
                c.V0 = 0x4;
                cpu.WriteU8(c.S2 + 25, (byte)c.V0);
                c.V0 = cpu.ReadU16(c.S2 + 46);
                c.V1 = 0x30;
                cpu.WriteU16(c.S2 + 0x3C, (ushort)0x0);
                cpu.WriteU32(c.S2 + 8, 0);
                cpu.WriteU32(c.S2 + 12, 0);
                cpu.WriteU16(c.S2 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 0x1;
                cpu.WriteU16(c.S2 + 46, (ushort)c.V0);
                L26:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x24FC;
                c.A1 = c.S2;
                c.RA = 0x801D8010;
                TE4_AnimateEntity(c, m);
                // Adds 0x40 to +30 each frame, with 16-bit wrap. Y velocity grows by 0x800 per
                // frame, reaching 0x18000 after 48 frames.
                c.V0 = cpu.ReadU16(c.S2 + 30);
                c.V0 = c.V0 + 0x40;
                cpu.WriteU16(c.S2 + 30, (ushort)c.V0);
                c.RA = 0x801D8024;
                func_801C2B70(c, m);
                c.V0 = cpu.ReadU32(c.S2 + 12);
                c.V1 = cpu.ReadU16(c.S2 + 128);
                c.V0 = c.V0 + 0x800;
                c.V1 = c.V1 - 0x1;
                cpu.WriteU16(c.S2 + 128, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                // The new Y velocity is stored on both paths before the timer test. When the timer
                // ends, one entity is allocated from 0x8007D308 to 0x8007EA88 (0x8007D308 +
                // 0x1780), made from this one with 2, and given 1 at +48.
                if (c.V1 != 0) {
                    cpu.WriteU32(c.S2 + 12, c.V0);
                } else {
                    cpu.WriteU32(c.S2 + 12, c.V0);
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x2CF8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801D8054;
                    TE4_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0) {
                        c.A0 = 0x2;
                    } else {
                        c.A0 = 0x2;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 0x801D806C;
                        TE4_CreateEntityFromEntity(c, m);
                        c.V0 = 0x1;
                        cpu.WriteU16(c.S0 + 48, (ushort)c.V0);
                    }
                    // TE4_DestroyEntity runs even when the allocation returned zero.
                    c.A0 = c.S2;
                    c.RA = 0x801D807C;
                    TE4_DestroyEntity(c, m);
                }
            }
            L27:
            c.RA = cpu.ReadU32(c.SP + 44);
            c.S4 = cpu.ReadU32(c.SP + 40);
            c.S3 = cpu.ReadU32(c.SP + 36);
            c.S2 = cpu.ReadU32(c.SP + 32);
            c.S1 = cpu.ReadU32(c.SP + 28);
            c.S0 = cpu.ReadU32(c.SP + 24);
            c.SP = c.SP + 48;
        }
#endif
    }
}
