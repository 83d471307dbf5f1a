/*
 * Five routines act on one game entity at a time through the emulated CPU registers in `c` and the
 * memory in `m`. They take arguments in A0–A2 and return a result in V0. Each reserves a stack
 * frame, saves RA and the callee-saved S registers it uses, and restores them before returning.
 * The collision routine works on the entity whose pointer is stored at 0x8006C3B8. It shifts that
 * entity, probes through a function pointer, adjusts the words at +8 and +0xC, and packs the
 * outcome into one byte. The other routines set up or step entities, copy fields into a new
 * entity, and spawn a burst of six entities that take their fields from that same global entity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_lib
    {
        /// <summary>
        /// Probes in one of four directions for the entity at 0x8006C3B8 and returns a byte code in
        /// V0. The code is the direction or reflected direction (0–3), plus 0x80 if the first probe
        /// found nothing or 0x40 if the second probe confirmed contact, plus 4/8/0xC and 0x10/0x20
        /// taken from the probe's flag halfword. The entity's halfword at +2 or +6 is moved
        /// permanently, and the words at +0/+4 and +8/+0xC may be rewritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc4_lib(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The 0x58-byte frame holds the saved registers at SP+0x38..0x50, and the probe result
            // buffer starts at SP+0x10. The buffer is read up to SP+0x31, so it stays below the
            // saved registers.
            c.SP -= 0x58u;
            a.WriteU32(c.SP + 0x38u, c.S0);
            // A0 is copied into S0 before MoveEntity_lib runs, because S0 survives the call and
            // its low two bits later choose the direction.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x50u, c.RA);
            a.WriteU32(c.SP + 0x4Cu, c.S5);
            a.WriteU32(c.SP + 0x48u, c.S4);
            a.WriteU32(c.SP + 0x44u, c.S3);
            a.WriteU32(c.SP + 0x40u, c.S2);
            a.WriteU32(c.SP + 0x3Cu, c.S1);
            c.RA = 0x801C4434u;
            MoveEntity_lib(c, m);
            // S2, S4 and S5 each add to the returned code, so they start at zero for paths that
            // never set them.
            c.S2 = 0u;
            c.S4 = 0u;
            c.S5 = 0u;
            // Only values 0–3 remain. 0 raises +6 by 3, 1 lowers +6 by 3, 2 raises +2 by 3, and 3
            // lowers +2 by 3. V1 below holds the same value for the comparisons.
            c.S0 &= 3u;
            c.V1 = c.S0 & 0xFFu;
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                // S1 receives the probe's flag halfword only on a hit, so clearing it here means a
                // first-probe miss adds no flag bits at block_12.
                c.S1 = 0u;
            }
            else
            {
                c.S1 = 0u;
                c.V0 = (c.V1 < 0x2u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.A2 = c.SP + 0x10u;
                        goto block_0;
                    }
                    c.A2 = c.SP + 0x10u;
                    c.V0 = c.S1 & 0x8000u;
                    goto block_12;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto block_5;
                }
                c.V0 = 3u;
                if (c.V1 == c.V0)
                {
                    c.A2 = c.SP + 0x10u;
                    goto block_6;
                }
                c.A2 = c.SP + 0x10u;
                c.V0 = c.S1 & 0x8000u;
                goto block_12;
                // Direction 0. The +6 halfword is raised by 3 and the probe runs at (+2, +6). The
                // second probe uses the correction at SP+0x28, offset by −4, and tests bit value
                // 2.
                block_0:
                c.A3 = 0u;
                // The entity pointer is re-read from 0x8006C3B8 after every call because V0 and
                // the argument registers are not preserved across the dispatched function.
                c.V0 = 0x80070000u;
                c.V0 = a.ReadU32(c.V0 - 0x3C48u);
                // S3 holds 0x8003C7BC, the slot containing the probe function's address. It is
                // kept in S3 so the second probe can reach it again after the first call.
                c.S3 = 0x80040000u;
                c.S3 = c.S3 - 0x3844u;
                c.A1 = a.ReadU16(c.V0 + 6u);
                c.A0 = (uint)(short)a.ReadU16(c.V0 + 2u);
                c.A1 = c.A1 + 3u;
                a.WriteU16(c.V0 + 6u, (ushort)c.A1);
                // The shift left then arithmetic shift right sign-extends the 16-bit coordinate.
                // For example, 0xFFFE becomes 0xFFFFFFFE (−2) before it is passed as A1.
                c.A1 = c.A1 << 16;
                c.V0 = a.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 0x10);
                c.RA = 0x801C44C4u;
                // The probe receives A0 and A1 as coordinates, A2 as the result buffer at SP+0x10,
                // and A3 as 0. A nonzero word at SP+0x10 afterwards counts as a hit.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 0x10u);
                if (c.V0 == 0u)
                {
                    c.A2 = c.SP + 0x10u;
                }
                else
                {
                    c.A2 = c.SP + 0x10u;
                    c.A3 = 0u;
                    c.V0 = 0x80070000u;
                    c.V0 = a.ReadU32(c.V0 - 0x3C48u);
                    // The first hit's flag halfword is kept in S1 for block_12. The correction
                    // halfword is added to +6 and stored, and the second probe runs 4 units lower
                    // without storing that offset. For example, +6 at 100 becomes 103; a
                    // correction of 0xFFFB (−5) stores 98, and the probe runs at 94.
                    c.S1 = a.ReadU16(c.SP + 0x10u);
                    c.V1 = a.ReadU16(c.SP + 0x28u);
                    c.A1 = a.ReadU16(c.V0 + 6u);
                    c.A0 = (uint)(short)a.ReadU16(c.V0 + 2u);
                    c.A1 = c.A1 + c.V1;
                    a.WriteU16(c.V0 + 6u, (ushort)c.A1);
                    c.A1 = c.A1 - 4u;
                    c.A1 = c.A1 << 16;
                    c.V0 = a.ReadU32(c.S3);
                    c.A1 = (uint)((int)c.A1 >> 0x10);
                    c.RA = 0x801C4510u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 0x10u);
                    // If bit value 2 is clear, the entity stays shifted but +8 and +0xC are
                    // untouched, and the code keeps S0 at 0 with S2 at 0.
                    c.V0 = c.V0 & 2u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S1 & 0x8000u;
                        goto block_12;
                    }
                    c.V0 = c.S1 & 0x8000u;
                    c.V1 = 0x80070000u;
                    c.V1 = a.ReadU32(c.V1 - 0x3C48u);
                    c.V0 = a.ReadU32(c.V1 + 8u);
                    // On confirmed contact, S0 becomes 2 when +8 is positive and 3 otherwise. A
                    // non-positive +8 is negated first, so block_3/block_4 leave +0xC as −|+8| and
                    // +8 as 0. For example, +8 = −0x8000 gives S0 = 3 and +0xC = −0x8000.
                    if ((int)c.V0 <= 0)
                    {
                        c.S2 = 0x40u;
                    }
                    else
                    {
                        c.S2 = 0x40u;
                        c.S0 = 2u;
                        goto block_4;
                    }
                    c.S0 = 3u;
                    c.V0 = 0u - c.V0;
                    a.WriteU32(c.V1 + 8u, c.V0);
                    goto block_3;
                }
                // First-probe miss in direction 0. With S2 at 0x80, the original +8 is subtracted
                // from the word at +0 before any sign change. Then block_1 sets +0xC to +|+8|; for
                // example, +8 = 0x10000 gives S0 = 3 and +0xC = 0x10000.
                c.A0 = 0x80070000u;
                c.A0 = a.ReadU32(c.A0 - 0x3C48u);
                c.S2 = 0x80u;
                c.V0 = a.ReadU32(c.A0);
                c.V1 = a.ReadU32(c.A0 + 8u);
                c.A1 = a.ReadU32(c.A0 + 8u);
                c.V0 = c.V0 - c.V1;
                if ((int)c.A1 <= 0)
                {
                    a.WriteU32(c.A0, c.V0);
                }
                else
                {
                    a.WriteU32(c.A0, c.V0);
                    c.S0 = 3u;
                    goto block_1;
                }
                c.S0 = 2u;
                c.V0 = 0u - c.A1;
                a.WriteU32(c.A0 + 8u, c.V0);
                goto block_1;
            }
            // Direction 1 mirrors direction 0. The probe runs at +6 − 3, the correction comes from
            // SP+0x30, and the second probe is offset by +4. The outcomes are reversed: contact
            // leaves +0xC = +|+8|, and a miss leaves −|+8|.
            c.A2 = c.SP + 0x10u;
            c.A3 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 - 0x3C48u);
            c.S3 = 0x80040000u;
            c.S3 = c.S3 - 0x3844u;
            c.A1 = a.ReadU16(c.V0 + 6u);
            c.A0 = (uint)(short)a.ReadU16(c.V0 + 2u);
            c.A1 = c.A1 - 3u;
            a.WriteU16(c.V0 + 6u, (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 0x10);
            c.RA = 0x801C45D0u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 0x10u);
            if (c.V0 == 0u)
            {
                c.A2 = c.SP + 0x10u;
                goto block_2;
            }
            c.A2 = c.SP + 0x10u;
            c.A3 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 - 0x3C48u);
            c.S1 = a.ReadU16(c.SP + 0x10u);
            c.V1 = a.ReadU16(c.SP + 0x30u);
            c.A1 = a.ReadU16(c.V0 + 6u);
            c.A0 = (uint)(short)a.ReadU16(c.V0 + 2u);
            c.A1 = c.A1 + c.V1;
            a.WriteU16(c.V0 + 6u, (ushort)c.A1);
            c.A1 = c.A1 + 4u;
            c.A1 = c.A1 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 0x10);
            c.RA = 0x801C461Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 0x10u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 0x8000u;
                goto block_12;
            }
            c.V0 = c.S1 & 0x8000u;
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 - 0x3C48u);
            c.V0 = a.ReadU32(c.V1 + 8u);
            // The sign test picks S0 = 2 for a positive +8 and 3 otherwise. block_1 then moves the
            // magnitude into +0xC.
            if ((int)c.V0 <= 0)
            {
                c.S2 = 0x40u;
            }
            else
            {
                c.S2 = 0x40u;
                c.S0 = 2u;
                goto block_1;
            }
            c.S0 = 3u;
            c.V0 = 0u - c.V0;
            a.WriteU32(c.V1 + 8u, c.V0);
            // Copies +8 into +0xC and clears +8. Every path into this block has already negated +8
            // if it was not positive, so the copy carries the magnitude.
            block_1:
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 - 0x3C48u);
            c.V1 = a.ReadU32(c.V0 + 8u);
            a.WriteU32(c.V0 + 8u, 0u);
            a.WriteU32(c.V0 + 0xCu, c.V1);
            goto block_11;
            // Direction-1 miss. The original +8 is subtracted from +0, and the sign test sets S0
            // to 3 when +8 was positive, or 2 otherwise.
            block_2:
            c.A0 = 0x80070000u;
            c.A0 = a.ReadU32(c.A0 - 0x3C48u);
            c.S2 = 0x80u;
            c.V0 = a.ReadU32(c.A0);
            c.V1 = a.ReadU32(c.A0 + 8u);
            c.A1 = a.ReadU32(c.A0 + 8u);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0)
            {
                a.WriteU32(c.A0, c.V0);
            }
            else
            {
                a.WriteU32(c.A0, c.V0);
                c.S0 = 3u;
                goto block_3;
            }
            c.S0 = 2u;
            c.V0 = 0u - c.A1;
            a.WriteU32(c.A0 + 8u, c.V0);
            // block_3 reloads the possibly negated +8. block_4 then stores its negation in +0xC
            // and zeroes +8, which makes +0xC equal −|original +8|.
            block_3:
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 - 0x3C48u);
            c.V0 = a.ReadU32(c.V1 + 8u);
            block_4:
            a.WriteU32(c.V1 + 8u, 0u);
            c.V0 = 0u - c.V0;
            a.WriteU32(c.V1 + 0xCu, c.V0);
            goto block_11;

            // Direction 2 works on the other axis. The +2 halfword is raised by 3, and +6 is
            // passed unchanged as A1. The correction comes from SP+0x24, the second probe is
            // offset by −4, and it tests bit value 1. The words +4 and +0xC take the roles that +0
            // and +8 had.
            block_5:
            c.A2 = c.SP + 0x10u;
            c.A3 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 - 0x3C48u);
            c.S3 = 0x80040000u;
            c.S3 = c.S3 - 0x3844u;
            c.A0 = a.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.V0 + 6u);
            c.A0 = c.A0 + 3u;
            a.WriteU16(c.V0 + 2u, (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 0x10);
            c.RA = 0x801C4710u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 0x10u);
            if (c.V0 == 0u)
            {
                c.A2 = c.SP + 0x10u;
            }
            else
            {
                c.A2 = c.SP + 0x10u;
                c.A3 = 0u;
                c.V0 = 0x80070000u;
                c.V0 = a.ReadU32(c.V0 - 0x3C48u);
                c.S1 = a.ReadU16(c.SP + 0x10u);
                c.V1 = a.ReadU16(c.SP + 0x24u);
                c.A0 = a.ReadU16(c.V0 + 2u);
                c.A1 = (uint)(short)a.ReadU16(c.V0 + 6u);
                c.A0 = c.A0 + c.V1;
                a.WriteU16(c.V0 + 2u, (ushort)c.A0);
                c.A0 = c.A0 - 4u;
                c.A0 = c.A0 << 16;
                c.V0 = a.ReadU32(c.S3);
                c.A0 = (uint)((int)c.A0 >> 0x10);
                c.RA = 0x801C475Cu;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 0x10u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.S1 & 0x8000u;
                    goto block_12;
                }
                c.V0 = c.S1 & 0x8000u;
                c.V1 = 0x80070000u;
                c.V1 = a.ReadU32(c.V1 - 0x3C48u);
                c.V0 = a.ReadU32(c.V1 + 0xCu);
                // On contact, S0 becomes 0 for a positive +0xC and 1 otherwise, and block_10
                // leaves +8 as −|+0xC| with +0xC cleared.
                if ((int)c.V0 <= 0)
                {
                    c.S2 = 0x40u;
                }
                else
                {
                    c.S2 = 0x40u;
                    c.S0 = 0u;
                    goto block_10;
                }
                c.S0 = 1u;
                c.V0 = 0u - c.V0;
                a.WriteU32(c.V1 + 0xCu, c.V0);
                goto block_9;
            }
            // Direction-2 miss. The original +0xC is subtracted from +4, and block_7 then sets +8
            // to +|+0xC|.
            c.A0 = 0x80070000u;
            c.A0 = a.ReadU32(c.A0 - 0x3C48u);
            c.S2 = 0x80u;
            c.V0 = a.ReadU32(c.A0 + 4u);
            c.V1 = a.ReadU32(c.A0 + 0xCu);
            c.A1 = a.ReadU32(c.A0 + 0xCu);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0)
            {
                a.WriteU32(c.A0 + 4u, c.V0);
            }
            else
            {
                a.WriteU32(c.A0 + 4u, c.V0);
                c.S0 = 1u;
                goto block_7;
            }
            c.S0 = 0u;
            c.V0 = 0u - c.A1;
            a.WriteU32(c.A0 + 0xCu, c.V0);
            goto block_7;

            // Direction 3 lowers +2 by 3, takes its correction from SP+0x2C, and offsets the
            // second probe by +4. Contact reaches block_7 (+8 = +|+0xC|), and a miss reaches
            // block_9 (+8 = −|+0xC|).
            block_6:
            c.A3 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 - 0x3C48u);
            c.S3 = 0x80040000u;
            c.S3 = c.S3 - 0x3844u;
            c.A0 = a.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.V0 + 6u);
            c.A0 = c.A0 - 3u;
            a.WriteU16(c.V0 + 2u, (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 0x10);
            c.RA = 0x801C4818u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 0x10u);
            if (c.V0 == 0u)
            {
                c.A2 = c.SP + 0x10u;
                goto block_8;
            }
            c.A2 = c.SP + 0x10u;
            c.A3 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 - 0x3C48u);
            c.S1 = a.ReadU16(c.SP + 0x10u);
            c.V1 = a.ReadU16(c.SP + 0x2Cu);
            c.A0 = a.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.V0 + 6u);
            c.A0 = c.A0 + c.V1;
            a.WriteU16(c.V0 + 2u, (ushort)c.A0);
            c.A0 = c.A0 + 4u;
            c.A0 = c.A0 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 0x10);
            c.RA = 0x801C4864u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 0x10u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 0x8000u;
                goto block_12;
            }
            c.V0 = c.S1 & 0x8000u;
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 - 0x3C48u);
            c.V0 = a.ReadU32(c.V1 + 0xCu);
            if ((int)c.V0 <= 0)
            {
                c.S2 = 0x40u;
            }
            else
            {
                c.S2 = 0x40u;
                c.S0 = 0u;
                goto block_7;
            }
            c.S0 = 1u;
            c.V0 = 0u - c.V0;
            a.WriteU32(c.V1 + 0xCu, c.V0);
            // Mirrors block_1 for this axis: the magnitude of +0xC moves into +8, and +0xC becomes
            // 0.
            block_7:
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 - 0x3C48u);
            c.V1 = a.ReadU32(c.V0 + 0xCu);
            a.WriteU32(c.V0 + 0xCu, 0u);
            a.WriteU32(c.V0 + 8u, c.V1);
            goto block_11;
            block_8:
            c.A0 = 0x80070000u;
            c.A0 = a.ReadU32(c.A0 - 0x3C48u);
            c.S2 = 0x80u;
            c.V0 = a.ReadU32(c.A0 + 4u);
            c.V1 = a.ReadU32(c.A0 + 0xCu);
            c.A1 = a.ReadU32(c.A0 + 0xCu);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0)
            {
                a.WriteU32(c.A0 + 4u, c.V0);
            }
            else
            {
                a.WriteU32(c.A0 + 4u, c.V0);
                c.S0 = 1u;
                goto block_9;
            }
            c.S0 = 0u;
            c.V0 = 0u - c.A1;
            a.WriteU32(c.A0 + 0xCu, c.V0);
            block_9:
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 - 0x3C48u);
            c.V0 = a.ReadU32(c.V1 + 0xCu);
            // Stores the negation of V0 in +8. Combined with the earlier negation on non-positive
            // paths, this yields −|original +0xC|.
            block_10:
            a.WriteU32(c.V1 + 0xCu, 0u);
            c.V0 = 0u - c.V0;
            a.WriteU32(c.V1 + 8u, c.V0);

            block_11:
            c.V0 = c.S1 & 0x8000u;
            // The bit tests run in a fixed order, so later matches overwrite earlier ones. For S4,
            // 0x2000 (→0xC) beats 0x1000 (→8), which beats 0x8000 (→4). For S5, 0x4000 (→0x10)
            // beats 0x800 (→0x20).
            block_12:
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 0x1000u;
            }
            else
            {
                c.V0 = c.S1 & 0x1000u;
                c.S4 = 4u;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 0x2000u;
            }
            else
            {
                c.V0 = c.S1 & 0x2000u;
                c.S4 = 8u;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 0x800u;
            }
            else
            {
                c.V0 = c.S1 & 0x800u;
                c.S4 = 0xCu;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 0x4000u;
            }
            else
            {
                c.V0 = c.S1 & 0x4000u;
                c.S5 = 0x20u;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.S0 + c.S2;
            }
            else
            {
                c.V0 = c.S0 + c.S2;
                c.S5 = 0x10u;
            }
            // The sum is masked to a byte. For example, direction 1 with contact, a positive +8,
            // and flags 0x8000|0x4000 gives 2 + 0x40 + 4 + 0x10 = 0x56.
            c.V0 = c.S4 + c.V0;
            c.S0 = c.S5 + c.V0;
            c.V0 = c.S0 & 0xFFu;
            // The frame is restored only after V0 is computed, so the caller sees the result while
            // its own S registers are returned intact.
            c.RA = a.ReadU32(c.SP + 0x50u);
            c.S5 = a.ReadU32(c.SP + 0x4Cu);
            c.S4 = a.ReadU32(c.SP + 0x48u);
            c.S3 = a.ReadU32(c.SP + 0x44u);
            c.S2 = a.ReadU32(c.SP + 0x40u);
            c.S1 = a.ReadU32(c.SP + 0x3Cu);
            c.S0 = a.ReadU32(c.SP + 0x38u);
            c.SP = c.SP + 0x58u;
        }

        /// <summary>
        /// A per-step entity routine. When the halfword at +0x2C is zero it initialises the entity
        /// from the block at 0x80180818. Otherwise it counts steps at +0x52, lowers the word at +4
        /// each step, and destroys the entity once the count reaches 37.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIntenseExplosion_lib(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0x18u;
            a.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x14u, c.RA);
            c.V0 = a.ReadU16(c.S0 + 0x2Cu);
            if (c.V0 == 0u)
            {
                c.A0 = 0x80180000u + 0x818u;
                c.RA = 0x801C49BCu;
                InitializeEntity_lib(c, m);
                // +0x16 defaults to 0x8170, and the byte at +0x18 to 0x30. A nonzero high nibble
                // in the low byte of +0x30 switches them to 0x8195 and 0x10.
                c.V0 = 0x8170u;
                a.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                c.V0 = 5u;
                a.WriteU16(c.S0 + 0x54u, (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 0x30u);
                c.V1 = 0x30u;
                c.V0 = c.V0 & 0xF0u;
                if (c.V0 == 0u)
                {
                    a.WriteU8(c.S0 + 0x18u, (byte)c.V1);
                }
                else
                {
                    a.WriteU8(c.S0 + 0x18u, (byte)c.V1);
                    c.V0 = 0x8195u;
                    a.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                    c.V0 = 0x10u;
                    a.WriteU8(c.S0 + 0x18u, (byte)c.V0);
                }
                // When the high byte of +0x30 is nonzero it replaces +0x24; for example, 0x0300
                // stores 3. Either way +0x24 then gains 8.
                c.V0 = a.ReadU16(c.S0 + 0x30u);
                c.V0 = c.V0 & 0xFF00u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V0 >> 8;
                }
                else
                {
                    c.V0 = c.V0 >> 8;
                    a.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                }
                c.V0 = a.ReadU16(c.S0 + 0x24u);
                c.V0 = c.V0 + 8u;
                a.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
            }
            else
            {
                // Each step increments +0x52 and subtracts 0x4000 from the word at +4. +0x56
                // increments only when the new count is even, which is every second step.
                c.V0 = a.ReadU16(c.S0 + 0x52u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 0x52u, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S0 + 4u);
                c.V1 = a.ReadU16(c.S0 + 0x52u);
                c.V0 = c.V0 - 0x4000u;
                c.V1 = c.V1 & 1u;
                if (c.V1 != 0u)
                {
                    a.WriteU32(c.S0 + 4u, c.V0);
                }
                else
                {
                    a.WriteU32(c.S0 + 4u, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x56u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
                }
                // The count is read as a signed halfword, so the entity is destroyed from the
                // first step that leaves it at 37 or more.
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x52u);
                c.V0 = ((int)c.V0 < 37) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801C4A78u;
                    DestroyEntity_lib(c, m);
                }
            }
            c.RA = a.ReadU32(c.SP + 0x14u);
            c.S0 = a.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x18u;
        }

        /// <summary>
        /// Another per-step routine. On the zero-state step it initialises the entity and
        /// increments +0x2C itself, so later calls move and animate the entity until
        /// AnimateEntity_lib returns 0, at which point the entity is destroyed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeUnkEntity_lib(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0x18u;
            a.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x14u, c.RA);
            c.V0 = a.ReadU16(c.S0 + 0x2Cu);
            if (c.V0 == 0u)
            {
                c.A0 = 0x80180000u + 0x818u;
                c.RA = 0x801C4ABCu;
                InitializeEntity_lib(c, m);
                c.V0 = 0xF0u;
                a.WriteU8(c.S0 + 0x6Cu, (byte)c.V0);
                c.V0 = 0x1A0u;
                a.WriteU16(c.S0 + 0x1Au, (ushort)c.V0);
                a.WriteU16(c.S0 + 0x1Cu, (ushort)c.V0);
                c.V0 = 8u;
                a.WriteU16(c.S0 + 0x54u, (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
                // +0x24 is raised by 0x10 in both branches. A nonzero +0x30 is copied into +0x16;
                // otherwise +0x16 gets 0x8160.
                c.V0 = a.ReadU16(c.S0 + 0x24u);
                c.V1 = a.ReadU16(c.S0 + 0x30u);
                c.V0 = c.V0 + 0x10u;
                if (c.V1 == 0u)
                {
                    a.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                }
                else
                {
                    a.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x30u);
                    a.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                    goto label_8;
                }
                c.V0 = 0x8160u;
                a.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                label_8:
                c.V0 = a.ReadU16(c.S0 + 0x2Cu);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            }
            else
            {
                // A0 still holds the entity for MoveEntity_lib. AnimateEntity_lib receives the
                // data at 0x80182370 and the entity in A1, and a zero V0 from it ends the entity.
                c.RA = 0x801C4B24u;
                MoveEntity_lib(c, m);
                c.A0 = 0x80180000u + 0x2370u;
                c.A1 = c.S0;
                c.RA = 0x801C4B34u;
                AnimateEntity_lib(c, m);
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801C4B44u;
                    DestroyEntity_lib(c, m);
                }
            }
            c.RA = a.ReadU32(c.SP + 0x14u);
            c.S0 = a.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x18u;
        }

        /// <summary>
        /// Fills the entity in A2 from the id in A0 and the source entity in A1. S0, S1 and S2 hold
        /// these across the DestroyEntity_lib call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeEntityFromId_lib(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0x20u;
            a.WriteU32(c.SP + 0x18u, c.S2);
            c.S2 = c.A1;
            a.WriteU32(c.SP + 0x14u, c.S1);
            c.S1 = c.A2;
            a.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x1Cu, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801C4B80u;
            // The target is passed to DestroyEntity_lib before any field is written, so every
            // store below lands after that call.
            DestroyEntity_lib(c, m);
            // The id is stored as given. Its low 16 bits, times 4, index a word table at
            // 0x801806C4; for example, id 3 reads 0x801806D0 into +0x28.
            a.WriteU16(c.S1 + 0x26u, (ushort)c.S0);
            c.S0 = c.S0 & 0xFFFFu;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = a.ReadU32(c.At + 0x6C4u);
            a.WriteU32(c.S1 + 0x28u, c.V0);
            // These halfwords are copied unchanged from source to target: +2, +6, +0x5A, +0x24 and
            // +0x54.
            c.V0 = a.ReadU16(c.S2 + 0x2u);
            a.WriteU16(c.S1 + 0x2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 0x6u);
            a.WriteU16(c.S1 + 0x6u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 0x5Au);
            a.WriteU16(c.S1 + 0x5Au, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 0x24u);
            c.V1 = 0xCD000000u;
            a.WriteU16(c.S1 + 0x24u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 0x54u);
            c.V1 = c.V1 | 0x2000u;
            // +0x34 is set to the fixed word 0xCD002000, which comes from 0xCD000000 with 0x2000
            // ORed in.
            a.WriteU32(c.S1 + 0x34u, c.V1);
            a.WriteU16(c.S1 + 0x54u, (ushort)c.V0);
            // When bit 0x8000 of the source's +0x16 is set, the target takes the source's +0x6A
            // instead of its +0x16.
            c.V1 = a.ReadU16(c.S2 + 0x16u);
            c.V0 = c.V1 & 0x8000u;
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU16(c.S2 + 0x6Au);
                a.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
            }
            else
            {
                a.WriteU16(c.S1 + 0x16u, (ushort)c.V1);
            }
            c.RA = a.ReadU32(c.SP + 0x1Cu);
            c.S2 = a.ReadU32(c.SP + 0x18u);
            c.S1 = a.ReadU32(c.SP + 0x14u);
            c.S0 = a.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x20u;
        }

        /// <summary>
        /// Spawns up to six entities from the global entity at 0x8006C3B8. All six share one random
        /// byte at +0x84 and one random halfword at +0x80, and their +0x85 bytes count down from 6
        /// to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeExplosions_lib(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0x30u;
            a.WriteU32(c.SP + 0x28u, c.RA);
            a.WriteU32(c.SP + 0x24u, c.S5);
            a.WriteU32(c.SP + 0x20u, c.S4);
            a.WriteU32(c.SP + 0x1Cu, c.S3);
            a.WriteU32(c.SP + 0x18u, c.S2);
            a.WriteU32(c.SP + 0x14u, c.S1);
            a.WriteU32(c.SP + 0x10u, c.S0);
            c.RA = 0x801C4C44u;
            Random_lib(c, m);
            // S4 is 0–3. S3 is (0–15)·0x100 − 0x800, giving −0x800 to 0x700; for example, 3 gives
            // −0x500, which is stored as 0xFB00 by the halfword write.
            c.S4 = c.V0 & 3u;
            c.RA = 0x801C4C4Cu;
            Random_lib(c, m);
            c.V0 = c.V0 & 15u;
            c.V0 = c.V0 << 8;
            c.S3 = c.V0 - 0x800u;
            c.S1 = 0u;
            // AllocEntity_lib is given the range 0x8007D858 to 0x8007EFD8 (start + 0x1780). A0 is
            // reset before each call because argument registers are not preserved across calls.
            c.S2 = 0x80080000u - 0x27A8u;
            c.S5 = 6u;
            c.A0 = c.S2;
            while (true)
            {
                // Polling interrupts on each pass lets pending interrupt work run during the loop.
                Interrupts.Poll(c, m);
                c.A1 = c.S2 + 0x1780u;
                c.RA = 0x801C4C74u;
                AllocEntity_lib(c, m);
                c.S0 = c.V0;
                // When allocation returns 0 the pass is skipped, but S1 still advances, so fewer
                // than six entities may be made.
                if (c.S0 == 0u)
                {
                    c.A0 = 2u;
                }
                else
                {
                    c.A0 = 2u;
                    c.A1 = a.ReadU32(0x80070000u - 0x3C48u);
                    c.A2 = c.S0;
                    c.RA = 0x801C4C90u;
                    CreateEntityFromEntity_lib(c, m);
                    // Because S5 − S1 runs 6, 5, … 1, each spawned entity gets a distinct byte at
                    // +0x85, and the first one gets 6.
                    c.V0 = c.S5 - c.S1;
                    a.WriteU8(c.S0 + 0x85u, (byte)c.V0);
                    a.WriteU16(c.S0 + 0x80u, (ushort)c.S3);
                    a.WriteU8(c.S0 + 0x84u, (byte)c.S4);
                }
                c.S1 = c.S1 + 1u;
                c.V0 = (c.S1 < 6u) ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.A0 = c.S2;
            }
            c.A0 = c.S2;
            c.RA = a.ReadU32(c.SP + 0x28u);
            c.S5 = a.ReadU32(c.SP + 0x24u);
            c.S4 = a.ReadU32(c.SP + 0x20u);
            c.S3 = a.ReadU32(c.SP + 0x1Cu);
            c.S2 = a.ReadU32(c.SP + 0x18u);
            c.S1 = a.ReadU32(c.SP + 0x14u);
            c.S0 = a.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x30u;
        }
    }
}
