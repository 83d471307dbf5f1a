/*
 * Helpers for a group of linked halfword records that take their arguments in the A0–A3 registers
 * and in stack slots, and return a value in V0. Each saves the callee-saved registers it uses in
 * its own frame and restores them before returning. All four main routines read a record through
 * the pointer at 0x80070000 − 0x3D94: the halfword at +0x14 chooses whether horizontal differences
 * are negated, and the halfword at +2 is a reference coordinate. func_801C8900 and func_801C8A98
 * share a stage byte at +0xAA of that record and advance it. Most motion goes through
 * TE5_StepTowards, which moves one signed halfword toward a target by a bounded step.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te5 {
    /// <summary>
    /// Takes a point (A0, two 32-bit words), a target point (A1), two output halfwords (A2) and a
    /// record pointer (A3). It writes two angles to A2: the direction to the target plus a
    /// distance-dependent offset, and then the direction from an intermediate point to the target.
    /// It feeds each angle to func_801C7C70 and func_801C7D20, and stores 2 at +50 of the A3 record
    /// and of the record its first word points to.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C84B0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The 88-byte frame holds the saved registers at 56–84, outgoing stack arguments at 16–24,
        // two halfword pairs at 32 and 40, and an intermediate point at 48–55.
        c.SP = c.SP - 88;
        mem.WriteU32(c.SP + 72, c.S4);
        c.S4 = c.A0;
        mem.WriteU32(c.SP + 76, c.S5);
        c.S5 = c.A1;
        mem.WriteU32(c.SP + 64, c.S2);
        c.S2 = c.A2;
        mem.WriteU32(c.SP + 68, c.S3);
        c.S3 = c.A3;
        mem.WriteU32(c.SP + 84, c.RA);
        mem.WriteU32(c.SP + 80, c.S6);
        mem.WriteU32(c.SP + 60, c.S1);
        mem.WriteU32(c.SP + 56, c.S0);
        c.A0 = mem.ReadU32(c.S5 + (uint)0);
        c.V0 = 0x80070000 ;
        c.V0 = mem.ReadU32(c.V0 - 0x3D94);
        c.V1 = mem.ReadU32(c.S4 + (uint)0);
        c.V0 = mem.ReadU16(c.V0 + 0x14);
        // When the halfword at +0x14 of the global record is nonzero, the horizontal difference is
        // negated, so everything below works on a mirrored x.
        if (c.V0 == 0) {
            c.S1 = c.A0 - c.V1;
        } else {
            c.S1 = c.A0 - c.V1;
            c.S1 = (uint)0 - c.S1;
        }
        c.V1 = mem.ReadU32(c.S5 + (uint)4);
        c.V0 = mem.ReadU32(c.S4 + (uint)4);
        // ratan2 receives −dx in A0 and dy in A1. Its V0 result becomes the first angle.
        c.A0 = (uint)0 - c.S1;
        c.S0 = c.V1 - c.V0;
        c.A1 = c.S0 ;
        c.RA = 0x801C8520 ;
        SoTN_main.ratan2(c, m);
        c.V1 = c.S1;
        c.S6 = 0xE00;
        // Adding 0xFF before the arithmetic shift makes the divide-by-256 round toward zero. For
        // example, −0x180 becomes −0x81, which shifts to −1 instead of −2.
        if ((int)c.S1 >= 0) {
            mem.WriteU16(c.S2 + (uint)0, (ushort)c.V0);
        } else {
            mem.WriteU16(c.S2 + (uint)0, (ushort)c.V0);
            c.V1 = c.S1 + 0xFF;
        }
        c.S1 = (uint)((int)c.V1 >> 8);
        if ((int)c.S0 >= 0) {
            c.V1 = c.S0;
        } else {
            c.V1 = c.S0;
            c.V1 = c.S0 + 0xFF;
        }
        {
            // The squares of the two scaled differences are summed, and SquareRoot0 returns the
            // distance in those scaled units.
            var product = (long)(int)c.S1 * (int)c.S1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
        }
        c.V0 = c.LO;
        c.S0 = (uint)((int)c.V1 >> 8);
        {
            var product = (long)(int)c.S0 * (int)c.S0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
        }
        c.A0 = c.LO;
        c.A0 = c.V0 + c.A0;
        c.RA = 0x801C8564 ;
        SoTN_main.SquareRoot0(c, m);
        c.S0 = c.V0;
        // Distances of 0x1F01 and above are clamped to 0x1F00 before scaling. The later
        // square-root argument therefore stays at or above zero.
        c.V0 = (uint)((int)c.S0 < (int)0x1F01 ? 1 : 0);
        if (c.V0 != 0) {
            var product = (long)(int)c.S0 * (int)c.S6;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
        } else {
            var product = (long)(int)c.S0 * (int)c.S6;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.S0 = 0x1F00;
            var clampedProduct = (long)(int)c.S0 * (int)c.S6;
            c.LO = (uint)clampedProduct;
            c.HI = (uint)(clampedProduct >> 32);
        }
        // The result is S0 · 0xE00 / 0x1F00, so the clamped range 0..0x1F00 maps onto 0..0xE00.
        // For example, 0xF80 gives 0x700.
        c.V1 = c.LO;
        c.V0 = 0x1F00;
        if (c.V0 != 0) {
            if (c.V1 == 0x80000000 && c.V0 == uint.MaxValue) {
                c.LO = 0x80000000;
                c.HI = 0;
            } else {
                c.LO = (uint)((int)c.V1 / (int)c.V0);
                c.HI = (uint)((int)c.V1 % (int)c.V0);
            }
        }
        if (c.V0 == 0) {
            Bios.Break(c, m);
        }
        c.At = unchecked((uint)(-1));
        if (c.V0 != c.At) {
            c.At = 0x80000000;
        } else {
            c.At = 0x80000000;
            if (c.V1 == c.At) {
                Bios.Break(c, m);
            }
        }
        c.S0 = c.LO;
        {
            var product = (long)(int)c.S0 * (int)c.S0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
        }
        // 0xC40000 equals 0xE00², so the square root gives the other leg of a right triangle with
        // hypotenuse 0xE00 and side S0. At the clamp (S0 = 0xE00) the argument is zero.
        c.V0 = 0xC40000 ;
        c.A0 = c.LO;
        c.A0 = c.V0 - c.A0;
        c.RA = 0x801C85D0 ;
        SoTN_main.SquareRoot0(c, m);
        c.A0 = c.V0;
        c.A1 = c.S0;
        c.RA = 0x801C85DC ;
        // ratan2(leg, S0) gives the triangle's angle, which is added onto the stored first angle.
        SoTN_main.ratan2(c, m);
        c.A0 = c.S4;
        c.A1 = 0x12;
        c.S0 = c.SP + 48;
        c.V1 = mem.ReadU16(c.S2 + (uint)0);
        c.A3 = c.S0;
        c.V1 = c.V1 + c.V0;
        // The shift pair sign-extends the low 16 bits of the sum, so callees see a signed angle
        // while the stored halfword simply wraps.
        c.A2 = c.V1 << 16;
        c.A2 = (uint)((int)c.A2 >> 16);
        mem.WriteU16(c.S2 + (uint)0, (ushort)c.V1);
        c.RA = 0x801C8604 ;
        // func_801C7C70 receives the A0 point, 0x12, the angle and the output buffer at SP+48. The
        // buffer is later read back as two words.
        func_801C7C70(c, m);
        c.A0 = c.S4;
        c.A2 = c.SP + 32;
        c.A3 = c.S0;
        // Both halfword pairs are set to (5,5). SP+32 goes in A2, and SP+40 goes as the second
        // stack argument.
        c.V0 = 5;
        mem.WriteU16(c.SP + 32 ,(ushort)(c.V0));
        mem.WriteU16(c.SP + 34 ,(ushort)(c.V0));
        mem.WriteU16(c.SP + 40 ,(ushort)(c.V0));
        mem.WriteU16(c.SP + 42 ,(ushort)(c.V0));
        c.A1 = (uint)(short)mem.ReadU16(c.S2 + 0);
        c.S4 = c.SP + 40;
        // These three stack slots at SP+16/20/24 hold the angle, the SP+40 pointer and the record
        // pointer for func_801C7D20, on top of A0–A3.
        mem.WriteU32(c.SP + 20, c.S4);
        mem.WriteU32(c.SP + 24, c.S3);
        mem.WriteU32(c.SP + 16, c.A1);
        c.RA = 0x801C863C ;
        func_801C7D20(c, m);
        c.A0 = c.S0;
        c.A1 = 0xFFFFFFFC;
        c.S6 = 2;
        // The halfword at +50 of the current record is set to 2, and S3 then follows the record's
        // first word, so the second call gets the next record.
        mem.WriteU16(c.S3 + 50 ,(ushort)(c.S6));
        c.A2 = (uint)(short)mem.ReadU16(c.S2 + 0);
        c.S3 = mem.ReadU32(c.S3 + (uint)0);
        c.A3 = c.S0;
        c.RA = 0x801C865C ;
        // This call uses the same buffer as both the point (A0) and the output (A3), with −4 as
        // its second argument.
        func_801C7C70(c, m);
        // The difference is worked out again, this time from the point at SP+48/52 to the target,
        // with the same mirroring flag.
        c.A0 = mem.ReadU32(c.S5 + (uint)0);
        c.V0 = 0x80070000 ;
        c.V0 = mem.ReadU32(c.V0 - 0x3D94);
        c.V1 = mem.ReadU32(c.SP + 48);
        c.V0 = mem.ReadU16(c.V0 + 0x14);
        if (c.V0 == 0) {
            c.S1 = c.A0 - c.V1;
        } else {
            c.S1 = c.A0 - c.V1;
            c.S1 = (uint)0 - c.S1;
        }
        // S2 now points at the second output halfword, which receives the second angle.
        c.S2 = c.S2 + ((uint)(short)2);
        c.V0 = mem.ReadU32(c.S5 + (uint)4);
        c.A1 = mem.ReadU32(c.SP + 52);
        c.A0 = (uint)0 - c.S1;
        c.A1 = c.V0 - c.A1;
        c.RA = 0x801C8698 ;
        SoTN_main.ratan2(c, m);
        c.A0 = c.S0;
        c.A2 = c.SP + 32;
        mem.WriteU16(c.S2 + (uint)0, (ushort)c.V0);
        // The halfword pairs now hold (7,9) at SP+32 and (6,0xA) at SP+40.
        c.V0 = 7;
        mem.WriteU16(c.SP + 32 ,(ushort)(c.V0));
        c.V0 = 9;
        mem.WriteU16(c.SP + 34 ,(ushort)(c.V0));
        c.V0 = 6;
        mem.WriteU16(c.SP + 40 ,(ushort)(c.V0));
        c.V0 = 0xA;
        mem.WriteU16(c.SP + 42 ,(ushort)(c.V0));
        c.A1 = (uint)(short)mem.ReadU16(c.S2 + 0);
        c.A3 = c.S5;
        // S4 still holds SP+40, set before the first func_801C7D20 call.
        mem.WriteU32(c.SP + 20, c.S4);
        mem.WriteU32(c.SP + 24, c.S3);
        mem.WriteU32(c.SP + 16, c.A1);
        c.RA = 0x801C86DC ;
        func_801C7D20(c, m);
        // V0 is left as the first word of the second record.
        c.V0 = mem.ReadU32(c.S3 + (uint)0);
        mem.WriteU16(c.S3 + 50 ,(ushort)(c.S6));
        c.RA = mem.ReadU32(c.SP + 84);
        c.S6 = mem.ReadU32(c.SP + 80);
        c.S5 = mem.ReadU32(c.SP + 76);
        c.S4 = mem.ReadU32(c.SP + 72);
        c.S3 = mem.ReadU32(c.SP + 68);
        c.S2 = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP = c.SP + ((uint)(int)88);
    }

    /// <summary>
    /// Moves the signed halfword at A0 toward target A1 by step A2. If the gap is already under the
    /// step, it writes the target and returns 1; otherwise it returns 0. For example, with value
    /// 20, target 40 and step 16, the first call gives 36 and the second call snaps to 40 and
    /// returns 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_StepTowards(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V1 = (uint)(short)mem.ReadU16(c.A0);
        c.SP = c.SP - 16;
        c.V0 = c.V1 - c.A1;
        if ((int)c.V0 < 0) {
            c.V0 = (uint)0 - c.V0;
        }
        // The compare is strict, so a gap exactly equal to the step moves by a full step and
        // returns 0. It reports 1 only on the next call.
        c.V0 = (uint)((int)c.V0 < (int)c.A2 ? 1 : 0);
        if (c.V0 != 0) {
            c.A3 = c.V1;
            mem.WriteU16(c.A0 + (uint)0, (ushort)c.A1);
            c.V0 = 1;
        } else {
            c.A3 = c.V1;
            // When the target is below the value, the value drops by one step. Starting at 100
            // with target 40 and step 16, it becomes 84.
            c.V0 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.A3 - c.A2;
            } else {
                c.V0 = c.A3 - c.A2;
                mem.WriteU16(c.A0 + (uint)0, (ushort)c.V0);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + (uint)0);
            c.V1 = c.V0;
            // The value is re-read after any downward step. It rises by one step only if it is
            // still below the target, so at most one direction applies per call.
            c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 + c.A2;
            } else {
                c.V0 = c.V1 + c.A2;
                mem.WriteU16(c.A0 + (uint)0, (ushort)c.V0);
            }
            c.V0 = 0;
        }
        c.SP = c.SP + ((uint)(int)16);
    }

    /// <summary>
    /// Steers two three-halfword records, S4 (from A3) and S5 (from A1), using signed coordinate
    /// differences. Each record moves its word 0 by a step and eases words 1 and 2 toward a window
    /// around it. V0 is 1 when the blocked test holds, and 0 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C877C(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000 ;
        c.V0 = mem.ReadU32(c.V0 - 0x3D94);
        c.SP = c.SP - 48;
        mem.WriteU32(c.SP + 36, c.S5);
        c.S5 = c.A1;
        mem.WriteU32(c.SP + 32, c.S4);
        mem.WriteU32(c.SP + 40, c.RA);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 16, c.S0);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 2);
        c.V0 = mem.ReadU16(c.V0 + 0x14);
        // With the 48-byte frame already taken, SP+64 is the caller's first stack-argument slot: a
        // pointer to a limit halfword and a step halfword.
        c.T0 = mem.ReadU32(c.SP + 64);
        // The reference coordinate is moved 2 units toward the mirrored side before the
        // differences are taken.
        if (c.V0 == 0) {
            c.S4 = c.A3;
            c.A1 = c.A1 + 2;
        } else {
            c.S4 = c.A3;
            c.A1 = c.A1 - 2;
        }
        // A3 is the offset from the A2 record's +2 field, and S3 is the offset from the A0
        // record's +2 field. Both are negated together under the mirroring flag.
        c.V0 = (uint)(short)mem.ReadU16(c.A2 + 2);
        c.A3 = c.A1 - c.V0;
        c.V0 = 0x80070000 ;
        c.V0 = mem.ReadU32(c.V0 - 0x3D94);
        c.V1 = (uint)(short)mem.ReadU16(c.A0 + 2);
        c.V0 = mem.ReadU16(c.V0 + 0x14);
        if (c.V0 == 0) {
            c.S3 = c.A1 - c.V1;
        } else {
            c.S3 = c.A1 - c.V1;
            c.A3 = 0 - c.A3;
            c.S3 = (uint)0 - c.S3;
        }
        c.S1 = mem.ReadU16(c.T0 + (uint)0);
        c.V0 = (uint)(short)mem.ReadU16(c.A2 + 0x80);
        c.S2 = mem.ReadU16(c.T0 + 2);
        bool blocked = false;
        // The blocked test only applies when the A2 record's halfword at +0x80 is nonzero. It then
        // requires both S1 < A3 and S3 < −S1.
        if (c.V0 == 0) {
            c.V0 = (uint)((int)c.S1 < (int)c.A3 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.S1 < (int)c.A3 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0 - c.S1;
            } else {
                c.V0 = 0 - c.S1;
                c.V0 = (uint)((int)c.S3 < (int)c.V0 ? 1 : 0);
                blocked = c.V0 != 0;
                c.V0 = 1;
            }
        }
        if (!blocked) {
            // When A3 is below the limit, S4 word 0 advances by the step and the window base is
            // (new − 0x300). Otherwise it stays put and the base is (word 0 − 0x240).
            c.V0 = (uint)((int)c.A3 < (int)c.S1 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S4 + (uint)0);
                c.V0 = c.V0 + c.S2;
                c.S0 = c.V0 - 0x300;
                mem.WriteU16(c.S4 + (uint)0, (ushort)c.V0);
            } else {
                c.V0 = mem.ReadU16(c.S4 + (uint)0);
                c.S0 = c.V0 - 0x240;
            }
            c.A0 = c.S4 + 2;
            // The shift pair sign-extends the base, so the window centre is treated as a signed
            // 16-bit value.
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            // Word 1 eases toward base − 0x100 and word 2 toward base + 0x100, both using the same
            // step.
            c.A1 = c.S0 - 0x100;
            c.A2 = c.S2;
            c.RA = 0x801C8868 ;
            TE5_StepTowards(c, m);
            c.A0 = c.S4 + 4;
            c.A1 = c.S0 + 0x100;
            c.A2 = c.S2;
            c.RA = 0x801C8878 ;
            TE5_StepTowards(c, m);
            // For S5 the direction is reversed: word 0 decreases by the step when −S1 < S3, and
            // the base offsets 0x240 and 0x300 swap.
            c.V0 = 0 - c.S1;
            c.V0 = (uint)((int)c.V0 < (int)c.S3 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S5 + (uint)0);
                c.V0 = c.V0 - c.S2;
                c.S0 = c.V0 - 0x240;
                mem.WriteU16(c.S5 + (uint)0, (ushort)c.V0);
            } else {
                c.V0 = mem.ReadU16(c.S5 + (uint)0);
                c.S0 = c.V0 - 0x300;
            }
            c.A0 = c.S5 + 2;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A1 = c.S0 - 0x100;
            c.A2 = c.S2;
            c.RA = 0x801C88C4 ;
            TE5_StepTowards(c, m);
            c.A0 = c.S5 + 4;
            c.A1 = c.S0 + 0x100;
            c.A2 = c.S2;
            c.RA = 0x801C88D4 ;
            TE5_StepTowards(c, m);
            c.V0 = 0;
        }
        c.RA = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + ((uint)(int)48);
    }

    /// <summary>
    /// Pulls the A0 record's +2 field back within a limit of the reference coordinate, then runs a
    /// staged sequence on the halfwords at A3 driven by the global stage byte. V0 is 1 when
    /// blocked, and 0 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C8900(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 40;
        c.A1 = 0x80070000 ;
        c.A1 = mem.ReadU32(c.A1 - 0x3D94);
        c.T0 = c.A0;
        mem.WriteU32(c.SP + 24, c.S0);
        c.S0 = c.A3;
        mem.WriteU32(c.SP + 32, c.RA);
        mem.WriteU32(c.SP + 28, c.S1);
        c.A0 = (uint)(short)mem.ReadU16(c.T0 + 2);
        c.V0 = (uint)(short)mem.ReadU16(c.A2 + 2);
        c.V1 = (uint)(short)mem.ReadU16(c.A1 + 2);
        c.A1 = mem.ReadU16(c.A1 + 0x14);
        c.T2 = c.V1 - c.V0;
        // SP+56 is the caller's first stack slot. It points to a limit T1 and a step S1.
        c.V0 = mem.ReadU32(c.SP + 56);
        c.T1 = mem.ReadU16(c.V0 + 0);
        c.S1 = mem.ReadU16(c.V0 + 2);
        if (c.A1 == 0) {
            c.A3 = c.V1 - c.A0;
        } else {
            c.A3 = c.V1 - c.A0;
            c.T2 = 0 - c.T2;
            c.A3 = 0 - c.A3;
        }
        // If the mirrored offset A3 is below −(T1+6), the +2 field is moved so the offset becomes
        // exactly −(T1+6). For example, with T1 = 10 and A3 = −20 (no mirroring), the field drops
        // by 4.
        c.V0 = c.T1 + 6;
        c.V1 = 0 - c.V0;
        c.V0 = (uint)((int)c.A3 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0) {
            if (c.A1 == 0) {
                c.V0 = c.V1 - c.A3;
                c.V0 = c.A0 - c.V0;
            } else {
                c.V0 = c.V1 - c.A3;
                c.V0 = c.A0 + c.V0;
            }
            mem.WriteU16(c.T0 + 2, (ushort)c.V0);
        }
        bool blocked = false;
        // The blocked test uses the A3 value computed before the clamp above.
        c.V0 = (uint)(short)mem.ReadU16(c.A2 + 0x80);
        if (c.V0 == 0) {
            c.V0 = (uint)((int)c.T1 < (int)c.T2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.T1 < (int)c.T2 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0 - c.T1;
            } else {
                c.V0 = 0 - c.T1;
                c.V0 = (uint)((int)c.A3 < (int)c.V0 ? 1 : 0);
                blocked = c.V0 != 0;
                c.V0 = 1;
            }
        }
        if (!blocked) {
            c.V0 = 0x80070000 ;
            c.V0 = mem.ReadU32(c.V0 - 0x3D94);
            // The global stage byte selects what happens to the A3 halfwords; stages above 2
            // change nothing.
            c.V1 = mem.ReadU8(c.V0 + 0xAA);
            c.V0 = 1;
            bool finalStep = false;
            // Stage 1 eases word 1 toward word 0, and the stage advances once it arrives.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                c.A0 = c.S0 + 2;
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0);
                finalStep = true;
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 = c.S0 + 2;
                    // Stage 0 eases word 1 toward −0x240 and word 0 toward 0x1C0. Only word 0
                    // arriving advances the stage.
                    if (c.V1 == 0) {
                        c.A1 = 0xFFFFFDC0;
                        c.A2 = c.S1;
                        c.RA = 0x801C89F8 ;
                        TE5_StepTowards(c, m);
                        c.A0 = c.S0;
                        c.A1 = 0x1C0;
                        finalStep = true;
                    } else {
                        c.V0 = 0;
                    }
                } else {
                    c.V0 = 2;
                    // Stage 2 shifts word 0 by half the step toward the sign of T2 − T1 (step 0x30
                    // shifts it by 0x18), then eases word 1 toward it. It never advances the
                    // stage.
                    if (c.V1 == c.V0) {
                        c.V0 = (uint)((int)c.T1 < (int)c.T2 ? 1 : 0);
                        if (c.V0 == 0) {
                            c.V1 = c.S1 >> 1;
                        } else {
                            c.V1 = c.S1 >> 1;
                            c.V0 = mem.ReadU16(c.S0 + (uint)0);
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU16(c.S0 + (uint)0, (ushort)c.V0);
                        }
                        c.V0 = (uint)((int)c.T2 < (int)c.T1 ? 1 : 0);
                        if (c.V0 == 0) {
                            c.A0 = c.S0 + 2;
                        } else {
                            c.A0 = c.S0 + 2;
                            c.V0 = mem.ReadU16(c.S0 + (uint)0);
                            c.V1 = c.S1 >> 1;
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU16(c.S0 + (uint)0, (ushort)c.V0);
                        }
                        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0);
                        c.A2 = c.S1;
                        c.RA = 0x801C8A7C ;
                        TE5_StepTowards(c, m);
                        c.V0 = 0;
                    } else {
                        c.V0 = (uint)((int)c.T1 < (int)c.T2 ? 1 : 0);
                        c.V0 = 0;
                    }
                }
            }
            // The stage byte is incremented only when the final TE5_StepTowards reports that it
            // reached its target.
            if (finalStep) {
                c.A2 = c.S1;
                c.RA = 0x801C8A14 ;
                TE5_StepTowards(c, m);
                if (c.V0 != 0) {
                    c.V1 = 0x80070000 ;
                    c.V1 = mem.ReadU32(c.V1 - 0x3D94);
                    c.V0 = mem.ReadU8(c.V1 + 0xAA);
                    c.V0 = c.V0 + 1;
                    mem.WriteU8(c.V1 + 0xAA, (byte)c.V0);
                }
                c.V0 = 0;
            }
        }
        c.RA = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + ((uint)(int)40);
    }

    /// <summary>
    /// Drives the records at A3 (S1) and A1 (S2) from fixed constants, using offsets of the
    /// reference coordinate from the A2 and A0 records and the shared stage byte. V0 is 1 when
    /// blocked, and 0 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C8A98(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V1 = 0x80070000 ;
        c.V1 = mem.ReadU32(c.V1 - 0x3D94);
        c.SP = c.SP - 40;
        mem.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        mem.WriteU32(c.SP + 32, c.RA);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V0 = (uint)(short)mem.ReadU16(c.A2 + 2);
        c.A1 = (uint)(short)mem.ReadU16(c.V1 + 2);
        c.S1 = c.A3;
        c.A3 = c.A1 - c.V0;
        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 2);
        c.V1 = mem.ReadU16(c.V1 + 0x14);
        if (c.V1 == 0) {
            c.S3 = c.A1 - c.V0;
        } else {
            c.S3 = c.A1 - c.V0;
            c.A3 = 0 - c.A3;
            c.S3 = (uint)0 - c.S3;
        }
        bool blocked = false;
        // Blocking needs +0x80 nonzero, A3 < −8 and S3 ≥ 9. The stage checks below use A3 < −7, so
        // A3 = −8 advances stage 0 but can never block.
        c.V0 = (uint)(short)mem.ReadU16(c.A2 + 0x80);
        if (c.V0 == 0) {
            c.V0 = (uint)((int)c.A3 < -8 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.A3 < -8 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = (uint)((int)c.S3 < 9 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.S3 < 9 ? 1 : 0);
                blocked = c.V0 == 0;
                c.V0 = 1;
            }
        }
        if (!blocked) {
            c.V1 = 0x80070000 ;
            c.V1 = mem.ReadU32(c.V1 - 0x3D94);
            c.A0 = mem.ReadU8(c.V1 + 0xAA);
            // In stage 0, an offset of −8 or less advances the stage. Otherwise S1 word 0 drops by
            // 0x10, and words 1 and 2 ease by 0x40 toward a window of ±0x140 around it.
            if (c.A0 == 0) {
                c.V0 = 1;
                c.V0 = (uint)((int)c.A3 < -7 ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 = c.S1 + 2;
                    c.V0 = mem.ReadU8(c.V1 + 0xAA);
                    c.V0 = c.V0 + 1;
                    mem.WriteU8(c.V1 + 0xAA, (byte)c.V0);
                } else {
                    c.A0 = c.S1 + 2;
                    c.V0 = mem.ReadU16(c.S1 + (uint)0);
                    c.A2 = 0x40;
                    // The window base is taken from word 0 before its 0x10 decrement is written.
                    c.S0 = c.V0 - 0x350;
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A1 = c.S0 - 0x140;
                    c.V0 = c.V0 - 0x10;
                    mem.WriteU16(c.S1 + (uint)0, (ushort)c.V0);
                    c.RA = 0x801C8B64 ;
                    TE5_StepTowards(c, m);
                    c.A0 = c.S1 + 4;
                    c.A1 = c.S0 + 0x140;
                    c.A2 = 0x40;
                    c.RA = 0x801C8BD4 ;
                    TE5_StepTowards(c, m);
                }
            } else {
                c.V0 = 1;
                // In stage 1, an offset of −8 or less eases words 1 and 2 by 0x20 toward (word 0 −
                // 0x240) ± 0x60. Otherwise word 0 drops by 0x10.
                if (c.A0 == c.V0) {
                    c.V0 = (uint)((int)c.A3 < -7 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.A0 = c.S1 + 2;
                        c.S0 = mem.ReadU16(c.S1 + 0);
                        c.A2 = 0x20;
                        c.S0 = c.S0 - 0x240;
                        c.S0 = c.S0 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A1 = c.S0 - 0x60;
                        c.RA = 0x801C8BC0 ;
                        TE5_StepTowards(c, m);
                        c.A0 = c.S1 + 4;
                        c.A1 = c.S0 + 0x60;
                        c.A2 = 0x20;
                        c.RA = 0x801C8BD4 ;
                        TE5_StepTowards(c, m);
                    } else {
                        c.A0 = c.S1 + 2;
                        c.V0 = mem.ReadU16(c.S1 + (uint)0);
                        c.V0 = c.V0 - 0x10;
                        mem.WriteU16(c.S1 + (uint)0, (ushort)c.V0);
                    }
                } else {
                    c.V0 = (uint)((int)c.A3 < -7 ? 1 : 0);
                }
            }
            // When S3 ≥ 8, only S2 word 2 grows by 0xC. Otherwise word 0 grows by 0xC, and words 1
            // and 2 ease by 0x14 toward (old word 0 − 0x2B4) ± 0x60.
            c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
            if (c.V0 == 0) {
                c.A0 = c.S2 + 2;
                c.V0 = mem.ReadU16(c.S2 + 4);
                c.V0 = c.V0 + 0xC;
                mem.WriteU16(c.S2 + 4, (ushort)c.V0);
            } else {
                c.A0 = c.S2 + 2;
                c.V0 = mem.ReadU16(c.S2 + 0);
                c.A2 = 0x14;
                c.S0 = c.V0 - 0x2B4;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A1 = c.S0 - 0x60;
                c.V0 = c.V0 + 0xC;
                mem.WriteU16(c.S2 + 0, (ushort)c.V0);
                c.RA = 0x801C8C04 ;
                TE5_StepTowards(c, m);
                c.A0 = c.S2 + 4;
                c.A1 = c.S0 + 0x60;
                c.A2 = 0x14;
                c.RA = 0x801C8C14 ;
                TE5_StepTowards(c, m);
            }
            c.V0 = 0;
        }
        c.RA = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + ((uint)(int)40);
    }

}
