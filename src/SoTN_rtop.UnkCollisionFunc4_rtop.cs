/*
 * Entity routines that run against a CpuContext register file and a PSMemory address space. Each
 * takes its arguments in A0–A2 and returns any result in V0. Each saves the S registers it uses
 * and RA into a frame it carves from SP, and restores them before returning, so values kept in S
 * registers survive the calls in between. Several routines read one shared global, the word at
 * 0x8006C3B8 (0x80070000 - 0x3C48), which points to the object they probe, adjust or copy from.
 * Callers must pass the entity pointer in A0, and SP must point to writable stack memory.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rtop {
    /// <summary>
    /// Probes the object pointed to by the global at 0x8006C3B8 in one of four directions chosen by
    /// A0 &amp; 3. It may shift the object's halfword coordinates at +2/+6 and rewrite its words at
    /// +0/+4/+8/+12. It returns in V0 a byte that packs the direction code, a 0x40/0x80 hit kind
    /// and flag bits taken from the probe result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc4_rtop(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The 0x58-byte frame holds the probe's result buffer at SP+0x10..0x37, which the code
        // reads as halfwords at +0x10, +0x24, +0x28, +0x2C and +0x30. The saved registers sit at
        // 0x38..0x53.
        c.SP -= 0x58;
        mem.WriteU32(c.SP + 0x38, c.S0);
        // The direction argument is parked in S0 because MoveEntity_rtop may overwrite A0.
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x50, c.RA);
        mem.WriteU32(c.SP + 0x4C, c.S5);
        mem.WriteU32(c.SP + 0x48, c.S4);
        mem.WriteU32(c.SP + 0x44, c.S3);
        mem.WriteU32(c.SP + 0x40, c.S2);
        mem.WriteU32(c.SP + 0x3C, c.S1);
        c.RA = 0x801AA07C;
        // MoveEntity_rtop runs before any coordinate is read, so every probe below starts from the
        // values it leaves behind.
        MoveEntity_rtop(c, m);
        // S1, S2, S4 and S5 default to 0, so each field of the packed result stays empty unless a
        // branch below sets it.
        c.S2 = 0;
        c.S4 = 0;
        c.S5 = 0;
        // Masking with 3 keeps only values 0..3, so exactly one of the four branches runs. S0
        // keeps these two bits as the low field of the result unless that branch rewrites it.
        c.S0 = c.S0 & 0x3;
        c.V1 = c.S0 & 0xFF;
        c.V0 = 0x1;
        c.S1 = 0;
        // A2 points at the result buffer the probe fills. It is set again after each probe because
        // the dispatched call may change A2.
        c.A2 = c.SP + 0x10;
        // Direction 0 moves the halfword at +6 by +3, probes there, and on a miss reflects the
        // word at +8 into +12. On a hit it applies a correction from the buffer and probes again.
        if (c.V1 == 0x0) {
            c.A3 = CpuContext.R0;
            c.V0 = 0x80070000;
            // The global pointer is re-read from memory after each call rather than kept in a
            // register, so any change a callee makes to it is seen.
            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
            c.S3 = 0x80040000;
            // S3 = 0x8003C7BC, a word that holds the probe's function address. It is kept in a
            // saved register so the second probe in this branch can reuse it after the first call.
            c.S3 = c.S3 - 0x3844;
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
            c.A1 = c.A1 + 3;
            // The +3 is written back before the probe and remains in the field whichever branch
            // follows.
            mem.WriteU16(c.V0 + 6, (ushort)(c.A1));
            // The shift left by 16 and arithmetic shift right by 16 sign-extend the low halfword.
            // For example, 0xFFFF becomes 0xFFFFFFFF (-1) and 0x0105 stays 0x105.
            c.A1 = c.A1 << 16;
            // sll       $a1, $a1, 16
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            // sra       $a1, 16
            c.RA = 0x801AA10C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); // jalr      $v0
            // The probe is treated as a miss only when the whole first word of the buffer is zero.
            c.V0 = mem.ReadU32(c.SP + 0x10);
            // lw        $v0, 0x10($sp)
            c.A2 = c.SP + 0x10;
            // On a miss, S2 becomes 0x80 and the word at +0 is reduced by the word at +8. The
            // direction code is 3 if +8 was positive. Otherwise it is 2, and +8 is negated first.
            if (c.V0 == 0) {
                c.A0 = 0x80070000;
                c.A0 = mem.ReadU32(c.A0 - 0x3C48);
                c.S2 = 0x80;
                c.V0 = mem.ReadU32(c.A0);
                c.V1 = mem.ReadU32(c.A0 + 8);
                c.A1 = mem.ReadU32(c.A0 + 8);
                c.V0 = c.V0 - c.V1;
                mem.WriteU32(c.A0, c.V0);
                // Example: +8 = -0x8000 gives S0 = 2 and +8 = 0x8000, which then moves to +12. +8
                // = 0x8000 gives S0 = 3 and +12 = 0x8000. Either way +8 ends at 0.
                if ((int)c.A1 <= 0) {
                    c.S0 = 0x2;
                    c.V0 = 0 - c.A1;
                    mem.WriteU32(c.A0 + 8, c.V0);
                } else {
                    c.S0 = 0x3;
                }
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                c.V1 = mem.ReadU32(c.V0 + 8);
                mem.WriteU32(c.V0 + 8, 0);
                mem.WriteU32(c.V0 + 12, c.V1);
            } else {
                // On a hit, S1 keeps the first probe's flag halfword. The halfword at SP+0x28 is
                // added permanently to +6, and the second probe runs at that adjusted +6 minus 4.
                c.A3 = CpuContext.R0;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                c.S1 = mem.ReadU16(c.SP + 0x10);
                c.V1 = mem.ReadU16(c.SP + 0x28);
                c.A1 = mem.ReadU16(c.V0 + 6);
                c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
                c.A1 = c.A1 + c.V1;
                mem.WriteU16(c.V0 + 6, (ushort)(c.A1));
                c.A1 = c.A1 - 4;
                c.A1 = c.A1 << 16;
                c.V0 = mem.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801AA158;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 0x10);
                // Only bit 1 of the second result matters here. If it is clear, S2 stays 0, S0
                // keeps the input direction, and +8/+12 are left untouched.
                c.V0 = c.V0 & 0x2;
                if (c.V0 != 0) {
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 - 0x3C48);
                    c.V0 = mem.ReadU32(c.V1 + 8);
                    c.S2 = 0x40;
                    // Example: +8 = 0x10000 gives S0 = 2 and +12 = -0x10000. +8 = -0x10000 gives
                    // S0 = 3; +8 is negated and read back as 0x10000, so +12 is again -0x10000.
                    // Either way +8 ends at 0.
                    if ((int)c.V0 <= 0) {
                        c.S0 = 0x3;
                        c.V0 = 0 - c.V0;
                        mem.WriteU32(c.V1 + 8, c.V0);
                        c.V1 = 0x80070000;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
                        c.V0 = mem.ReadU32(c.V1 + 8);
                    } else {
                        c.S0 = 0x2;
                    }
                    mem.WriteU32(c.V1 + 8, 0);
                    c.V0 = 0 - c.V0;
                    mem.WriteU32(c.V1 + 12, c.V0);
                }
            }
        } else if (c.V1 == 0x1) {
            c.A3 = CpuContext.R0;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
            c.S3 = 0x80040000;
            c.S3 = c.S3 - 0x3844;
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
            c.A1 = c.A1 - 3;
            mem.WriteU16(c.V0 + 6, (ushort)(c.A1));
            c.A1 = c.A1 << 16;
            // sll       $a1, $a1, 16
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            // sra       $a1, 16
            c.RA = 0x801AA218;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); // jalr      $v0
            c.V0 = mem.ReadU32(c.SP + 0x10);
            // lw        $v0, 0x10($sp)
            c.A2 = c.SP + 0x10;
            if (c.V0 == 0) {
                c.A0 = 0x80070000;
                c.A0 = mem.ReadU32(c.A0 - 0x3C48);
                c.S2 = 0x80;
                c.V0 = mem.ReadU32(c.A0);
                c.V1 = mem.ReadU32(c.A0 + 8);
                c.A1 = mem.ReadU32(c.A0 + 8);
                c.V0 = c.V0 - c.V1;
                mem.WriteU32(c.A0, c.V0);
                // Same code choice as direction 0. Here +12 receives the negated value: +8 =
                // 0x8000 gives S0 = 3 and +12 = -0x8000.
                if ((int)c.A1 <= 0) {
                    c.S0 = 0x2;
                    c.V0 = 0 - c.A1;
                    mem.WriteU32(c.A0 + 8, c.V0);
                } else {
                    c.S0 = 0x3;
                }
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 - 0x3C48);
                c.V0 = mem.ReadU32(c.V1 + 8);
                mem.WriteU32(c.V1 + 8, 0);
                c.V0 = 0 - c.V0;
                mem.WriteU32(c.V1 + 12, c.V0);
            } else {
                c.A3 = CpuContext.R0;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                c.S1 = mem.ReadU16(c.SP + 0x10);
                c.V1 = mem.ReadU16(c.SP + 0x30);
                c.A1 = mem.ReadU16(c.V0 + 6);
                c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
                c.A1 = c.A1 + c.V1;
                mem.WriteU16(c.V0 + 6, (ushort)(c.A1));
                c.A1 = c.A1 + 4;
                c.A1 = c.A1 << 16;
                c.V0 = mem.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801AA264;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x2;
                if (c.V0 != 0) {
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 - 0x3C48);
                    c.V0 = mem.ReadU32(c.V1 + 8);
                    c.S2 = 0x40;
                    // S0 is 3 when +8 was not positive, and +12 receives the value with its sign
                    // made positive. For example, -0x8000 gives +12 = 0x8000 and S0 = 3.
                    if ((int)c.V0 <= 0) {
                        c.S0 = 0x3;
                        c.V0 = 0 - c.V0;
                        mem.WriteU32(c.V1 + 8, c.V0);
                    } else {
                        c.S0 = 0x2;
                    }
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                    c.V1 = mem.ReadU32(c.V0 + 8);
                    mem.WriteU32(c.V0 + 8, 0);
                    mem.WriteU32(c.V0 + 12, c.V1);
                }
            }
        } else if (c.V1 == 0x2) {
            c.A3 = CpuContext.R0;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
            c.S3 = 0x80040000;
            c.S3 = c.S3 - 0x3844;
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
            c.A0 = c.A0 + 3;
            mem.WriteU16(c.V0 + 2, (ushort)(c.A0));
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801AA358;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.A2 = c.SP + 0x10;
            // On a miss, +4 is reduced by +12. S0 is 1 if +12 was positive, otherwise 0 and +12 is
            // negated. +8 then receives +12 and +12 is cleared.
            if (c.V0 == 0) {
                c.A0 = 0x80070000;
                c.A0 = mem.ReadU32(c.A0 - 0x3C48);
                c.S2 = 0x80;
                c.V0 = mem.ReadU32(c.A0 + 4);
                c.V1 = mem.ReadU32(c.A0 + 12);
                c.A1 = mem.ReadU32(c.A0 + 12);
                c.V0 = c.V0 - c.V1;
                mem.WriteU32(c.A0 + 4, c.V0);
                if ((int)c.A1 <= 0) {
                    c.S0 = 0x0;
                    c.V0 = 0 - c.A1;
                    mem.WriteU32(c.A0 + 12, c.V0);
                } else {
                    c.S0 = 0x1;
                }
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                c.V1 = mem.ReadU32(c.V0 + 12);
                mem.WriteU32(c.V0 + 12, 0);
                mem.WriteU32(c.V0 + 8, c.V1);
            } else {
                // The correction comes from SP+0x24 and is added to +2, and the second probe runs
                // at corrected +2 minus 4. This direction tests bit 0 of the result, not bit 1.
                c.A3 = CpuContext.R0;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                c.S1 = mem.ReadU16(c.SP + 0x10);
                c.V1 = mem.ReadU16(c.SP + 0x24);
                c.A0 = mem.ReadU16(c.V0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(c.V0 + 2, (ushort)(c.A0));
                c.A0 = c.A0 - 4;
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU32(c.S3);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801AA3A4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x1;
                if (c.V0 != 0) {
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 - 0x3C48);
                    c.V0 = mem.ReadU32(c.V1 + 12);
                    c.S2 = 0x40;
                    // Example: +12 = -0x4000 gives S0 = 1; +12 is negated, read back as 0x4000, so
                    // +8 = -0x4000. +12 = 0x4000 gives S0 = 0 and +8 = -0x4000.
                    if ((int)c.V0 <= 0) {
                        c.S0 = 0x1;
                        c.V0 = 0 - c.V0;
                        mem.WriteU32(c.V1 + 12, c.V0);
                        c.V1 = 0x80070000;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
                        c.V0 = mem.ReadU32(c.V1 + 12);
                    } else {
                        c.S0 = 0x0;
                    }
                    mem.WriteU32(c.V1 + 12, 0);
                    c.V0 = 0 - c.V0;
                    mem.WriteU32(c.V1 + 8, c.V0);
                }
            }
        } else if (c.V1 == 0x3) {
            c.A3 = CpuContext.R0;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
            c.S3 = 0x80040000;
            c.S3 = c.S3 - 0x3844;
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
            c.A0 = c.A0 - 3;
            mem.WriteU16(c.V0 + 2, (ushort)(c.A0));
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801AA460;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.A2 = c.SP + 0x10;
            if (c.V0 == 0) {
                c.A0 = 0x80070000;
                c.A0 = mem.ReadU32(c.A0 - 0x3C48);
                c.S2 = 0x80;
                c.V0 = mem.ReadU32(c.A0 + 4);
                c.V1 = mem.ReadU32(c.A0 + 12);
                c.A1 = mem.ReadU32(c.A0 + 12);
                c.V0 = c.V0 - c.V1;
                mem.WriteU32(c.A0 + 4, c.V0);
                if ((int)c.A1 <= 0) {
                    c.S0 = 0x0;
                    c.V0 = 0 - c.A1;
                    mem.WriteU32(c.A0 + 12, c.V0);
                } else {
                    c.S0 = 0x1;
                }
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 - 0x3C48);
                c.V0 = mem.ReadU32(c.V1 + 12);
                mem.WriteU32(c.V1 + 12, 0);
                c.V0 = 0 - c.V0;
                mem.WriteU32(c.V1 + 8, c.V0);
            } else {
                c.A3 = CpuContext.R0;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                c.S1 = mem.ReadU16(c.SP + 0x10);
                c.V1 = mem.ReadU16(c.SP + 0x2C);
                c.A0 = mem.ReadU16(c.V0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(c.V0 + 2, (ushort)(c.A0));
                c.A0 = c.A0 + 4;
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU32(c.S3);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801AA4AC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x1;
                if (c.V0 != 0) {
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 - 0x3C48);
                    c.V0 = mem.ReadU32(c.V1 + 12);
                    c.S2 = 0x40;
                    if ((int)c.V0 <= 0) {
                        c.S0 = 0x1;
                        c.V0 = 0 - c.V0;
                        mem.WriteU32(c.V1 + 12, c.V0);
                    } else {
                        c.S0 = 0x0;
                    }
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                    c.V1 = mem.ReadU32(c.V0 + 12);
                    mem.WriteU32(c.V0 + 12, 0);
                    mem.WriteU32(c.V0 + 8, c.V1);
                }
            }
        }
        // S1 is nonzero only on the hit paths, where it holds the first probe's flag halfword, so
        // the misses add nothing here. The tests run in order and a later match overwrites S4. For
        // example, flags 0x9000 give S4 = 8, and 0x3000 gives 0xC.
        c.V0 = c.S1 & 0x8000;
        // andi      $v0, $s1, 0x8000
        if (c.V0 != CpuContext.R0) {
            c.S4 = 0x4;
        }
        c.V0 = c.S1 & 0x1000;
        // andi      $v0, $s1, 0x1000
        if (c.V0 != CpuContext.R0) {
            c.S4 = 0x8;
        }
        c.V0 = c.S1 & 0x2000;
        // andi      $v0, $s1, 0x2000
        if (c.V0 != CpuContext.R0) {
            c.S4 = 0xC;
        }
        // Bit 0x800 gives S5 = 0x20, and bit 0x4000 gives 0x10. If both are set, 0x10 wins because
        // it is tested last.
        c.V0 = c.S1 & 0x800;
        // andi      $v0, $s1, 0x800
        if (c.V0 != CpuContext.R0) {
            c.S5 = 0x20;
        }
        c.V0 = c.S1 & 0x4000;
        // andi      $v0, $s1, 0x4000
        if (c.V0 != CpuContext.R0) {
            c.S5 = 0x10;
        }
        // The four fields occupy separate bits: S0 in bits 0–1, S4 in bits 2–3, S5 in bits 4–5 and
        // S2 in bits 6–7, so their sum equals their OR. Example: S0 = 2, S2 = 0x40, S4 = 0xC, S5 =
        // 0x20 gives V0 = 0x6E.
        c.V0 = c.S0 + c.S2;
        // addu      $v0, $s0, $s2
        c.V0 = c.S4 + c.V0;
        // addu      $v0, $s4, $v0
        c.S0 = c.S5 + c.V0;
        // addu      $s0, $s5, $v0
        c.V0 = c.S0 & 0xFF;
        // andi      $v0, $s0, 0xFF
        c.RA = mem.ReadU32(c.SP + 0x50);
        // lw        $ra, 0x50($sp)
        c.S5 = mem.ReadU32(c.SP + 0x4C);
        // lw        $s5, 0x4c($sp)
        c.S4 = mem.ReadU32(c.SP + 0x48);
        // lw        $s4, 0x48($sp)
        c.S3 = mem.ReadU32(c.SP + 0x44);
        // lw        $s3, 0x44($sp)
        c.S2 = mem.ReadU32(c.SP + 0x40);
        // lw        $s2, 0x40($sp)
        c.S1 = mem.ReadU32(c.SP + 0x3C);
        // lw        $s1, 0x3c($sp)
        c.S0 = mem.ReadU32(c.SP + 0x38);
        // lw        $s0, 0x38($sp)
        c.SP = c.SP + 0x58;
        // addiu     $sp, $sp, 0x58
        return;
    }

    /// <summary>
    /// Per-call update for the entity in A0. While its halfword at +0x2C is zero, it sets up fields
    /// taken from the halfword at +0x30. Otherwise it advances a counter at +0x52, lowers the word
    /// at +4 and destroys the entity once the counter reaches 0x25.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityIntenseExplosion_rtop(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 0x2C);
        // Setup runs only when +0x2C is zero. This routine does not write +0x2C itself.
        if (c.V0 == 0) {
            // A0 is replaced by the address 0x80180560 for InitializeEntity_rtop. The entity stays
            // reachable through S0, which callees preserve.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x560;
            // addiu     $a0, $a0, 0x560
            c.RA = 0x801AA604;
            InitializeEntity_rtop(c, m);
            // Defaults: +0x16 = 0x8170, +0x54 = 5, +0x56 = 1 and byte +0x18 = 0x30.
            c.V0 = 0x8170;
            mem.WriteU16(c.S0 + 0x16, (ushort)(c.V0)); // sh        $v0, 0x16($s0)
            c.V0 = 0x5;
            // addiu     $v0, $r0, 0x5
            mem.WriteU16(c.S0 + 0x54, (ushort)(c.V0)); // sh        $v0, 0x54($s0)
            c.V0 = 0x1;
            // addiu     $v0, $r0, 0x1
            mem.WriteU16(c.S0 + 0x56, (ushort)(c.V0)); // sh        $v0, 0x56($s0)
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            c.V1 = 0x30;
            // addiu     $v1, $r0, 0x30
            c.V0 = c.V0 & 0xF0;
            // andi      $v0, $v0, 0xF0
            mem.WriteU8(c.S0 + 0x18, (byte)(c.V1)); // sb        $v1, 0x18($s0)
            // A nonzero middle nibble of +0x30 (mask 0xF0) switches +0x16 to 0x8195 and byte +0x18
            // to 0x10.
            if (c.V0 != CpuContext.R0) {
                c.V0 = 0x8195;
                mem.WriteU16(c.S0 + 0x16, (ushort)(c.V0)); // sh        $v0, 0x16($s0)
                c.V0 = 0x10;
                // addiu     $v0, $r0, 0x10
                mem.WriteU8(c.S0 + 0x18, (byte)(c.V0)); // sb        $v0, 0x18($s0)
            }
            // A nonzero high byte of +0x30 replaces +0x24. Otherwise +0x24 keeps whatever
            // InitializeEntity_rtop left there.
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            // lhu       $v0, 0x30($s0)
            c.V0 = c.V0 & 0xFF00;
            // andi      $v0, $v0, 0xFF00
            if (c.V0 != CpuContext.R0) {
                c.V0 = c.V0 >> 8;
                // srl       $v0, $v0, 8
                mem.WriteU16(c.S0 + 0x24, (ushort)(c.V0)); // sh        $v0, 0x24($s0)
            } else {
                c.V0 = c.V0 >> 8;
                // srl       $v0, $v0, 8
            }
            // +0x24 is then raised by 8. For example, +0x30 = 0x0310 gives +0x24 = 3 + 8 = 11,
            // along with the 0x8195/0x10 values above.
            c.V0 = mem.ReadU16(c.S0 + 0x24);
            // lhu       $v0, 0x24($s0)
            c.V0 = c.V0 + 0x8;
            // addiu     $v0, $v0, 0x8
            mem.WriteU16(c.S0 + 0x24, (ushort)(c.V0)); // sh        $v0, 0x24($s0)
        } else {
            // Each later call increments the counter at +0x52 and subtracts 0x4000 from the word
            // at +4.
            c.V0 = mem.ReadU16(c.S0 + 0x52);
            // lhu       $v0, 0x52($s0)
            c.V0 = c.V0 + 0x1;
            // addiu     $v0, $v0, 0x1
            mem.WriteU16(c.S0 + 0x52, (ushort)(c.V0)); // sh        $v0, 0x52($s0)
            c.V0 = mem.ReadU32(c.S0 + 0x4);
            // lw        $v0, 0x4($s0)
            c.V1 = mem.ReadU16(c.S0 + 0x52);
            // lhu       $v1, 0x52($s0)
            c.V0 = c.V0 - 0x4000;
            // addiu     $v0, $v0, -0x4000
            c.V1 = c.V1 & 0x1;
            // andi      $v1, $v1, 0x1
            mem.WriteU32(c.S0 + 0x4, c.V0); // sw        $v0, 0x4($s0)
            // +0x56 advances only on calls where the new counter value is even, so at half the
            // rate of +0x52.
            if (c.V1 == CpuContext.R0) {
                c.V0 = mem.ReadU16(c.S0 + 0x56);
                // lhu       $v0, 0x56($s0)
                c.V0 = c.V0 + 0x1;
                // addiu     $v0, $v0, 0x1
                mem.WriteU16(c.S0 + 0x56, (ushort)(c.V0)); // sh        $v0, 0x56($s0)
            }
            // The signed count is compared with 0x25. If +0x52 starts at 0, the 37th call destroys
            // the entity after +4 has dropped by 37 × 0x4000 = 0x94000, and +0x56 has advanced 18
            // times.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x52);
            // lh        $v0, 0x52($s0)
            c.V0 = (uint)((int)c.V0 < (int)0x25 ? 1 : 0);
            // slti      $v0, $v0, 0x25
            if (c.V0 == CpuContext.R0) {
                c.A0 = c.S0;
                // or        $a0, $s0, $r0
                c.RA = 0x801AA6C0;
                DestroyEntity_rtop(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x14);
        // lw        $ra, 0x14($sp)
        c.S0 = mem.ReadU32(c.SP + 0x10);
        // lw        $s0, 0x10($sp)
        c.SP = c.SP + 0x18;
        // addiu     $sp, $sp, 0x18
        return;
    }

    /// <summary>
    /// Two-phase handler for the entity in A0. The first call (halfword +0x2C zero) initialises the
    /// entity and bumps +0x2C. Later calls move and animate it, and destroy it when animation
    /// reports completion.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitializeUnkEntity_rtop(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 0x2C);
        // InitializeEntity_rtop receives 0x80180560 in A0. The entity pointer stays in S0 across
        // the call.
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x560;
            // addiu     $a0, $a0, 0x560
            c.RA = 0x801AA704;
            InitializeEntity_rtop(c, m);
            // Fixed setup: byte +0x6C = 0xF0, +0x1A = +0x1C = 0x1A0, +0x54 = 8 and +0x56 = 1.
            c.V0 = 0xF0;
            // addiu     $v0, $r0, 0xF0
            mem.WriteU8(c.S0 + 0x6C, (byte)(c.V0)); // sb        $v0, 0x6C($s0)
            c.V0 = 0x1A0;
            // addiu     $v0, $r0, 0x1A0
            mem.WriteU16(c.S0 + 0x1A, (ushort)(c.V0)); // sh        $v0, 0x1A($s0)
            mem.WriteU16(c.S0 + 0x1C, (ushort)(c.V0)); // sh        $v0, 0x1C($s0)
            c.V0 = 0x8;
            // addiu     $v0, $r0, 0x8
            mem.WriteU16(c.S0 + 0x54, (ushort)(c.V0)); // sh        $v0, 0x54($s0)
            c.V0 = 0x1;
            // addiu     $v0, $r0, 0x1
            mem.WriteU16(c.S0 + 0x56, (ushort)(c.V0)); // sh        $v0, 0x56($s0)
            // +0x24 is raised by 0x10 from whatever value it holds after initialisation.
            c.V0 = mem.ReadU16(c.S0 + 0x24);
            c.V1 = mem.ReadU16(c.S0 + 0x30);
            // lhu       $v1, 0x30($s0)
            c.V0 = c.V0 + 0x10;
            // addiu     $v0, $v0, 0x10
            mem.WriteU16(c.S0 + 0x24, (ushort)(c.V0)); // sh        $v0, 0x24($s0)
            // +0x16 takes the value of +0x30 when that is nonzero, and 0x8160 otherwise.
            if (c.V1 == CpuContext.R0) {
                c.V0 = 0x8160;
            } else {
                c.V0 = mem.ReadU16(c.S0 + 0x30);
                // lhu       $v0, 0x30($s0)
            }
            mem.WriteU16(c.S0 + 0x16, (ushort)(c.V0)); // sh        $v0, 0x16($s0)
            // The increment is done after the setup writes. The next call takes the animation
            // branch whenever the incremented value is nonzero.
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            // lhu       $v0, 0x2C($s0)
            c.V0 = c.V0 + 0x1;
            // addiu     $v0, $v0, 0x1
            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0)); // sh        $v0, 0x2C($s0)
        } else {
            // MoveEntity_rtop runs before AnimateEntity_rtop. AnimateEntity_rtop gets the address
            // 0x801812EC in A0 and the entity in A1.
            c.RA = 0x801AA76C;
            MoveEntity_rtop(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x12EC;
            c.A1 = c.S0;
            // or        $a1, $s0, $r0
            c.RA = 0x801AA77C;
            AnimateEntity_rtop(c, m);
            // A zero V0 from AnimateEntity_rtop triggers DestroyEntity_rtop on this same entity.
            // Any other value leaves the entity alive for the next call.
            if (c.V0 == CpuContext.R0) {
                c.A0 = c.S0;
                // or        $a0, $s0, $r0
                c.RA = 0x801AA78C;
                DestroyEntity_rtop(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x14);
        // lw        $ra, 0x14($sp)
        c.S0 = mem.ReadU32(c.SP + 0x10);
        // lw        $s0, 0x10($sp)
        c.SP = c.SP + 0x18;
        // addiu     $sp, $sp, 0x18
        return;
    }

    /// <summary>
    /// Fills the entity slot in A2 from the id in A0 and the source entity in A1. It first destroys
    /// the slot, then stores the id, a table word chosen by the id, copied position and other
    /// fields, a fixed word at +0x34, and a +0x16 value chosen by the source's flag bit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MakeEntityFromId_rtop(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Arguments move into S0 (id), S1 (destination) and S2 (source) so they survive the
        // DestroyEntity_rtop call.
        c.SP = c.SP - 0x20;
        mem.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = c.A1;
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A2;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x1C, c.RA);
        c.A0 = c.S1;
        // or        $a0, $s1, $r0
        c.RA = 0x801AA7C8;
        // DestroyEntity_rtop runs before any field is written, so nothing it does to the slot can
        // undo the values stored after it.
        DestroyEntity_rtop(c, m);
        // Only the low 16 bits of the id are stored at +0x26.
        mem.WriteU16(c.S1 + 0x26, (ushort)(c.S0));
        c.S0 = c.S0 & 0xFFFF;
        // The low 16 bits of the id index a word table at 0x801804A0. For example, id 3 reads the
        // word at 0x801804AC into +0x28.
        c.S0 = c.S0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = mem.ReadU32(c.At + 0x4A0);
        mem.WriteU32(c.S1 + 0x28, c.V0);
        // The halfwords at +2, +6, +0x5A, +0x24 and +0x54 are copied unchanged from the source to
        // the destination.
        c.V0 = mem.ReadU16(c.S2 + 0x2);
        // lhu       $v0, 0x2($s2)
        mem.WriteU16(c.S1 + 0x2, (ushort)(c.V0)); // sh        $v0, 0x2($s1)
        c.V0 = mem.ReadU16(c.S2 + 0x6);
        // lhu       $v0, 0x6($s2)
        mem.WriteU16(c.S1 + 0x6, (ushort)(c.V0)); // sh        $v0, 0x6($s1)
        c.V0 = mem.ReadU16(c.S2 + 0x5A);
        // lhu       $v0, 0x5a($s2)
        mem.WriteU16(c.S1 + 0x5A, (ushort)(c.V0)); // sh        $v0, 0x5a($s1)
        c.V0 = mem.ReadU16(c.S2 + 0x24);
        // lhu       $v0, 0x24($s2)
        c.V1 = 0xCD000000;
        mem.WriteU16(c.S1 + 0x24, (ushort)(c.V0)); // sh        $v0, 0x24($s1)
        c.V0 = mem.ReadU16(c.S2 + 0x54);
        // lhu       $v0, 0x54($s2)
        c.V1 = c.V1 | 0x2000;
        // ori       $v1, $v1, 0x2000
        mem.WriteU32(c.S1 + 0x34, c.V1);
        mem.WriteU16(c.S1 + 0x54, (ushort)(c.V0)); // sh        $v0, 0x54($s1)
        // If bit 15 of the source's +0x16 is set, the destination's +0x16 is taken from the
        // source's +0x6A; otherwise it copies +0x16 itself.
        c.V1 = mem.ReadU16(c.S2 + 0x16);
        // lhu       $v1, 0x16($s2)
        c.V0 = c.V1 & 0x8000;
        // andi      $v0, $v1, 0x8000
        if (c.V0 != CpuContext.R0) {
            c.V0 = mem.ReadU16(c.S2 + 0x6A);
            // lhu       $v0, 0x6a($s2)
            mem.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
        } else {
            mem.WriteU16(c.S1 + 0x16, (ushort)(c.V1));
        }
        c.RA = mem.ReadU32(c.SP + 0x1C);
        // lw        $ra, 0x1c($sp)
        c.S2 = mem.ReadU32(c.SP + 0x18);
        // lw        $s2, 0x18($sp)
        c.S1 = mem.ReadU32(c.SP + 0x14);
        // lw        $s1, 0x14($sp)
        c.S0 = mem.ReadU32(c.SP + 0x10);
        // lw        $s0, 0x10($sp)
        c.SP = c.SP + 0x20;
        // addiu     $sp, $sp, 0x20
        return;
    }

    /// <summary>
    /// Tries to spawn six entities from a pool starting at 0x8007D858. Each one is created with id
    /// 2 from the object pointed to by the global at 0x8006C3B8, and gets a countdown byte plus two
    /// values drawn at random once and shared by all six.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MakeExplosions_rtop(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 0x30;
        mem.WriteU32(c.SP + 0x28, c.RA);
        mem.WriteU32(c.SP + 0x24, c.S5);
        mem.WriteU32(c.SP + 0x20, c.S4);
        mem.WriteU32(c.SP + 0x1C, c.S3);
        mem.WriteU32(c.SP + 0x18, c.S2);
        mem.WriteU32(c.SP + 0x14, c.S1);
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.RA = 0x801AA88C;
        Random_rtop(c, m);
        // S4 is a random value in 0..3, drawn once for the whole batch.
        c.S4 = c.V0 & 0x3;
        c.RA = 0x801AA894;
        Random_rtop(c, m);
        // S3 is ((random & 0xF) << 8) - 0x800, which gives a value from -0x800 to 0x700 in steps
        // of 0x100. For example, 5 gives -0x300, stored later as the halfword 0xFD00.
        c.V0 = c.V0 & 0xF;
        // andi      $v0, $v0, 0xF
        c.V0 = c.V0 << 8;
        // sll       $v0, $v0, 8
        c.S3 = c.V0 - 0x800;
        // addiu     $s3, $v0, -0x800
        c.S1 = CpuContext.R0;
        // or        $s1, $r0, $r0
        c.S2 = 0x80080000;
        // lui       $s2, 0x8008
        c.S2 = c.S2 - 0x27A8; // addiu     $s2, $s2, -0x27a8
        // S5 = 6 is the loop bound. S2 holds the pool base 0x8007D858, and S1 is the index,
        // starting at 0.
        c.S5 = CpuContext.R0 + 0x6;
        // addiu     $s5, $r0, 0x6
        c.A0 = c.S2;
        // or        $a0, $s2, $r0
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S2 + 0x1780;
            // addiu     $a1, $s2, 0x1780
            c.RA = 0x801AA8BC;
            // AllocEntity_rtop searches S2 to S2 + 0x1780 and returns an entity in V0, or 0 when
            // none is available.
            AllocEntity_rtop(c, m);
            c.S0 = c.V0;
            // or        $s0, $v0, $r0
            c.A0 = CpuContext.R0 + 0x2;
            // addiu     $a0, $r0, 0x2
            if (c.S0 != CpuContext.R0) {
                // CreateEntityFromEntity_rtop receives id 2 in A0, the global object in A1 and the
                // new entity in A2.
                c.A1 = 0x80070000;
                c.A1 = mem.ReadU32(c.A1 - 0x3C48);
                c.A2 = c.S0;
                // or        $a2, $s0, $r0
                c.RA = 0x801AA8D8;
                CreateEntityFromEntity_rtop(c, m);
                // Byte +0x85 gets 6 minus the index, so successive entities get 6, 5, 4, 3, 2, 1.
                c.V0 = c.S5 - c.S1;
                mem.WriteU8(c.S0 + 0x85, (byte)(c.V0)); // sb        $v0, 0x85($s0)
                // Every entity spawned in this call gets the same S3 at +0x80 and the same S4 at
                // +0x84.
                mem.WriteU16(c.S0 + 0x80, (ushort)(c.S3)); // sh        $s3, 0x80($s0)
                mem.WriteU8(c.S0 + 0x84, (byte)(c.S4)); // sb        $s4, 0x84($s0)
            }
            // The index advances even when allocation fails, so a full pool yields fewer than six
            // entities and the loop still runs exactly six times.
            c.S1 = c.S1 + 0x1;
            c.V0 = (uint)((int)c.S1 < (int)c.S5 ? 1 : 0);
            // slt       $v0, $s1, $s5
            if (c.V0 == 0u) {
                break;
            }
            // A0 is reloaded on each iteration because the calls inside the loop may overwrite it.
            c.A0 = c.S2;
            // or        $a0, $s2, $r0
        }
        c.A0 = c.S2;
        // or        $a0, $s2, $r0
        c.RA = mem.ReadU32(c.SP + 0x28);
        // lw        $ra, 0x28($sp)
        c.S5 = mem.ReadU32(c.SP + 0x24);
        // lw        $s5, 0x24($sp)
        c.S4 = mem.ReadU32(c.SP + 0x20);
        // lw        $s4, 0x20($sp)
        c.S3 = mem.ReadU32(c.SP + 0x1C);
        // lw        $s3, 0x1c($sp)
        c.S2 = mem.ReadU32(c.SP + 0x18);
        // lw        $s2, 0x18($sp)
        c.S1 = mem.ReadU32(c.SP + 0x14);
        // lw        $s1, 0x14($sp)
        c.S0 = mem.ReadU32(c.SP + 0x10);
        // lw        $s0, 0x10($sp)
        c.SP = c.SP + 0x30;
        // addiu     $sp, $sp, 0x30
        return;
    }
}
