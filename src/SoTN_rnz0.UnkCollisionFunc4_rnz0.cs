/*
 * Entity routines that share one CPU register context and emulated memory. Each method carves a
 * stack frame from SP, saves the callee-saved registers it uses and restores them and SP before
 * returning. Arguments arrive in A0, A1 and A2. UnkCollisionFunc4_rnz0 calls MoveEntity_rnz0 and
 * then uses the low two bits of A0 to pick one of four probe directions against the entity whose
 * pointer is read from a fixed global. It adjusts that entity's position and velocity words and
 * returns a packed byte in V0. The two entity update routines run setup while the halfword at +44
 * is zero and a per-call step otherwise, and MakeEntityFromId_rnz0 and MakeExplosions_rnz0 fill
 * new entities from a source entity, a table and random values.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rnz0 {
    /// <summary>
    /// Returns in V0 the byte (S0 + S2 + S4 + S5) &amp; 0xFF. S0 ends as a direction code 0–3. S2
    /// is 0x80 when the first probe found nothing, 0x40 when the second probe's tested bit was set,
    /// else 0. S4 and S5 come from flag bits of the first probe's result. Example: direction 1,
    /// empty first probe, velocity word +8 = -5 gives S0 = 2, S2 = 0x80, S1 = 0, so V0 = 0x82. The
    /// word at +0 grows by 5 and +12 becomes -5.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc4_rnz0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Bytes from SP+16 up form the result buffer passed to each probe in A2, and SP+56 to
        // SP+80 hold the saved registers.
        c.SP -= 88;
        mem.WriteU32(c.SP + 56, c.S0);
        // The A0 argument is kept in S0 across the MoveEntity_rnz0 call so its low two bits can
        // pick the case afterwards.
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 80, c.RA);
        mem.WriteU32(c.SP + 76, c.S5);
        mem.WriteU32(c.SP + 72, c.S4);
        mem.WriteU32(c.SP + 68, c.S3);
        mem.WriteU32(c.SP + 64, c.S2);
        mem.WriteU32(c.SP + 60, c.S1);
        c.RA = 0x801b478c;
        MoveEntity_rnz0(c, m);
        // S2, S4 and S5 start at zero so each adds nothing to the returned byte unless a branch
        // below sets it.
        c.S2 = 0;
        c.S4 = 0;
        c.S5 = 0;
        // Case 0 probes after adding 3 to the halfword at +6, case 1 after subtracting 3 from it,
        // case 2 after adding 3 to the halfword at +2, case 3 after subtracting 3 from it.
        c.S0 &= 0x00000003;
        c.V1 = c.S0 & 0x000000ff;
        c.V0 = 0x00000001;
        if (c.V1 == c.V0) {
            c.S1 = 0;
        } else {
            c.S1 = 0;
            c.V0 = ((int)c.V1 < 0x00000002) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 == 0x00000000) {
                    c.A2 = c.SP + 16;
                    goto block_6;
                }
                c.A2 = c.SP + 16;
                c.V0 = c.S1 & 0x8000;
                goto block_17;
            }
            c.V0 = 0x00000002;
            if (c.V1 == c.V0) {
                c.V0 = 0x00000003;
                goto block_8;
            }
            c.V0 = 0x00000003;
            if (c.V1 == c.V0) {
                c.A2 = c.SP + 16;
                goto block_9;
            }
            c.A2 = c.SP + 16;
            c.V0 = c.S1 & 0x8000;
            goto block_17;
        block_6:
            c.A3 = 0x00000000;
            // Every probe follows one pattern. The entity pointer is reread from the global, one
            // halfword is nudged and written back, and the value is sign-extended to 16 bits. Then
            // the function whose address is stored at S3 is called with the two halfwords in
            // A0/A1, the buffer in A2 and 0 in A3.
            c.V0 = mem.ReadU32(0x80070000u - 15432);
            c.S3 = 0x80040000u - 14404;
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
            c.A1 = c.A1 + 3;
            mem.WriteU16(c.V0 + 6, (ushort)c.A1);
            // Sign extension example: a halfword of 0xFFFE becomes 0xFFFE0000 after the left shift
            // and -2 after the arithmetic shift back.
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801b481c;
            Dispatcher.Call(c, mem, c.V0);
            // A zero first word in the buffer sends control to the step-back path below; otherwise
            // a second probe follows. The nudge written before the probe stays in place either
            // way.
            c.V0 = mem.ReadU32(c.SP + 16);
            if (c.V0 == 0x00000000) {
                c.A2 = c.SP + 16;
            } else {
                c.A2 = c.SP + 16;
                c.A3 = 0x00000000;
                c.V0 = mem.ReadU32(0x80070000u - 15432);
                // S1 keeps the first probe's low halfword, whose bits are tested at block_17.
                c.S1 = mem.ReadU16(c.SP + 16);
                // The buffer halfword at SP+40 is added to the coordinate and stored, and the
                // second probe is made at 4 below that new value.
                c.V1 = mem.ReadU16(c.SP + 40);
                c.A1 = mem.ReadU16(c.V0 + 6);
                c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
                c.A1 = c.A1 + c.V1;
                mem.WriteU16(c.V0 + 6, (ushort)c.A1);
                c.A1 = c.A1 - 0x00000004;
                c.A1 = c.A1 << 16;
                c.V0 = mem.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801b4868;
                Dispatcher.Call(c, mem, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                // Cases 0 and 1 test bit 2 of the second result and cases 2 and 3 test bit 1. When
                // it is clear, S0 keeps the original direction and S2 stays 0.
                c.V0 = c.V0 & 0x00000002;
                if (c.V0 == 0x00000000) {
                    c.V0 = c.S1 & 0x8000;
                    goto block_17;
                }
                c.V0 = c.S1 & 0x8000;
                // With the bit set, S2 becomes 0x40 and S0 records the sign of the velocity at +8:
                // 2 if positive, 3 if zero or negative. In the second case the word is first
                // negated, so block_14 works from its magnitude.
                c.V1 = mem.ReadU32(0x80070000u - 15432);
                c.V0 = mem.ReadU32(c.V1 + 8);
                if ((int)c.V0 <= 0) {
                    c.S2 = 0x00000040;
                } else {
                    c.S2 = 0x00000040;
                    c.S0 = 0x00000002;
                    goto block_14;
                }
                c.S0 = 0x00000003;
                c.V0 = 0x00000000 - c.V0;
                mem.WriteU32(c.V1 + 8, c.V0);
                goto block_29;
            }
            // Empty first probe: the word at +0 is stepped back by the velocity at +8 and S2
            // becomes 0x80. S0 is 3 for a positive velocity, else 2 with the velocity negated to
            // its magnitude.
            c.A0 = mem.ReadU32(0x80070000u - 15432);
            c.S2 = 0x00000080;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = mem.ReadU32(c.A0 + 8);
            c.A1 = mem.ReadU32(c.A0 + 8);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0) {
                mem.WriteU32(c.A0, c.V0);
            } else {
                mem.WriteU32(c.A0, c.V0);
                c.S0 = 0x00000003;
                goto block_26;
            }
            c.S0 = 0x00000002;
            c.V0 = 0x00000000 - c.A1;
            mem.WriteU32(c.A0 + 8, c.V0);
            goto block_26;
        }
        // Case 1 mirrors case 0 with the halfword at +6 decreased. Its second probe adds the
        // buffer halfword at SP+48 and probes at 4 above the new value.
        c.A2 = c.SP + 16;
        c.A3 = 0x00000000;
        c.V0 = mem.ReadU32(0x80070000u - 15432);
        c.S3 = 0x80040000u - 14404;
        c.A1 = mem.ReadU16(c.V0 + 6);
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
        c.A1 = c.A1 - 3;
        mem.WriteU16(c.V0 + 6, (ushort)c.A1);
        c.A1 = c.A1 << 16;
        c.V0 = mem.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801b4928;
        Dispatcher.Call(c, mem, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        if (c.V0 == 0x00000000) {
            c.A2 = c.SP + 16;
            goto block_22;
        }
        c.A2 = c.SP + 16;
        c.A3 = 0x00000000;
        c.V0 = mem.ReadU32(0x80070000u - 15432);
        c.S1 = mem.ReadU16(c.SP + 16);
        c.V1 = mem.ReadU16(c.SP + 48);
        c.A1 = mem.ReadU16(c.V0 + 6);
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
        c.A1 = c.A1 + c.V1;
        mem.WriteU16(c.V0 + 6, (ushort)c.A1);
        c.A1 = c.A1 + 0x00000004;
        c.A1 = c.A1 << 16;
        c.V0 = mem.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801b4974;
        Dispatcher.Call(c, mem, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 0x00000002;
        if (c.V0 == 0x00000000) {
            c.V0 = c.S1 & 0x8000;
            goto block_17;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = mem.ReadU32(0x80070000u - 15432);
        c.V0 = mem.ReadU32(c.V1 + 8);
        if ((int)c.V0 <= 0) {
            c.S2 = 0x00000040;
        } else {
            c.S2 = 0x00000040;
            c.S0 = 0x00000002;
            goto block_26;
        }
        c.S0 = 0x00000003;
        c.V0 = 0x00000000 - c.V0;
        mem.WriteU32(c.V1 + 8, c.V0);
    // block_26 copies the velocity at +8 into +12 unchanged and zeroes +8. It ends case 0's empty
    // path and case 1's hit path, and both have made +8 non-negative by then.
    block_26:
        c.V0 = mem.ReadU32(0x80070000u - 15432);
        c.V1 = mem.ReadU32(c.V0 + 8);
        mem.WriteU32(c.V0 + 8, 0x00000000);
        mem.WriteU32(c.V0 + 12, c.V1);
        goto block_12;
    block_22:
        c.A0 = mem.ReadU32(0x80070000u - 15432);
        c.S2 = 0x00000080;
        c.V0 = mem.ReadU32(c.A0);
        c.V1 = mem.ReadU32(c.A0 + 8);
        c.A1 = mem.ReadU32(c.A0 + 8);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            mem.WriteU32(c.A0, c.V0);
        } else {
            mem.WriteU32(c.A0, c.V0);
            c.S0 = 0x00000003;
            goto block_29;
        }
        c.S0 = 0x00000002;
        c.V0 = 0x00000000 - c.A1;
        mem.WriteU32(c.A0 + 8, c.V0);
    // block_29 and block_14 store minus the velocity's magnitude into +12 and zero +8. Entering at
    // block_14, V0 already holds the positive value, so both entries give the same result.
    block_29:
        c.V1 = mem.ReadU32(0x80070000u - 15432);
        c.V0 = mem.ReadU32(c.V1 + 8);
    block_14:
        mem.WriteU32(c.V1 + 8, 0x00000000);
        c.V0 = 0x00000000 - c.V0;
        mem.WriteU32(c.V1 + 12, c.V0);
        goto block_12;
    // Case 2 nudges the halfword at +2, adds the buffer halfword at SP+36 and tests bit 1. It
    // works on the word at +4 and the velocity at +12, and sets S0 to 0 or 1 instead of 2 or 3.
    block_8:
        c.A2 = c.SP + 16;
        c.A3 = 0x00000000;
        c.V0 = mem.ReadU32(0x80070000u - 15432);
        c.S3 = 0x80040000u - 14404;
        c.A0 = mem.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
        c.A0 = c.A0 + 3;
        mem.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = mem.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801b4a68;
        Dispatcher.Call(c, mem, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        if (c.V0 == 0x00000000) {
            c.A2 = c.SP + 16;
        } else {
            c.A2 = c.SP + 16;
            c.A3 = 0x00000000;
            c.V0 = mem.ReadU32(0x80070000u - 15432);
            c.S1 = mem.ReadU16(c.SP + 16);
            c.V1 = mem.ReadU16(c.SP + 36);
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 - 0x00000004;
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801b4ab4;
            Dispatcher.Call(c, mem, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 0x00000001;
            if (c.V0 == 0x00000000) {
                c.V0 = c.S1 & 0x8000;
                goto block_17;
            }
            c.V0 = c.S1 & 0x8000;
            c.V1 = mem.ReadU32(0x80070000u - 15432);
            c.V0 = mem.ReadU32(c.V1 + 12);
            if ((int)c.V0 <= 0) {
                c.S2 = 0x00000040;
            } else {
                c.S2 = 0x00000040;
                c.S0 = 0x00000000;
                goto block_36;
            }
            c.S0 = 0x00000001;
            c.V0 = 0x00000000 - c.V0;
            mem.WriteU32(c.V1 + 12, c.V0);
            goto block_39;
        }
        c.A0 = mem.ReadU32(0x80070000u - 15432);
        c.S2 = 0x00000080;
        c.V0 = mem.ReadU32(c.A0 + 4);
        c.V1 = mem.ReadU32(c.A0 + 12);
        c.A1 = mem.ReadU32(c.A0 + 12);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            mem.WriteU32(c.A0 + 4, c.V0);
        } else {
            mem.WriteU32(c.A0 + 4, c.V0);
            c.S0 = 0x00000001;
            goto block_40;
        }
        c.S0 = 0x00000000;
        c.V0 = 0x00000000 - c.A1;
        mem.WriteU32(c.A0 + 12, c.V0);
        goto block_40;
    // Case 3 mirrors case 2 with the halfword at +2 decreased, SP+44 added and the second probe at
    // 4 above. Its hit path ends at block_40 and its empty path at block_39.
    block_9:
        c.A3 = 0x00000000;
        c.V0 = mem.ReadU32(0x80070000u - 15432);
        c.S3 = 0x80040000u - 14404;
        c.A0 = mem.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
        c.A0 = c.A0 - 3;
        mem.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = mem.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801b4b70;
        Dispatcher.Call(c, mem, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        if (c.V0 == 0x00000000) {
            c.A2 = c.SP + 16;
            goto block_42;
        }
        c.A2 = c.SP + 16;
        c.A3 = 0x00000000;
        c.V0 = mem.ReadU32(0x80070000u - 15432);
        c.S1 = mem.ReadU16(c.SP + 16);
        c.V1 = mem.ReadU16(c.SP + 44);
        c.A0 = mem.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
        c.A0 = c.A0 + c.V1;
        mem.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 = c.A0 + 0x00000004;
        c.A0 = c.A0 << 16;
        c.V0 = mem.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801b4bbc;
        Dispatcher.Call(c, mem, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 0x00000001;
        if (c.V0 == 0x00000000) {
            c.V0 = c.S1 & 0x8000;
            goto block_17;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = mem.ReadU32(0x80070000u - 15432);
        c.V0 = mem.ReadU32(c.V1 + 12);
        if ((int)c.V0 <= 0) {
            c.S2 = 0x00000040;
        } else {
            c.S2 = 0x00000040;
            c.S0 = 0x00000000;
            goto block_40;
        }
        c.S0 = 0x00000001;
        c.V0 = 0x00000000 - c.V0;
        mem.WriteU32(c.V1 + 12, c.V0);
    // block_40 copies the velocity at +12 into +8 unchanged and zeroes +12.
    block_40:
        c.V0 = mem.ReadU32(0x80070000u - 15432);
        c.V1 = mem.ReadU32(c.V0 + 12);
        mem.WriteU32(c.V0 + 12, 0x00000000);
        mem.WriteU32(c.V0 + 8, c.V1);
        goto block_12;
    block_42:
        c.A0 = mem.ReadU32(0x80070000u - 15432);
        c.S2 = 0x00000080;
        c.V0 = mem.ReadU32(c.A0 + 4);
        c.V1 = mem.ReadU32(c.A0 + 12);
        c.A1 = mem.ReadU32(c.A0 + 12);
        c.V0 = c.V0 - c.V1;
        if ((int)c.A1 <= 0) {
            mem.WriteU32(c.A0 + 4, c.V0);
        } else {
            mem.WriteU32(c.A0 + 4, c.V0);
            c.S0 = 0x00000001;
            goto block_39;
        }
        c.S0 = 0x00000000;
        c.V0 = 0x00000000 - c.A1;
        mem.WriteU32(c.A0 + 12, c.V0);
    // block_39 and block_36 store minus the magnitude of the velocity at +12 into +8 and zero +12.
    block_39:
        c.V1 = mem.ReadU32(0x80070000u - 15432);
        c.V0 = mem.ReadU32(c.V1 + 12);
    block_36:
        mem.WriteU32(c.V1 + 12, 0x00000000);
        c.V0 = 0x00000000 - c.V0;
        mem.WriteU32(c.V1 + 8, c.V0);
    // Paths arriving through block_12 need V0 reloaded from S1. S1 is still 0 on the empty-probe
    // paths, so S4 and S5 stay 0 there.
    block_12:
        c.V0 = c.S1 & 0x8000;
    // Later tests override earlier ones. S4 takes 4, 8 or 0x0C from bits 0x8000, 0x1000 and
    // 0x2000, and S5 takes 0x20 or 0x10 from bits 0x0800 and 0x4000. For example, S1 = 0x9000
    // leaves S4 = 8.
    block_17:
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x1000;
        } else {
            c.V0 = c.S1 & 0x1000;
            c.S4 = 0x00000004;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x2000;
        } else {
            c.V0 = c.S1 & 0x2000;
            c.S4 = 0x00000008;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x0800;
        } else {
            c.V0 = c.S1 & 0x0800;
            c.S4 = 0x0000000c;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 0x4000;
        } else {
            c.V0 = c.S1 & 0x4000;
            c.S5 = 0x00000020;
        }
        if (c.V0 == 0) {
            c.V0 = c.S0 + c.S2;
        } else {
            c.V0 = c.S0 + c.S2;
            c.S5 = 0x00000010;
        }
        // Example: S0 = 2, S2 = 0x40, S4 = 8 and S5 = 0x10 sum to 0x5A, which is then masked to a
        // byte for V0.
        c.V0 = c.S4 + c.V0;
        c.S0 = c.S5 + c.V0;
        c.V0 = c.S0 & 0x000000ff;
        c.RA = mem.ReadU32(c.SP + 80);
        c.S5 = mem.ReadU32(c.SP + 76);
        c.S4 = mem.ReadU32(c.SP + 72);
        c.S3 = mem.ReadU32(c.SP + 68);
        c.S2 = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP += 88;
    }
    
    /// <summary>
    /// Setup runs when the halfword at +44 of the entity in A0 is zero. Otherwise each call
    /// advances a counter at +82 and lowers the word at +4 by 16384. Once the counter reaches 37,
    /// the entity is passed to the routine at 0x801b001c.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityIntenseExplosion_rnz0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 44);
        if (c.V0 == 0) {
            // InitializeEntity_rnz0 gets a fixed table address in A0. The writes that follow reach
            // the entity through S0, which holds it across the call.
            c.A0 = 0x80180000 + 2460;
            c.RA = 0x801b4d14;
            InitializeEntity_rnz0(c, m);
            c.V0 = 0x8170;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 5;
            mem.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 1;
            mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V1 = 48;
            // If any of bits 0xF0 of the halfword at +48 are set, +22 becomes 0x8195 and the byte
            // at +24 is overwritten from 48 to 16.
            c.V0 = c.V0 & 240;
            if (c.V0 == 0) {
                mem.WriteU8(c.S0 + 24, (byte)c.V1);
            } else {
                mem.WriteU8(c.S0 + 24, (byte)c.V1);
                c.V0 = 0x8195;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 16;
                mem.WriteU8(c.S0 + 24, (byte)c.V0);
            }
            c.V0 = mem.ReadU16(c.S0 + 48);
            // A non-zero high byte of +48 replaces the halfword at +36 before 8 is added, so +48 =
            // 0x0310 stores 3 and then 11. A zero high byte leaves the existing +36 to get the 8.
            c.V0 = c.V0 & 65280;
            if (c.V0 == 0) {
                c.V0 = c.V0 >> 8;
            } else {
                c.V0 = c.V0 >> 8;
                mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S0 + 36);
            c.V0 = c.V0 + 8;
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
        } else {
            c.V0 = mem.ReadU16(c.S0 + 82);
            // The counter is incremented before it is tested, so +86 grows only on calls where the
            // new count is even.
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 82, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 4);
            c.V1 = mem.ReadU16(c.S0 + 82);
            c.V0 = c.V0 - 16384;
            c.V1 = c.V1 & 1;
            if (c.V1 != 0) {
                mem.WriteU32(c.S0 + 4, c.V0);
            } else {
                mem.WriteU32(c.S0 + 4, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 86);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            }
            // The count is read back sign-extended. From 37 on, every further call passes the
            // entity to the routine at 0x801b001c.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);
            c.V0 = ((int)c.V0 < 0x00000025) ? 1u : 0u;
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801b4dd0;
                Dispatcher.Call(c, mem, 0x801b001c);
            }
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }
    
    /// <summary>
    /// Same setup/update split on +44 as EntityIntenseExplosion_rnz0, but setup increments +44
    /// itself, so the next call takes the update branch. That branch moves and animates the entity
    /// and hands it to the routine at 0x801b001c when AnimateEntity_rnz0 returns zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitializeUnkEntity_rnz0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 44);
        if (c.V0 == 0x00000000) {
            c.A0 = 0x80180000 + 2460;
            c.RA = 0x801b4e14;
            InitializeEntity_rnz0(c, m);
            c.V0 = 0x000000f0;
            mem.WriteU8(c.S0 + 108, (byte)c.V0);
            c.V0 = 0x000001a0;
            mem.WriteU16(c.S0 + 26, (ushort)c.V0);
            mem.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = 0x00000008;
            mem.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 0x00000001;
            mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 36);
            c.V1 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.V0 + 16;
            // +22 gets 0x8160 when the halfword at +48 is zero, otherwise a copy of +48.
            if (c.V1 == 0x00000000) {
                mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = 0x8160;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            } else {
                mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 48);
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        } else {
            // A0 still holds the entity here because nothing on this branch changes it before the
            // call.
            c.RA = 0x801b4e7c;
            MoveEntity_rnz0(c, m);
            c.A0 = 0x80180000 + 6012;
            c.A1 = c.S0;
            c.RA = 0x801b4e8c;
            AnimateEntity_rnz0(c, m);
            if (c.V0 == 0x00000000) {
                c.A0 = c.S0;
                c.RA = 0x801b4e9c;
                Dispatcher.Call(c, mem, 0x801b001c);
            }
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }
    
    /// <summary>
    /// Expects the id in A0, the source entity in A1 and the target in A2. The target is passed to
    /// the routine at 0x801b001c before any of its fields are written, and is then filled from the
    /// source and the id.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MakeEntityFromId_rnz0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 28, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801b4ed8;
        Dispatcher.Call(c, mem, 0x801b001c);
        mem.WriteU16(c.S1 + 38, (ushort)c.S0);
        // The id is masked to 16 bits and scaled by 4 to index words from 0x80180000 + 2196. For
        // id 3, the word at offset 2196 + 12 goes to +40.
        c.S0 &= 0x0000ffff;
        c.S0 = c.S0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = mem.ReadU32(c.At + 2196);
        mem.WriteU32(c.S1 + 40, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 2);
        mem.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 6);
        mem.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 90);
        mem.WriteU16(c.S1 + 90, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 36);
        // The halves 0xCD000000 and 0x2000 are combined into 0xCD002000 for the word at +52.
        c.V1 = 0xcd000000;
        mem.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 84);
        c.V1 = c.V1 | 0x00002000;
        mem.WriteU32(c.S1 + 52, c.V1);
        mem.WriteU16(c.S1 + 84, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S2 + 22);
        // If bit 0x8000 of the source's +22 is set, the target's +22 comes from the source's +106
        // instead.
        c.V0 = c.V1 & 0x00008000;
        if (c.V0 != 0x00000000) {
            c.V0 = mem.ReadU16(c.S2 + 106);
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
        } else {
            mem.WriteU16(c.S1 + 22, (ushort)c.V1);
        }
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }
    
    /// <summary>
    /// Two random values are drawn once, so all six children share them. S4 is 0–3 and S3 is (0–15)
    /// × 256 − 0x800, from −0x800 to 0x700 in steps of 0x100.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MakeExplosions_rnz0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 48;
        mem.WriteU32(c.SP + 40, c.RA);
        mem.WriteU32(c.SP + 36, c.S5);
        mem.WriteU32(c.SP + 32, c.S4);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 16, c.S0);
        c.RA = 0x801b4f9c;
        Random_rnz0(c, m);
        c.S4 = c.V0 & 0x00000003;
        c.RA = 0x801b4fa4;
        Random_rnz0(c, m);
        c.V0 = c.V0 & 0x0000000f;
        c.V0 = c.V0 << 8;
        c.S3 = c.V0 - 0x00000800;
        c.S1 = 0x00000000;
        // Each of six iterations asks the routine at 0x801b088c for a slot between S2 and S2 +
        // 6016. A zero result skips that child but still counts toward the six.
        c.S2 = 0x80080000;
        c.S2 = c.S2 - 10152;
        c.S5 = 0x00000006;
        c.A0 = c.S2;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = c.S2 + 6016;
            c.RA = 0x801b4fcc;
            Dispatcher.Call(c, mem, 0x801b088c);
            c.S0 = c.V0;
            if (c.S0 == 0x00000000) {
                c.A0 = 0x00000002;
            } else {
                c.A0 = 0x00000002;
                c.A1 = mem.ReadU32(0x80070000u - 15432);
                c.A2 = c.S0;
                c.RA = 0x801b4fe8;
                CreateEntityFromEntity_rnz0(c, m);
                // The byte at +133 follows the loop index, not the number of children made: 6 on
                // the first iteration, 1 on the last.
                c.V0 = c.S5 - c.S1;
                mem.WriteU8(c.S0 + 133, (byte)c.V0);
                // S3 is stored as a halfword, so −0x800 becomes 0xF800.
                mem.WriteU16(c.S0 + 128, (ushort)c.S3);
                mem.WriteU8(c.S0 + 132, (byte)c.S4);
            }
            c.S1 = c.S1 + 0x00000001;
            c.V0 = ((int)c.S1 < 0x00000006) ? 1u : 0u;
            if (c.V0 == 0x00000000) {
                break;
            }
            // A0 is reloaded with S2 for the next call because it was set to 2 for
            // CreateEntityFromEntity_rnz0.
            c.A0 = c.S2;
        }
        c.A0 = c.S2;
        c.RA = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 48;
    }
}
