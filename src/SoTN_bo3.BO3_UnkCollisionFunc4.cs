/*
 * Entity routines that work on a MIPS-style register context and a memory image: arguments arrive
 * in A0–A2, results leave in V0, and each method saves the S registers and RA it uses in a frame
 * below SP and restores them before returning. BO3_UnkCollisionFunc4 moves the object whose
 * address is stored at 0x8006C3B8, probes collision through a routine pointer, rewrites its
 * velocity words and returns a packed byte. BO3_EntityIntenseExplosion and BO3_InitializeUnkEntity
 * test the halfword at +0x2C to choose between setup and per-call updates, and destroy the entity
 * when a counter or BO3_AnimateEntity ends it. BO3_MakeExplosions allocates up to six entities and
 * fills each through the routine at 0x801A8DF0, while BO3_MakeEntityFromId copies position and
 * display fields from one entity into another.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo3 {
    /// <summary>
    /// Takes a direction in A0, of which only the low two bits are used, and moves the object at
    /// 0x8006C3B8 three units along one axis: 0 adds to the halfword at +6, 1 subtracts from it, 2
    /// adds to the halfword at +2, 3 subtracts from it. It then calls the routine whose address is
    /// stored at 0x8003C7BC, with the probe point in A0/A1, a result buffer at SP+0x10 in A2 and 0
    /// in A3. V0 returns the low byte of direction plus outcome (0, 0x40 or 0x80) plus two
    /// flag-derived weights.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO3_UnkCollisionFunc4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // The 0x58-byte frame holds the probe result buffer from SP+0x10 and the saved registers
        // from SP+0x38 to SP+0x50.
        c.SP -= 0x58;
        a.WriteU32(c.SP + 0x38, c.S0);
        // The direction is kept in S0 because the call below may overwrite A0.
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x50, c.RA);
        a.WriteU32(c.SP + 0x4C, c.S5);
        a.WriteU32(c.SP + 0x48, c.S4);
        a.WriteU32(c.SP + 0x44, c.S3);
        a.WriteU32(c.SP + 0x40, c.S2);
        a.WriteU32(c.SP + 0x3C, c.S1);
        c.RA = 0x801AE28C;
        func_801A9ED0(c, m);
        // S2 (outcome) and S4/S5 (flag weights) start at zero, so paths that never set them add
        // nothing to the packed result; S1 is zeroed in both branches below.
        c.S2 = 0x0;
        c.S4 = 0x0;
        c.S5 = 0x0;
        // After masking, direction 1 is handled after this if/else, 0 at block_0, 2 at block_5 and
        // 3 at block_6.
        c.S0 = c.S0 & 0x3;
        c.V1 = c.S0 & 0xFF;
        c.V0 = 0x1;
        if (c.V1 == c.V0) {
            c.S1 = 0x0;
        } else {
            c.S1 = 0x0;
            c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 == 0x0) {
                    c.A2 = c.SP + 0x10;
                    goto block_0;
                }
                c.A2 = c.SP + 0x10;
                c.V0 = c.S1 & 0x8000;
                goto block_12;
            }
            c.V0 = 0x2;
            if (c.V1 == c.V0) {
                c.V0 = 0x3;
                goto block_5;
            }
            c.V0 = 0x3;
            if (c.V1 == c.V0) {
                c.A2 = c.SP + 0x10;
                goto block_6;
            }
            c.A2 = c.SP + 0x10;
            c.V0 = c.S1 & 0x8000;
            goto block_12;
            block_0:
            c.A3 = 0x0;
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 - 0x3C48);
            // S3 holds 0x8003C7BC, where the probe routine's address is stored; being an S
            // register it survives the first call and the second probe reuses it.
            c.S3 = 0x80040000;
            c.S3 = c.S3 - 0x3844;
            c.A1 = a.ReadU16(c.V0 + 0x6);
            c.A0 = (uint)(short)a.ReadU16(c.V0 + 0x2);
            c.A1 += 0x3;
            a.WriteU16(c.V0 + 0x6, (ushort)(ushort)c.A1);
            c.A1 <<= 16;
            c.V0 = a.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801AE31C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 0x10);
            // A zero first result word means no hit; a non-zero one leads to a second probe
            // instead of backing off.
            if (c.V0 == 0) {
                c.A2 = c.SP + 0x10;
            } else {
                c.A2 = c.SP + 0x10;
                c.A3 = 0x0;
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 - 0x3C48);
                // S1 keeps the low halfword of the first probe's result word; its bits later
                // choose S4 and S5. The halfword at SP+0x28 is added to +6, and the second probe
                // is made at that new value minus 4.
                c.S1 = a.ReadU16(c.SP + 0x10);
                c.V1 = a.ReadU16(c.SP + 0x28);
                c.A1 = a.ReadU16(c.V0 + 0x6);
                c.A0 = (uint)(short)a.ReadU16(c.V0 + 0x2);
                c.A1 += c.V1;
                a.WriteU16(c.V0 + 0x6, (ushort)(ushort)c.A1);
                c.A1 -= 0x4;
                c.A1 <<= 16;
                c.V0 = a.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801AE368;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 0x10);
                // Only bit 1 of the second result counts here; if it is clear, S0 keeps the
                // original direction, S2 stays 0, and the first probe's flags go straight to the
                // packing at block_12.
                c.V0 = c.V0 & 0x2;
                if (c.V0 == 0) {
                    c.V0 = c.S1 & 0x8000;
                    goto block_12;
                }
                c.V0 = c.S1 & 0x8000;
                c.V1 = 0x80070000;
                c.V1 = a.ReadU32(c.V1 - 0x3C48);
                c.V0 = a.ReadU32(c.V1 + 0x8);
                // With bit 1 set, S2 becomes 0x40 and +0xC receives minus the magnitude of +8: S0
                // = 3 with +8 negated first when +8 ≤ 0, otherwise S0 = 2. E.g. +8 = 5 gives S0 =
                // 2, +8 = 0, +0xC = -5.
                if ((int)c.V0 <= 0) {
                    c.S2 = 0x40;
                } else {
                    c.S2 = 0x40;
                    c.S0 = 0x2;
                    goto block_4;
                }
                c.S0 = 0x3;
                c.V0 = 0x0 - c.V0;
                a.WriteU32(c.V1 + 0x8, c.V0);
                goto block_3;
            }
            // Direction 0 with no hit: S2 = 0x80, the word at +0 is reduced by the word at +8, and
            // block_1 moves the magnitude of +8 into +0xC; S0 is 3 when +8 was positive, otherwise
            // 2. E.g. +8 = -6 raises +0 by 6 and gives S0 = 2, +0xC = 6.
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 - 0x3C48);
            c.S2 = 0x80;
            c.V0 = a.ReadU32(c.A0);
            c.V1 = a.ReadU32(c.A0 + 0x8);
            c.A1 = a.ReadU32(c.A0 + 0x8);
            c.V0 -= c.V1;
            if ((int)c.A1 <= 0) {
                a.WriteU32(c.A0, c.V0);
            } else {
                a.WriteU32(c.A0, c.V0);
                c.S0 = 0x3;
                goto block_1;
            }
            c.S0 = 0x2;
            c.V0 = 0x0 - c.A1;
            a.WriteU32(c.A0 + 0x8, c.V0);
            goto block_1;
        }
        // Direction 1 mirrors direction 0 with +6 lowered by 3, the second probe using the
        // halfword at SP+0x30 and an offset of +4, and the sign stored in +0xC reversed: a hit
        // with bit 1 stores +|+8| via block_1, no hit stores -|+8| via block_2 to block_4. S0
        // follows the same 2/3 rule.
        c.A2 = c.SP + 0x10;
        c.A3 = 0x0;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 0x3C48);
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A1 = a.ReadU16(c.V0 + 0x6);
        c.A0 = (uint)(short)a.ReadU16(c.V0 + 0x2);
        c.A1 -= 0x3;
        a.WriteU16(c.V0 + 0x6, (ushort)(ushort)c.A1);
        c.A1 <<= 16;
        c.V0 = a.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801AE428;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 0x10);
        if (c.V0 == 0) {
            c.A2 = c.SP + 0x10;
            goto block_2;
        }
        c.A2 = c.SP + 0x10;
        c.A3 = 0x0;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 0x3C48);
        c.S1 = a.ReadU16(c.SP + 0x10);
        c.V1 = a.ReadU16(c.SP + 0x30);
        c.A1 = a.ReadU16(c.V0 + 0x6);
        c.A0 = (uint)(short)a.ReadU16(c.V0 + 0x2);
        c.A1 += c.V1;
        a.WriteU16(c.V0 + 0x6, (ushort)(ushort)c.A1);
        c.A1 += 0x4;
        c.A1 <<= 16;
        c.V0 = a.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801AE474;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 0x2;
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x8000;
            goto block_12;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 - 0x3C48);
        c.V0 = a.ReadU32(c.V1 + 0x8);
        if ((int)c.V0 <= 0) {
            c.S2 = 0x40;
        } else {
            c.S2 = 0x40;
            c.S0 = 0x2;
            goto block_1;
        }
        c.S0 = 0x3;
        c.V0 = 0x0 - c.V0;
        a.WriteU32(c.V1 + 0x8, c.V0);
        // Shared tail: every path entering here has already made +8 non-negative; that value moves
        // into +0xC and +8 is cleared.
        block_1:
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 0x3C48);
        c.V1 = a.ReadU32(c.V0 + 0x8);
        a.WriteU32(c.V0 + 0x8, 0x0);
        a.WriteU32(c.V0 + 0xC, c.V1);
        goto block_11;
        block_2:
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 - 0x3C48);
        c.S2 = 0x80;
        c.V0 = a.ReadU32(c.A0);
        c.V1 = a.ReadU32(c.A0 + 0x8);
        c.A1 = a.ReadU32(c.A0 + 0x8);
        c.V0 -= c.V1;
        if ((int)c.A1 <= 0) {
            a.WriteU32(c.A0, c.V0);
        } else {
            a.WriteU32(c.A0, c.V0);
            c.S0 = 0x3;
            goto block_3;
        }
        c.S0 = 0x2;
        c.V0 = 0x0 - c.A1;
        a.WriteU32(c.A0 + 0x8, c.V0);
        // Reloads +8, which the paths arriving here have made non-negative, so block_4 stores its
        // negation.
        block_3:
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 - 0x3C48);
        c.V0 = a.ReadU32(c.V1 + 0x8);
        // Also entered directly with the original positive +8 in V0 and the object address in V1.
        block_4:
        a.WriteU32(c.V1 + 0x8, 0x0);
        c.V0 = 0x0 - c.V0;
        a.WriteU32(c.V1 + 0xC, c.V0);
        goto block_11;
        block_5:
        c.A2 = c.SP + 0x10;
        c.A3 = 0x0;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 0x3C48);
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A0 = a.ReadU16(c.V0 + 0x2);
        c.A1 = (uint)(short)a.ReadU16(c.V0 + 0x6);
        c.A0 += 0x3;
        a.WriteU16(c.V0 + 0x2, (ushort)(ushort)c.A0);
        c.A0 <<= 16;
        c.V0 = a.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801AE568;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 0x10);
        if (c.V0 == 0) {
            c.A2 = c.SP + 0x10;
        } else {
            c.A2 = c.SP + 0x10;
            c.A3 = 0x0;
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 - 0x3C48);
            c.S1 = a.ReadU16(c.SP + 0x10);
            // The second probe adds the halfword at SP+0x24 to +2 and probes at that value minus
            // 4.
            c.V1 = a.ReadU16(c.SP + 0x24);
            c.A0 = a.ReadU16(c.V0 + 0x2);
            c.A1 = (uint)(short)a.ReadU16(c.V0 + 0x6);
            c.A0 += c.V1;
            a.WriteU16(c.V0 + 0x2, (ushort)(ushort)c.A0);
            c.A0 -= 0x4;
            c.A0 <<= 16;
            c.V0 = a.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801AE5B4;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0) {
                c.V0 = c.S1 & 0x8000;
                goto block_12;
            }
            c.V0 = c.S1 & 0x8000;
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 - 0x3C48);
            c.V0 = a.ReadU32(c.V1 + 0xC);
            // Hit: +8 receives -|+0xC| through block_9 or block_10; S0 is 1 when +0xC ≤ 0,
            // otherwise 0.
            if ((int)c.V0 <= 0) {
                c.S2 = 0x40;
            } else {
                c.S2 = 0x40;
                c.S0 = 0x0;
                goto block_10;
            }
            c.S0 = 0x1;
            c.V0 = 0x0 - c.V0;
            a.WriteU32(c.V1 + 0xC, c.V0);
            goto block_9;
        }
        // No hit: +4 is reduced by +0xC and block_7 moves |+0xC| into +8; S0 is 1 when +0xC was
        // positive, otherwise 0.
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 - 0x3C48);
        c.S2 = 0x80;
        c.V0 = a.ReadU32(c.A0 + 0x4);
        c.V1 = a.ReadU32(c.A0 + 0xC);
        c.A1 = a.ReadU32(c.A0 + 0xC);
        c.V0 -= c.V1;
        if ((int)c.A1 <= 0) {
            a.WriteU32(c.A0 + 0x4, c.V0);
        } else {
            a.WriteU32(c.A0 + 0x4, c.V0);
            c.S0 = 0x1;
            goto block_7;
        }
        c.S0 = 0x0;
        c.V0 = 0x0 - c.A1;
        a.WriteU32(c.A0 + 0xC, c.V0);
        goto block_7;
        block_6:
        c.A3 = 0x0;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 0x3C48);
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A0 = a.ReadU16(c.V0 + 0x2);
        c.A1 = (uint)(short)a.ReadU16(c.V0 + 0x6);
        c.A0 -= 0x3;
        a.WriteU16(c.V0 + 0x2, (ushort)(ushort)c.A0);
        c.A0 <<= 16;
        c.V0 = a.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801AE670;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 0x10);
        if (c.V0 == 0) {
            c.A2 = c.SP + 0x10;
            goto block_8;
        }
        c.A2 = c.SP + 0x10;
        c.A3 = 0x0;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 0x3C48);
        c.S1 = a.ReadU16(c.SP + 0x10);
        c.V1 = a.ReadU16(c.SP + 0x2C);
        c.A0 = a.ReadU16(c.V0 + 0x2);
        c.A1 = (uint)(short)a.ReadU16(c.V0 + 0x6);
        c.A0 += c.V1;
        a.WriteU16(c.V0 + 0x2, (ushort)(ushort)c.A0);
        c.A0 += 0x4;
        c.A0 <<= 16;
        c.V0 = a.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801AE6BC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x8000;
            goto block_12;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 - 0x3C48);
        c.V0 = a.ReadU32(c.V1 + 0xC);
        if ((int)c.V0 <= 0) {
            c.S2 = 0x40;
        } else {
            c.S2 = 0x40;
            c.S0 = 0x0;
            goto block_7;
        }
        c.S0 = 0x1;
        c.V0 = 0x0 - c.V0;
        a.WriteU32(c.V1 + 0xC, c.V0);
        // Entered with +0xC already non-negative; it moves into +8 and +0xC is cleared.
        block_7:
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 0x3C48);
        c.V1 = a.ReadU32(c.V0 + 0xC);
        a.WriteU32(c.V0 + 0xC, 0x0);
        a.WriteU32(c.V0 + 0x8, c.V1);
        goto block_11;
        block_8:
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 - 0x3C48);
        c.S2 = 0x80;
        c.V0 = a.ReadU32(c.A0 + 0x4);
        c.V1 = a.ReadU32(c.A0 + 0xC);
        c.A1 = a.ReadU32(c.A0 + 0xC);
        c.V0 -= c.V1;
        if ((int)c.A1 <= 0) {
            a.WriteU32(c.A0 + 0x4, c.V0);
        } else {
            a.WriteU32(c.A0 + 0x4, c.V0);
            c.S0 = 0x1;
            goto block_9;
        }
        c.S0 = 0x0;
        c.V0 = 0x0 - c.A1;
        a.WriteU32(c.A0 + 0xC, c.V0);
        block_9:
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 - 0x3C48);
        c.V0 = a.ReadU32(c.V1 + 0xC);
        // Clears +0xC and stores the negation of V0, which is non-negative or the original
        // positive +0xC, in +8.
        block_10:
        a.WriteU32(c.V1 + 0xC, 0x0);
        c.V0 = 0x0 - c.V0;
        a.WriteU32(c.V1 + 0x8, c.V0);
        block_11:
        c.V0 = c.S1 & 0x8000;
        block_12:
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x1000;
        } else {
            c.V0 = c.S1 & 0x1000;
            c.S4 = 0x4;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x2000;
        } else {
            c.V0 = c.S1 & 0x2000;
            c.S4 = 0x8;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x800;
        } else {
            c.V0 = c.S1 & 0x800;
            c.S4 = 0xC;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x4000;
        } else {
            c.V0 = c.S1 & 0x4000;
            c.S5 = 0x20;
        }
        if (c.V0 == 0) {
            c.V0 = c.S0 + c.S2;
        } else {
            c.V0 = c.S0 + c.S2;
            c.S5 = 0x10;
        }
        // E.g. direction 0, a hit with +8 = 5 and flags 0x8000|0x4000 gives 2 + 0x40 + 4 + 0x10 =
        // 0x56. Only the low byte goes back in V0.
        c.V0 = c.S4 + c.V0;
        c.S0 = c.S5 + c.V0;
        c.V0 = c.S0 & 0xFF;
        // The caller's S0–S5 and RA come back from the frame unchanged.
        c.RA = a.ReadU32(c.SP + 0x50);
        c.S5 = a.ReadU32(c.SP + 0x4C);
        c.S4 = a.ReadU32(c.SP + 0x48);
        c.S3 = a.ReadU32(c.SP + 0x44);
        c.S2 = a.ReadU32(c.SP + 0x40);
        c.S1 = a.ReadU32(c.SP + 0x3C);
        c.S0 = a.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x58;
    }
    /// <summary>
    /// Entity handler chosen by the halfword at +0x2C. When it is zero, it calls
    /// BO3_InitializeEntity with 0x8018054C and sets fields from the halfword at +0x30. Otherwise
    /// it advances a counter at +0x52, lowers the word at +4 and destroys the entity once the
    /// counter reaches 37. E.g. +0x30 = 0x0310 gives +0x16 = 0x8195, byte +0x18 = 0x10 and +0x24 =
    /// 3 + 8 = 11.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO3_EntityIntenseExplosion(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x18;
        a.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = a.ReadU16(c.S0 + 0x2C);
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x54C;
            c.RA = 0x801AE814;
            BO3_InitializeEntity(c, m);
            c.V0 = 0x8170;
            a.WriteU16(c.S0 + 0x16, (ushort)(ushort)c.V0);
            c.V0 = 0x5;
            a.WriteU16(c.S0 + 0x54, (ushort)(ushort)c.V0);
            c.V0 = 0x1;
            a.WriteU16(c.S0 + 0x56, (ushort)(ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x30);
            c.V1 = 0x30;
            c.V0 &= 0xF0;
            // Any bit of 0xF0 in +0x30 switches +0x16 to 0x8195 and byte +0x18 to 0x10; otherwise
            // they stay 0x8170 and 0x30.
            if (c.V0 == 0) {
                a.WriteU8(c.S0 + 0x18, (byte)(byte)c.V1);
            } else {
                a.WriteU8(c.S0 + 0x18, (byte)(byte)c.V1);
                c.V0 = 0x8195;
                a.WriteU16(c.S0 + 0x16, (ushort)(ushort)c.V0);
                c.V0 = 0x10;
                a.WriteU8(c.S0 + 0x18, (byte)(byte)c.V0);
            }
            c.V0 = a.ReadU16(c.S0 + 0x30);
            c.V0 &= 0xFF00;
            // A non-zero high byte of +0x30 replaces +0x24; a zero one leaves it. Either way, 8 is
            // added afterwards.
            if (c.V0 == 0) {
                c.V0 >>= 8;
            } else {
                c.V0 >>= 8;
                a.WriteU16(c.S0 + 0x24, (ushort)(ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S0 + 0x24);
            c.V0 += 0x8;
            a.WriteU16(c.S0 + 0x24, (ushort)(ushort)c.V0);
        } else {
            c.V0 = a.ReadU16(c.S0 + 0x52);
            c.V0 += 0x1;
            a.WriteU16(c.S0 + 0x52, (ushort)(ushort)c.V0);
            c.V0 = a.ReadU32(c.S0 + 0x4);
            c.V1 = a.ReadU16(c.S0 + 0x52);
            // Each call lowers the word at +4 by 0x4000, a quarter of one unit of its upper
            // halfword at +6.
            c.V0 -= 0x4000;
            c.V1 &= 0x1;
            // +0x56 grows only when the new counter is even, so at half the rate of +0x52.
            if (c.V1 != 0) {
                a.WriteU32(c.S0 + 0x4, c.V0);
            } else {
                a.WriteU32(c.S0 + 0x4, c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x56);
                c.V0 += 0x1;
                a.WriteU16(c.S0 + 0x56, (ushort)(ushort)c.V0);
            }
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x52);
            // Signed compare: starting from 0, the 37th update call destroys the entity.
            c.V0 = ((int)c.V0 < 0x25) ? 1u : 0u;
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801AE8D0;
                DestroyEntity_bo3(c, m);
            }
        }
        c.RA = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }
    /// <summary>
    /// When +0x2C is zero, it calls BO3_InitializeEntity with 0x8018054C, sets +0x6C, +0x1A, +0x1C,
    /// +0x54 and +0x56, and adds 0x10 to +0x24. It takes +0x16 from +0x30 when that is non-zero
    /// (else 0x8160), then increments +0x2C. Otherwise it runs func_801A9ED0, then
    /// BO3_AnimateEntity with 0x80181AB4 and the entity, destroying the entity when that returns 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO3_InitializeUnkEntity(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x18;
        a.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = a.ReadU16(c.S0 + 0x2C);
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x54C;
            c.RA = 0x801AE914;
            BO3_InitializeEntity(c, m);
            c.V0 = 0xF0;
            a.WriteU8(c.S0 + 0x6C, (byte)(byte)c.V0);
            c.V0 = 0x1A0;
            a.WriteU16(c.S0 + 0x1A, (ushort)(ushort)c.V0);
            a.WriteU16(c.S0 + 0x1C, (ushort)(ushort)c.V0);
            c.V0 = 0x8;
            a.WriteU16(c.S0 + 0x54, (ushort)(ushort)c.V0);
            c.V0 = 0x1;
            a.WriteU16(c.S0 + 0x56, (ushort)(ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x24);
            c.V1 = a.ReadU16(c.S0 + 0x30);
            c.V0 += 0x10;
            if (c.V1 == 0) {
                a.WriteU16(c.S0 + 0x24, (ushort)(ushort)c.V0);
            } else {
                a.WriteU16(c.S0 + 0x24, (ushort)(ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x30);
                a.WriteU16(c.S0 + 0x16, (ushort)(ushort)c.V0);
                goto block_0;
            }
            c.V0 = 0x8160;
            a.WriteU16(c.S0 + 0x16, (ushort)(ushort)c.V0);
            block_0:
            c.V0 = a.ReadU16(c.S0 + 0x2C);
            c.V0 += 0x1;
            a.WriteU16(c.S0 + 0x2C, (ushort)(ushort)c.V0);
        } else {
            c.RA = 0x801AE97C;
            // A0 still holds the entity here, because this branch does not change it after entry.
            func_801A9ED0(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1AB4;
            c.A1 = c.S0;
            c.RA = 0x801AE98C;
            BO3_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801AE99C;
                DestroyEntity_bo3(c, m);
            }
        }
        c.RA = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }
    /// <summary>
    /// A0 is an id, A1 a source entity and A2 the destination. The destination goes through
    /// DestroyEntity_bo3 before any field is written, so that call cannot undo the values set
    /// afterwards.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO3_MakeEntityFromId(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x20;
        a.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = c.A1;
        a.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A2;
        a.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x1C, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801AE9D8;
        DestroyEntity_bo3(c, m);
        // +0x26 gets the low 16 bits of the id, and +0x28 gets the word at 0x80180424 + 4·id; e.g.
        // id 3 reads 0x80180430.
        a.WriteU16(c.S1 + 0x26, (ushort)(ushort)c.S0);
        c.S0 &= 0xFFFF;
        c.S0 <<= 2;
        c.At = 0x80180000;
        c.At += c.S0;
        c.V0 = a.ReadU32(c.At + 0x424);
        a.WriteU32(c.S1 + 0x28, c.V0);
        c.V0 = a.ReadU16(c.S2 + 0x2);
        a.WriteU16(c.S1 + 0x2, (ushort)(ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 0x6);
        a.WriteU16(c.S1 + 0x6, (ushort)(ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 0x5A);
        a.WriteU16(c.S1 + 0x5A, (ushort)(ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 0x24);
        c.V1 = 0xCD000000;
        a.WriteU16(c.S1 + 0x24, (ushort)(ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 0x54);
        c.V1 |= 0x2000;
        a.WriteU32(c.S1 + 0x34, c.V1);
        a.WriteU16(c.S1 + 0x54, (ushort)(ushort)c.V0);
        c.V1 = a.ReadU16(c.S2 + 0x16);
        // When bit 0x8000 is set in the source's +0x16, the destination's +0x16 is taken from the
        // source's +0x6A instead.
        c.V0 = c.V1 & 0x8000;
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.S2 + 0x6A);
            a.WriteU16(c.S1 + 0x16, (ushort)(ushort)c.V0);
        } else {
            a.WriteU16(c.S1 + 0x16, (ushort)(ushort)c.V1);
        }
        c.RA = a.ReadU32(c.SP + 0x1C);
        c.S2 = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
    }
    /// <summary>
    /// Spawns up to six entities that share one random pair: S4 = Random &amp; 3, and S3 = (Random
    /// &amp; 0xF) &lt;&lt; 8 minus 0x800, which ranges from -0x800 to 0x700 in steps of 0x100 (e.g.
    /// 0xA gives 0x200).
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO3_MakeExplosions(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x30;
        a.WriteU32(c.SP + 0x28, c.RA);
        a.WriteU32(c.SP + 0x24, c.S5);
        a.WriteU32(c.SP + 0x20, c.S4);
        a.WriteU32(c.SP + 0x1C, c.S3);
        a.WriteU32(c.SP + 0x18, c.S2);
        a.WriteU32(c.SP + 0x14, c.S1);
        a.WriteU32(c.SP + 0x10, c.S0);
        c.RA = 0x801AEA9C;
        Random_bo3(c, m);
        c.S4 = c.V0 & 0x3;
        c.RA = 0x801AEAA4;
        Random_bo3(c, m);
        c.V0 = c.V0 & 0xF;
        c.V0 <<= 8;
        c.S3 = c.V0 - 0x800;
        c.S1 = 0x0;
        c.S2 = 0x80080000;
        c.S2 = c.S2 - 0x27A8;
        c.S5 = 0x6;
        c.A0 = c.S2;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S2 + 0x1780;
            c.RA = 0x801AEACC;
            // Allocates with A0 = 0x8007D858 and A1 = 0x8007EFD8; a null result skips the slot,
            // but the slot still counts towards the six.
            BO3_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 0x2;
            } else {
                c.A0 = 0x2;
                c.A1 = 0x80070000;
                c.A1 = a.ReadU32(c.A1 - 0x3C48);
                c.A2 = c.S0;
                c.RA = 0x801AEAE8;
                // Fills the new entity through the routine at 0x801A8DF0 with A0 = 2, A1 = the
                // object stored at 0x8006C3B8 and A2 = the new entity.
                Dispatcher.Call(c, m, 0x801A8DF0);
                // Byte +0x85 is 6 minus the slot index, so 6 for the first slot down to 1 for the
                // sixth; if an allocation fails, that value is skipped.
                c.V0 = c.S5 - c.S1;
                a.WriteU8(c.S0 + 0x85, (byte)(byte)c.V0);
                a.WriteU16(c.S0 + 0x80, (ushort)(ushort)c.S3);
                a.WriteU8(c.S0 + 0x84, (byte)(byte)c.S4);
            }
            c.S1 += 0x1;
            c.V0 = ((int)c.S1 < 0x6) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.S2;
        }
        c.A0 = c.S2;
        c.RA = a.ReadU32(c.SP + 0x28);
        c.S5 = a.ReadU32(c.SP + 0x24);
        c.S4 = a.ReadU32(c.SP + 0x20);
        c.S3 = a.ReadU32(c.SP + 0x1C);
        c.S2 = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x30;
    }
}
