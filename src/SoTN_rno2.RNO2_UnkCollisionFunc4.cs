/*
 * Resolves collisions for the record whose address is stored at 0x80070000 - 0x3C48, spawns and
 * updates two kinds of entity, and copies one entity into another. RNO2_UnkCollisionFunc4 picks
 * one of four probe directions from its argument and moves a 16-bit coordinate of that record. It
 * calls the probe function whose address is stored at 0x80040000 - 0x3844 twice, and on contact
 * rewrites the velocity words at +0x8 and +0xC. It then packs the direction, the contact kind and
 * the probe's flag bits into one byte returned in V0. The two entity handlers use halfword +0x2C
 * to choose between a one-time setup path and a per-call update path. RNO2_MakeExplosions
 * allocates up to six entities from the same source record that the collision code reads.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rno2 {
    /// <summary>
    /// Takes a direction selector in A0 and returns a result byte in V0. The 0x58-byte frame holds
    /// the saved registers at SP+0x38..0x50 and a buffer at SP+0x10 that the probe fills. S1 holds
    /// the probe's flag halfword, S2 the contact kind and S0 the final direction code.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_UnkCollisionFunc4(CpuContext c, IMemory m0) {
        PSMemory m = (PSMemory)m0;
        c.SP = c.SP - 0x58;
        m.WriteU32(c.SP + 0x38, c.S0);
        // A0 is copied into S0 so the selector survives the call below, which may clobber argument
        // registers.
        c.S0 = c.A0;
        m.WriteU32(c.SP + 0x50, c.RA);
        m.WriteU32(c.SP + 0x4C, c.S5);
        m.WriteU32(c.SP + 0x48, c.S4);
        m.WriteU32(c.SP + 0x44, c.S3);
        m.WriteU32(c.SP + 0x40, c.S2);
        m.WriteU32(c.SP + 0x3C, c.S1);
        c.RA = 0x801BE878;
        func_801BA4BC(c, m0);
        c.S2 = 0x0;
        c.S4 = 0x0;
        c.S5 = 0x0;
        // Only the low two bits count, so the value is always 0..3 and selects one of four paths.
        // Direction codes 0 and 1 change the halfword at +0x6, and codes 2 and 3 change the
        // halfword at +0x2.
        c.S0 = c.S0 & 0x3;
        c.V1 = c.S0 & 0xFF;
        c.V0 = 0x1;
        if (c.V1 == c.V0) {
            c.S1 = 0x0;
            goto L_case1;
        }
        c.S1 = 0x0;
        c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
        if (c.V0 != 0) {
            if (c.V1 == 0) {
                c.A2 = c.SP + 0x10;
                goto L_case0;
            }
            c.A2 = c.SP + 0x10;
            c.V0 = c.S1 & 0x8000;
            goto L_applyFlags;
        }
        c.V0 = 0x2;
        if (c.V1 == c.V0) {
            c.V0 = 0x3;
            goto L_case2;
        }
        c.V0 = 0x3;
        if (c.V1 == c.V0) {
            c.A2 = c.SP + 0x10;
            goto L_case3;
        }
        c.A2 = c.SP + 0x10;
        c.V0 = c.S1 & 0x8000;
        goto L_applyFlags;
    // Direction 0 nudges +0x6 by +3 and stores it back before probing at (+0x2, +0x6+3). The probe
    // receives A2 = the SP+0x10 buffer and A3 = 0.
    L_case0:
        c.A3 = 0x0;
        c.V0 = 0x80070000;
        c.V0 = m.ReadU32(c.V0 - 0x3C48);
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A1 = m.ReadU16(c.V0 + 0x6);
        c.A0 = (uint)(short)m.ReadU16(c.V0 + 0x2);
        c.A1 = c.A1 + 0x3;
        m.WriteU16(c.V0 + 0x6, (ushort)c.A1);
        c.A1 = c.A1 << 16;
        c.V0 = m.ReadU32(c.S3 + 0x0);
        // The shift left then arithmetic shift right sign-extends the low 16 bits. For example,
        // 0xFFFE becomes -2 before it is passed as a coordinate.
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801BE908;
        Dispatcher.Call(c, m0, c.V0);
        // A zero first word in the buffer means the first probe reported nothing. The code then
        // takes the no-contact path, which sets kind 0x80.
        c.V0 = m.ReadU32(c.SP + 0x10);
        if (c.V0 == 0) {
            c.A2 = c.SP + 0x10;
            goto L_case0_clear;
        }
        c.A2 = c.SP + 0x10;
        c.A3 = 0x0;
        c.V0 = 0x80070000;
        c.V0 = m.ReadU32(c.V0 - 0x3C48);
        // The flag halfword is kept from the first probe before the second call reuses and
        // overwrites the same buffer.
        c.S1 = m.ReadU16(c.SP + 0x10);
        c.V1 = m.ReadU16(c.SP + 0x28);
        c.A1 = m.ReadU16(c.V0 + 0x6);
        c.A0 = (uint)(short)m.ReadU16(c.V0 + 0x2);
        // The buffer halfword at SP+0x28 is added to the coordinate and stored, and the second
        // probe uses that value minus 4. For example, a coordinate of 0x50 and an offset of 0x10
        // give a stored 0x60 and a probe at 0x5C.
        c.A1 = c.A1 + c.V1;
        m.WriteU16(c.V0 + 0x6, (ushort)c.A1);
        c.A1 = c.A1 - 0x4;
        c.A1 = c.A1 << 16;
        c.V0 = m.ReadU32(c.S3 + 0x0);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801BE954;
        Dispatcher.Call(c, m0, c.V0);
        c.V0 = m.ReadU32(c.SP + 0x10);
        // Only bit 2 of the second result is tested here. If it is clear, the result byte is built
        // from the direction (0) and the flags alone, with S2 left at 0.
        c.V0 = c.V0 & 0x2;
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x8000;
            goto L_applyFlags;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = 0x80070000;
        c.V1 = m.ReadU32(c.V1 - 0x3C48);
        c.V0 = m.ReadU32(c.V1 + 0x8);
        // On contact, S2 becomes 0x40 and the X velocity at +0x8 moves into +0xC as a non-positive
        // value while +0x8 is zeroed. If +0x8 was 0x20000, +0xC becomes -0x20000 with code 2. If
        // it was -0x8000, it is negated twice, so +0xC becomes -0x8000 with code 3.
        if ((int)c.V0 <= 0) {
            c.S2 = 0x40;
        } else {
            c.S2 = 0x40;
            c.S0 = 0x2;
            goto L_negateVelX;
        }
        c.S0 = 0x3;
        c.V0 = 0 - c.V0;
        m.WriteU32(c.V1 + 0x8, c.V0);
        goto L_reloadVelX;
    // With no contact, the last X step is undone by subtracting +0x8 from the word at +0x0, and S2
    // becomes 0x80. +0xC then receives the absolute X velocity: 0x20000 gives +0xC = 0x20000 with
    // code 3, and -0x8000 gives 0x8000 with code 2.
    L_case0_clear:
        c.A0 = 0x80070000;
        c.A0 = m.ReadU32(c.A0 - 0x3C48);
        c.S2 = 0x80;
        c.V0 = m.ReadU32(c.A0 + 0x0);
        c.V1 = m.ReadU32(c.A0 + 0x8);
        c.A1 = m.ReadU32(c.A0 + 0x8);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            m.WriteU32(c.A0 + 0x0, c.V0);
        } else {
            m.WriteU32(c.A0 + 0x0, c.V0);
            c.S0 = 0x3;
            goto L_swapVelX;
        }
        c.S0 = 0x2;
        c.V0 = 0 - c.A1;
        m.WriteU32(c.A0 + 0x8, c.V0);
        goto L_swapVelX;
    // Direction 1 mirrors direction 0: it probes at +0x6 minus 3, then at the stored value plus
    // the SP+0x30 offset plus 4, still testing bit 2. The sign results here are the reverse of
    // direction 0.
    L_case1:
        c.A2 = c.SP + 0x10;
        c.A3 = 0x0;
        c.V0 = 0x80070000;
        c.V0 = m.ReadU32(c.V0 - 0x3C48);
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A1 = m.ReadU16(c.V0 + 0x6);
        c.A0 = (uint)(short)m.ReadU16(c.V0 + 0x2);
        c.A1 = c.A1 - 0x3;
        m.WriteU16(c.V0 + 0x6, (ushort)c.A1);
        c.A1 = c.A1 << 16;
        c.V0 = m.ReadU32(c.S3 + 0x0);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801BEA14;
        Dispatcher.Call(c, m0, c.V0);
        c.V0 = m.ReadU32(c.SP + 0x10);
        if (c.V0 == 0) {
            c.A2 = c.SP + 0x10;
            goto L_case1_clear;
        }
        c.A2 = c.SP + 0x10;
        c.A3 = 0x0;
        c.V0 = 0x80070000;
        c.V0 = m.ReadU32(c.V0 - 0x3C48);
        c.S1 = m.ReadU16(c.SP + 0x10);
        c.V1 = m.ReadU16(c.SP + 0x30);
        c.A1 = m.ReadU16(c.V0 + 0x6);
        c.A0 = (uint)(short)m.ReadU16(c.V0 + 0x2);
        c.A1 = c.A1 + c.V1;
        m.WriteU16(c.V0 + 0x6, (ushort)c.A1);
        c.A1 = c.A1 + 0x4;
        c.A1 = c.A1 << 16;
        c.V0 = m.ReadU32(c.S3 + 0x0);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801BEA60;
        Dispatcher.Call(c, m0, c.V0);
        c.V0 = m.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 0x2;
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x8000;
            goto L_applyFlags;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = 0x80070000;
        c.V1 = m.ReadU32(c.V1 - 0x3C48);
        c.V0 = m.ReadU32(c.V1 + 0x8);
        // With second-probe contact, +0xC receives the absolute X velocity through L_swapVelX. A
        // positive value gives code 2 and a non-positive value gives code 3.
        if ((int)c.V0 <= 0) {
            c.S2 = 0x40;
        } else {
            c.S2 = 0x40;
            c.S0 = 0x2;
            goto L_swapVelX;
        }
        c.S0 = 0x3;
        c.V0 = 0 - c.V0;
        m.WriteU32(c.V1 + 0x8, c.V0);
    // Shared tail that moves the current +0x8 value into +0xC unchanged and clears +0x8. The
    // branches above pre-negate +0x8 where a sign flip is wanted.
    L_swapVelX:
        c.V0 = 0x80070000;
        c.V0 = m.ReadU32(c.V0 - 0x3C48);
        c.V1 = m.ReadU32(c.V0 + 0x8);
        m.WriteU32(c.V0 + 0x8, 0x0);
        m.WriteU32(c.V0 + 0xC, c.V1);
        goto L_checkFlags;
    // With no contact, the X step is undone as in direction 0, but +0xC ends up non-positive:
    // 0x20000 gives -0x20000 with code 3.
    L_case1_clear:
        c.A0 = 0x80070000;
        c.A0 = m.ReadU32(c.A0 - 0x3C48);
        c.S2 = 0x80;
        c.V0 = m.ReadU32(c.A0 + 0x0);
        c.V1 = m.ReadU32(c.A0 + 0x8);
        c.A1 = m.ReadU32(c.A0 + 0x8);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            m.WriteU32(c.A0 + 0x0, c.V0);
        } else {
            m.WriteU32(c.A0 + 0x0, c.V0);
            c.S0 = 0x3;
            goto L_reloadVelX;
        }
        c.S0 = 0x2;
        c.V0 = 0 - c.A1;
        m.WriteU32(c.A0 + 0x8, c.V0);
    // Shared tail that rereads +0x8 and stores its negation in +0xC after clearing +0x8. Entering
    // at L_negateVelX skips the reread because V0 and V1 are already loaded.
    L_reloadVelX:
        c.V1 = 0x80070000;
        c.V1 = m.ReadU32(c.V1 - 0x3C48);
        c.V0 = m.ReadU32(c.V1 + 0x8);
    L_negateVelX:
        m.WriteU32(c.V1 + 0x8, 0x0);
        c.V0 = 0 - c.V0;
        m.WriteU32(c.V1 + 0xC, c.V0);
        goto L_checkFlags;
    // Direction 2 works on the other axis: it probes at +0x2 plus 3, then at the stored value plus
    // the SP+0x24 offset minus 4. It tests bit 1 and moves the Y velocity at +0xC into +0x8.
    L_case2:
        c.A2 = c.SP + 0x10;
        c.A3 = 0x0;
        c.V0 = 0x80070000;
        c.V0 = m.ReadU32(c.V0 - 0x3C48);
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A0 = m.ReadU16(c.V0 + 0x2);
        c.A1 = (uint)(short)m.ReadU16(c.V0 + 0x6);
        c.A0 = c.A0 + 0x3;
        m.WriteU16(c.V0 + 0x2, (ushort)c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = m.ReadU32(c.S3 + 0x0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801BEB54;
        Dispatcher.Call(c, m0, c.V0);
        c.V0 = m.ReadU32(c.SP + 0x10);
        if (c.V0 == 0) {
            c.A2 = c.SP + 0x10;
        } else {
            c.A2 = c.SP + 0x10;
            c.A3 = 0x0;
            c.V0 = 0x80070000;
            c.V0 = m.ReadU32(c.V0 - 0x3C48);
            c.S1 = m.ReadU16(c.SP + 0x10);
            c.V1 = m.ReadU16(c.SP + 0x24);
            c.A0 = m.ReadU16(c.V0 + 0x2);
            c.A1 = (uint)(short)m.ReadU16(c.V0 + 0x6);
            c.A0 = c.A0 + c.V1;
            m.WriteU16(c.V0 + 0x2, (ushort)c.A0);
            c.A0 = c.A0 - 0x4;
            c.A0 = c.A0 << 16;
            c.V0 = m.ReadU32(c.S3 + 0x0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801BEBA0;
            Dispatcher.Call(c, m0, c.V0);
            c.V0 = m.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0) {
                c.V0 = c.S1 & 0x8000;
                goto L_applyFlags;
            }
            c.V0 = c.S1 & 0x8000;
            c.V1 = 0x80070000;
            c.V1 = m.ReadU32(c.V1 - 0x3C48);
            // With contact, +0x8 ends up non-positive: a +0xC of 0x10000 gives +0x8 = -0x10000
            // with code 0, and a non-positive value gives code 1.
            c.V0 = m.ReadU32(c.V1 + 0xC);
            if ((int)c.V0 <= 0) {
                c.S2 = 0x40;
            } else {
                c.S2 = 0x40;
                c.S0 = 0x0;
                goto L_negateVelY;
            }
            c.S0 = 0x1;
            c.V0 = 0 - c.V0;
            m.WriteU32(c.V1 + 0xC, c.V0);
            goto L_reloadVelY;
        }
        // With no contact, the Y step is undone by subtracting +0xC from the word at +0x4, S2
        // becomes 0x80, and +0x8 receives the absolute Y velocity with code 1 or 0.
        c.A0 = 0x80070000;
        c.A0 = m.ReadU32(c.A0 - 0x3C48);
        c.S2 = 0x80;
        c.V0 = m.ReadU32(c.A0 + 0x4);
        c.V1 = m.ReadU32(c.A0 + 0xC);
        c.A1 = m.ReadU32(c.A0 + 0xC);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            m.WriteU32(c.A0 + 0x4, c.V0);
        } else {
            m.WriteU32(c.A0 + 0x4, c.V0);
            c.S0 = 0x1;
            goto L_swapVelY;
        }
        c.S0 = 0x0;
        c.V0 = 0 - c.A1;
        m.WriteU32(c.A0 + 0xC, c.V0);
        goto L_swapVelY;
    // Direction 3 mirrors direction 2: it probes at +0x2 minus 3, then at the stored value plus
    // the SP+0x2C offset plus 4, testing bit 1.
    L_case3:
        c.A3 = 0x0;
        c.V0 = 0x80070000;
        c.V0 = m.ReadU32(c.V0 - 0x3C48);
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A0 = m.ReadU16(c.V0 + 0x2);
        c.A1 = (uint)(short)m.ReadU16(c.V0 + 0x6);
        c.A0 = c.A0 - 0x3;
        m.WriteU16(c.V0 + 0x2, (ushort)c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = m.ReadU32(c.S3 + 0x0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801BEC5C;
        Dispatcher.Call(c, m0, c.V0);
        c.V0 = m.ReadU32(c.SP + 0x10);
        if (c.V0 == 0) {
            c.A2 = c.SP + 0x10;
            goto L_case3_clear;
        }
        c.A2 = c.SP + 0x10;
        c.A3 = 0x0;
        c.V0 = 0x80070000;
        c.V0 = m.ReadU32(c.V0 - 0x3C48);
        c.S1 = m.ReadU16(c.SP + 0x10);
        c.V1 = m.ReadU16(c.SP + 0x2C);
        c.A0 = m.ReadU16(c.V0 + 0x2);
        c.A1 = (uint)(short)m.ReadU16(c.V0 + 0x6);
        c.A0 = c.A0 + c.V1;
        m.WriteU16(c.V0 + 0x2, (ushort)c.A0);
        c.A0 = c.A0 + 0x4;
        c.A0 = c.A0 << 16;
        c.V0 = m.ReadU32(c.S3 + 0x0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801BECA8;
        Dispatcher.Call(c, m0, c.V0);
        c.V0 = m.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x8000;
            goto L_applyFlags;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = 0x80070000;
        c.V1 = m.ReadU32(c.V1 - 0x3C48);
        c.V0 = m.ReadU32(c.V1 + 0xC);
        // With contact, +0x8 receives the absolute Y velocity, with code 0 for a positive value
        // and code 1 otherwise.
        if ((int)c.V0 <= 0) {
            c.S2 = 0x40;
        } else {
            c.S2 = 0x40;
            c.S0 = 0x0;
            goto L_swapVelY;
        }
        c.S0 = 0x1;
        c.V0 = 0 - c.V0;
        m.WriteU32(c.V1 + 0xC, c.V0);
    // Shared tail that moves +0xC unchanged into +0x8 and clears +0xC.
    L_swapVelY:
        c.V0 = 0x80070000;
        c.V0 = m.ReadU32(c.V0 - 0x3C48);
        c.V1 = m.ReadU32(c.V0 + 0xC);
        m.WriteU32(c.V0 + 0xC, 0x0);
        m.WriteU32(c.V0 + 0x8, c.V1);
        goto L_checkFlags;
    // With no contact, the Y step is undone and +0x8 ends up non-positive: a +0xC of 0x10000 gives
    // -0x10000 with code 1.
    L_case3_clear:
        c.A0 = 0x80070000;
        c.A0 = m.ReadU32(c.A0 - 0x3C48);
        c.S2 = 0x80;
        c.V0 = m.ReadU32(c.A0 + 0x4);
        c.V1 = m.ReadU32(c.A0 + 0xC);
        c.A1 = m.ReadU32(c.A0 + 0xC);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            m.WriteU32(c.A0 + 0x4, c.V0);
        } else {
            m.WriteU32(c.A0 + 0x4, c.V0);
            c.S0 = 0x1;
            goto L_reloadVelY;
        }
        c.S0 = 0x0;
        c.V0 = 0 - c.A1;
        m.WriteU32(c.A0 + 0xC, c.V0);
    // Shared tail that stores the negation of +0xC in +0x8 after clearing +0xC.
    L_reloadVelY:
        c.V1 = 0x80070000;
        c.V1 = m.ReadU32(c.V1 - 0x3C48);
        c.V0 = m.ReadU32(c.V1 + 0xC);
    L_negateVelY:
        m.WriteU32(c.V1 + 0xC, 0x0);
        c.V0 = 0 - c.V0;
        m.WriteU32(c.V1 + 0x8, c.V0);
    // On the no-contact paths S1 is still 0, so no flag bits are added below.
    L_checkFlags:
        c.V0 = c.S1 & 0x8000;
    // Flag bits of S1 are mapped so that later tests override earlier ones. S4 is 4 for 0x8000, 8
    // for 0x1000 and 0xC for 0x2000. S5 is 0x20 for 0x800 and 0x10 for 0x4000. For example, S1 =
    // 0x9000 gives S4 = 8 because 0x1000 is tested after 0x8000.
    L_applyFlags:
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
        // The result byte is code + kind + S4 + S5, masked to 8 bits. For example, direction 2
        // with contact, a positive Y velocity and S1 = 0x9000 gives 0 + 0x40 + 8 = 0x48, and a
        // direction 0 miss with positive X velocity gives 0x83.
        c.V0 = c.S4 + c.V0;
        c.S0 = c.S5 + c.V0;
        c.V0 = c.S0 & 0xFF;
        // V0 is not among the restored registers, so the result byte reaches the caller while S0
        // to S5 and RA get back their values from entry.
        c.RA = m.ReadU32(c.SP + 0x50);
        c.S5 = m.ReadU32(c.SP + 0x4C);
        c.S4 = m.ReadU32(c.SP + 0x48);
        c.S3 = m.ReadU32(c.SP + 0x44);
        c.S2 = m.ReadU32(c.SP + 0x40);
        c.S1 = m.ReadU32(c.SP + 0x3C);
        c.S0 = m.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x58;
        return;
    }

    /// <summary>
    /// Handles one entity, passed in A0 and kept in S0. The setup path runs while halfword +0x2C is
    /// 0, and otherwise the update path moves the entity and counts its lifetime.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_EntityIntenseExplosion(CpuContext c, IMemory m0) {
        PSMemory m = (PSMemory)m0;
        c.SP = c.SP - 0x18;
        m.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = m.ReadU16(c.S0 + 0x2C);
        if (c.V0 != 0) goto L_update;
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x868;
        c.RA = 0x801BEE00;
        // Setup passes the data at 0x80180868 in A0 to RNO2_InitializeEntity, then sets +0x16 to
        // 0x8170, +0x54 to 5 and +0x56 to 1.
        RNO2_InitializeEntity(c, m0);
        c.V0 = 0x8170;
        m.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        c.V0 = 0x5;
        m.WriteU16(c.S0 + 0x54, (ushort)c.V0);
        c.V0 = 0x1;
        m.WriteU16(c.S0 + 0x56, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S0 + 0x30);
        c.V1 = 0x30;
        // Any bit in 0xF0 of parameter +0x30 switches +0x16 to 0x8195 and byte +0x18 to 0x10.
        // Otherwise +0x18 is 0x30.
        c.V0 = c.V0 & 0xF0;
        if (c.V0 == 0) {
            m.WriteU8(c.S0 + 0x18, (byte)c.V1);
        } else {
            m.WriteU8(c.S0 + 0x18, (byte)c.V1);
            c.V0 = 0x8195;
            m.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = 0x10;
            m.WriteU8(c.S0 + 0x18, (byte)c.V0);
        }
        c.V0 = m.ReadU16(c.S0 + 0x30);
        // A non-zero high byte of +0x30 replaces +0x24. Either way, 8 is then added, so +0x30 =
        // 0x0300 leaves +0x24 at 0xB.
        c.V0 = c.V0 & 0xFF00;
        if (c.V0 == 0) {
            c.V0 = c.V0 >> 0x8;
        } else {
            c.V0 = c.V0 >> 0x8;
            m.WriteU16(c.S0 + 0x24, (ushort)c.V0);
        }
        c.V0 = m.ReadU16(c.S0 + 0x24);
        c.V0 = c.V0 + 0x8;
        m.WriteU16(c.S0 + 0x24, (ushort)c.V0);
        goto L_return;
    // Each update increments the counter at +0x52 and subtracts 0x4000 from the word at +0x4.
    L_update:
        c.V0 = m.ReadU16(c.S0 + 0x52);
        c.V0 = c.V0 + 0x1;
        m.WriteU16(c.S0 + 0x52, (ushort)c.V0);
        c.V0 = m.ReadU32(c.S0 + 0x4);
        c.V1 = m.ReadU16(c.S0 + 0x52);
        c.V0 = c.V0 - 0x4000;
        c.V1 = c.V1 & 0x1;
        // +0x56 grows only when the new counter value is even. Starting from +0x56 = 1 and +0x52 =
        // 0, it reaches 19 by the 36th update.
        if (c.V1 != 0) {
            m.WriteU32(c.S0 + 0x4, c.V0);
        } else {
            m.WriteU32(c.S0 + 0x4, c.V0);
            c.V0 = m.ReadU16(c.S0 + 0x56);
            c.V0 = c.V0 + 0x1;
            m.WriteU16(c.S0 + 0x56, (ushort)c.V0);
        }
        c.V0 = (uint)(short)m.ReadU16(c.S0 + 0x52);
        // The entity is destroyed once the counter, read as signed 16-bit, reaches 0x25. From 0,
        // that is the 37th update, after +0x4 has dropped by 0x94000 in total.
        c.V0 = (int)c.V0 < 0x25 ? 1u : 0u;
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x801BEEBC;
            DestroyEntity_rno2(c, m0);
        }
    L_return:
        c.RA = m.ReadU32(c.SP + 0x14);
        c.S0 = m.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
        return;
    }

    /// <summary>
    /// Sets up and runs an animated entity passed in A0. Halfword +0x2C is 0 on the setup pass, and
    /// this method increments it at the end of setup.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_InitializeUnkEntity(CpuContext c, IMemory m0) {
        PSMemory m = (PSMemory)m0;
        c.SP = c.SP - 0x18;
        m.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = m.ReadU16(c.S0 + 0x2C);
        if (c.V0 != 0) goto L_update;
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x868;
        c.RA = 0x801BEF00;
        // Uses the same setup data at 0x80180868 as RNO2_EntityIntenseExplosion, then sets byte
        // +0x6C to 0xF0, both +0x1A and +0x1C to 0x1A0, +0x54 to 8 and +0x56 to 1.
        RNO2_InitializeEntity(c, m0);
        c.V0 = 0xF0;
        m.WriteU8(c.S0 + 0x6C, (byte)c.V0);
        c.V0 = 0x1A0;
        m.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
        m.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
        c.V0 = 0x8;
        m.WriteU16(c.S0 + 0x54, (ushort)c.V0);
        c.V0 = 0x1;
        m.WriteU16(c.S0 + 0x56, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S0 + 0x24);
        c.V1 = m.ReadU16(c.S0 + 0x30);
        // +0x24 always gains 0x10. +0x16 takes the value of +0x30 when that is non-zero and 0x8160
        // otherwise.
        c.V0 = c.V0 + 0x10;
        if (c.V1 == 0) goto L_defaultPalette;
        m.WriteU16(c.S0 + 0x24, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S0 + 0x30);
        m.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        goto L_nextStep;
    L_defaultPalette:
        m.WriteU16(c.S0 + 0x24, (ushort)c.V0);
        c.V0 = 0x8160;
        m.WriteU16(c.S0 + 0x16, (ushort)c.V0);
    L_nextStep:
        c.V0 = m.ReadU16(c.S0 + 0x2C);
        c.V0 = c.V0 + 0x1;
        m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        goto L_return;
    L_update:
        c.RA = 0x801BEF68;
        // A0 still holds the entity, and S0 keeps it across both calls.
        func_801BA4BC(c, m0);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1904;
        c.A1 = c.S0;
        c.RA = 0x801BEF78;
        // RNO2_AnimateEntity gets the data at 0x80181904 in A0 and the entity in A1. A zero return
        // destroys the entity.
        RNO2_AnimateEntity(c, m0);
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x801BEF88;
            DestroyEntity_rno2(c, m0);
        }
    L_return:
        c.RA = m.ReadU32(c.SP + 0x14);
        c.S0 = m.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
        return;
    }

    /// <summary>
    /// Fills the entity in A2 from the id in A0 and the source entity in A1. The id and source are
    /// kept in S0 and S2 across the DestroyEntity_rno2 call on the destination, so every field
    /// below is written after that call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_MakeEntityFromId(CpuContext c, IMemory m0) {
        PSMemory m = (PSMemory)m0;
        c.SP = c.SP - 0x20;
        m.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = c.A1;
        m.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A2;
        m.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 0x1C, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801BEFC4;
        DestroyEntity_rno2(c, m0);
        m.WriteU16(c.S1 + 0x26, (ushort)c.S0);
        // The id, cut to 16 bits, indexes a table of 4-byte words at 0x80180750. For example, id 3
        // reads 0x8018075C, and the word found there goes into +0x28.
        c.S0 = c.S0 & 0xFFFF;
        c.S0 = c.S0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = m.ReadU32(c.At + 0x750);
        m.WriteU32(c.S1 + 0x28, c.V0);
        // The halfwords +0x2, +0x6, +0x5A, +0x24 and +0x54 are copied from source to destination.
        c.V0 = m.ReadU16(c.S2 + 0x2);
        m.WriteU16(c.S1 + 0x2, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S2 + 0x6);
        m.WriteU16(c.S1 + 0x6, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S2 + 0x5A);
        m.WriteU16(c.S1 + 0x5A, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S2 + 0x24);
        c.V1 = 0xCD000000;
        m.WriteU16(c.S1 + 0x24, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S2 + 0x54);
        // V1 becomes 0xCD002000 here and is stored in +0x34.
        c.V1 = c.V1 | 0x2000;
        m.WriteU32(c.S1 + 0x34, c.V1);
        m.WriteU16(c.S1 + 0x54, (ushort)c.V0);
        c.V1 = m.ReadU16(c.S2 + 0x16);
        // If bit 0x8000 of the source's +0x16 is set, the destination's +0x16 takes the source's
        // +0x6A. Otherwise it copies the source's +0x16.
        c.V0 = c.V1 & 0x8000;
        if (c.V0 == 0) goto L_copyPalette;
        c.V0 = m.ReadU16(c.S2 + 0x6A);
        m.WriteU16(c.S1 + 0x16, (ushort)c.V0);
        goto L_return;
    L_copyPalette:
        m.WriteU16(c.S1 + 0x16, (ushort)c.V1);
    L_return:
        c.RA = m.ReadU32(c.SP + 0x1C);
        c.S2 = m.ReadU32(c.SP + 0x18);
        c.S1 = m.ReadU32(c.SP + 0x14);
        c.S0 = m.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
        return;
    }

    /// <summary>
    /// Spawns up to six entities from the source record at 0x80070000 - 0x3C48. Two random values
    /// are drawn once and shared by all of them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_MakeExplosions(CpuContext c, IMemory m0) {
        PSMemory m = (PSMemory)m0;
        c.SP = c.SP - 0x30;
        m.WriteU32(c.SP + 0x28, c.RA);
        m.WriteU32(c.SP + 0x24, c.S5);
        m.WriteU32(c.SP + 0x20, c.S4);
        m.WriteU32(c.SP + 0x1C, c.S3);
        m.WriteU32(c.SP + 0x18, c.S2);
        m.WriteU32(c.SP + 0x14, c.S1);
        m.WriteU32(c.SP + 0x10, c.S0);
        c.RA = 0x801BF088;
        Random_rno2(c, m0);
        // S4 is a random value 0..3, stored in each spawned entity's byte +0x84.
        c.S4 = c.V0 & 0x3;
        c.RA = 0x801BF090;
        Random_rno2(c, m0);
        c.V0 = c.V0 & 0xF;
        c.V0 = c.V0 << 8;
        // S3 is a random multiple of 0x100 from -0x800 to 0x700. For example, a low nibble of 5
        // gives 0x500 - 0x800 = -0x300, stored in halfword +0x80.
        c.S3 = c.V0 - 0x800;
        c.S1 = 0x0;
        c.S2 = 0x80080000;
        c.S2 = c.S2 - 0x27A8;
        c.S5 = 0x6;
        c.A0 = c.S2;
    L_loop:
        ZalriVel.Runtime.Interrupts.Poll(c, m0);
        // A0 is reloaded before each pass because RNO2_AllocEntity may change it. The search range
        // passed is 0x8007D858 up to 0x1780 bytes further.
        c.A1 = c.S2 + 0x1780;
        c.RA = 0x801BF0B8;
        RNO2_AllocEntity(c, m0);
        c.S0 = c.V0;
        // A zero return means no entity was allocated, and that pass is skipped. The counter still
        // advances, so a full range yields fewer than six entities.
        if (c.S0 == 0) {
            c.A0 = 0x2;
        } else {
            c.A0 = 0x2;
            c.A1 = 0x80070000;
            c.A1 = m.ReadU32(c.A1 - 0x3C48);
            c.A2 = c.S0;
            c.RA = 0x801BF0D4;
            RNO2_CreateEntityFromEntity(c, m0);
            // Byte +0x85 counts down from 6 for the first pass to 1 for the sixth pass.
            // CreateEntityFromEntity has already been called with A0 = 2, the source record and
            // the new entity.
            c.V0 = c.S5 - c.S1;
            m.WriteU8(c.S0 + 0x85, (byte)c.V0);
            m.WriteU16(c.S0 + 0x80, (ushort)c.S3);
            m.WriteU8(c.S0 + 0x84, (byte)c.S4);
        }
        c.S1 = c.S1 + 0x1;
        // The loop ends after six passes, whatever the allocation results.
        c.V0 = (int)c.S1 < 0x6 ? 1u : 0u;
        if (c.V0 != 0) {
            c.A0 = c.S2;
            goto L_loop;
        }
        c.A0 = c.S2;
        c.RA = m.ReadU32(c.SP + 0x28);
        c.S5 = m.ReadU32(c.SP + 0x24);
        c.S4 = m.ReadU32(c.SP + 0x20);
        c.S3 = m.ReadU32(c.SP + 0x1C);
        c.S2 = m.ReadU32(c.SP + 0x18);
        c.S1 = m.ReadU32(c.SP + 0x14);
        c.S0 = m.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x30;
        return;
    }
    } // Class(SoTN_rno2)
} // namespace(Recompiled)
