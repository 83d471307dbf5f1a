/*
 * Drives two per-frame entity update routines that take an entity record address in A0 and keep
 * all their state in that record's fields. func_801D4E0C sets the record up on its first call,
 * when the step field at +44 is zero. On every call it then copies two words from the table that
 * +128 points to, grows +26 and +28, and fades +108 until it drops below 32 and the entity is
 * destroyed. func_801D4EE0 is a step machine keyed on +44 with sub-steps in +46; it moves the
 * entity through velocity words at +8/+12 and ends most frames by turning the angle at +30 into an
 * offset at +16/+18. Both follow the MIPS register convention: they save callee-saved registers
 * and RA in a stack frame carved from SP and restore them before returning.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_te1 {

    /// <summary>
    /// Animates a short-lived entity whose record arrives in A0. +108 starts at 128 and loses 4 per
    /// call, so the 25th call sees 28 and destroys the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D4E0C(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) m;
        // The 24-byte frame saves S0 and RA at +16 and +20, because S0 is reused as the record
        // pointer and the calls below overwrite RA.
        c.SP = (uint)(c.SP - (long)24L);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20u, c.RA);
        // A zero step field means this is the first call. The setup below runs once, and the
        // update after it still runs in that same call.
        c.V0 = mem.ReadU16(c.S0 + 44u);
        if ((uint) c.V0 == (ulong)0L) {
            // A0 is the init table address, assembled from a high and a low half and passed to
            // TE1_InitializeEntity.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2960u;
            c.RA = 2149404220 /* 0x801d4e3c */;
            TE1_InitializeEntity(c, m);
            c.V0 = (uint) 1L;
            // These are the start values: +26 and +28 both begin at 256 and +108 at 128, and the
            // update below keeps changing all three.
            mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = (uint) 48L;
            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = (uint) 256L;
            mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = (uint) 128L;
            mem.WriteU8(c.S0 + 108u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 22u);
            c.V1 = mem.ReadU8(c.S0 + 25u);
            // +22 gets 14 added and +25 gets the bits of 11 ORed in, so whatever was already there
            // is kept.
            c.V0 = (uint) c.V0 + (ushort) 14L;
            c.V1 = (uint) c.V1 | 11U;
            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            mem.WriteU8(c.S0 + 25u, (byte)c.V1);
        }
        // +128 holds a pointer whose first two words are copied into +0 and +4 on every call, so
        // the record follows whatever that table holds.
        c.V1 = mem.ReadU32(c.S0 + 128u);
        c.V0 = mem.ReadU32(c.V1);
        mem.WriteU32(c.S0, c.V0);
        c.A0 = mem.ReadU32(c.V1 + 4u);
        c.V0 = mem.ReadU16(c.S0 + 26u);
        c.V1 = mem.ReadU8(c.S0 + 108u);
        // +26 and +28 each grow by 6 per call, so from 256 they reach 406 by the 25th call. The
        // 16-bit store wraps past 65535.
        c.V0 = (uint) c.V0 + 6U;
        mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 28u);
        // Adding 252 and storing a byte subtracts 4 modulo 256. The byte is read back so the test
        // sees the wrapped value.
        c.V1 = (uint) c.V1 + 252U;
        mem.WriteU8(c.S0 + 108u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S0 + 108u);
        mem.WriteU32(c.S0 + 4u, c.A0);
        c.V0 = (uint) c.V0 + 6U;
        // Once the faded byte is below 32, the entity is destroyed after +28 is written. Both
        // branches store +28, so the final value is kept either way.
        c.V1 = (uint) ((int) c.V1 < 32 ? 1 : 0);
        if ((uint) c.V1 == (ulong)0L) {
            mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
        } else {
            mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
            c.A0 = c.S0;
            c.RA = 2149404364 /* 0x801d4ecc */;
            TE1_DestroyEntity(c, m);
        }
        // Restores the saved registers and the frame.
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = (uint)(c.SP + (ulong)24L);
    }


    /// <summary>
    /// Per-frame step machine for another entity, with its record in A0 and kept in S2. +44 selects
    /// the step and +46 the sub-step. Most branches end at the shared tail, which uses S1 as a
    /// radius and turns the +30 angle into the +16/+18 offset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D4EE0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory) m;
        // The 40-byte frame holds S0 to S3 and RA.
        c.SP = (uint)(c.SP - (long)40L);
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 32u, c.RA);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        // When bit 256 of +52 is set and the step is still below 8, the routine at the fixed
        // address is called with 8 in A0. The same routine is called elsewhere with 4 and 2.
        c.V0 = mem.ReadU32(c.S2 + 52u);
        c.V0 = c.V0 & 256U;
        if ((uint) c.V0 != (ulong)0L) {
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V0 = (uint) ((int) c.V0 < 8 ? 1 : 0);
            if ((uint) c.V0 != (ulong)0L) {
                c.A0 = (uint) 8L;
                c.RA = 2149404460 /* 0x801d4f2c */;
                Dispatcher.Call(c, m, 2149336440);
            }
        }
        // Dispatches on +44 as unsigned. 0 runs setup, 2 falls out of this block into the homing
        // code, 4 and 8 jump to their sub-step machines, and 1 or any other value goes straight to
        // the tail.
        c.V1 = mem.ReadU16(c.S2 + 44u);
        c.A0 = (uint) 2L;
        if ((uint) c.V1 == c.A0) {
            c.V0 = (uint) ((int) c.V1 < 3 ? 1 : 0);
        } else {
            c.V0 = (uint) ((int) c.V1 < 3 ? 1 : 0);
            if ((uint) c.V0 != (ulong)0L) {
                if ((uint) c.V1 == (ulong)0L) {
                    c.S1 = (uint) 22L;
                    goto L_801D4F0C;
                }
                c.S1 = (uint) 22L;
                goto L_801D53C4;
            }
            c.V0 = (uint) 4L;
            if ((uint) c.V1 == c.V0) {
                c.V0 = (uint) 8L;
                goto L_801D4F94;
            }
            c.V0 = (uint) 8L;
            if ((uint) c.V1 == c.V0) {
                c.V0 = (uint) 1L;
                goto L_801D5008;
            }
            c.V0 = (uint) 1L;
            c.S1 = (uint) 22L;
            goto L_801D53C4;
            // Step 0 initialises from a table 12 bytes past the one func_801D4E0C uses. It sets
            // +25 to 4 and +86 to 4 or 5 depending on bit 256 of +48, then calls the fixed routine
            // with 2.
            L_801D4F0C:;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2972u;
            c.RA = 2149404544 /* 0x801d4f80 */;
            TE1_InitializeEntity(c, m);
            c.V0 = mem.ReadU16(c.S2 + 48u);
            c.V1 = (uint) 4L;
            c.V0 = c.V0 & 256U;
            if ((uint) c.V0 == (ulong)0L) {
                mem.WriteU8(c.S2 + 25u, (byte)c.V1);
            } else {
                mem.WriteU8(c.S2 + 25u, (byte)c.V1);
                c.V0 = (uint) 4L;
                goto L_801D4F5C;
            }
            c.V0 = (uint) 5L;
            L_801D4F5C:;
            mem.WriteU16(c.S2 + 86u, (ushort)c.V0);
            goto L_801D53BC;
        }
        // Step 2 first calls func_801C3A98. It then takes the deltas from this record's +2/+6 to
        // the point at +138/+142, squares them and adds them for SquareRoot0.
        c.RA = 2149404592 /* 0x801d4fb0 */;
        func_801C3A98(c, m);
        c.V1 = (uint) (short) mem.ReadU16(c.S2 + 138u);
        c.V0 = (uint) (short) mem.ReadU16(c.S2 + 2u);
        c.S0 = (uint) c.V1 - (uint) c.V0;
        {
            // This is a signed 32x32 multiply into HI:LO. Only LO is used, so any square beyond 32
            // bits keeps just its low word.
            long tmp = (long)((int) c.S0) * (long)((int) c.S0);
            c.LO = (uint) tmp;
            c.HI = (uint) (tmp >> 32);
        }
        c.V1 = (uint) (short) mem.ReadU16(c.S2 + 142u);
        c.V0 = (uint) (short) mem.ReadU16(c.S2 + 6u);
        c.A1 = c.LO;
        c.S1 = (uint) c.V1 - (uint) c.V0;
        {
            long tmp = (long)((int) c.S1) * (long)((int) c.S1);
            c.LO = (uint) tmp;
            c.HI = (uint) (tmp >> 32);
        }
        c.A0 = c.LO;
        c.A0 = (uint) c.A1 + (uint) c.A0;
        c.RA = 2149404648 /* 0x801d4fe8 */;
        SoTN_main.SquareRoot0(c, m);
        c.S3 = c.V0;
        // The SquareRoot0 result is capped: 57 or more becomes 56, and anything up to 56 passes
        // through. For example, deltas 30 and 40 give the sum 2500.
        c.V0 = (uint) ((int) c.S3 < 57 ? 1 : 0);
        if ((uint) c.V0 != (ulong)0L) {
            c.A0 = c.S1;
        } else {
            c.A0 = c.S1;
            c.S3 = (uint) 56L;
        }
        c.A1 = c.S0;
        c.RA = 2149404676 /* 0x801d5004 */;
        // ratan2 gets y (S1) in A0 and x (S0) in A1. Its angle is sign-extended from 16 bits
        // before rcos and rsin use it.
        SoTN_main.ratan2(c, m);
        c.S0 = (uint) c.V0 << 16;
        c.S0 = (uint) ((int) c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149404692 /* 0x801d5014 */;
        SoTN_main.rcos(c, m);
        {
            // Each velocity is the capped magnitude times the 4096-scaled cosine or sine. For
            // example, angle 0 gives +8 = 56*4096 = 229376 and +12 = 0.
            long tmp = (long)((int) c.S3) * (long)((int) c.V0);
            c.LO = (uint) tmp;
            c.HI = (uint) (tmp >> 32);
        }
        c.A0 = c.S0;
        c.V0 = c.LO;
        mem.WriteU32(c.S2 + 8u, c.V0);
        c.RA = 2149404712 /* 0x801d5028 */;
        SoTN_main.rsin(c, m);
        {
            long tmp = (long)((int) c.S3) * (long)((int) c.V0);
            c.LO = (uint) tmp;
            c.HI = (uint) (tmp >> 32);
        }
        c.A0 = c.S2;
        c.A1 = (uint) 2147942400U;
        c.A1 = (uint) c.A1 + ((uint) 11912U & 65535);
        c.V0 = c.LO;
        mem.WriteU32(c.S2 + 12u, c.V0);
        c.RA = 2149404740 /* 0x801d5044 */;
        // The angle toward the fixed entity address, minus 1024 (a quarter turn in 4096-per-turn
        // units), goes to func_801D42D4. It is passed with the address of +30 and with 16 in A2.
        TE1_GetAngleBetweenEntities(c, m);
        c.A0 = (uint) c.S2 + (uint) 30;
        c.V0 = (uint) c.V0 - (uint) 1024L;
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int) c.V0 >> 16);
        c.A2 = (uint) 16L;
        c.RA = 2149404764 /* 0x801d505c */;
        func_801D42D4(c, m);
        // A zero +148 byte keeps the entity homing. If bit 4 is set, +150 counts down and the
        // routine is called with 4 only when it reaches 0; if bit 4 is clear, any nonzero +148
        // calls it at once.
        c.V0 = mem.ReadU8(c.S2 + 148u);
        if ((uint) c.V0 == (ulong)0L) {
            goto L_801D53A8;
        }
        c.V0 = mem.ReadU8(c.S2 + 148u);
        c.V0 = c.V0 & 4U;
        if ((uint) c.V0 == (ulong)0L) {
            c.S1 = (uint) 22L;
        } else {
            c.S1 = (uint) 22L;
            c.V0 = mem.ReadU16(c.S2 + 150u);
            c.V0 = (uint) c.V0 - 1U;
            mem.WriteU16(c.S2 + 150u, (ushort)c.V0);
            c.V0 = (uint) c.V0 << 16;
            if ((uint) c.V0 != (ulong)0L) {
                goto L_801D53C4;
            }
        }
        c.A0 = (uint) 4L;
        c.RA = 2149404836 /* 0x801d50a4 */;
        Dispatcher.Call(c, m, 2149336440);
        goto L_801D53C4;
        // Step 4 dispatches on the +46 sub-step values 0 to 3, and any other value goes to the
        // tail. A0 still holds 2 from the step test, and the sub-step 2 comparison reuses it.
        L_801D4F94:;
        c.V1 = mem.ReadU16(c.S2 + 46u);
        c.V0 = (uint) 1L;
        if ((uint) c.V1 != c.V0) {
            c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
            if ((uint) c.V0 != (ulong)0L) {
                if ((uint) c.V1 == (ulong)0L) {
                    c.S1 = (uint) 22L;
                    goto L_801D4FD0;
                }
                c.S1 = (uint) 22L;
                goto L_801D53C4;
            }
            if ((uint) c.V1 == c.A0) {
                c.V0 = (uint) 3L;
                goto L_801D5278;
            }
            c.V0 = (uint) 3L;
            if ((uint) c.V1 == c.V0) {
                c.S1 = (uint) 22L;
                goto L_801D50C4;
            }
            c.S1 = (uint) 22L;
            goto L_801D53C4;
            L_801D4FD0:;
            // Unless bit 2 of +148 is set, +144 is refreshed with the angle to the fixed entity;
            // otherwise the stored angle is reused.
            c.V0 = mem.ReadU8(c.S2 + 148u);
            c.V0 = c.V0 & 2U;
            if ((uint) c.V0 == (ulong)0L) {
                c.A1 = (uint) 2147942400U;
                c.A1 = (uint) c.A1 + ((uint) 11912U & 65535);
                c.A0 = c.S2;
                c.RA = 2149404948 /* 0x801d5114 */;
                TE1_GetAngleBetweenEntities(c, m);
                mem.WriteU16(c.S2 + 144u, (ushort)c.V0);
            }
            c.A0 = (uint) (short) mem.ReadU16(c.S2 + 144u);
            // Subtracting 2048 (half a turn) points the velocity opposite to +144. The rcos and
            // rsin results are scaled by 32.
            c.A0 = (uint) c.A0 - (uint) 2048L;
            c.RA = 2149404964 /* 0x801d5124 */;
            SoTN_main.rcos(c, m);
            c.A0 = (uint) (short) mem.ReadU16(c.S2 + 144u);
            c.V0 = (uint) c.V0 << 5;
            mem.WriteU32(c.S2 + 8u, c.V0);
            c.A0 = (uint) c.A0 - (uint) 2048L;
            c.RA = 2149404984 /* 0x801d5138 */;
            SoTN_main.rsin(c, m);
            // For the byte b at +48, multiplying 4b by 0x2AAAAAAB and keeping the high word gives
            // 4b/6. The sign correction is zero because 4b is never negative.
            c.A0 = (uint) 715784192U;
            c.A1 = mem.ReadU8(c.S2 + 48u);
            c.A0 = (uint) c.A0 | (uint) 43691U;
            c.V1 = (uint) c.A1 << 2;
            {
                long tmp = (long)((int) c.V1) * (long)((int) c.A0);
                c.LO = (uint) tmp;
                c.HI = (uint) (tmp >> 32);
            }
            c.V0 = (uint) c.V0 << 5;
            mem.WriteU32(c.S2 + 12u, c.V0);
            c.A0 = c.A1;
            c.V1 = (uint)((int) c.V1 >> 31);
            c.V0 = c.HI;
            c.A1 = (uint) c.V0 - (uint) c.V1;
            // Shift-and-add builds 188 times each value, so S0 = S2 + 188*(4b/6 + 6 - b). For b =
            // 3 that is S2 + 188*5.
            c.V1 = (uint) c.A0 << 1;
            c.V1 = (uint) c.V1 + (uint) c.A0;
            c.V1 = c.V1 << 4;
            c.V1 = (uint) c.V1 - (uint) c.A0;
            c.V1 = c.V1 << 2;
            c.V1 = (uint) c.S2 - (uint) c.V1;
            c.V0 = (uint) c.A1 << 1;
            c.V0 = (uint) c.V0 + (uint) c.A1;
            c.V0 = c.V0 << 4;
            c.V0 = (uint) c.V0 - (uint) c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = (uint) c.V0 + (uint) 1128L;
            c.A0 = mem.ReadU8(c.S2 + 148u);
            c.A0 = c.A0 & 2U;
            // The +148 byte at S0 becomes 2 if this record has bit 2 of +148 set, otherwise 1, and
            // then the sub-step advances.
            if ((uint) c.A0 == (ulong)0L) {
                c.S0 = (uint) c.V1 + (uint) c.V0;
            } else {
                c.S0 = (uint) c.V1 + (uint) c.V0;
                c.V0 = (uint) 2L;
                goto L_801D5114;
            }
            c.V0 = (uint) 1L;
            L_801D5114:;
            mem.WriteU8(c.S0 + 148u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 46u);
            c.V0 = (uint) c.V0 + 1U;
            goto L_801D5394;
        }
        c.RA = 2149405132 /* 0x801d51cc */;
        func_801C3A98(c, m);
        // Sub-step 1 takes a sixteenth off each velocity, rounded toward zero by the +15 bias for
        // negatives. For example, 1600 becomes 1500 and -1600 becomes -1500.
        c.V1 = mem.ReadU32(c.S2 + 8u);
        if ((int) c.V1 >= 0) {
            c.V0 = (uint) c.V1;
        } else {
            c.V0 = (uint) c.V1;
            c.V0 = (uint) c.V1 + (uint) 15L;
        }
        c.V0 = (uint)((int) c.V0 >> 4);
        c.V0 = (uint) c.V1 - (uint) c.V0;
        c.V1 = mem.ReadU32(c.S2 + 12u);
        c.S0 = (uint) c.V0;
        mem.WriteU32(c.S2 + 8u, c.S0);
        if ((int) c.V1 >= 0) {
            c.V0 = (uint) c.V1;
        } else {
            c.V0 = (uint) c.V1;
            c.V0 = (uint) c.V1 + (uint) 15L;
        }
        c.V0 = (uint)((int) c.V0 >> 4);
        c.V0 = (uint) c.V1 - (uint) c.V0;
        mem.WriteU32(c.S2 + 12u, c.V0);
        c.S1 = (uint) c.V0;
        // The sub-step advances to 2 only when both |+8| and |+12| are below 8192.
        if ((int) c.S0 >= 0) {
            c.V0 = (uint) c.S0;
        } else {
            c.V0 = (uint) c.S0;
            c.V0 = (uint) 0L - (uint) c.V0;
        }
        c.V0 = (uint) ((int) c.V0 < 8192 ? 1 : 0);
        if ((uint) c.V0 == (ulong)0L) {
            c.A0 = (uint) c.S1;
        } else {
            c.A0 = (uint) c.S1;
            if ((int) c.S1 >= 0) {
                c.V0 = (uint) c.S1;
            } else {
                c.V0 = (uint) c.S1;
                c.V0 = (uint) 0L - (uint) c.V0;
            }
            c.V0 = (uint) ((int) c.V0 < 8192 ? 1 : 0);
            if ((uint) c.V0 != (ulong)0L) {
                c.V0 = mem.ReadU16(c.S2 + 46u);
                c.V0 = (uint) c.V0 + 1U;
                mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
        }
        c.A1 = c.S0;
        c.RA = 2149405272 /* 0x801d5258 */;
        // Facing follows the decayed velocity: ratan2(y, x) minus a quarter turn goes to
        // func_801D42D4 with 8 in A2.
        SoTN_main.ratan2(c, m);
        c.A0 = (uint) c.S2 + (uint) 30;
        c.V0 = (uint) c.V0 - (uint) 1024L;
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int) c.V0 >> 16);
        c.A2 = (uint) 8L;
        c.RA = 2149405296 /* 0x801d5270 */;
        func_801D42D4(c, m);
        c.S1 = (uint) 22L;
        goto L_801D53C4;
        L_801D5278:;
        // Sub-step 2 waits until func_801D42D4, given +144 minus a quarter turn and 32, returns
        // nonzero. It then sets the velocity to the +144 direction times 128 and sets +128 to 48
        // for sub-step 3's countdown.
        c.A0 = (uint) c.S2 + (uint) 30;
        c.S0 = (uint) (short) mem.ReadU16(c.S2 + 144u);
        c.A2 = (uint) 32L;
        c.A1 = (uint) c.S0 - (uint) 1024L;
        c.RA = 2149405324 /* 0x801d528c */;
        func_801D42D4(c, m);
        if ((uint) c.V0 == (ulong)0L) {
            c.S1 = (uint) 22L;
            goto L_801D53C4;
        }
        c.S1 = (uint) 22L;
        c.A0 = c.S0;
        c.RA = 2149405340 /* 0x801d529c */;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        c.V0 = (uint) c.V0 << 7;
        mem.WriteU32(c.S2 + 8u, c.V0);
        c.RA = 2149405356 /* 0x801d52ac */;
        SoTN_main.rsin(c, m);
        c.V0 = (uint) c.V0 << 7;
        mem.WriteU32(c.S2 + 12u, c.V0);
        c.V0 = (uint) 48L;
        mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
        // The routine called here is read through a pointer word at a fixed address below
        // 0x80040000, and it gets 1546 in A0.
        c.V0 = (uint) 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14632u);
        c.A0 = (uint) 1546L;
        c.RA = 2149405392 /* 0x801d52d0 */;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 46u);
        c.V0 = (uint) c.V0 + 1U;
        goto L_801D5394;
        // In sub-step 3, TE1_GetSideToPlayer's result is masked to bit 1 when |+8| exceeds |+12|,
        // or to bit 2 otherwise. The kept bit is flipped when that velocity is negative.
        L_801D50C4:;
        c.RA = 2149405412 /* 0x801d52e4 */;
        func_801C3A98(c, m);
        c.RA = 2149405420 /* 0x801d52ec */;
        TE1_GetSideToPlayer(c, m);
        c.A0 = c.V0;
        c.A2 = mem.ReadU32(c.S2 + 8u);
        c.A1 = mem.ReadU32(c.S2 + 12u);
        if ((int) c.A2 >= 0) {
            c.V1 = (uint) c.A2;
        } else {
            c.V1 = (uint) c.A2;
            c.V1 = (uint) 0L - (uint) c.V1;
        }
        if ((int) c.A1 >= 0) {
            c.V0 = (uint) c.A1;
        } else {
            c.V0 = (uint) c.A1;
            c.V0 = (uint) 0L - (uint) c.V0;
        }
        c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
        if ((uint) c.V0 != (ulong)0L) {
            if ((int) c.A2 >= 0) {
                c.A0 = (uint) c.A0 & 1U;
            } else {
                c.A0 = (uint) c.A0 & 1U;
                c.A0 = (uint) c.A0 ^ 1U;
            }
        } else if ((int) c.A1 >= 0) {
            c.A0 = (uint) c.A0 & 2U;
        } else {
            c.A0 = (uint) c.A0 & 2U;
            c.A0 = (uint) c.A0 ^ 2U;
        }
        // A zero result means wait: +128 counts down, and only at 0 does the code fall through. A
        // nonzero result falls through at once, clearing +148 and calling the fixed routine with
        // 2. For example, result 1 with a positive +8 larger than |+12| goes straight through.
        if ((uint) c.A0 == (ulong)0L) {
            c.V0 = mem.ReadU16(c.S2 + 128u);
            c.V0 = (uint) c.V0 - 1U;
            mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = (uint) c.V0 << 16;
            if ((uint) c.V0 != (ulong)0L) {
                c.S1 = (uint) 22L;
                goto L_801D53C4;
            }
            c.S1 = (uint) 22L;
        }
        mem.WriteU8(c.S2 + 148u, (byte)0);
        L_801D53BC:;
        c.A0 = (uint) 2L;
        c.RA = 2149405544 /* 0x801d5368 */;
        Dispatcher.Call(c, m, 2149336440);
        c.S1 = (uint) 22L;
        goto L_801D53C4;
        // In step 8, sub-step 0 decrements the +134 byte of the record at S2 - 188(b+1), clears
        // +60 and sets the sub-step to 1, then runs sub-step 1 in the same frame. Sub-step 2 only
        // clears +86.
        L_801D5008:;
        c.V1 = mem.ReadU16(c.S2 + 46u);
        if ((uint) c.V1 == c.V0) {
            c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
            if ((uint) c.V0 != (ulong)0L) {
                if ((uint) c.V1 == (ulong)0L) {
                    c.S1 = (uint) 22L;
                    goto L_801D5044;
                }
                c.S1 = (uint) 22L;
                goto L_801D53C4;
            }
            if ((uint) c.V1 == c.A0) {
                c.S1 = (uint) 22L;
                goto L_801D5084;
            }
            c.S1 = (uint) 22L;
            goto L_801D53C4;
            L_801D5044:;
            c.V1 = mem.ReadU8(c.S2 + 48u);
            c.V0 = (uint) c.V1 << 1;
            c.V0 = (uint) c.V0 + (uint) c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = (uint) c.V0 - (uint) c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = (uint) c.V0 + (uint) 188L;
            c.S0 = (uint) c.S2 - (uint) c.V0;
            c.V0 = mem.ReadU8(c.S0 + 134u);
            // Adding 255 and storing a byte subtracts 1 modulo 256.
            c.V0 = (uint) c.V0 + (uint) 255L;
            mem.WriteU8(c.S0 + 134u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 46u);
            mem.WriteU16(c.S2 + 60u, (ushort)0);
            c.V0 = (uint) c.V0 + 1U;
            mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }
        // Sub-step 1 adds 8192 to +12 every frame. When the low three bits of the global word are
        // zero, it allocates an entity from the fixed range. If one is found, it is created from
        // this record with 2 in A0, and its +48 is set to 1.
        c.RA = 2149405684 /* 0x801d53f4 */;
        func_801C3A98(c, m);
        c.V0 = mem.ReadU32(c.S2 + 12u);
        c.V1 = (uint) 2147745792U;
        c.V1 = mem.ReadU32(c.V1 - 14252u);
        c.V0 = (uint) c.V0 + 8192U;
        c.V1 = (uint) c.V1 & 7U;
        if ((uint) c.V1 != (ulong)0L) {
            mem.WriteU32(c.S2 + 12u, c.V0);
        } else {
            mem.WriteU32(c.S2 + 12u, c.V0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149405728 /* 0x801d5420 */;
            TE1_AllocEntity(c, m);
            c.S0 = c.V0;
            if ((uint) c.S0 == (ulong)0L) {
                c.A0 = (uint) 2L;
            } else {
                c.A0 = (uint) 2L;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149405752 /* 0x801d5438 */;
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = (uint) 1L;
                mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
        }
        // While the signed +6 value is below 321 nothing more happens. Once it reaches 321, +86 is
        // cleared and the sub-step moves to 2.
        c.V0 = (uint) (short) mem.ReadU16(c.S2 + 6u);
        c.V0 = (uint) ((int) c.V0 < 321 ? 1 : 0);
        if ((uint) c.V0 != (ulong)0L) {
            c.S1 = (uint) 22L;
            goto L_801D53C4;
        }
        c.S1 = (uint) 22L;
        c.V0 = mem.ReadU16(c.S2 + 46u);
        mem.WriteU16(c.S2 + 86u, (ushort)0);
        c.V0 = (uint) c.V0 + 1U;
        // Several branches share this store of the incremented sub-step before the tail.
        L_801D5394:;
        mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
        goto L_801D53A8;
        L_801D5084:;
        mem.WriteU16(c.S2 + 86u, (ushort)0);
        L_801D53A8:;
        c.S1 = (uint) 22L;
        // The tail uses angle = +30 plus a quarter turn, and radius 22, or 24 when bit 256 of +48
        // is set. +16 and +18 get the radius times rcos and rsin, shifted right by 12. For
        // example, +30 = 0 gives 0 and 22.
        L_801D53C4:;
        c.V1 = mem.ReadU16(c.S2 + 30u);
        c.V0 = mem.ReadU16(c.S2 + 48u);
        c.V0 = c.V0 & 256U;
        if ((uint) c.V0 == (ulong)0L) {
            c.V1 = (uint) c.V1 + 1024U;
        } else {
            c.V1 = (uint) c.V1 + 1024U;
            c.S1 = (uint) 24L;
        }
        c.S0 = c.V1 << 16;
        c.S0 = (uint)((int) c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149405852 /* 0x801d549c */;
        SoTN_main.rcos(c, m);
        {
            long tmp = (long)((int) c.S1) * (long)((int) c.V0);
            c.LO = (uint) tmp;
            c.HI = (uint) (tmp >> 32);
        }
        c.A0 = c.S0;
        c.V0 = c.LO;
        c.V0 = (uint)((int) c.V0 >> 12);
        mem.WriteU16(c.S2 + 16u, (ushort)c.V0);
        c.RA = 2149405876 /* 0x801d54b4 */;
        SoTN_main.rsin(c, m);
        {
            long tmp = (long)((int) c.S1) * (long)((int) c.V0);
            c.LO = (uint) tmp;
            c.HI = (uint) (tmp >> 32);
        }
        c.V0 = c.LO;
        c.V0 = (uint)((int) c.V0 >> 12);
        mem.WriteU16(c.S2 + 18u, (ushort)c.V0);
        // Restores S0 to S3, RA and SP.
        c.RA = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = (uint)(c.SP + (ulong)40L);
    }

}
