/*
 * Runs one frame of a state machine for the entity whose pointer arrives in A0 and stays in S6,
 * along with five 0xBC-byte slots that follow it in memory and trail it like a chain. The state
 * halfword at +0x2C picks a phase through a jump table, and the substate at +0x2E steps through
 * each phase. The phases place the entity on an anchor point, or steer it by writing velocities at
 * +0x8 and +0xC from ratan2, rcos and rsin, either toward a target point or back to the anchor,
 * and one phase spawns new entities. The shared words at 0x801806FC and 0x80180700 are counters
 * that these phases compare and increment. Every normal path ends in a common tail that smooths
 * the slot positions toward the anchor and keeps each link within 12 units of the next.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled {
    public static partial class SoTN_rbo6 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_8019F1CC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // V1 gets the halfword at 0x80180704, which is stored into +0x16 on both branches
            // below. Bit 0 of the word at 0x801806E4 decides whether state 0x10 is forced before
            // dispatch.
            c.V1 = 0x80180000;
            c.V1 = a.ReadU16(c.V1 + 0x704u);
            c.V0 = 0x80180000;
            c.V0 = a.ReadU32(c.V0 + 0x6E4u);
            // Opens a 0x38-byte frame and saves RA and S0 to S7, so the tail can restore every
            // callee-saved register the function uses.
            c.SP = c.SP - 0x38u;
            a.WriteU32(c.SP + 0x28u, c.S6);
            // From here on every +offset access is relative to S6, which holds the entity pointer.
            c.S6 = c.A0;
            a.WriteU32(c.SP + 0x30u, c.RA);
            a.WriteU32(c.SP + 0x2Cu, c.S7);
            a.WriteU32(c.SP + 0x24u, c.S5);
            a.WriteU32(c.SP + 0x20u, c.S4);
            a.WriteU32(c.SP + 0x1Cu, c.S3);
            a.WriteU32(c.SP + 0x18u, c.S2);
            a.WriteU32(c.SP + 0x14u, c.S1);
            a.WriteU32(c.SP + 0x10u, c.S0);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0u) {
                a.WriteU16(c.S6 + 0x16u, (ushort)(uint)c.V1);
            } else {
                a.WriteU16(c.S6 + 0x16u, (ushort)(uint)c.V1);
                c.V1 = a.ReadU16(c.S6 + 0x2Cu);
                c.V0 = 0x10;
                // When the state is already 0x10, the bound check is computed here and the call is
                // skipped. Otherwise 0x801A9514 is called with 0x10, and the state is then read
                // again rather than reusing V1.
                if (c.V1 == c.V0) {
                    c.V0 = (c.V1 < 0x11) ? 1u : 0u;
                    goto dispatchState;
                }
                c.V0 = (c.V1 < 0x11) ? 1u : 0u;
                c.A0 = 0x10;
                c.RA = 0x8019F22C;
                Dispatcher.Call(c, m, 0x801A9514);
            }
            c.V1 = a.ReadU16(c.S6 + 0x2Cu);
            c.V0 = (c.V1 < 0x11) ? 1u : 0u;
            dispatchState:
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Table address = 0x801A0000 + 4*state - 0x3200 = 0x8019CE00 + 4*state, so state 3
                // reads 0x8019CE0C. Only the six listed targets are handled inline. Any other
                // address is dispatched, and the function returns right after that call.
                c.At = 0x801A0000;
                c.At += c.V0;
                c.V0 = a.ReadU32(c.At - 0x3200);    // switch 17
                switch (c.V0) {
                    case 0x8019F258: goto loc_8019F258;
                    case 0x8019F298: goto loc_8019F298;
                    case 0x8019F360: goto loc_8019F360;
                    case 0x8019F52C: goto loc_8019F52C;
                    case 0x8019F754: goto loc_8019F754;
                    case 0x8019F89C: goto loc_8019F89C;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
                // Spawn phase: the entity is initialised with the data at 0x8018054C, and then its
                // five trailing slots are set up.
                loc_8019F258:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x54C;
                // Slot i sits at S6 + i*0xBC for i = 1..5, so the fifth slot is at S6+0x3AC, the
                // address the segment passes later start from.
                c.S0 = c.S6 + 0xBC;
                c.RA = 0x8019F268;
                RBO6_InitializeEntity(c, m);
                c.S7 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = 0x1D;
                    c.A1 = c.S0;
                    c.RA = 0x8019F278;
                    // Each slot is initialised by 0x801A7B34 with 0x1D. Its +0x24 is then set to
                    // the parent's +0x24 minus the loop index, which is incremented only after the
                    // subtraction. A parent value of 0x80 gives 0x80, 0x7F, 0x7E, 0x7D and 0x7C.
                    Dispatcher.Call(c, m, 0x801A7B34);
                    c.V0 = a.ReadU16(c.S6 + 0x24u);
                    c.V0 = c.V0 - c.S7;
                    c.S7 = c.S7 + 1u;
                    a.WriteU16(c.S0 + 0x24u, (ushort)(uint)c.V0);
                    c.V0 = ((int)c.S7 < 5) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S0 = c.S0 + 0xBC;
                }
                // This extra step leaves S0 past the fifth slot. Every path below reassigns S0
                // before reading it.
                c.S0 = c.S0 + 0xBC;
                // Reached directly from the table or by falling through on the spawn frame.
                loc_8019F298:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x780;
                c.A1 = c.S6;
                c.RA = 0x8019F2A8;
                RBO6_AnimateEntity(c, m);
                // Anchor = signed halfword pair from the table at 0x8018081C/0x8018081E, indexed
                // by +0x30 times 4, plus the signed base halfwords at 0x80076E9A/0x80076E9E. Index
                // 2 with base (100,50) and pair (-16,8) gives (84,58). The same computation recurs
                // in the homing phases.
                c.V0 = a.ReadU16(c.S6 + 0x30u);
                c.A1 = 0x80070000;
                c.A1 = (uint)(short)a.ReadU16(c.A1 + 0x6E9A);
                c.A0 = 0x80070000;
                c.A0 = (uint)(short)a.ReadU16(c.A0 + 0x6E9E);
                c.V0 = c.V0 << 2;
                c.At = 0x80180000;
                c.At += c.V0;
                c.V1 = (uint)(short)a.ReadU16(c.At + 0x81C);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = (uint)(short)a.ReadU16(c.At + 0x81E);
                c.S1 = c.A1 + c.V1;
                c.S2 = c.A0 + c.V0;
                // In this phase the entity is placed exactly on the anchor, with no velocity.
                a.WriteU16(c.S6 + 0x2u, (ushort)c.S1);
                a.WriteU16(c.S6 + 0x6u, (ushort)c.S2);
                c.V0 = 0x80070000;
                c.V0 = a.ReadU16(c.V0 + 0x6EBC);
                c.V1 = 0x80180000;
                c.V1 = a.ReadU32(c.V1 + 0x6FC);
                // +0x24 becomes the halfword at 0x80076EBC plus 2. It is raised to plus 6 in each
                // of the two matching cases below.
                c.V0 = c.V0 + 2;
                a.WriteU16(c.S6 + 0x24u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S6 + 0x30u);
                c.V0 = c.V0 + 1;
                // Matches when the counter at 0x801806FC equals this entity's index + 1, so index
                // 0 matches when the counter is 1. +0x3C is cleared either way.
                if (c.V1 != c.V0) {
                    a.WriteU16(c.S6 + 0x3Cu, (ushort)0u);
                } else {
                    a.WriteU16(c.S6 + 0x3Cu, (ushort)0u);
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU16(c.V0 + 0x6EBC);
                    c.A0 = 2;
                    c.V0 += 6;
                    a.WriteU16(c.S6 + 0x24u, (ushort)c.V0);
                    c.RA = 0x8019F32C;
                    Dispatcher.Call(c, m, 0x801A9514);
                }
                // Unless the word at 0x80180700 is exactly 1, the frame ends in the shared tail.
                // A0 = 3 is loaded on both paths but is used only by the call.
                c.V1 = 0x80180000;
                c.V1 = a.ReadU32(c.V1 + 0x700);
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    c.A0 = 3;
                    goto loc_8019F89C;
                }
                c.A0 = 3;
                c.V0 = 0x80070000;
                c.V0 = a.ReadU16(c.V0 + 0x6EBC);
                c.V0 = c.V0 + 6;
                a.WriteU16(c.S6 + 0x24u, (ushort)c.V0);
                c.RA = 0x8019F358;
                Dispatcher.Call(c, m, 0x801A9514);
                // updateSegments expects S0 to point at the fifth slot, so every jump there sets
                // it first.
                c.S0 = c.S6 + 0x3AC;
                goto updateSegments;
                loc_8019F360:
                c.V1 = a.ReadU16(c.S6 + 0x2Eu);
                c.V0 = 3;
                a.WriteU16(c.S6 + 0x3Cu, (ushort)c.V0);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.S0 = c.S6 + 0x3AC;
                            goto aimAtTarget;
                        }
                        c.S0 = c.S6 + 0x3AC;
                        goto updateSegments;
                    }
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.S0 = c.S6 + 0x3AC;
                        goto homeToAnchor;
                    }
                    c.S0 = c.S6 + 0x3AC;
                    goto updateSegments;
                    aimAtTarget:
                    c.V1 = 0x80070000;
                    c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x33DA);
                    c.V0 = 0x80070000;
                    c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x33DE);
                    c.A0 = (uint)(short)a.ReadU16(c.S6 + 0x6u);
                    c.A1 = (uint)(short)a.ReadU16(c.S6 + 0x2u);
                    c.A0 = c.V0 - c.A0;
                    c.A1 = c.V1 - c.A1;
                    c.RA = 0x8019F3C8;
                    ratan2(c, m);
                    // The angle is sign-extended from its low 16 bits and kept in S0, so rsin gets
                    // the same angle that rcos did.
                    c.S0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 0x8019F3D8;
                    rcos(c, m);
                    c.A0 = c.S0;
                    // (v<<18)>>12 with an arithmetic shift equals v*64 for rcos and rsin results.
                    // 4096 becomes 0x40000 (262144), and -2048 becomes -131072.
                    c.V0 = c.V0 << 18;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    a.WriteU32(c.S6 + 0x8u, c.V0);
                    c.RA = 0x8019F3EC;
                    rsin(c, m);
                    c.A0 = 0x866;
                    c.V0 = c.V0 << 18;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    a.WriteU32(c.S6 + 0xCu, c.V0);
                    c.RA = 0x8019F400;
                    // 0x801AE98C is called with 0x866, then the substate moves to 1 so the aim is
                    // taken only once.
                    Dispatcher.Call(c, m, 0x801AE98C);
                    c.V0 = a.ReadU16(c.S6 + 0x2Eu);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S6 + 0x2Eu, (ushort)c.V0);
                }
                // Common tail for substates 0 and 1. A nonzero result from RBO6_AnimateEntity with
                // 0x80180788 ends the frame in the shared tail. Zero calls func_801A9534 with 2
                // and then updates the segments.
                c.RA = 0x8019F418;
                func_801A8C88(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x788;
                c.A1 = c.S6;
                c.RA = 0x8019F428;
                RBO6_AnimateEntity(c, m);
                if (c.V0 != 0u) goto loc_8019F89C;
                c.A0 = 2;
                c.RA = 0x8019F438;
                func_801A9534(c, m);
                c.S0 = c.S6 + 0x3AC;
                goto updateSegments;
                homeToAnchor:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x794;
                c.A1 = c.S6;
                c.RA = 0x8019F450;
                RBO6_AnimateEntity(c, m);
                c.RA = 0x8019F458;
                func_801A8C88(c, m);
                c.V0 = a.ReadU16(c.S6 + 0x30u);
                c.A1 = 0x80070000;
                c.A1 = (uint)(short)a.ReadU16(c.A1 + 0x6E9A);
                c.A0 = 0x80070000;
                c.A0 = (uint)(short)a.ReadU16(c.A0 + 0x6E9E);
                c.V0 = c.V0 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V1 = (uint)(short)a.ReadU16(c.At + 0x81C);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = (uint)(short)a.ReadU16(c.At + 0x81E);
                c.S1 = c.A1 + c.V1;
                c.S2 = c.A0 + c.V0;
                // S1 and S2 become the anchor minus the entity position, and they are kept for the
                // arrival test.
                c.V0 = (uint)(short)a.ReadU16(c.S6 + 0x2u);
                c.V1 = (uint)(short)a.ReadU16(c.S6 + 0x6u);
                c.S1 = c.S1 - c.V0;
                c.S2 = c.S2 - c.V1;
                c.A0 = c.S2;
                c.A1 = c.S1;
                c.RA = 0x8019F4AC;
                ratan2(c, m);
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x8019F4BC;
                rcos(c, m);
                c.A0 = c.S0;
                // Shifting by 5 scales the velocity by 32, half the launch speed of the aim step.
                c.V0 = c.V0 << 5;
                a.WriteU32(c.S6 + 0x8u, c.V0);
                c.RA = 0x8019F4CC;
                rsin(c, m);
                c.V0 = c.V0 << 5;
                a.WriteU32(c.S6 + 0xCu, c.V0);
                // |dx| is taken by negating with 0 - value. Arrival needs both |dx| and |dy| to be
                // at most 2, so dx = -2 with dy = 3 is not yet arrived.
                if ((int)c.S1 >= 0) {
                    c.V0 = c.S1;
                } else {
                    c.V0 = c.S1;
                    c.V0 = 0u - c.V0;
                }
                c.V0 = ((int)c.V0 < 3) ? 1u : 0u;
                if (c.V0 == 0u) goto loc_8019F89C;
                if ((int)c.S2 >= 0) {
                    c.V0 = c.S2;
                } else {
                    c.V0 = c.S2;
                    c.V0 = 0u - c.V0;
                }
                c.V0 = ((int)c.V0 < 3) ? 1u : 0u;
                if (c.V0 == 0u) goto loc_8019F89C;
                // On arrival the shared counter at 0x801806FC is incremented, and then 0x801A9514
                // is called with 1.
                c.V0 = 0x80180000;
                c.V0 = a.ReadU32(c.V0 + 0x6FC);
                c.V0 = c.V0 + 1;
                c.At = 0x80180000;
                a.WriteU32(c.At + 0x6FC, c.V0);
                c.A0 = 1;
                c.RA = 0x8019F524;
                Dispatcher.Call(c, m, 0x801A9514);
                c.S0 = c.S6 + 0x3AC;
                goto updateSegments;
                loc_8019F52C:
                c.V1 = a.ReadU16(c.S6 + 0x2Eu);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.S0 = c.S6 + 0x3AC;
                            goto launchAtAngle;
                        }
                        c.S0 = c.S6 + 0x3AC;
                        goto updateSegments;
                    }
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        goto waitForCount;
                    }
                    c.V0 = 3;
                    if (c.V1 == c.V0) {
                        c.S0 = c.S6 + 0x3AC;
                        goto returnToAnchor;
                    }
                    c.S0 = c.S6 + 0x3AC;
                    goto updateSegments;
                    launchAtAngle:
                    c.V0 = a.ReadU16(c.S6 + 0x30u);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.S0 = (uint)(short)a.ReadU16(c.At + 0x828);
                    c.A0 = c.S0;
                    c.RA = 0x8019F590;
                    rcos(c, m);
                    c.A0 = c.S0;
                    c.V0 = c.V0 << 18;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    a.WriteU32(c.S6 + 0x8u, c.V0);
                    c.RA = 0x8019F5A4;
                    rsin(c, m);
                    c.V0 = c.V0 << 18;
                    c.V1 = a.ReadU16(c.S6 + 0x2Eu);
                    c.V0 = (uint)((int)c.V0 >> 12);
                    a.WriteU32(c.S6 + 0xCu, c.V0);
                    c.V1 = c.V1 + 1;
                    a.WriteU16(c.S6 + 0x2Eu, (ushort)c.V1);
                }
                c.RA = 0x8019F5C4;
                func_801A8C88(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x788;
                c.A1 = c.S6;
                c.RA = 0x8019F5D4;
                RBO6_AnimateEntity(c, m);
                // A nonzero RBO6_AnimateEntity result just updates the segments. Zero falls
                // through to the spawn step.
                if (c.V0 != 0u) {
                    c.S0 = c.S6 + 0x3AC;
                    goto updateSegments;
                }
                c.S0 = c.S6 + 0x3AC;
                // Calls the function pointer stored at 0x8003C7DC with 0x62F.
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x62F;
                c.RA = 0x8019F5F0;
                Dispatcher.Call(c, m, c.V0);
                // RBO6_AllocEntity searches the range 0x8007C0D8 to 0x8007EFD8 (start + 0x2F00). A
                // zero result skips only the setup of the new entity.
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 0x3F28;
                c.A1 = c.A0 + 0x2F00;
                c.RA = 0x8019F600;
                RBO6_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 0x25;
                } else {
                    c.A0 = 0x25;
                    c.A1 = c.S0;
                    c.RA = 0x8019F614;
                    Dispatcher.Call(c, m, 0x801A7B34);
                    // The new entity gets this entity's pointer at +0x9C, and its +0x24 is set to
                    // one above the parent's.
                    a.WriteU32(c.S0 + 0x9Cu, c.S6);
                    c.V0 = a.ReadU16(c.S6 + 0x24u);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S0 + 0x24u, (ushort)(uint)c.V0);
                }
                // The substate and the counter at 0x80180700 are both incremented whether or not
                // an entity was allocated.
                c.V1 = a.ReadU16(c.S6 + 0x2Eu);
                c.V0 = 0x80180000;
                c.V0 = a.ReadU32(c.V0 + 0x700);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + 1;
                c.At = 0x80180000;
                a.WriteU32(c.At + 0x700, c.V0);
                a.WriteU16(c.S6 + 0x2Eu, (ushort)c.V1);
                goto loc_8019F89C;
                waitForCount:
                c.V1 = 0x80180000;
                c.V1 = a.ReadU32(c.V1 + 0x700);
                c.V0 = 5;
                if (c.V1 != c.V0) goto loc_8019F89C;
                c.V0 = a.ReadU16(c.S6 + 0x2Eu);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S6 + 0x2Eu, (ushort)c.V0);
                goto loc_8019F89C;
                returnToAnchor:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x794;
                c.A1 = c.S6;
                c.RA = 0x8019F684;
                RBO6_AnimateEntity(c, m);
                c.RA = 0x8019F68C;
                func_801A8C88(c, m);
                c.V0 = a.ReadU16(c.S6 + 0x30u);
                c.A1 = 0x80070000;
                c.A1 = (uint)(short)a.ReadU16(c.A1 + 0x6E9A);
                c.A0 = 0x80070000;
                c.A0 = (uint)(short)a.ReadU16(c.A0 + 0x6E9E);
                c.V0 = c.V0 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V1 = (uint)(short)a.ReadU16(c.At + 0x81C);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = (uint)(short)a.ReadU16(c.At + 0x81E);
                c.S1 = c.A1 + c.V1;
                c.S2 = c.A0 + c.V0;
                c.V0 = (uint)(short)a.ReadU16(c.S6 + 0x2u);
                c.V1 = (uint)(short)a.ReadU16(c.S6 + 0x6u);
                c.S1 = c.S1 - c.V0;
                c.S2 = c.S2 - c.V1;
                c.A0 = c.S2;
                c.A1 = c.S1;
                c.RA = 0x8019F6E0;
                ratan2(c, m);
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x8019F6F0;
                rcos(c, m);
                c.A0 = c.S0;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 3;
                a.WriteU32(c.S6 + 0x8u, c.V1);
                c.RA = 0x8019F708;
                rsin(c, m);
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 3;
                if ((int)c.S1 >= 0) {
                    c.V0 = c.S1;
                } else {
                    c.V0 = c.S1;
                    c.V0 = 0u - c.V0;
                }
                c.V0 = ((int)c.V0 < 3) ? 1u : 0u;
                // +0xC is written on both paths, so the vertical velocity is refreshed even when x
                // has not yet arrived.
                if (c.V0 == 0u) {
                    a.WriteU32(c.S6 + 0xCu, c.V1);
                    goto loc_8019F89C;
                }
                a.WriteU32(c.S6 + 0xCu, c.V1);
                if ((int)c.S2 >= 0) {
                    c.V0 = c.S2;
                } else {
                    c.V0 = c.S2;
                    c.V0 = 0u - c.V0;
                }
                c.V0 = ((int)c.V0 < 3) ? 1u : 0u;
                if (c.V0 == 0u) goto loc_8019F89C;
                // On arrival 0x801A9514 is called with 1. The substate is not changed here.
                c.A0 = 1;
                c.RA = 0x8019F74C;
                Dispatcher.Call(c, m, 0x801A9514);
                c.S0 = c.S6 + 0x3AC;
                goto updateSegments;
                loc_8019F754:
                c.V1 = a.ReadU16(c.S6 + 0x2Eu);
                if (c.V1 == 0u) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    if (c.V1 == c.V0) goto snapToAnchor;
                    c.S0 = c.S6 + 0x3AC;
                    goto updateSegments;
                }
                c.V0 = 0x12;
                // Each homing frame clears +0x3C and sets +0x56 to 0x12 before steering at 40
                // times rcos/rsin.
                a.WriteU16(c.S6 + 0x3Cu, (ushort)0u);
                a.WriteU16(c.S6 + 0x56u, (ushort)c.V0);
                c.RA = 0x8019F784;
                func_801A8C88(c, m);
                c.V0 = a.ReadU16(c.S6 + 0x30u);
                c.A1 = 0x80070000;
                c.A1 = (uint)(short)a.ReadU16(c.A1 + 0x6E9A);
                c.A0 = 0x80070000;
                c.A0 = (uint)(short)a.ReadU16(c.A0 + 0x6E9E);
                c.V0 = c.V0 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V1 = (uint)(short)a.ReadU16(c.At + 0x81C);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = (uint)(short)a.ReadU16(c.At + 0x81E);
                c.S1 = c.A1 + c.V1;
                c.S2 = c.A0 + c.V0;
                c.V0 = (uint)(short)a.ReadU16(c.S6 + 0x2u);
                c.V1 = (uint)(short)a.ReadU16(c.S6 + 0x6u);
                c.S1 = c.S1 - c.V0;
                c.S2 = c.S2 - c.V1;
                c.A0 = c.S2;
                c.A1 = c.S1;
                c.RA = 0x8019F7D8;
                ratan2(c, m);
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x8019F7E8;
                rcos(c, m);
                c.A0 = c.S0;
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 3;
                a.WriteU32(c.S6 + 0x8u, c.V1);
                c.RA = 0x8019F800;
                rsin(c, m);
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 3;
                if ((int)c.S1 >= 0) {
                    c.V0 = c.S1;
                } else {
                    c.V0 = c.S1;
                    c.V0 = 0u - c.V0;
                }
                c.V0 = ((int)c.V0 < 3) ? 1u : 0u;
                if (c.V0 == 0u) {
                    a.WriteU32(c.S6 + 0xCu, c.V1);
                    goto loc_8019F89C;
                }
                a.WriteU32(c.S6 + 0xCu, c.V1);
                if ((int)c.S2 >= 0) {
                    c.V0 = c.S2;
                } else {
                    c.V0 = c.S2;
                    c.V0 = 0u - c.V0;
                }
                c.V0 = ((int)c.V0 < 3) ? 1u : 0u;
                if (c.V0 == 0u) goto loc_8019F89C;
                // On arrival the substate moves to 1 and +0x24 becomes the halfword at 0x80076EBC
                // plus 2.
                c.V1 = a.ReadU16(c.S6 + 0x2Eu);
                c.V0 = 0x80070000;
                c.V0 = a.ReadU16(c.V0 + 0x6EBC);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + 2;
                a.WriteU16(c.S6 + 0x24u, (ushort)c.V0);
                a.WriteU16(c.S6 + 0x2Eu, (ushort)c.V1);
                goto loc_8019F89C;
                snapToAnchor:
                c.V0 = a.ReadU16(c.S6 + 0x30u);
                c.A1 = 0x80070000;
                c.A1 = (uint)(short)a.ReadU16(c.A1 + 0x6E9A);
                c.A0 = 0x80070000;
                c.A0 = (uint)(short)a.ReadU16(c.A0 + 0x6E9E);
                c.V0 = c.V0 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V1 = (uint)(short)a.ReadU16(c.At + 0x81C);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = (uint)(short)a.ReadU16(c.At + 0x81E);
                c.S1 = c.A1 + c.V1;
                c.S2 = c.A0 + c.V0;
                a.WriteU16(c.S6 + 0x2u, (ushort)c.S1);
                a.WriteU16(c.S6 + 0x6u, (ushort)c.S2);
            }
            loc_8019F89C:
            c.S0 = c.S6 + 0x3AC;
            updateSegments:
            c.S7 = 0;
            c.V1 = a.ReadU16(c.S6 + 0x30u);
            // 0xFFFB plus the loop index, truncated to 16 bits, acts as -5 + i. The fifth slot
            // gets the parent's +0x24 minus 5, and the first slot gets minus 1.
            c.A1 = 0xFFFB;
            c.V1 = c.V1 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            // S4 and S5 are the anchor in 16.16 form: the table offset is shifted into the upper
            // halfword and added to the full words at 0x80076E98/0x80076E9C.
            c.V0 = (uint)(short)a.ReadU16(c.At + 0x81C);
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 + 0x6E98);
            c.V0 = c.V0 << 0x10;
            c.S4 = c.V0 + c.A0;
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V0 = (uint)(short)a.ReadU16(c.At + 0x81E);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 + 0x6E9C);
            c.V0 = c.V0 << 0x10;
            c.S5 = c.V0 + c.V1;
            while (true) {
                Interrupts.Poll(c, m);
                // The carried point is averaged with the preceding slot's +0/+4 words, then pushed
                // a quarter of the gap further from this slot's current position. With whole
                // units, carry 100 and previous 120 give 110. A current position of 106 gives a
                // gap of 4, so 111 is written and carried on. The last pass reads from the entity
                // itself.
                c.V0 = a.ReadU32(c.S0 - 0xBC);
                c.V1 = a.ReadU32(c.S0 - 0xB8);
                c.V0 = c.S4 + c.V0;
                c.S4 = (uint)((int)c.V0 >> 1);
                c.V1 = c.S5 + c.V1;
                c.S5 = (uint)((int)c.V1 >> 1);
                c.V0 = a.ReadU32(c.S0);
                c.V1 = a.ReadU32(c.S0 + 0x4);
                c.S1 = c.S4 - c.V0;
                c.S2 = c.S5 - c.V1;
                c.V0 = (uint)((int)c.S1 >> 2);
                c.S4 = c.S4 + c.V0;
                c.V0 = (uint)((int)c.S2 >> 2);
                c.S5 = c.S5 + c.V0;
                c.V1 = c.S7 + c.A1;
                a.WriteU32(c.S0 + 0u, c.S4);
                a.WriteU32(c.S0 + 0x4u, c.S5);
                c.V0 = a.ReadU16(c.S6 + 0x24u);
                c.S7 = c.S7 + 1u;
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                c.V0 = ((int)c.S7 < 5) ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.S0 = c.S0 - 0xBC;
            }
            // This extra step leaves S0 one slot before the entity. It is not read again.
            c.S0 = c.S0 - 0xBC;
            c.S7 = 0;
            // S3 points at +0x6 of the fifth slot, and S3-4 is its +0x2. The six passes cover
            // slots 5 to 1 and end on the entity itself at S6+6.
            c.S3 = c.S6 + 0x3B2;
            c.V0 = a.ReadU16(c.S6 + 0x30u);
            c.A1 = 0x80070000;
            c.A1 = (uint)(short)a.ReadU16(c.A1 + 0x6E9A);
            c.A0 = 0x80070000;
            c.A0 = (uint)(short)a.ReadU16(c.A0 + 0x6E9E);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = (uint)(short)a.ReadU16(c.At + 0x81C);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)a.ReadU16(c.At + 0x81E);
            // The chain constraint starts from the integer anchor without the fractional part.
            c.S4 = c.A1 + c.V1;
            c.S5 = c.A0 + c.V0;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (uint)(short)a.ReadU16(c.S3 - 0x4);
                c.V1 = (uint)(short)a.ReadU16(c.S3 + 0);
                c.S1 = c.V0 - c.S4;
                c.S2 = c.V1 - c.S5;
                c.A0 = c.S2;
                c.A1 = c.S1;
                c.RA = 0x8019F9A4;
                ratan2(c, m);
                // The squares are formed as 64-bit products split into LO and HI, the way the
                // multiply instruction does. Only the LO halves are summed.
                long squareX = (long)(int)c.S1 * (long)(int)c.S1;
                c.LO = (uint)squareX;
                c.HI = (uint)(squareX >> 32);
                c.V1 = c.LO;
                long squareY = (long)(int)c.S2 * (long)(int)c.S2;
                c.LO = (uint)squareY;
                c.HI = (uint)(squareY >> 32);
                c.S0 = c.V0;
                c.V0 = c.LO;
                c.V1 = c.V1 + c.V0;
                // 0x91 is 145, so a squared distance of up to 144 (12 squared) is left alone.
                // Anything farther is pulled to exactly 12 units along the same angle, using
                // rcos*12>>12. dx = 20 with dy = 0 gives angle 0 and rcos 4096, so x = S4 + 12.
                c.V1 = ((int)c.V1 < 0x91) ? 1u : 0u;
                if (c.V1 != 0u) {
                    // The pass counter advances on both branches.
                    c.S7 = c.S7 + 1u;
                } else {
                    c.S7 = c.S7 + 1u;
                    c.S0 = c.S0 << 0x10;
                    c.S0 = (uint)((int)c.S0 >> 0x10);
                    c.A0 = c.S0;
                    c.RA = 0x8019F9E0;
                    rcos(c, m);
                    c.A0 = c.S0;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = (uint)((int)c.V1 >> 0xC);
                    c.V1 = c.S4 + c.V1;
                    a.WriteU16(c.S3 - 0x4, (ushort)c.V1);
                    c.RA = 0x8019FA00;
                    rsin(c, m);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = (uint)((int)c.V1 >> 0xC);
                    c.V1 = c.S5 + c.V1;
                    a.WriteU16(c.S3, (ushort)c.V1);
                }
                // The next pass measures from this slot's position after any clamp, so each link
                // limits the next. The final pass pulls the entity itself within 12 units of the
                // first slot.
                c.S4 = (uint)(short)a.ReadU16(c.S3 - 0x4);
                c.S5 = (uint)(short)a.ReadU16(c.S3 + 0);
                c.V0 = ((int)c.S7 < 6) ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.S3 = c.S3 - 0xBC;
            }
            c.S3 = c.S3 - 0xBC;
            // A nonzero word at 0x801806E8 clears +0x56 and +0x3C after all phase and segment
            // work.
            c.V0 = 0x80180000;
            c.V0 = a.ReadU32(c.V0 + 0x6E8);
            if (c.V0 != 0u) {
                a.WriteU16(c.S6 + 0x56, (ushort)0u);
                a.WriteU16(c.S6 + 0x3C, (ushort)0u);
            }
            // Restores RA and S0 to S7 from the frame and releases its 0x38 bytes.
            c.RA = a.ReadU32(c.SP + 0x30);
            c.S7 = a.ReadU32(c.SP + 0x2C);
            c.S6 = a.ReadU32(c.SP + 0x28);
            c.S5 = a.ReadU32(c.SP + 0x24);
            c.S4 = a.ReadU32(c.SP + 0x20);
            c.S3 = a.ReadU32(c.SP + 0x1C);
            c.S2 = a.ReadU32(c.SP + 0x18);
            c.S1 = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x38;
        }
    }
}
