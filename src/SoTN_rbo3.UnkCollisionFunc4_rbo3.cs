/*
 * Translated routines that work on emulated entities, each reached with a register context `c` and
 * memory `m`. Arguments arrive in A0–A2, results leave in V0, and every routine saves the S
 * registers and RA it uses in a frame below SP and restores them before returning. An entity is a
 * block of memory addressed by fixed offsets. `UnkCollisionFunc4_rbo3` probes terrain around the
 * entity whose pointer sits in the word at 0x80070000 − 0x3C48, and it moves velocity between the
 * two axes. `MakeExplosions_rbo3` reads that same slot as the source for six spawned entities. The
 * two update routines share one scheme: while the halfword at +44 is zero they run a one-time
 * set-up, and on later calls they do a per-frame step.
 */
#pragma warning disable CS8600, CS8602, CS0219

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rbo3
    {
        /// <summary>
        /// Takes a direction in A0 (only its low two bits count) and probes the terrain along that
        /// direction with a routine called through a pointer slot. It corrects the entity's
        /// position by what the probe returns and returns a packed byte in V0: the new direction
        /// (0–3) plus 0x40 (second probe hit), 0x80 (first probe missed), 4/8/0xC and 0x10/0x20
        /// taken from flag bits of the first probe's result word.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc4_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The 88-byte frame holds a 40-byte probe result buffer at SP+16..SP+55 and the saved
            // registers from SP+56 upward.
            c.SP = c.SP - 88u;
            mem.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 80u, c.RA);
            mem.WriteU32(c.SP + 76u, c.S5);
            mem.WriteU32(c.SP + 72u, c.S4);
            mem.WriteU32(c.SP + 68u, c.S3);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            // RA gets the return address the called routine would see before each call, here and
            // at every later call.
            c.RA = 0x8019AD14u;
            // A0 still holds the caller's argument when `MoveEntity_rbo3` is called, because the
            // argument is only copied into S0 and not yet masked.
            MoveEntity_rbo3(c, m);
            c.S2 = 0u;
            c.S4 = 0u;
            c.S5 = 0u;
            // Only the low two bits pick the direction, so an argument of 6 behaves as 2. S1 stays
            // 0 unless a first probe hits, and in that case its flag bits go into the result.
            c.S0 = c.S0 & 0x3u;
            c.V1 = c.S0 & 0xFFu;
            c.V0 = 1u;
            // Direction 1 continues after this block, direction 0 goes to L0, 2 to L5 and 3 to L6.
            if (c.V1 == c.V0)
            {
                c.S1 = 0u;
            }
            else
            {
                c.S1 = 0u;
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.A2 = c.SP + 16u;
                        goto L0;
                    }
                    c.A2 = c.SP + 16u;
                    c.V0 = c.S1 & 0x8000u;
                    goto L12;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto L5;
                }
                c.V0 = 3u;
                if (c.V1 == c.V0)
                {
                    c.A2 = c.SP + 16u;
                    goto L6;
                }
                c.A2 = c.SP + 16u;
                c.V0 = c.S1 & 0x8000u;
                goto L12;
            // Direction 0: adds 3 to the halfword at +6 and writes it back into the entity before
            // probing, so the shift stays even if nothing is hit.
            L0:
                c.A3 = 0u;
                // This word holds the pointer to the entity being probed. Every path reloads it
                // from memory instead of keeping it in a register.
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                // S3 holds the address of the slot that contains the probe routine. S3 is a saved
                // register, so the second probe can reuse it after the first call returns.
                c.S3 = 0x80040000u;
                c.S3 = c.S3 - 0x3844u;
                c.A1 = (uint)mem.ReadU16(c.V0 + 0x6u);
                c.A0 = (uint)(int)(short)mem.ReadU16(c.V0 + 0x2u);
                c.A1 = c.A1 + 0x3u;
                mem.WriteU16(c.V0 + 0x6u, (ushort)c.A1);
                c.A1 = c.A1 << 16;
                c.V0 = mem.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x8019ADA4u;
                // The probe gets A0 = halfword at +2 and A1 = the adjusted halfword at +6, both
                // sign-extended, plus A2 = the result buffer and A3 = 0.
                Dispatcher.Call(c, m, c.V0);
                // A zero first word in the buffer means the first probe found nothing.
                c.V0 = mem.ReadU32(c.SP + 0x10u);
                if (c.V0 == 0u)
                {
                    c.A2 = c.SP + 16u;
                }
                else
                {
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                    // S1 keeps the low halfword of the first probe's result word. Its
                    // 0x8000/0x1000/0x2000/0x800/0x4000 bits decide the final S4 and S5.
                    c.S1 = (uint)mem.ReadU16(c.SP + 0x10u);
                    // Direction 0 reads its position correction from buffer offset 0x18. The other
                    // directions use 0x20, 0x14 and 0x1C.
                    c.V1 = (uint)mem.ReadU16(c.SP + 0x28u);
                    c.A1 = (uint)mem.ReadU16(c.V0 + 0x6u);
                    c.A0 = (uint)(int)(short)mem.ReadU16(c.V0 + 0x2u);
                    c.A1 = c.A1 + c.V1;
                    mem.WriteU16(c.V0 + 0x6u, (ushort)c.A1);
                    // The entity keeps the corrected +6, but the second probe goes 4 units back
                    // toward where it started.
                    c.A1 = c.A1 - 4u;
                    c.A1 = c.A1 << 16;
                    c.V0 = mem.ReadU32(c.S3);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x8019ADF0u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 0x10u);
                    // Only bit 2 of the second result counts for vertical probes. If it is clear,
                    // velocities are left alone and only the flags are packed.
                    c.V0 = c.V0 & 0x2u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S1 & 0x8000u;
                        goto L12;
                    }
                    c.V0 = c.S1 & 0x8000u;
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                    c.V0 = mem.ReadU32(c.V1 + 0x8u);
                    // Second probe hit: S2 = 0x40, the horizontal velocity at +8 is cleared and
                    // the vertical velocity at +0xC becomes −|v|. S0 becomes 3 when v ≤ 0 and 2
                    // when v > 0.
                    if ((int)c.V0 <= 0)
                    {
                        c.S2 = 0x40u;
                    }
                    else
                    {
                        c.S2 = 0x40u;
                        c.S0 = 0x2u;
                        goto L4;
                    }
                    c.S0 = 0x3u;
                    c.V0 = 0u - c.V0;
                    mem.WriteU32(c.V1 + 0x8u, c.V0);
                    goto L3;
                }
                // First probe missed: S2 = 0x80 and one step is undone by subtracting the +8
                // velocity from the word at +0. The velocity then moves to +0xC as +|v| by way of
                // L1.
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
                c.S2 = 0x80u;
                c.V0 = mem.ReadU32(c.A0);
                c.V1 = mem.ReadU32(c.A0 + 0x8u);
                c.A1 = mem.ReadU32(c.A0 + 0x8u);
                c.V0 = c.V0 - c.V1;
                if ((int)c.A1 <= 0)
                {
                    mem.WriteU32(c.A0, c.V0);
                }
                else
                {
                    mem.WriteU32(c.A0, c.V0);
                    c.S0 = 0x3u;
                    goto L1;
                }
                c.S0 = 0x2u;
                c.V0 = 0u - c.A1;
                mem.WriteU32(c.A0 + 0x8u, c.V0);
                goto L1;
            }
            // Direction 1 mirrors direction 0: it subtracts 3 from +6 first, and the second probe
            // goes 4 further along.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.S3 = 0x80040000u;
            c.S3 = c.S3 - 0x3844u;
            c.A1 = (uint)mem.ReadU16(c.V0 + 0x6u);
            c.A0 = (uint)(int)(short)mem.ReadU16(c.V0 + 0x2u);
            c.A1 = c.A1 - 0x3u;
            mem.WriteU16(c.V0 + 0x6u, (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x8019AEB0u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10u);
            if (c.V0 == 0u)
            {
                c.A2 = c.SP + 16u;
                goto L2;
            }
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.S1 = (uint)mem.ReadU16(c.SP + 0x10u);
            // Direction 1 takes its correction from buffer offset 0x20.
            c.V1 = (uint)mem.ReadU16(c.SP + 0x30u);
            c.A1 = (uint)mem.ReadU16(c.V0 + 0x6u);
            c.A0 = (uint)(int)(short)mem.ReadU16(c.V0 + 0x2u);
            c.A1 = c.A1 + c.V1;
            mem.WriteU16(c.V0 + 0x6u, (ushort)c.A1);
            c.A1 = c.A1 + 4u;
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x8019AEFCu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10u);
            c.V0 = c.V0 & 0x2u;
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 0x8000u;
                goto L12;
            }
            c.V0 = c.S1 & 0x8000u;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.V0 = mem.ReadU32(c.V1 + 0x8u);
            // For direction 1 a confirmed hit gives +0xC = +|v| by way of L1. For example, v = −5
            // gives S0 = 3, +8 becomes 5, then L1 moves 5 to +0xC.
            if ((int)c.V0 <= 0)
            {
                c.S2 = 0x40u;
            }
            else
            {
                c.S2 = 0x40u;
                c.S0 = 0x2u;
                goto L1;
            }
            c.S0 = 0x3u;
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 0x8u, c.V0);
        // L1 moves the word at +8 into +0xC and zeroes +8. Every branch that lands here has
        // already made the value non-negative.
        L1:
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.V1 = mem.ReadU32(c.V0 + 0x8u);
            mem.WriteU32(c.V0 + 0x8u, 0u);
            mem.WriteU32(c.V0 + 0xCu, c.V1);
            goto L11;
        // Direction 1 with nothing under the first probe: undoes one horizontal step like
        // direction 0 does, but ends with +0xC = −|v|.
        L2:
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
            c.S2 = 0x80u;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = mem.ReadU32(c.A0 + 0x8u);
            c.A1 = mem.ReadU32(c.A0 + 0x8u);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0)
            {
                mem.WriteU32(c.A0, c.V0);
            }
            else
            {
                mem.WriteU32(c.A0, c.V0);
                c.S0 = 0x3u;
                goto L3;
            }
            c.S0 = 0x2u;
            c.V0 = 0u - c.A1;
            mem.WriteU32(c.A0 + 0x8u, c.V0);
        // L3/L4 zero +8 and store the negated value in +0xC. When +8 was first negated to −v (v ≤
        // 0), +0xC ends up as v, which is still −|v|.
        L3:
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.V0 = mem.ReadU32(c.V1 + 0x8u);
        L4:
            mem.WriteU32(c.V1 + 0x8u, 0u);
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 0xCu, c.V0);
            goto L11;
        // Direction 2 probes along the other axis. It adds 3 to the halfword at +2, and the
        // vertical velocity at +0xC is what gets moved into +8.
        L5:
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.S3 = 0x80040000u;
            c.S3 = c.S3 - 0x3844u;
            c.A0 = (uint)mem.ReadU16(c.V0 + 0x2u);
            c.A1 = (uint)(int)(short)mem.ReadU16(c.V0 + 0x6u);
            c.A0 = c.A0 + 0x3u;
            mem.WriteU16(c.V0 + 0x2u, (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8019AFF0u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10u);
            if (c.V0 == 0u)
            {
                c.A2 = c.SP + 16u;
            }
            else
            {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                c.S1 = (uint)mem.ReadU16(c.SP + 0x10u);
                // Direction 2 reads its correction from buffer offset 0x14, and the second probe
                // goes 4 units back.
                c.V1 = (uint)mem.ReadU16(c.SP + 0x24u);
                c.A0 = (uint)mem.ReadU16(c.V0 + 0x2u);
                c.A1 = (uint)(int)(short)mem.ReadU16(c.V0 + 0x6u);
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(c.V0 + 0x2u, (ushort)c.A0);
                c.A0 = c.A0 - 4u;
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU32(c.S3);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x8019B03Cu;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 0x10u);
                // Horizontal probes test bit 0 of the second result, where vertical probes test
                // bit 2.
                c.V0 = c.V0 & 0x1u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.S1 & 0x8000u;
                    goto L12;
                }
                c.V0 = c.S1 & 0x8000u;
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                c.V0 = mem.ReadU32(c.V1 + 0xCu);
                // Confirmed hit for direction 2: +0xC is cleared and +8 becomes −|vy| by way of
                // L9/L10. S0 becomes 1 when vy ≤ 0 and 0 otherwise.
                if ((int)c.V0 <= 0)
                {
                    c.S2 = 0x40u;
                }
                else
                {
                    c.S2 = 0x40u;
                    c.S0 = 0x0u;
                    goto L10;
                }
                c.S0 = 0x1u;
                c.V0 = 0u - c.V0;
                mem.WriteU32(c.V1 + 0xCu, c.V0);
                goto L9;
            }
            // Direction 2 first probe missed: the word at +4 is moved back by +0xC, and +8 ends up
            // as +|vy| through L7.
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
            c.S2 = 0x80u;
            c.V0 = mem.ReadU32(c.A0 + 0x4u);
            c.V1 = mem.ReadU32(c.A0 + 0xCu);
            c.A1 = mem.ReadU32(c.A0 + 0xCu);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0)
            {
                mem.WriteU32(c.A0 + 0x4u, c.V0);
            }
            else
            {
                mem.WriteU32(c.A0 + 0x4u, c.V0);
                c.S0 = 0x1u;
                goto L7;
            }
            c.S0 = 0x0u;
            c.V0 = 0u - c.A1;
            mem.WriteU32(c.A0 + 0xCu, c.V0);
            goto L7;
        // Direction 3 subtracts 3 from +2, the mirror of direction 2, so hits end at +|vy| through
        // L7 and misses end at −|vy| through L8.
        L6:
            c.A3 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.S3 = 0x80040000u;
            c.S3 = c.S3 - 0x3844u;
            c.A0 = (uint)mem.ReadU16(c.V0 + 0x2u);
            c.A1 = (uint)(int)(short)mem.ReadU16(c.V0 + 0x6u);
            c.A0 = c.A0 - 0x3u;
            mem.WriteU16(c.V0 + 0x2u, (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8019B0F8u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10u);
            if (c.V0 == 0u)
            {
                c.A2 = c.SP + 16u;
                goto L8;
            }
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.S1 = (uint)mem.ReadU16(c.SP + 0x10u);
            // Direction 3 reads its correction from buffer offset 0x1C, and the second probe goes
            // 4 further along.
            c.V1 = (uint)mem.ReadU16(c.SP + 0x2Cu);
            c.A0 = (uint)mem.ReadU16(c.V0 + 0x2u);
            c.A1 = (uint)(int)(short)mem.ReadU16(c.V0 + 0x6u);
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.V0 + 0x2u, (ushort)c.A0);
            c.A0 = c.A0 + 4u;
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8019B144u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10u);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 0x8000u;
                goto L12;
            }
            c.V0 = c.S1 & 0x8000u;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.V0 = mem.ReadU32(c.V1 + 0xCu);
            if ((int)c.V0 <= 0)
            {
                c.S2 = 0x40u;
            }
            else
            {
                c.S2 = 0x40u;
                c.S0 = 0x0u;
                goto L7;
            }
            c.S0 = 0x1u;
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 0xCu, c.V0);
        // L7 moves +0xC into +8 and zeroes +0xC, the reverse of L1.
        L7:
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.V1 = mem.ReadU32(c.V0 + 0xCu);
            mem.WriteU32(c.V0 + 0xCu, 0u);
            mem.WriteU32(c.V0 + 0x8u, c.V1);
            goto L11;
        L8:
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
            c.S2 = 0x80u;
            c.V0 = mem.ReadU32(c.A0 + 0x4u);
            c.V1 = mem.ReadU32(c.A0 + 0xCu);
            c.A1 = mem.ReadU32(c.A0 + 0xCu);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0)
            {
                mem.WriteU32(c.A0 + 0x4u, c.V0);
            }
            else
            {
                mem.WriteU32(c.A0 + 0x4u, c.V0);
                c.S0 = 0x1u;
                goto L9;
            }
            c.S0 = 0x0u;
            c.V0 = 0u - c.A1;
            mem.WriteU32(c.A0 + 0xCu, c.V0);
        // L9/L10 zero +0xC and store the negated vertical value in +8, the reverse of L3/L4.
        L9:
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.V0 = mem.ReadU32(c.V1 + 0xCu);
        L10:
            mem.WriteU32(c.V1 + 0xCu, 0u);
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 0x8u, c.V0);
        // Paths that changed velocity reach here. V0 is recomputed because those paths replaced
        // it.
        L11:
            c.V0 = c.S1 & 0x8000u;
        // The flag bits are tested in a fixed order, and a later set bit overrides an earlier one:
        // 0x8000→S4=4, 0x1000→8, 0x2000→0xC, 0x800→S5=0x20, 0x4000→S5=0x10.
        L12:
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 0x1000u;
            }
            else
            {
                c.V0 = c.S1 & 0x1000u;
                c.S4 = 0x4u;
            }
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 0x2000u;
            }
            else
            {
                c.V0 = c.S1 & 0x2000u;
                c.S4 = 0x8u;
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
            // For example, a confirmed hit for direction 1 with +8 = 5 and S1 = 0x9000 gives S0 =
            // 2, S2 = 0x40, S4 = 8 (0x1000 overrides 0x8000) and S5 = 0. The result is 0x4A, and
            // masking with 0xFF keeps only the low byte.
            c.V0 = c.S4 + c.V0;
            c.S0 = c.S5 + c.V0;
            c.V0 = c.S0 & 0xFFu;
            // V0 is left untouched during the restore so the caller can read the result.
            c.RA = mem.ReadU32(c.SP + 0x50u);
            c.S5 = mem.ReadU32(c.SP + 0x4Cu);
            c.S4 = mem.ReadU32(c.SP + 0x48u);
            c.S3 = mem.ReadU32(c.SP + 0x44u);
            c.S2 = mem.ReadU32(c.SP + 0x40u);
            c.S1 = mem.ReadU32(c.SP + 0x3Cu);
            c.S0 = mem.ReadU32(c.SP + 0x38u);
            c.SP = c.SP + 0x58u;
        }

        /// <summary>
        /// Per-frame handler for an entity passed in A0. The first call runs a set-up step, and
        /// later calls lower the entity, advance counters and destroy it once its timer reaches 37.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIntenseExplosion_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V0 = (uint)mem.ReadU16(c.S0 + 44u);
            // A zero halfword at +44 selects the one-time set-up branch.
            if (c.V0 == 0u)
            {
                // The set-up data lives at 0x80180000 + 1068, the same table
                // `InitializeUnkEntity_rbo3` uses.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 1068u;
                c.RA = 0x8019B29Cu;
                InitializeEntity_rbo3(c, m);
                c.V0 = 33136u;
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 5u;
                mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = (uint)mem.ReadU16(c.S0 + 48u);
                // Byte +24 gets 48, unless one of bits 0xF0 of the parameter at +48 is set. In
                // that case +22 is replaced by 33173 and +24 by 16.
                c.V1 = 48u;
                c.V0 = c.V0 & 240u;
                if (c.V0 == 0u)
                {
                    mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                }
                else
                {
                    mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                    c.V0 = 33173u;
                    mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    c.V0 = 16u;
                    mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                }
                // The high byte of the +48 parameter, when non-zero, replaces +36. For example,
                // 0x0300 stores 3, which then becomes 11 after the +8 below.
                c.V0 = (uint)mem.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 & 65280u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V0 >> 8;
                }
                else
                {
                    c.V0 = c.V0 >> 8;
                    mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                }
                c.V0 = (uint)mem.ReadU16(c.S0 + 36u);
                c.V0 = c.V0 + 8u;
                mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }
            else
            {
                // The timer at +82 is incremented before anything reads it, so the destroy check
                // sees the new value.
                c.V0 = (uint)mem.ReadU16(c.S0 + 82u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 82u, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S0 + 4u);
                c.V1 = (uint)mem.ReadU16(c.S0 + 82u);
                // The word at +4 drops by 0x4000 on every update.
                c.V0 = c.V0 - 0x4000u;
                c.V1 = c.V1 & 1u;
                // The counter at +86 advances only on updates where the new timer value is even,
                // so it runs at half the timer's rate.
                if (c.V1 != 0u)
                {
                    mem.WriteU32(c.S0 + 4u, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S0 + 4u, c.V0);
                    c.V0 = (uint)mem.ReadU16(c.S0 + 86u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
                }
                // The timer is read as a signed 16-bit value. The entity is destroyed on the
                // update where it reaches 37 or more.
                c.V0 = (uint)(int)(short)mem.ReadU16(c.S0 + 82u);
                c.V0 = ((int)c.V0 < 37u) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x8019B358u;
                    DestroyEntity_rbo3(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x18u;
        }

        /// <summary>
        /// Per-frame handler for another entity kind. Set-up runs once and advances +44, and each
        /// later call moves and animates the entity, then destroys it when the animation call
        /// returns zero in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeUnkEntity_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V0 = (uint)mem.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 1068u;
                c.RA = 0x8019B39Cu;
                InitializeEntity_rbo3(c, m);
                // Set-up writes byte +108 = 240, both +26 and +28 = 416, +84 = 8 and +86 = 1.
                c.V0 = 240u;
                mem.WriteU8(c.S0 + 108u, (byte)c.V0);
                c.V0 = 416u;
                mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
                c.V0 = 8u;
                mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = (uint)mem.ReadU16(c.S0 + 36u);
                c.V1 = (uint)mem.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + 16u;
                // A non-zero +48 parameter is copied into +22. Otherwise +22 gets 33120. In both
                // cases +36 has already been raised by 16.
                if (c.V1 == 0u)
                {
                    mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                }
                else
                {
                    mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                    c.V0 = (uint)mem.ReadU16(c.S0 + 48u);
                    mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    goto L0;
                }
                c.V0 = 33120u;
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            // Incrementing +44 makes every later call take the update branch.
            L0:
                c.V0 = (uint)mem.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
            else
            {
                // A0 still holds the entity pointer passed in, since S0 only copied it.
                c.RA = 0x8019B404u;
                MoveEntity_rbo3(c, m);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 4364u;
                c.A1 = c.S0;
                c.RA = 0x8019B414u;
                AnimateEntity_rbo3(c, m);
                // A zero V0 from `AnimateEntity_rbo3` ends the entity.
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 0x8019B424u;
                    DestroyEntity_rbo3(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x18u;
        }

        /// <summary>
        /// Rebuilds the entity in A2 as type A0, copying fields from the entity in A1. A2 is
        /// cleared first, and the type goes in +38 with a table word in +40.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeEntityFromId_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A2;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28u, c.RA);
            c.A0 = c.S1;
            c.RA = 0x8019B460u;
            // The target is cleared first, because clearing it after these writes would wipe them.
            DestroyEntity_rbo3(c, m);
            mem.WriteU16(c.S1 + 38u, (ushort)c.S0);
            // The type is masked to 16 bits and scaled by 4 to index a word table at 0x80180000 +
            // 912. Type 5 reads 0x80180000 + 932.
            c.S0 = c.S0 & 0xFFFFu;
            c.S0 = c.S0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU32(c.At + 912u);
            mem.WriteU32(c.S1 + 40u, c.V0);
            // The halfwords at +2 and +6 come from the source, as do +90, +36 and +84.
            c.V0 = (uint)mem.ReadU16(c.S2 + 2u);
            mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.S2 + 6u);
            mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.S2 + 90u);
            mem.WriteU16(c.S1 + 90u, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.S2 + 36u);
            // The constant 3439329280 is 0xCD000000. ORing in 8192 stores 0xCD002000 in the word
            // at +52.
            c.V1 = 3439329280u;
            mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.S2 + 84u);
            c.V1 = c.V1 | 8192u;
            mem.WriteU32(c.S1 + 52u, c.V1);
            mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V1 = (uint)mem.ReadU16(c.S2 + 22u);
            // When bit 0x8000 of the source's +22 is set, the target's +22 is taken from the
            // source's +106 instead.
            c.V0 = c.V1 & 32768u;
            if (c.V0 != 0u)
            {
                c.V0 = (uint)mem.ReadU16(c.S2 + 106u);
                mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
            }
            c.RA = mem.ReadU32(c.SP + 0x1Cu);
            c.S2 = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Spawns up to six new entities copied from the entity in the shared pointer slot. They
        /// all get the same two random values and a countdown byte from 6 down to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeExplosions_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 48u;
            mem.WriteU32(c.SP + 40u, c.RA);
            mem.WriteU32(c.SP + 36u, c.S5);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.RA = 0x8019B524u;
            Random_rbo3(c, m);
            // S4 takes a random value 0–3 once, so all six spawns share it.
            c.S4 = c.V0 & 3u;
            c.RA = 0x8019B52Cu;
            Random_rbo3(c, m);
            // (r & 15) << 8 − 2048 gives −2048 to 1792 in steps of 256. For example, 3 gives 768 −
            // 2048 = −1280, stored as the halfword 0xFB00.
            c.V0 = c.V0 & 15u;
            c.V0 = c.V0 << 8;
            c.S3 = c.V0 - 2048u;
            c.S1 = 0u;
            // S2 and S2 + 6016 bound the memory range `AllocEntity_rbo3` takes a slot from.
            c.S2 = 0x80080000u;
            c.S2 = c.S2 - 10152u;
            c.S5 = 6u;
            c.A0 = c.S2;
            do
            {
                Interrupts.Poll(c, m);
                c.A1 = c.S2 + 6016u;
                c.RA = 0x8019B554u;
                AllocEntity_rbo3(c, m);
                c.S0 = c.V0;
                // A zero V0 means no slot was free. That iteration spawns nothing, but the counter
                // still advances, so there are always six attempts.
                if (c.S0 == 0u)
                {
                    c.A0 = 2u;
                }
                else
                {
                    c.A0 = 2u;
                    // The word at 0x80070000 − 15432 (0x3C48) is the same entity pointer slot the
                    // collision routine reads.
                    c.A1 = 0x80070000u;
                    c.A1 = mem.ReadU32(c.A1 - 15432u);
                    c.A2 = c.S0;
                    c.RA = 0x8019B570u;
                    CreateEntityFromEntity_rbo3(c, m);
                    // Byte +133 gets 6 − i, so the six attempts write 6, 5, 4, 3, 2 and 1.
                    c.V0 = c.S5 - c.S1;
                    mem.WriteU8(c.S0 + 133u, (byte)c.V0);
                    mem.WriteU16(c.S0 + 128u, (ushort)c.S3);
                    mem.WriteU8(c.S0 + 132u, (byte)c.S4);
                }
                c.S1 = c.S1 + 1u;
                c.V0 = ((int)c.S1 < 6) ? 1u : 0u;
                c.A0 = c.S2;
            }
            while (c.V0 != 0u);
            c.A0 = c.S2;
            c.RA = mem.ReadU32(c.SP + 0x28u);
            c.S5 = mem.ReadU32(c.SP + 0x24u);
            c.S4 = mem.ReadU32(c.SP + 0x20u);
            c.S3 = mem.ReadU32(c.SP + 0x1Cu);
            c.S2 = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 48u;
        }
    }
}
