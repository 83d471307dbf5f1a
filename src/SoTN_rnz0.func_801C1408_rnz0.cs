/*
 * Entity update routines that take an entity address in a register and read or write halfword and
 * word fields at fixed offsets from it, with the 0x2C halfword used as a state value, 0x8 and 0xC
 * as signed velocities and 0x80 as a countdown. EntityGremlin_rnz0 runs a state machine. State 0
 * sets the entity up and creates two entities 0xBC bytes apart right after it, then runs state 1
 * in the same call. State 1 bounces the entity using probe calls, state 2 slows it and counts
 * down, and state 0xFF edits 0x56. EntityGremlinEffect_rnz0 runs on those created entities and
 * reaches the first entity through fixed negative offsets, so it depends on that spacing.
 * EntityImpSmoke drifts an entity and passes it to 0x801B001C once AnimateEntity_rnz0 returns
 * zero, while func_801C1408_rnz0 and func_801C1644 end by popping a 0x30-byte frame they never
 * pushed.
 */
using System; using System.Runtime.CompilerServices; using System.Runtime.InteropServices; using ZalriVel.Runtime.Context; using ZalriVel.Runtime.Dispatch; using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static unsafe partial class SoTN_rnz0 {
        /* 0x801C1408 */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1408_rnz0(CpuContext c, IMemory m) {
            // Expects V1 and S2 to be set on entry and a 0x30-byte frame at SP holding S0–S4 and
            // RA. The body runs only when V1 is zero, but the register restore at the end runs
            // either way.
            PSMemory mem = (PSMemory)m;
            if (c.V1 == 0x0) {
                // The low bit of the value returned by 0x801B038C becomes the halfword at 0x14,
                // which then picks the sign of the starting 0x8 velocity.
                c.RA = 0x801C1440;
                Dispatcher.Call(c, m, 0x801B038C);
                c.V0 = (uint)(c.V0 & 0x1);
                mem.WriteU16(c.S2 + 0x14, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 0x14);
                // A nonzero 0x14 gives 0x8 = 0x40000; zero gives 0xFFFC0000, which is -0x40000 as
                // a signed word.
                if (c.V0 != 0x0) {
                    c.V0 = (uint)(0x40000);
                } else {
                    c.V0 = (uint)(0x40000);
                    c.V0 = (uint)(0xFFFC0000u);
                }
                mem.WriteU32(c.S2 + 0x8, c.V0);
                // 0xFFFD0000 | 0x8000 = 0xFFFD8000, i.e. -0x28000, stored as the starting 0xC
                // velocity regardless of 0x14.
                c.V0 = (uint)(0xFFFD0000u);
                c.V0 = (uint)(c.V0 | unchecked((uint)(0x8000)));
                mem.WriteU32(c.S2 + 0xC, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 0x2E);
                // The countdown at 0x80 is reloaded with 0x30 on every call that takes this
                // branch, and the 0x2E counter is incremented.
                c.V1 = (uint)(0x30);
                mem.WriteU16(c.S2 + 0x80, (ushort)c.V1);
                c.V0 = (uint)(c.V0 + 0x1);
                mem.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
                c.V0 = (uint)((int)(short)mem.ReadU16(c.S2 + 0x80) < 0x28 ? 1 : 0);
                if (c.V0 == 0x0) {
                    c.V0 = (uint)(0x3);
                } else {
                    c.V0 = (uint)(0x3);
                    mem.WriteU16(c.S2 + 0x3C, (ushort)c.V0);
                }
                // AnimateEntity_rnz0 gets A0 = 0x80181D70 and A1 = the entity. The damping below
                // runs after both calls, so they see the velocities stored above.
                c.A0 = (uint)(0x80180000u);
                c.A0 = (uint)(c.A0 + 0x1D70);
                c.A1 = c.S2;
                c.RA = 0x801C14A8;
                AnimateEntity_rnz0(c, m);
                c.RA = 0x801C14B0;
                MoveEntity_rnz0(c, m);
                c.V0 = mem.ReadU32(c.S2 + 0x8);
                c.V1 = mem.ReadU32(c.S2 + 0xC);
                // Each velocity loses an eighth of itself by arithmetic shift: 0x40000 - (0x40000
                // >> 3) = 0x38000, and -0x28000 - (-0x5000) = -0x23000. Because the shift rounds
                // toward negative infinity, -1 becomes 0 while +5 stays 5.
                c.A0 = (uint)((int)c.V0 >> 3);
                c.V0 = (uint)(c.V0 - c.A0);
                c.A0 = (uint)((int)c.V1 >> 3);
                mem.WriteU32(c.S2 + 0x8, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 0x80);
                c.V1 = (uint)(c.V1 - c.A0);
                mem.WriteU32(c.S2 + 0xC, c.V1);
                c.V0 = (uint)(c.V0 - 0x1);
                mem.WriteU16(c.S2 + 0x80, (ushort)c.V0);
                c.V0 = (uint)(c.V0 << 16);
                if (c.V0 == 0x0) {
                    c.V0 = mem.ReadU16(c.S2 + 0x2E);
                    c.V0 = (uint)(c.V0 + 0x1);
                    mem.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
                }
            }
            // Pops the 0x30-byte frame, bringing RA and S0–S4 back from SP+0x18..0x2C. This
            // routine never pushed that frame, so it must be entered from code that built one with
            // the same layout.
            c.RA = mem.ReadU32(c.SP + 0x2C);
            c.S4 = mem.ReadU32(c.SP + 0x28);
            c.S3 = mem.ReadU32(c.SP + 0x24);
            c.S2 = mem.ReadU32(c.SP + 0x20);
            c.S1 = mem.ReadU32(c.SP + 0x1C);
            c.S0 = mem.ReadU32(c.SP + 0x18);
            c.SP = (uint)(c.SP + 0x30);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1644(CpuContext c, IMemory m) {
            // Only restores RA and S0–S4 from SP+0x18..0x2C and drops 0x30 bytes of stack, the
            // same layout func_801C1408_rnz0 pops, so it has to be reached with such a frame
            // already in place.
            PSMemory mem = (PSMemory)m;
            c.RA = mem.ReadU32(c.SP + 0x2C);
            c.S4 = mem.ReadU32(c.SP + 0x28);
            c.S3 = mem.ReadU32(c.SP + 0x24);
            c.S2 = mem.ReadU32(c.SP + 0x20);
            c.S1 = mem.ReadU32(c.SP + 0x1C);
            c.S0 = mem.ReadU32(c.SP + 0x18);
            c.SP = (uint)(c.SP + 0x30);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityImpSmoke(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Pushes a 0x18-byte frame saving S0 and RA. S0 keeps the entity address passed in A0
            // because A0 is reused as an argument register.
            c.SP = (uint)(c.SP - 0x18);
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14, c.RA);
            // Setup runs only while the halfword at 0x2C is zero, and this routine itself never
            // writes 0x2C.
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            if (c.V0 == 0x0) {
                c.A0 = (uint)(0x80180000u);
                c.A0 = (uint)(c.A0 + 0xABC);
                c.RA = 0x801C1698;
                InitializeEntity_rnz0(c, m);
                // Halfword 0x24 becomes the halfword at 0x80097408 plus 4; for example, 0x10 gives
                // 0x14.
                c.V0 = (uint)(0x80090000u);
                c.V0 = mem.ReadU16(c.V0 + 0x7408);
                c.V0 = (uint)(c.V0 + 0x4);
                mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                // The coordinates come from 0x800733DA and 0x800733DE, with 0x18 taken off the
                // second. The halfword at 0x800733EC then decides whether 0x2 gets 6 subtracted
                // (nonzero) or 6 added (zero).
                c.V0 = (uint)(0x80070000u);
                c.V0 = mem.ReadU16(c.V0 + 0x33DA);
                mem.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                c.V0 = (uint)(0x80070000u);
                c.V0 = mem.ReadU16(c.V0 + 0x33DE);
                c.V0 = (uint)(c.V0 - 0x18);
                mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                c.V0 = (uint)(0x80070000u);
                c.V0 = mem.ReadU16(c.V0 + 0x33EC);
                if (c.V0 != 0x0) {
                    c.V0 = mem.ReadU16(c.S0 + 0x2);
                    c.V0 = (uint)(c.V0 - 0x6);
                } else {
                    c.V0 = mem.ReadU16(c.S0 + 0x2);
                    c.V0 = (uint)(c.V0 + 0x6);
                }
                mem.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                // 0x80040000 - 0x3824 = 0x8003C7DC, and the routine calls whatever address is
                // stored there, with A0 = 0x6C8.
                c.V0 = (uint)(0x80040000u);
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x6C8;
                c.RA = 0x801C1714;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = (uint)(0x80180000u);
            c.A0 = (uint)(c.A0 + 0x1D88);
            // Adding 0xFFFF8000 subtracts 0x8000 from the word at 0x4 on every call, including the
            // setup call. That word spans the halfword at 0x6 written during setup, so repeated
            // calls also change that halfword.
            c.V1 = (uint)(0xFFFF8000u);
            c.V0 = mem.ReadU32(c.S0 + 0x4);
            c.A1 = c.S0;
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU32(c.S0 + 0x4, c.V0);
            c.RA = 0x801C1734;
            AnimateEntity_rnz0(c, m);
            // A zero result from AnimateEntity_rnz0 (called with A0 = 0x80181D88) passes the
            // entity in A0 to 0x801B001C. A nonzero result leaves the entity alone.
            if (c.V0 == 0x0) {
                c.A0 = c.S0;
                c.RA = 0x801C1744;
                Dispatcher.Call(c, m, 0x801B001C);
            }
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x18);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGremlin_rnz0(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            bool runStep1 = false;
            // Pushes a 0x50-byte frame saving S0–S2 and RA. S1 holds the entity throughout, and
            // SP+0x10 onward serves as the output buffer for the state-1 probe calls.
            c.SP = (uint)(c.SP - 0x50);
            mem.WriteU32(c.SP + 0x44, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 0x4C, c.RA);
            mem.WriteU32(c.SP + 0x48, c.S2);
            mem.WriteU32(c.SP + 0x40, c.S0);
            // Any of the low two bits of the byte at 0x48 forces state 2 through SetStep_rnz0,
            // unless 0x2C already reads 2.
            c.V0 = mem.ReadU8(c.S1 + 0x48);
            c.V0 = (uint)(c.V0 & 0x3);
            if (c.V0 == 0x0) {
                c.V0 = 0x2;
            } else {
                c.V0 = 0x2;
                c.V1 = mem.ReadU16(c.S1 + 0x2C);
                if (c.V1 != c.V0) {
                    c.A0 = 0x2;
                    c.RA = 0x801C179C;
                    SetStep_rnz0(c, m);
                }
            }
            // Bit 0x100 of the word at 0x34 also forces state 2, clearing the halfword at 0x3C
            // first. 0x2C is read again after each SetStep_rnz0 call, so the dispatch below sees
            // the value those calls leave.
            c.V0 = mem.ReadU32(c.S1 + 0x34);
            c.V0 = (uint)(c.V0 & 0x100);
            if (c.V0 == 0x0) {
                c.V0 = 0x2;
                c.V1 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 = 0x1;
            } else {
                c.V0 = 0x2;
                c.V1 = mem.ReadU16(c.S1 + 0x2C);
                if (c.V1 == c.V0) {
                    c.V0 = 0x1;
                } else {
                    c.V0 = 0x1;
                    mem.WriteU16(c.S1 + 0x3C, (ushort)0x0);
                    c.A0 = 0x2;
                    c.RA = 0x801C17CC;
                    SetStep_rnz0(c, m);
                    c.V1 = mem.ReadU16(c.S1 + 0x2C);
                    c.V0 = 0x1;
                }
            }
            // Dispatch on 0x2C. A value of 1 runs the state-1 block at the end. A value of 0 does
            // setup and then also runs state 1 in this call. A value of 2 slows the entity and
            // counts down, 0xFF edits 0x56, and any other value does nothing. Since 0x2C comes
            // from ReadU16, the signed test below 2 admits only 0 and 1.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                runStep1 = true;
            } else {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                if (c.V0 != 0x0) {
                    if (c.V1 == 0x0) {
                        c.A0 = (uint)(0x80180000u);
                        c.A0 = (uint)(c.A0 + 0xAC8);
                        // S0 = 1 serves both as the new 0x56 and as the 0x30 value given to the
                        // second created entity. 0x14 copies this entity's 0x30, and 0x10 becomes
                        // 6.
                        c.S0 = 0x1;
                        c.RA = 0x801C1820;
                        InitializeEntity_rnz0(c, m);
                        // Two entities are created with A0 = 0x35, at S1+0xBC and S1+0x178, which
                        // places them 0xBC bytes apart. S1+0xEC and S1+0xE0 are the first one's
                        // 0x30, set to 0, and its 0x24, set to this entity's 0x24 minus 2.
                        c.A0 = 0x35;
                        c.A1 = (uint)(c.S1 + 0xBC);
                        c.V1 = mem.ReadU16(c.S1 + 0x30);
                        c.V0 = 0x6;
                        mem.WriteU16(c.S1 + 0x56, (ushort)c.S0);
                        mem.WriteU16(c.S1 + 0x10, (ushort)c.V0);
                        mem.WriteU16(c.S1 + 0x14, (ushort)c.V1);
                        c.RA = 0x801C1840;
                        CreateEntityFromCurrentEntity_rnz0(c, m);
                        // S1+0x1A8 and S1+0x19C are the second entity's 0x30, set to 1, and its
                        // 0x24, set to this entity's 0x24 minus 1. EntityGremlinEffect_rnz0 uses
                        // that 0x30 to choose state 1 or 2, and each state reaches back by 0xBC or
                        // 0x178 bytes to this entity.
                        c.A0 = 0x35;
                        c.V0 = mem.ReadU16(c.S1 + 0x24);
                        c.A1 = (uint)(c.S1 + 0x178);
                        mem.WriteU16(c.S1 + 0xEC, (ushort)0x0);
                        c.V0 = (uint)(c.V0 - 0x2);
                        mem.WriteU16(c.S1 + 0xE0, (ushort)c.V0);
                        c.RA = 0x801C185C;
                        CreateEntityFromCurrentEntity_rnz0(c, m);
                        c.V0 = mem.ReadU16(c.S1 + 0x24);
                        mem.WriteU16(c.S1 + 0x1A8, (ushort)c.S0);
                        c.V0 = (uint)(c.V0 - 0x1);
                        mem.WriteU16(c.S1 + 0x19C, (ushort)c.V0);
                        runStep1 = true;
                    }
                } else {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0) {
                        // In state 2, 0x80 is loaded with 0x20 only while 0x2E is zero, and 0x2E
                        // is then incremented, so later state-2 calls keep counting the same timer
                        // down instead of reloading it.
                        c.V0 = 0xFF;
                        c.V0 = mem.ReadU16(c.S1 + 0x2E);
                        if (c.V0 != 0x0) {
                            c.V1 = 0x20;
                        } else {
                            c.V1 = 0x20;
                            c.V0 = mem.ReadU16(c.S1 + 0x2E);
                            mem.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                            c.V0 = (uint)(c.V0 + 0x1);
                            mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                        }
                        // 0x56 = 0x13 is the value that EntityGremlinEffect_rnz0 checks in this
                        // entity before lowering its own 0x6 by 0x10.
                        c.V0 = 0x13;
                        mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                        c.RA = 0x801C1B50;
                        MoveEntity_rnz0(c, m);
                        // Both velocities lose a sixteenth per call. Adding 0xF before the
                        // arithmetic shift makes negative values divide toward zero like positive
                        // ones: 0x10000 becomes 0xF000 and -0x10000 becomes -0xF000. Values from
                        // -15 to 15 give a quotient of 0 and stay unchanged.
                        c.V1 = mem.ReadU32(c.S1 + 0x8);
                        if ((int)c.V1 >= 0) {
                            c.V0 = c.V1;
                        } else {
                            c.V0 = c.V1;
                            c.V0 = (uint)(c.V1 + 0xF);
                        }
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.A0 = mem.ReadU32(c.S1 + 0xC);
                        c.V0 = (uint)(c.V1 - c.V0);
                        mem.WriteU32(c.S1 + 0x8, c.V0);
                        if ((int)c.A0 >= 0) {
                            c.V0 = c.A0;
                        } else {
                            c.V0 = c.A0;
                            c.V0 = (uint)(c.A0 + 0xF);
                        }
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = mem.ReadU16(c.S1 + 0x80);
                        c.V0 = (uint)(c.A0 - c.V0);
                        mem.WriteU32(c.S1 + 0xC, c.V0);
                        // Only the low 16 bits are tested after the decrement, so state 1 is set
                        // exactly when 0x80 goes from 1 to 0. After a reload to 0x20, that happens
                        // on the 32nd call.
                        c.V1 = (uint)(c.V1 - 0x1);
                        mem.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                        c.V1 = (uint)(c.V1 << 16);
                        if (c.V1 == 0x0) {
                            c.A0 = 0x1;
                            c.RA = 0x801C1BAC;
                            SetStep_rnz0(c, m);
                            // After SetStep_rnz0(1), a set 0x100 bit in 0x34 calls 0x801B088C with
                            // A0 = 0x8007D858 (0x80080000 - 0x27A8) and A1 = A0 + 0x1780 =
                            // 0x8007EFD8. A nonzero result becomes the target of
                            // CreateEntityFromEntity_rnz0 with A0 = 2 and gets 1 in its 0x30
                            // halfword. This entity then goes to 0x801B001C whether or not that
                            // result was zero.
                            c.V0 = mem.ReadU32(c.S1 + 0x34);
                            c.V0 = (uint)(c.V0 & 0x100);
                            if (c.V0 != 0x0) {
                                c.A0 = (uint)(0x80080000u);
                                c.A0 = (uint)(c.A0 - 0x27A8);
                                c.A1 = (uint)(c.A0 + 0x1780);
                                c.RA = 0x801C1BD0;
                                Dispatcher.Call(c, m, 0x801B088C);
                                c.S0 = c.V0;
                                if (c.S0 == 0x0) {
                                    c.A0 = 0x2;
                                } else {
                                    c.A0 = 0x2;
                                    c.A1 = c.S1;
                                    c.A2 = c.S0;
                                    c.RA = 0x801C1BE8;
                                    CreateEntityFromEntity_rnz0(c, m);
                                    c.V0 = 0x1;
                                    mem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                                }
                                c.A0 = c.S1;
                                c.RA = 0x801C1BF8;
                                Dispatcher.Call(c, m, 0x801B001C);
                            }
                        }
                    } else {
                        c.V0 = 0xFF;
                        if (c.V1 == c.V0) {
                            bool checkLeft = true;
                            // State 0xFF passes the text at 0x801AAF04 (0x801B0000 - 0x50FC) and
                            // the signed 0x56 to FntPrint, then edits 0x56 from bits 0x80 and 0x20
                            // of the halfword at 0x80097498.
                            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 0x56);
                            c.A0 = (uint)(0x801B0000u);
                            c.A0 = (uint)(c.A0 - 0x50FC);
                            c.RA = 0x801C1C14;
                            SoTN_main.FntPrint(c, m);
                            c.V0 = (uint)(0x80090000u);
                            c.V0 = mem.ReadU16(c.V0 + 0x7498);
                            c.V0 = (uint)(c.V0 & 0x80);
                            // Bit 0x80 raises 0x56 by one only while the latch at 0x30 is clear,
                            // then sets the latch. Clearing the bit clears the latch, so holding
                            // the bit for three calls adds 1 once. While the latch is set, the bit
                            // 0x20 check is skipped as well.
                            if (c.V0 != 0x0) {
                                c.V0 = mem.ReadU16(c.S1 + 0x30);
                                if (c.V0 != 0x0) {
                                    checkLeft = false;
                                } else {
                                    c.V0 = mem.ReadU16(c.S1 + 0x56);
                                    c.V1 = mem.ReadU16(c.S1 + 0x30);
                                    c.V0 = (uint)(c.V0 + 0x1);
                                    c.V1 = (uint)(c.V1 | 0x1);
                                    mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                                    mem.WriteU16(c.S1 + 0x30, (ushort)c.V1);
                                }
                            } else {
                                mem.WriteU16(c.S1 + 0x30, (ushort)0x0);
                            }
                            // Bit 0x20 lowers 0x56 by one in the same edge-triggered way, with
                            // 0x2E as its latch.
                            if (checkLeft) {
                                c.V0 = (uint)(0x80090000u);
                                c.V0 = mem.ReadU16(c.V0 + 0x7498);
                                c.V0 = (uint)(c.V0 & 0x20);
                                if (c.V0 != 0x0) {
                                    c.V0 = mem.ReadU16(c.S1 + 0x2E);
                                    if (c.V0 == 0x0) {
                                        c.V0 = mem.ReadU16(c.S1 + 0x56);
                                        c.V1 = mem.ReadU16(c.S1 + 0x2E);
                                        c.V0 = (uint)(c.V0 - 0x1);
                                        c.V1 = (uint)(c.V1 | 0x1);
                                        mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                                        mem.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
                                    }
                                } else {
                                    mem.WriteU16(c.S1 + 0x2E, (ushort)0x0);
                                }
                            }
                        }
                    }
                }
            }
            // State 1 starts, while 0x2E is zero, by setting 0x8 to 0x10000 if 0x14 is nonzero or
            // to 0xFFFF0000 (-0x10000) if it is zero. It sets 0xC to 0x10000 and increments 0x2E
            // so this start runs once.
            if (runStep1) {
                c.V0 = mem.ReadU16(c.S1 + 0x2E);
                if (c.V0 == 0x0) {
                    c.V0 = mem.ReadU16(c.S1 + 0x14);
                    if (c.V0 != 0x0) {
                        c.V0 = (uint)(0x10000);
                    } else {
                        c.V0 = (uint)(0x10000);
                        c.V0 = (uint)(0xFFFF0000u);
                    }
                    mem.WriteU32(c.S1 + 0x8, c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 0x2E);
                    c.V1 = (uint)(0x10000);
                    mem.WriteU32(c.S1 + 0xC, c.V1);
                    c.V0 = (uint)(c.V0 + 0x1);
                    mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                }
                // AnimateEntity_rnz0 gets A0 = 0x80181DA4 and A1 = the entity, and MoveEntity_rnz0
                // runs before the velocities are read below.
                c.A0 = (uint)(0x80180000u);
                c.A0 = (uint)(c.A0 + 0x1DA4);
                c.A1 = c.S1;
                c.RA = 0x801C18B8;
                AnimateEntity_rnz0(c, m);
                c.RA = 0x801C18C0;
                MoveEntity_rnz0(c, m);
                // 0x14 follows the sign of 0x8: it is 1 when 0x8 is positive and 0 when 0x8 is
                // zero or negative. It is set before the probes, so a reversal below shows up in
                // 0x14 only on the next call.
                c.V0 = mem.ReadU32(c.S1 + 0x8);
                if ((int)c.V0 <= 0) {
                    c.V0 = 0x1;
                    mem.WriteU16(c.S1 + 0x14, (ushort)0x0);
                } else {
                    c.V0 = 0x1;
                    mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                }
                // The horizontal probe calls the address stored at 0x8003C7BC (0x80040000 -
                // 0x3844). A0/A1 are a point 16 units from 0x2/0x6 in the direction of 0x8, A2 =
                // SP+0x10 is the output buffer and A3 = 0. Afterwards only bit 0 of the buffer's
                // first word is tested.
                c.S2 = (uint)(short)mem.ReadU16(c.S1 + 0x2);
                c.V0 = mem.ReadU32(c.S1 + 0x8);
                c.S0 = (uint)(short)mem.ReadU16(c.S1 + 0x6);
                if ((int)c.V0 <= 0) {
                    c.A1 = c.S0;
                    c.S2 = (uint)(c.S2 - 0x10);
                    c.A0 = c.S2;
                    c.A2 = (uint)(c.SP + 0x10);
                    c.V0 = (uint)(0x80040000u);
                    c.V0 = mem.ReadU32(c.V0 - 0x3844);
                    c.A3 = 0x0;
                    c.RA = 0x801C197C;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 0x10);
                    c.V0 = (uint)(c.V0 & 0x1);
                    // With bit 0 clear, the probe point plus the signed halfword at 0x8007308E is
                    // compared with the word at 0x800730C0, and below it 0x8 turns to +0x10000.
                    // For example, 0x2 = 100 probes at 84; with an offset of 0 and a bound of 90,
                    // 84 < 90 and 0x8 turns positive.
                    if (c.V0 == 0x0) {
                        c.V1 = (uint)(0x10000);
                        c.V1 = (uint)(0x80070000u);
                        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x308E);
                        c.V0 = (uint)(0x80070000u);
                        c.V0 = mem.ReadU32(c.V0 + 0x30C0);
                        c.S2 = (uint)(c.S2 + c.V1);
                        c.V0 = (uint)((int)c.S2 < (int)c.V0 ? 1 : 0);
                        if (c.V0 == 0x0) {
                            c.V0 = (uint)(0x10000);
                        } else {
                            c.V0 = (uint)(0x10000);
                            mem.WriteU32(c.S1 + 0x8, c.V0);
                        }
                    } else {
                        // With bit 0 set, 0x8 turns to +0x10000 and the halfword 0x1C bytes into
                        // the buffer (SP+0x2C) is added to 0x2.
                        c.V1 = (uint)(0x10000);
                        c.V0 = mem.ReadU16(c.S1 + 0x2);
                        c.A0 = mem.ReadU16(c.SP + 0x2C);
                        mem.WriteU32(c.S1 + 0x8, c.V1);
                        c.V0 = (uint)(c.V0 + c.A0);
                        mem.WriteU16(c.S1 + 0x2, (ushort)c.V0);
                    }
                } else {
                    c.A1 = c.S0;
                    c.S2 = (uint)(c.S2 + 0x10);
                    c.A0 = c.S2;
                    c.A2 = (uint)(c.SP + 0x10);
                    c.V0 = (uint)(0x80040000u);
                    c.V0 = mem.ReadU32(c.V0 - 0x3844);
                    c.A3 = 0x0;
                    c.RA = 0x801C1910;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 0x10);
                    c.V0 = (uint)(c.V0 & 0x1);
                    // The positive side mirrors this. 0x8 becomes 0xFFFF0000 when the probe point
                    // plus the same offset exceeds the word at 0x800730C8, or when bit 0 is set,
                    // in which case the halfword at buffer offset 0x14 (SP+0x24) is added to 0x2.
                    if (c.V0 == 0x0) {
                        c.V1 = (uint)(0xFFFF0000u);
                        c.V1 = (uint)(0x80070000u);
                        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x308E);
                        c.V0 = (uint)(0x80070000u);
                        c.V0 = mem.ReadU32(c.V0 + 0x30C8);
                        c.S2 = (uint)(c.S2 + c.V1);
                        c.V0 = (uint)((int)c.V0 < (int)c.S2 ? 1 : 0);
                        if (c.V0 == 0x0) {
                            c.V0 = (uint)(0xFFFF0000u);
                        } else {
                            c.V0 = (uint)(0xFFFF0000u);
                            mem.WriteU32(c.S1 + 0x8, c.V0);
                        }
                    } else {
                        c.V1 = (uint)(0xFFFF0000u);
                        c.V0 = mem.ReadU16(c.S1 + 0x2);
                        c.A0 = mem.ReadU16(c.SP + 0x24);
                        mem.WriteU32(c.S1 + 0x8, c.V1);
                        c.V0 = (uint)(c.V0 + c.A0);
                        mem.WriteU16(c.S1 + 0x2, (ushort)c.V0);
                    }
                }
                // The vertical probe repeats the test along 0x6 for 0xC, probing 16 units to the
                // negative side when 0xC <= 0 and 16 to the positive side otherwise. It uses the
                // halfword at 0x80073092 and the words at 0x800730C4 and 0x800730CC, and sets 0xC
                // to +0x10000 or 0xFFFF0000 in the same way.
                c.S2 = (uint)(short)mem.ReadU16(c.S1 + 0x2);
                c.V0 = mem.ReadU32(c.S1 + 0xC);
                c.S0 = (uint)(short)mem.ReadU16(c.S1 + 0x6);
                if ((int)c.V0 <= 0) {
                    c.A0 = c.S2;
                    c.S0 = (uint)(c.S0 - 0x10);
                    c.A1 = c.S0;
                    c.A2 = (uint)(c.SP + 0x10);
                    c.V0 = (uint)(0x80040000u);
                    c.V0 = mem.ReadU32(c.V0 - 0x3844);
                    c.A3 = 0x0;
                    c.RA = 0x801C1A6C;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 0x10);
                    c.V0 = (uint)(c.V0 & 0x1);
                    if (c.V0 == 0x0) {
                        c.V1 = (uint)(0x10000);
                        c.V1 = (uint)(0x80070000u);
                        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x3092);
                        c.V0 = (uint)(0x80070000u);
                        c.V0 = mem.ReadU32(c.V0 + 0x30C4);
                        c.S0 = (uint)(c.S0 + c.V1);
                        c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                        if (c.V0 == 0x0) {
                            c.V0 = (uint)(0x10000);
                        } else {
                            c.V0 = (uint)(0x10000);
                            mem.WriteU32(c.S1 + 0xC, c.V0);
                        }
                    } else {
                        c.V1 = (uint)(0x10000);
                        c.V0 = mem.ReadU16(c.S1 + 0x2);
                        c.A0 = mem.ReadU16(c.SP + 0x30);
                        mem.WriteU32(c.S1 + 0xC, c.V1);
                        c.V0 = (uint)(c.V0 + c.A0);
                        mem.WriteU16(c.S1 + 0x2, (ushort)c.V0);
                    }
                } else {
                    c.A0 = c.S2;
                    c.S0 = (uint)(c.S0 + 0x10);
                    c.A1 = c.S0;
                    c.A2 = (uint)(c.SP + 0x10);
                    c.V0 = (uint)(0x80040000u);
                    c.V0 = mem.ReadU32(c.V0 - 0x3844);
                    c.A3 = 0x0;
                    c.RA = 0x801C1A00;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 0x10);
                    c.V0 = (uint)(c.V0 & 0x1);
                    if (c.V0 == 0x0) {
                        c.V1 = (uint)(0xFFFF0000u);
                        c.V1 = (uint)(0x80070000u);
                        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x3092);
                        c.V0 = (uint)(0x80070000u);
                        c.V0 = mem.ReadU32(c.V0 + 0x30CC);
                        c.S0 = (uint)(c.S0 + c.V1);
                        c.V0 = (uint)((int)c.V0 < (int)c.S0 ? 1 : 0);
                        if (c.V0 == 0x0) {
                            c.V0 = (uint)(0xFFFF0000u);
                        } else {
                            c.V0 = (uint)(0xFFFF0000u);
                            mem.WriteU32(c.S1 + 0xC, c.V0);
                        }
                    } else {
                        c.V1 = (uint)(0xFFFF0000u);
                        c.V0 = mem.ReadU16(c.S1 + 0x2);
                        c.A0 = mem.ReadU16(c.SP + 0x28);
                        mem.WriteU32(c.S1 + 0xC, c.V1);
                        c.V0 = (uint)(c.V0 + c.A0);
                        mem.WriteU16(c.S1 + 0x2, (ushort)c.V0);
                    }
                }
                // The signed timer at 0x80 drops by one per call. When it reads zero,
                // PlaySfxPositional_rnz0 gets A0 = 0x691, and the timer is reloaded with
                // (Random_rnz0 result & 0x1F) + 0x28, giving 40 to 71; for example, 0x1234 gives
                // 0x14 + 0x28 = 60. Then 0x801B088C is called with 0x8007A958 and 0x8007C0D8.
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x80);
                if (c.V0 != 0x0) {
                    c.V1 = c.V0;
                    c.V0 = (uint)(c.V1 - 0x1);
                    mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                } else {
                    c.V1 = c.V0;
                    c.A0 = 0x691;
                    c.RA = 0x801C1AD4;
                    PlaySfxPositional_rnz0(c, m);
                    c.RA = 0x801C1ADC;
                    Random_rnz0(c, m);
                    c.V0 = (uint)(c.V0 & 0x1F);
                    c.V0 = (uint)(c.V0 + 0x28);
                    mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                    c.A0 = (uint)(0x80080000u);
                    c.A0 = (uint)(c.A0 - 0x56A8);
                    c.A1 = (uint)(c.A0 + 0x1780);
                    c.RA = 0x801C1AF8;
                    Dispatcher.Call(c, m, 0x801B088C);
                    c.S0 = c.V0;
                    // A nonzero result is filled by CreateEntityFromEntity_rnz0 with A0 = 0x36
                    // from this entity. A zero result creates nothing, and the timer reload still
                    // stands.
                    if (c.S0 == 0x0) {
                        c.A0 = 0x36;
                    } else {
                        c.A0 = 0x36;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801C1B10;
                        CreateEntityFromEntity_rnz0(c, m);
                    }
                }
            }
            // Restores S0–S2 and RA and releases the 0x50-byte frame.
            c.RA = mem.ReadU32(c.SP + 0x4C);
            c.S2 = mem.ReadU32(c.SP + 0x48);
            c.S1 = mem.ReadU32(c.SP + 0x44);
            c.S0 = mem.ReadU32(c.SP + 0x40);
            c.SP = (uint)(c.SP + 0x50);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGremlinEffect_rnz0(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            bool checkParent = false;
            // Pushes a 0x18-byte frame saving S0 and RA, with S0 holding this entity. The first
            // entity is reached through fixed negative offsets, so these states only work for
            // entities at first+0xBC (state 1) or first+0x178 (state 2), as EntityGremlin_rnz0
            // places them.
            c.SP = (uint)(c.SP - 0x18);
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14, c.RA);
            // Dispatch on 0x2C: 0 sets up and returns, 1 and 2 follow the other entity, and any
            // other value does nothing.
            c.V1 = mem.ReadU16(c.S0 + 0x2C);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                // In state 1 the other entity sits 0xBC bytes back, so -0xBA, -0xA8, -0xB6, -0x66
                // and -0x96 are its 0x2, 0x14, 0x6, 0x56 and 0x26. This entity copies its 0x2,
                // 0x14 and 0x6.
                c.A0 = (uint)(0x80180000u);
                c.A0 = (uint)(c.A0 + 0x1DD4);
                c.A1 = c.S0;
                c.RA = 0x801C1D74;
                AnimateEntity_rnz0(c, m);
                c.V1 = mem.ReadU16(c.S0 - 0xBA);
                c.V0 = mem.ReadU16(c.S0 - 0xA8);
                c.A0 = mem.ReadU16(c.S0 - 0xB6);
                mem.WriteU16(c.S0 + 0x2, (ushort)c.V1);
                c.V1 = (uint)(short)mem.ReadU16(c.S0 - 0x66);
                mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                c.V0 = 0x13;
                // When the other entity's 0x56 is 0x13, the value EntityGremlin_rnz0 sets in its
                // state 2, the copied 0x6 is lowered by 0x10.
                if (c.V1 != c.V0) {
                    mem.WriteU16(c.S0 + 0x6, (ushort)c.A0);
                } else {
                    mem.WriteU16(c.S0 + 0x6, (ushort)c.A0);
                    c.V0 = (uint)(c.A0 - 0x10);
                    mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                }
                // The other entity's 0x26 and the constant 0x34 are left in V1 and V0 for the
                // shared check at the end.
                c.V1 = mem.ReadU16(c.S0 - 0x96);
                c.V0 = 0x34;
                checkParent = true;
            } else {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                if (c.V0 != 0x0) {
                    if (c.V1 == 0x0) {
                        // Setup calls InitializeEntity_rnz0 with 0x80180AC8, then clears 0x3C and
                        // sets bit 0x2000 in 0x34. A 0x30 of zero, as in the entity at first+0xBC,
                        // picks state 1 and writes bytes 0x30, 0xC0 and 0x8 at 0x18, 0x6C and
                        // 0x19. Any other 0x30 picks state 2, and following starts on the next
                        // call.
                        c.A0 = (uint)(0x80180000u);
                        c.A0 = (uint)(c.A0 + 0xAC8);
                        c.RA = 0x801C1D1C;
                        InitializeEntity_rnz0(c, m);
                        c.V0 = mem.ReadU32(c.S0 + 0x34);
                        c.V1 = mem.ReadU16(c.S0 + 0x30);
                        mem.WriteU16(c.S0 + 0x3C, (ushort)0x0);
                        c.V0 = (uint)(c.V0 | 0x2000);
                        if (c.V1 == 0x0) {
                            mem.WriteU32(c.S0 + 0x34, c.V0);
                            c.V0 = 0x1;
                            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                            c.V0 = 0x30;
                            mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                            c.V0 = 0xC0;
                            mem.WriteU8(c.S0 + 0x6C, (byte)c.V0);
                            c.V0 = 0x8;
                            mem.WriteU8(c.S0 + 0x19, (byte)c.V0);
                        } else {
                            mem.WriteU32(c.S0 + 0x34, c.V0);
                            c.V0 = 0x2;
                            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                        }
                    }
                } else {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0) {
                        // State 2 matches state 1 with the other entity 0x178 bytes back: -0x176,
                        // -0x164, -0x172, -0x122 and -0x152 are again its 0x2, 0x14, 0x6, 0x56 and
                        // 0x26.
                        c.A0 = (uint)(0x80180000u);
                        c.A0 = (uint)(c.A0 + 0x1DBC);
                        c.A1 = c.S0;
                        c.RA = 0x801C1DBC;
                        AnimateEntity_rnz0(c, m);
                        c.V1 = mem.ReadU16(c.S0 - 0x176);
                        c.V0 = mem.ReadU16(c.S0 - 0x164);
                        c.A0 = mem.ReadU16(c.S0 - 0x172);
                        mem.WriteU16(c.S0 + 0x2, (ushort)c.V1);
                        c.V1 = (uint)(short)mem.ReadU16(c.S0 - 0x122);
                        mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                        c.V0 = 0x13;
                        if (c.V1 != c.V0) {
                            mem.WriteU16(c.S0 + 0x6, (ushort)c.A0);
                        } else {
                            mem.WriteU16(c.S0 + 0x6, (ushort)c.A0);
                            c.V0 = (uint)(c.A0 - 0x10);
                            mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                        }
                        c.V1 = mem.ReadU16(c.S0 - 0x152);
                        c.V0 = 0x34;
                        checkParent = true;
                    }
                }
            }
            // Once the other entity's 0x26 no longer equals 0x34, this entity is passed to
            // 0x801B001C. While the two match, nothing more happens.
            if (checkParent) {
                if (c.V1 != c.V0) {
                    c.A0 = c.S0;
                    c.RA = 0x801C1E00;
                    Dispatcher.Call(c, m, 0x801B001C);
                }
            }
            // Restores S0 and RA and releases the 0x18-byte frame.
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x18);
        }
    }
}
