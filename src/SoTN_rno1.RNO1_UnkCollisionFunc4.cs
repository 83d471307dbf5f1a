/*
 * Entity routines that work only through the CpuContext registers and IMemory. Each method lowers
 * SP, saves the S registers and RA it uses, takes arguments in A0–A3, sets RA before each call and
 * restores everything before returning, so results travel only in V0 or in memory.
 * RNO1_UnkCollisionFunc4 steps a 16-bit coordinate of the entity whose pointer is stored at
 * 0x80070000 - 0x3C48, asks a function pointer to fill a stack buffer, adjusts that entity's words
 * at +0, +4, +8 and +12 from the report, and packs the outcome into a byte. The other methods set
 * up and update entities by byte offset, build a child entity from a source entity, and spawn up
 * to six children that share one random pair of values.
 */
using System;

namespace Recompiled;
public static partial class SoTN_rno1
{
    /// <summary>
    /// Only the low two bits of A0 are used: 0 and 1 step the halfword at +6, while 2 and 3 step
    /// the halfword at +2. One probe is made with a step of 3; on a hit a second probe follows at
    /// an offset taken from the probe buffer. The byte returned in V0 is the sum of an index (0–3,
    /// chosen by the sign of a velocity word), 0x40 for a second-probe hit or 0x80 for a
    /// first-probe miss, and 4/8/12 plus 16/32 from flag bits of the first report.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_UnkCollisionFunc4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var a = (ZalriVel.Runtime.Memory.PSMemory)m; // cast for fast read helpers
        // The 0x58-byte frame saves S0–S5 and RA; SP+0x10 onward is the buffer the probe function
        // fills.
        c.SP -= 0x58;
        a.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x50, c.RA);
        a.WriteU32(c.SP + 0x4C, c.S5);
        a.WriteU32(c.SP + 0x48, c.S4);
        a.WriteU32(c.SP + 0x44, c.S3);
        a.WriteU32(c.SP + 0x40, c.S2);
        a.WriteU32(c.SP + 0x3C, c.S1);
        c.RA = 0x801B0B74;
        // S0 keeps the caller's argument across this call; only its low two bits are used
        // afterwards.
        func_801AC7B8(c, m); // Call function directly
        // S2, S4 and S5 are result addends; each path sets only the ones it needs, so these zeros
        // are the defaults summed at the end.
        c.S2 = 0;
        c.S4 = 0;
        c.S5 = 0;
        // After masking, only four paths are live: 0 jumps to L0, 1 takes the block after this
        // if/else, 2 goes to L5 and 3 to L6.
        c.S0 = c.S0 & 3;
        c.V1 = c.S0 & 0xFF;
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.S1 = 0;
        } else {
            c.S1 = 0;
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.A2 = c.SP + 0x10;
                    goto L0;
                }
                c.A2 = c.SP + 0x10;
                c.V0 = c.S1 & 0x8000;
                goto L12;
            }
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.V0 = 3;
                goto L5;
            }
            c.V0 = 3;
            if (c.V1 == c.V0) {
                c.A2 = c.SP + 0x10;
                goto L6;
            }
            c.A2 = c.SP + 0x10;
            c.V0 = c.S1 & 0x8000;
            goto L12;
        // Selector 0 probes with +6 raised by 3. The raised value is written back before the call,
        // so the step remains even when nothing is hit; A1 is then sign-extended to 16 bits for
        // the callee.
        L0:
            c.A3 = 0;
            c.V0 = 0x80070000;
            // Field offsets below are relative to the pointer read from 0x80070000 - 0x3C48; S3
            // holds the address of the probe function pointer, used for both calls.
            c.V0 = a.ReadU32(c.V0 - 0x3C48);
            c.S3 = 0x80040000;
            c.S3 = c.S3 - 0x3844;
            c.A1 = a.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
            c.A1 = c.A1 + 3;
            a.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801B0C04;
            // Indirect call with A0/A1 as the coordinates, A2 as the buffer at SP+0x10 and A3 = 0;
            // a zero first word in that buffer afterwards means nothing was found.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 0x10);
            if (c.V0 == 0) {
                c.A2 = c.SP + 0x10;
            } else {
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 - 0x3C48);
                // On a hit, S1 keeps the first report's halfword for the flag tests at L12. The
                // halfword at SP+0x28 is added to +6 and stored, and the second probe is placed 4
                // below that. Example: +6 = 100 probes at 103; with 5 at SP+0x28 the field becomes
                // 108 and the second probe passes 104.
                c.S1 = a.ReadU16(c.SP + 0x10);
                c.V1 = a.ReadU16(c.SP + 0x28);
                c.A1 = a.ReadU16(c.V0 + 6);
                c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
                c.A1 = c.A1 + c.V1;
                a.WriteU16(c.V0 + 6, (ushort)c.A1);
                c.A1 = c.A1 - 4;
                c.A1 = c.A1 << 16;
                c.V0 = a.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801B0C50;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 0x10);
                // Selectors 0 and 1 test bit 2 of the second report, while 2 and 3 test bit 1.
                // Without that bit, no velocity word changes and L12 is reached with S2 still 0
                // and the index unchanged.
                c.V0 = c.V0 & 2;
                if (c.V0 == 0) {
                    c.V0 = c.S1 & 0x8000;
                    goto L12;
                }
                c.V0 = c.S1 & 0x8000;
                c.V1 = 0x80070000;
                c.V1 = a.ReadU32(c.V1 - 0x3C48);
                // A positive +8 gives index 2, and any other value gives index 3 after negation.
                // Through L3/L4, +8 is then cleared and +12 gets minus its magnitude, so 0x3000
                // and -0x3000 both leave +12 = -0x3000.
                c.V0 = a.ReadU32(c.V1 + 8);
                if ((int)c.V0 <= 0) {
                    c.S2 = 0x40;
                } else {
                    c.S2 = 0x40;
                    c.S0 = 2;
                    goto L4;
                }
                c.S0 = 3;
                c.V0 = 0u - c.V0;
                a.WriteU32(c.V1 + 8, c.V0);
                goto L3;
            }
            // Selector 0 with nothing found: S2 = 0x80 and +8 is subtracted from +0. A positive +8
            // gives index 3; otherwise index 2 and +8 is negated. L1 then moves that magnitude
            // into +12.
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 - 0x3C48);
            c.S2 = 0x80;
            c.V0 = a.ReadU32(c.A0);
            c.V1 = a.ReadU32(c.A0 + 8);
            c.A1 = a.ReadU32(c.A0 + 8);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0) {
                a.WriteU32(c.A0, c.V0);
            } else {
                a.WriteU32(c.A0, c.V0);
                c.S0 = 3;
                goto L1;
            }
            c.S0 = 2;
            c.V0 = 0u - c.A1;
            a.WriteU32(c.A0 + 8, c.V0);
            goto L1;
        }
        // Selector 1 mirrors L0 with a step of -3 on +6, a second offset from SP+0x30, and the
        // second probe placed 4 above.
        c.A2 = c.SP + 0x10;
        c.A3 = 0;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 0x3C48);
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A1 = a.ReadU16(c.V0 + 6);
        c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
        c.A1 = c.A1 - 3;
        a.WriteU16(c.V0 + 6, (ushort)c.A1);
        c.A1 = c.A1 << 16;
        c.V0 = a.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801B0D10;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 0x10);
        if (c.V0 == 0) {
            c.A2 = c.SP + 0x10;
            goto L2;
        }
        c.A2 = c.SP + 0x10;
        c.A3 = 0;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 0x3C48);
        c.S1 = a.ReadU16(c.SP + 0x10);
        c.V1 = a.ReadU16(c.SP + 0x30);
        c.A1 = a.ReadU16(c.V0 + 6);
        c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
        c.A1 = c.A1 + c.V1;
        a.WriteU16(c.V0 + 6, (ushort)c.A1);
        c.A1 = c.A1 + 4;
        c.A1 = c.A1 << 16;
        c.V0 = a.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801B0D5C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 2;
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x8000;
            goto L12;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 - 0x3C48);
        c.V0 = a.ReadU32(c.V1 + 8);
        if ((int)c.V0 <= 0) {
            c.S2 = 0x40;
        } else {
            c.S2 = 0x40;
            c.S0 = 2;
            goto L1;
        }
        c.S0 = 3;
        c.V0 = 0u - c.V0;
        a.WriteU32(c.V1 + 8, c.V0);
    // Every path into L1 has just made +8 non-negative, so +12 receives its magnitude and +8 is
    // cleared. The one exception is 0x80000000, which negation leaves unchanged.
    L1:
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 0x3C48);
        c.V1 = a.ReadU32(c.V0 + 8);
        a.WriteU32(c.V0 + 8, 0);
        a.WriteU32(c.V0 + 12, c.V1);
        goto L11;
    // Selector 1 with nothing found: S2 = 0x80, +8 is subtracted from +0, and the index is 3 for a
    // positive +8 or 2 (with +8 negated) otherwise.
    L2:
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 - 0x3C48);
        c.S2 = 0x80;
        c.V0 = a.ReadU32(c.A0);
        c.V1 = a.ReadU32(c.A0 + 8);
        c.A1 = a.ReadU32(c.A0 + 8);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            a.WriteU32(c.A0, c.V0);
        } else {
            a.WriteU32(c.A0, c.V0);
            c.S0 = 3;
            goto L3;
        }
        c.S0 = 2;
        c.V0 = 0u - c.A1;
        a.WriteU32(c.A0 + 8, c.V0);
    // L3 re-reads +8 so that paths arriving after a negation use the stored value; L4 is also
    // entered with that value already in V0.
    L3:
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 - 0x3C48);
        c.V0 = a.ReadU32(c.V1 + 8);
    // +12 receives the negated value, which is minus the magnitude of the original +8, and +8 is
    // cleared.
    L4:
        a.WriteU32(c.V1 + 8, 0);
        c.V0 = 0u - c.V0;
        a.WriteU32(c.V1 + 12, c.V0);
        goto L11;
    L5:
        c.A2 = c.SP + 0x10;
        c.A3 = 0;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 0x3C48);
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A0 = a.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
        c.A0 = c.A0 + 3;
        a.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = a.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801B0E50;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 0x10);
        if (c.V0 == 0) {
            c.A2 = c.SP + 0x10;
        } else {
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 - 0x3C48);
            c.S1 = a.ReadU16(c.SP + 0x10);
            c.V1 = a.ReadU16(c.SP + 0x24);
            c.A0 = a.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
            c.A0 = c.A0 + c.V1;
            a.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 - 4;
            c.A0 = c.A0 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801B0E9C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.V0 = c.S1 & 0x8000;
                goto L12;
            }
            c.V0 = c.S1 & 0x8000;
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 - 0x3C48);
            c.V0 = a.ReadU32(c.V1 + 12);
            if ((int)c.V0 <= 0) {
                c.S2 = 0x40;
            } else {
                c.S2 = 0x40;
                c.S0 = 0;
                goto L10;
            }
            c.S0 = 1;
            c.V0 = 0u - c.V0;
            a.WriteU32(c.V1 + 12, c.V0);
            goto L9;
        }
        // Selector 2 with nothing found: +12 is subtracted from +4, and the index is 1 for a
        // positive +12, else 0 with +12 negated; L7 then gives +8 the magnitude.
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 - 0x3C48);
        c.S2 = 0x80;
        c.V0 = a.ReadU32(c.A0 + 4);
        c.V1 = a.ReadU32(c.A0 + 12);
        c.A1 = a.ReadU32(c.A0 + 12);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            a.WriteU32(c.A0 + 4, c.V0);
        } else {
            a.WriteU32(c.A0 + 4, c.V0);
            c.S0 = 1;
            goto L7;
        }
        c.S0 = 0;
        c.V0 = 0u - c.A1;
        a.WriteU32(c.A0 + 12, c.V0);
        goto L7;
    // Selector 3: +2 is lowered by 3, the second offset comes from SP+0x2C, and the second probe
    // is placed 4 above.
    L6:
        c.A3 = 0;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 0x3C48);
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 0x3844;
        c.A0 = a.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
        c.A0 = c.A0 - 3;
        a.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = a.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801B0F58;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 0x10);
        if (c.V0 == 0) {
            c.A2 = c.SP + 0x10;
            goto L8;
        }
        c.A2 = c.SP + 0x10;
        c.A3 = 0;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 0x3C48);
        c.S1 = a.ReadU16(c.SP + 0x10);
        c.V1 = a.ReadU16(c.SP + 0x2C);
        c.A0 = a.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
        c.A0 = c.A0 + c.V1;
        a.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 = c.A0 + 4;
        c.A0 = c.A0 << 16;
        c.V0 = a.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801B0FA4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x8000;
            goto L12;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 - 0x3C48);
        c.V0 = a.ReadU32(c.V1 + 12);
        if ((int)c.V0 <= 0) {
            c.S2 = 0x40;
        } else {
            c.S2 = 0x40;
            c.S0 = 0;
            goto L7;
        }
        c.S0 = 1;
        c.V0 = 0u - c.V0;
        a.WriteU32(c.V1 + 12, c.V0);
    // +8 takes the non-negative value left in +12, and +12 is cleared.
    L7:
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 - 0x3C48);
        c.V1 = a.ReadU32(c.V0 + 12);
        a.WriteU32(c.V0 + 12, 0);
        a.WriteU32(c.V0 + 8, c.V1);
        goto L11;
    // Selector 3 with nothing found: same subtraction and index choice as selector 2's miss, but
    // it continues to L9, so +8 ends up negative.
    L8:
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 - 0x3C48);
        c.S2 = 0x80;
        c.V0 = a.ReadU32(c.A0 + 4);
        c.V1 = a.ReadU32(c.A0 + 12);
        c.A1 = a.ReadU32(c.A0 + 12);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            a.WriteU32(c.A0 + 4, c.V0);
        } else {
            a.WriteU32(c.A0 + 4, c.V0);
            c.S0 = 1;
            goto L9;
        }
        c.S0 = 0;
        c.V0 = 0u - c.A1;
        a.WriteU32(c.A0 + 12, c.V0);
    // +12 is re-read here because the paths arriving by fall-through may have just negated it.
    L9:
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 - 0x3C48);
        c.V0 = a.ReadU32(c.V1 + 12);
    // +8 receives minus the magnitude of the original +12, and +12 is cleared.
    L10:
        a.WriteU32(c.V1 + 12, 0);
        c.V0 = 0u - c.V0;
        a.WriteU32(c.V1 + 8, c.V0);
    // Paths that changed the velocity words re-derive the first flag test here. L12 is also
    // entered directly, with S1 = 0 after a miss or the first report's flags after a hit.
    L11:
        c.V0 = c.S1 & 0x8000;
    // Each test overwrites rather than adds. For S4, 0x2000 (12) beats 0x1000 (8), which beats
    // 0x8000 (4); for S5, 0x4000 (16) beats 0x800 (32).
    L12:
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x1000;
        } else {
            c.V0 = c.S1 & 0x1000;
            c.S4 = 4;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x2000;
        } else {
            c.V0 = c.S1 & 0x2000;
            c.S4 = 8;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x800;
        } else {
            c.V0 = c.S1 & 0x800;
            c.S4 = 12;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x4000;
        } else {
            c.V0 = c.S1 & 0x4000;
            c.S5 = 32;
        }
        if (c.V0 == 0) {
            c.V0 = c.S0 + c.S2;
        } else {
            c.V0 = c.S0 + c.S2;
            c.S5 = 16;
        }
        // Example: selector 0 with a second hit and a positive +8 gives index 2 and S2 = 0x40;
        // with flags 0x8000|0x4000 adding 4 and 16, V0 = 0x56.
        c.V0 = c.S4 + c.V0;
        c.S0 = c.S5 + c.V0;
        c.V0 = c.S0 & 0xFF;
        // S0 is restored as well, so the byte in V0 is the only register result.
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
    /// Handles the entity in A0 in two phases. While its halfword at +0x2C is 0 it runs setup;
    /// otherwise it runs one update step. This method never writes +0x2C itself.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_EntityIntenseExplosion(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var a = (ZalriVel.Runtime.Memory.PSMemory)m; // cast for fast read helpers
        c.SP -= 0x18;
        a.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = a.ReadU16(c.S0 + 0x2C);
        if (c.V0 == 0) {
            // Both setup branches in this group pass the same address, 0x8018067C, to
            // RNO1_InitializeEntity.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x67C;
            c.RA = 0x801B10FC;
            RNO1_InitializeEntity(c, m);
            c.V0 = 0x8170;
            a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = 5;
            a.WriteU16(c.S0 + 0x54, (ushort)c.V0);
            c.V0 = 1;
            a.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x30);
            c.V1 = 0x30;
            // Bits 0xF0 of the halfword at +0x30 pick the setup. When they are clear, +0x16 =
            // 0x8170 and byte +0x18 = 0x30; when set, these become 0x8195 and 0x10.
            c.V0 = c.V0 & 0xF0;
            if (c.V0 == 0) {
                a.WriteU8(c.S0 + 0x18, (byte)c.V1);
            } else {
                a.WriteU8(c.S0 + 0x18, (byte)c.V1);
                c.V0 = 0x8195;
                a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                c.V0 = 0x10;
                a.WriteU8(c.S0 + 0x18, (byte)c.V0);
            }
            c.V0 = a.ReadU16(c.S0 + 0x30);
            // A non-zero high byte of +0x30 replaces +0x24, and either way +0x24 then gains 8.
            // Example: +0x30 = 0x0312 stores 3, then 11, and selects 0x8195.
            c.V0 = c.V0 & 0xFF00;
            if (c.V0 == 0) {
                c.V0 = c.V0 >> 8;
            } else {
                c.V0 = c.V0 >> 8;
                a.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S0 + 0x24);
            c.V0 = c.V0 + 8;
            a.WriteU16(c.S0 + 0x24, (ushort)c.V0);
        } else {
            // Each update step raises the counter at +0x52 by one and lowers the word at +4 by
            // 0x4000. On steps where the new counter is even, +0x56 also rises, so it advances at
            // half the rate.
            c.V0 = a.ReadU16(c.S0 + 0x52);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 0x52, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S0 + 0x4);
            c.V1 = a.ReadU16(c.S0 + 0x52);
            c.V0 = c.V0 - 0x4000;
            c.V1 = c.V1 & 1;
            if (c.V1 != 0) {
                a.WriteU32(c.S0 + 0x4, c.V0);
            } else {
                a.WriteU32(c.S0 + 0x4, c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x56);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            }
            // The counter is compared as signed 16-bit, and once it reaches 0x25 the entity goes
            // to DestroyEntity_rno1; from a counter of 0 that happens on the 37th step.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x52);
            c.V0 = (int)c.V0 < 0x25 ? 1u : 0u;
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801B11B8;
                DestroyEntity_rno1(c, m);
            }
        }
        c.RA = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Has the same two-phase shape, but setup increments +0x2C itself, so the next call goes
    /// straight to the update branch.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_InitializeUnkEntity(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var a = (ZalriVel.Runtime.Memory.PSMemory)m; // cast for fast read helpers
        c.SP -= 0x18;
        a.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = a.ReadU16(c.S0 + 0x2C);
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x67C;
            c.RA = 0x801B11FC;
            RNO1_InitializeEntity(c, m);
            c.V0 = 0xF0;
            a.WriteU8(c.S0 + 0x6C, (byte)c.V0);
            c.V0 = 0x1A0;
            a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
            a.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
            c.V0 = 0x8;
            a.WriteU16(c.S0 + 0x54, (ushort)c.V0);
            c.V0 = 0x1;
            a.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            // +0x24 gains 0x10, and +0x16 copies +0x30, or is set to 0x8160 when +0x30 is 0.
            c.V0 = a.ReadU16(c.S0 + 0x24);
            c.V1 = a.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 + 0x10;
            if (c.V1 == 0) {
                a.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                c.V0 = 0x8160;
                a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            } else {
                a.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x30);
                a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        } else {
            // A0 still holds the entity pointer here, so func_801AC7B8 receives the entity.
            // RNO1_AnimateEntity then gets 0x801817B0 and the entity, and a zero V0 from it
            // destroys the entity.
            c.RA = 0x801B1264;
            func_801AC7B8(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x17B0;
            c.A1 = c.S0;
            c.RA = 0x801B1274;
            RNO1_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801B1284;
                DestroyEntity_rno1(c, m);
            }
        }
        c.RA = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Builds the entity in A2 from the source in A1, using A0 as a 16-bit index.
    /// DestroyEntity_rno1 runs on the target first, so every field written afterwards lands on top
    /// of what it leaves.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801B1298_rno1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var a = (ZalriVel.Runtime.Memory.PSMemory)m; // cast for fast read helpers
        c.SP -= 0x20;
        a.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = c.A1;
        a.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A2;
        a.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x1C, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801B12C0;
        DestroyEntity_rno1(c, m);
        a.WriteU16(c.S1 + 0x26, (ushort)c.S0);
        // The index picks a word from a 4-byte table at 0x801805A4 into +0x28; for example, index
        // 3 reads 0x801805B0. Only its low 16 bits count, matching the halfword stored at +0x26.
        c.S0 = c.S0 & 0xFFFF;
        c.S0 = c.S0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = a.ReadU32(c.At + 0x5A4);
        a.WriteU32(c.S1 + 0x28, c.V0);
        // Halfwords +2, +6, +0x5A, +0x24 and +0x54 are copied from the source, and +0x34 gets the
        // fixed word 0xCD002000.
        c.V0 = a.ReadU16(c.S2 + 2);
        a.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 6);
        a.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 0x5A);
        a.WriteU16(c.S1 + 0x5A, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 0x24);
        c.V1 = 0xCD000000;
        a.WriteU16(c.S1 + 0x24, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 0x54);
        c.V1 = c.V1 | 0x2000;
        a.WriteU32(c.S1 + 0x34, c.V1);
        a.WriteU16(c.S1 + 0x54, (ushort)c.V0);
        c.V1 = a.ReadU16(c.S2 + 0x16);
        // If bit 0x8000 of the source's +0x16 is set, the target takes the source's +0x6A instead.
        c.V0 = c.V1 & 0x8000;
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.S2 + 0x6A);
            a.WriteU16(c.S1 + 0x16, (ushort)c.V0);
        } else {
            a.WriteU16(c.S1 + 0x16, (ushort)c.V1);
        }
        c.RA = a.ReadU32(c.SP + 0x1C);
        c.S2 = a.ReadU32(c.SP + 0x18);
        c.S1 = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
    }

    /// <summary>
    /// Spawns up to six entities from the one whose pointer is stored at 0x80070000 - 0x3C48; all
    /// of them share one pair of random values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO1_MakeExplosions(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var a = (ZalriVel.Runtime.Memory.PSMemory)m; // cast for fast read helpers
        c.SP -= 0x30;
        a.WriteU32(c.SP + 0x28, c.RA);
        a.WriteU32(c.SP + 0x24, c.S5);
        a.WriteU32(c.SP + 0x20, c.S4);
        a.WriteU32(c.SP + 0x1C, c.S3);
        a.WriteU32(c.SP + 0x18, c.S2);
        a.WriteU32(c.SP + 0x14, c.S1);
        a.WriteU32(c.SP + 0x10, c.S0);
        c.RA = 0x801B1384;
        Random_rno1(c, m);
        // S4 is 0..3, and S3 is (0..15) * 0x100 - 0x800, a range of -0x800 to 0x700; for example,
        // 0xA gives 0x200. Stored as a halfword, a negative value wraps, so -0x800 becomes 0xF800.
        c.S4 = c.V0 & 3;
        c.RA = 0x801B138C;
        Random_rno1(c, m);
        c.V0 = c.V0 & 0xF;
        c.V0 = c.V0 << 8;
        c.S3 = c.V0 - 0x800;
        c.S1 = 0;
        c.S2 = 0x80080000;
        c.S2 = c.S2 - 0x27A8;
        // RNO1_AllocEntity gets the same S2 and S2 + 0x1780 on every pass.
        c.S5 = 6;
        c.A0 = c.S2;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S2 + 0x1780;
            c.RA = 0x801B13B4;
            RNO1_AllocEntity(c, m);
            c.S0 = c.V0;
            // A zero result means no entity was obtained; that pass only advances the counter, so
            // fewer than six may be created.
            if (c.S0 == 0) {
                c.A0 = 2;
            } else {
                c.A0 = 2;
                c.A1 = 0x80070000;
                c.A1 = a.ReadU32(c.A1 - 0x3C48);
                c.A2 = c.S0;
                c.RA = 0x801B13D0;
                // A0 = 2 is passed on both branches, but CreateEntityFromEntity is called only
                // with a newly obtained entity in A2.
                RNO1_CreateEntityFromEntity(c, m);
                // Byte +0x85 counts down 6, 5, ..., 1 as 6 minus the pass number, while +0x80 and
                // +0x84 get the same S3 and S4 in every child.
                c.V0 = c.S5 - c.S1;
                a.WriteU8(c.S0 + 0x85, (byte)c.V0);
                a.WriteU16(c.S0 + 0x80, (ushort)c.S3);
                a.WriteU8(c.S0 + 0x84, (byte)c.S4);
            }
            c.S1 = c.S1 + 1;
            c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
            if (c.V0 == 0) break;
            // A0 is reloaded before each pass because the calls above reuse it.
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
