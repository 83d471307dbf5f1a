/*
 * Probes the collision routine around the record whose pointer is stored at 0x8006C3B8 and turns
 * the result into a new direction code. The low two bits of A0 choose the probe: 0 and 1 step the
 * halfword at +6 by +3 or −3, and 2 and 3 step +2 the same way. A hit snaps that coordinate by an
 * adjustment from the result buffer and probes again. A confirmed second probe moves the speed on
 * one axis (+8 or +12) onto the other. V0 returns the new direction in bits 0–1, the first probe's
 * flags in bits 2–5 and the outcome kind in bits 6–7.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Interrupts;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo4
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc4_bo4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The 0x58-byte frame holds the saved S0–S5 and RA at 0x38–0x50. From SP+0x10 it holds
            // the buffer each probe fills: a first flag word, and halfwords at +0x14, +0x18, +0x1c
            // and +0x20 that serve as the per-direction snap adjustments.
            c.SP = c.SP - 0x58;
            mem.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 80, c.RA);
            mem.WriteU32(c.SP + 76, c.S5);
            mem.WriteU32(c.SP + 72, c.S4);
            mem.WriteU32(c.SP + 68, c.S3);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 60, c.S1);
            c.RA = 0x801be538U;
            // MoveEntity_bo4 runs before any probe, so the probes see the fields as it leaves
            // them.
            MoveEntity_bo4(c, m);
            // S2, S4 and S5 start at zero and S1 is cleared on every path, so a part that no path
            // sets adds nothing to the packed result.
            c.S2 = 0;
            c.S4 = 0;
            c.S5 = 0;
            // Only bits 0–1 of the argument matter, so an argument of 5 behaves as 1.
            c.S0 = c.S0 & 0x3U;
            c.V1 = c.S0 & 0xffU;
            c.V0 = 0x1U;
            if (c.V1 == c.V0)
            {
                c.S1 = 0;
                goto L_checkAbove;
            }
            c.S1 = 0;
            c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
            if (c.V0 != 0U)
            {
                if (c.V1 == 0U)
                {
                    c.A2 = c.SP + 0x10;
                    goto L_checkBelow;
                }
                c.A2 = c.SP + 0x10;
                c.V0 = c.S1 & 0x8000U;
                goto L_applyFlags;
            }
            c.V0 = 0x2U;
            if (c.V1 == c.V0)
            {
                c.V0 = 0x3U;
                goto L_checkRight;
            }
            c.V0 = 0x3U;
            if (c.V1 == c.V0)
            {
                c.A2 = c.SP + 0x10;
                goto L_checkLeft;
            }
            c.A2 = c.SP + 0x10;
            c.V0 = c.S1 & 0x8000U;
            goto L_applyFlags;
        L_checkBelow:
            c.A3 = 0;
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S3 = 0x80040000U;
            // S3 keeps 0x8003C7BC, the address of the probe routine's pointer; the pointer itself
            // is read again before every call.
            c.S3 = c.S3 - 14404;
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
            c.A1 = c.A1 + 3;
            // The +3 step is written back to the record before probing and stays there even when
            // the probe finds nothing.
            mem.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            // The shift pair sign-extends the halfword: a +6 of 0xFFFB becomes 0xFFFE after the
            // step and reaches the probe as −2.
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801be5c8U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            // An all-zero first flag word means the probe hit nothing on this side.
            if (c.V0 == 0U)
            {
                c.A2 = c.SP + 0x10;
                goto L_noFloorBelow;
            }
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            // S1 keeps the first probe's low flag halfword. The second probe overwrites the
            // buffer, but the flags packed at the end come from this first one.
            c.S1 = mem.ReadU16(c.SP + 0x10);
            c.V1 = mem.ReadU16(c.SP + 0x28);
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
            // The adjustment at buffer+0x18 is added to the stepped +6 in 16 bits. For example,
            // 100 plus an adjustment of 0xFFFE leaves 98.
            c.A1 = c.A1 + c.V1;
            mem.WriteU16(c.V0 + 6, (ushort)c.A1);
            // The confirming probe sits 4 units back from the snapped position.
            c.A1 = c.A1 - 0x4;
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801be614U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x2U;
            // Without bit 1 in the second flags, the snap stands, S0 keeps the original direction
            // and S2 stays 0.
            if (c.V0 == 0U)
            {
                c.V0 = c.S1 & 0x8000U;
                goto L_applyFlags;
            }
            c.V0 = c.S1 & 0x8000U;
            c.V1 = 0x80070000U;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 8);
            // With bit 1 set, S2 becomes 0x40 and the +8 speed moves to +12 as −|+8|. The
            // direction is 2 when +8 is positive and 3 otherwise. A +8 of −5 is first stored as 5,
            // reloaded, and leaves +12 at −5.
            if ((int)c.V0 > 0)
            {
                c.S2 = 0x40;
                c.S0 = 0x2;
                goto L_bounceXToY;
            }
            c.S2 = 0x40;
            c.S0 = 0x3;
            c.V0 = 0U - c.V0;
            mem.WriteU32(c.V1 + 8, c.V0);
            goto L_reloadVelX;
        L_noFloorBelow:
            c.A0 = 0x80070000U;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.S2 = 0x80;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = mem.ReadU32(c.A0 + 8);
            c.A1 = mem.ReadU32(c.A0 + 8);
            // With nothing hit, S2 becomes 0x80, +0 is reduced by +8, and +12 becomes |+8|. The
            // direction is 3 for a positive +8 and 2 otherwise; +8 = 7 and +8 = −7 both give +12 =
            // 7.
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 > 0)
            {
                mem.WriteU32(c.A0, c.V0);
                c.S0 = 0x3;
                goto L_swapXToY;
            }
            mem.WriteU32(c.A0, c.V0);
            c.S0 = 0x2;
            c.V0 = 0U - c.A1;
            mem.WriteU32(c.A0 + 8, c.V0);
            goto L_swapXToY;
        L_checkAbove:
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S3 = 0x80040000U;
            c.S3 = c.S3 - 14404;
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
            // Direction 1 mirrors direction 0: +6 steps by −3, the adjustment comes from
            // buffer+0x20, and the confirming probe sits 4 units ahead.
            c.A1 = c.A1 - 0x3;
            mem.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801be6d4U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            if (c.V0 == 0U)
            {
                c.A2 = c.SP + 0x10;
                goto L_noCeilingAbove;
            }
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S1 = mem.ReadU16(c.SP + 0x10);
            c.V1 = mem.ReadU16(c.SP + 0x30);
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
            c.A1 = c.A1 + c.V1;
            mem.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 = c.A1 + 0x4;
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801be720U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x2U;
            if (c.V0 == 0U)
            {
                c.V0 = c.S1 & 0x8000U;
                goto L_applyFlags;
            }
            c.V0 = c.S1 & 0x8000U;
            c.V1 = 0x80070000U;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 8);
            // Here +12 becomes |+8|, the opposite sign to direction 0's 0x40 case. The direction
            // is 2 for a positive +8 and 3 otherwise.
            if ((int)c.V0 > 0)
            {
                c.S2 = 0x40;
                c.S0 = 0x2;
                goto L_swapXToY;
            }
            c.S2 = 0x40;
            c.S0 = 0x3;
            c.V0 = 0U - c.V0;
            mem.WriteU32(c.V1 + 8, c.V0);
        // This shared tail copies +8 to +12 unchanged and then clears +8.
        L_swapXToY:
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = mem.ReadU32(c.V0 + 8);
            mem.WriteU32(c.V0 + 8, 0U);
            mem.WriteU32(c.V0 + 12, c.V1);
            goto L_readFlags;
        L_noCeilingAbove:
            c.A0 = 0x80070000U;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.S2 = 0x80;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = mem.ReadU32(c.A0 + 8);
            c.A1 = mem.ReadU32(c.A0 + 8);
            // With nothing hit, +0 is reduced by +8 and +12 becomes −|+8|. The direction is 3 for
            // a positive +8 and 2 otherwise.
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 > 0)
            {
                mem.WriteU32(c.A0, c.V0);
                c.S0 = 0x3;
                goto L_reloadVelX;
            }
            mem.WriteU32(c.A0, c.V0);
            c.S0 = 0x2;
            c.V0 = 0U - c.A1;
            mem.WriteU32(c.A0 + 8, c.V0);
        L_reloadVelX:
            c.V1 = 0x80070000U;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 8);
        // This shared tail clears +8 and stores the negated V0 in +12; V0 already holds the +8
        // value.
        L_bounceXToY:
            mem.WriteU32(c.V1 + 8, 0U);
            c.V0 = 0U - c.V0;
            mem.WriteU32(c.V1 + 12, c.V0);
            goto L_readFlags;
        L_checkRight:
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S3 = 0x80040000U;
            c.S3 = c.S3 - 14404;
            // Directions 2 and 3 work the same way on the other axis: the stepped +2 is passed
            // first and the unchanged +6 second. The confirming flag is bit 0 instead of bit 1.
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
            c.A0 = c.A0 + 3;
            mem.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801be814U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            if (c.V0 == 0U)
            {
                c.A2 = c.SP + 0x10;
                goto L_noWallRight;
            }
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S1 = mem.ReadU16(c.SP + 0x10);
            // Direction 2 snaps by buffer+0x14 and confirms 4 units back.
            c.V1 = mem.ReadU16(c.SP + 0x24);
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 - 0x4;
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801be860U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x1U;
            if (c.V0 == 0U)
            {
                c.V0 = c.S1 & 0x8000U;
                goto L_applyFlags;
            }
            c.V0 = c.S1 & 0x8000U;
            c.V1 = 0x80070000U;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 12);
            // On a bit-0 confirm, +12 moves to +8 as −|+12|. The direction is 0 for a positive +12
            // and 1 otherwise.
            if ((int)c.V0 > 0)
            {
                c.S2 = 0x40;
                c.S0 = 0x0;
                goto L_bounceYToX;
            }
            c.S2 = 0x40;
            c.S0 = 0x1;
            c.V0 = 0U - c.V0;
            mem.WriteU32(c.V1 + 12, c.V0);
            goto L_reloadVelY;
        L_noWallRight:
            c.A0 = 0x80070000U;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.S2 = 0x80;
            c.V0 = mem.ReadU32(c.A0 + 0x4);
            c.V1 = mem.ReadU32(c.A0 + 0xc);
            c.A1 = mem.ReadU32(c.A0 + 0xc);
            // With nothing hit, +4 is reduced by +12 and +8 becomes |+12|. The direction is 1 for
            // a positive +12 and 0 otherwise.
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 > 0)
            {
                mem.WriteU32(c.A0 + 0x4, c.V0);
                c.S0 = 0x1;
                goto L_swapYToX;
            }
            mem.WriteU32(c.A0 + 0x4, c.V0);
            c.S0 = 0x0;
            c.V0 = 0U - c.A1;
            mem.WriteU32(c.A0 + 0xc, c.V0);
            goto L_swapYToX;
        L_checkLeft:
            c.A3 = 0;
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S3 = 0x80040000U;
            c.S3 = c.S3 - 14404;
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
            c.A0 = c.A0 - 0x3;
            mem.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801be91cU;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            if (c.V0 == 0U)
            {
                c.A2 = c.SP + 0x10;
                goto L_noWallLeft;
            }
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.S1 = mem.ReadU16(c.SP + 0x10);
            // Direction 3 snaps by buffer+0x1c and confirms 4 units ahead.
            c.V1 = mem.ReadU16(c.SP + 0x2c);
            c.A0 = mem.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6);
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 = c.A0 + 0x4;
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801be968U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x1U;
            if (c.V0 == 0U)
            {
                c.V0 = c.S1 & 0x8000U;
                goto L_applyFlags;
            }
            c.V0 = c.S1 & 0x8000U;
            c.V1 = 0x80070000U;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 12);
            // Here +8 becomes |+12|. The direction is 0 for a positive +12 and 1 otherwise.
            if ((int)c.V0 > 0)
            {
                c.S2 = 0x40;
                c.S0 = 0x0;
                goto L_swapYToX;
            }
            c.S2 = 0x40;
            c.S0 = 0x1;
            c.V0 = 0U - c.V0;
            mem.WriteU32(c.V1 + 12, c.V0);
        // This shared tail copies +12 to +8 unchanged and then clears +12.
        L_swapYToX:
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = mem.ReadU32(c.V0 + 12);
            mem.WriteU32(c.V0 + 12, 0U);
            mem.WriteU32(c.V0 + 8, c.V1);
            goto L_readFlags;
        L_noWallLeft:
            c.A0 = 0x80070000U;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.S2 = 0x80;
            c.V0 = mem.ReadU32(c.A0 + 0x4);
            c.V1 = mem.ReadU32(c.A0 + 0xc);
            c.A1 = mem.ReadU32(c.A0 + 0xc);
            // With nothing hit, +4 is reduced by +12 and +8 becomes −|+12|. The direction is 1 for
            // a positive +12 and 0 otherwise.
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 > 0)
            {
                mem.WriteU32(c.A0 + 0x4, c.V0);
                c.S0 = 0x1;
                goto L_reloadVelY;
            }
            mem.WriteU32(c.A0 + 0x4, c.V0);
            c.S0 = 0x0;
            c.V0 = 0U - c.A1;
            mem.WriteU32(c.A0 + 0xc, c.V0);
        L_reloadVelY:
            c.V1 = 0x80070000U;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 12);
        // This shared tail clears +12 and stores the negated V0 in +8.
        L_bounceYToX:
            mem.WriteU32(c.V1 + 12, 0U);
            c.V0 = 0U - c.V0;
            mem.WriteU32(c.V1 + 8, c.V0);
        L_readFlags:
            c.V0 = c.S1 & 0x8000U;
        L_applyFlags:
            if (c.V0 == 0U)
            {
                c.V0 = c.S1 & 0x1000U;
            }
            else
            {
                c.V0 = c.S1 & 0x1000U;
                c.S4 = 0x4;
            }
            if (c.V0 == 0U)
            {
                c.V0 = c.S1 & 0x2000U;
            }
            else
            {
                c.V0 = c.S1 & 0x2000U;
                c.S4 = 0x8;
            }
            if (c.V0 == 0U)
            {
                c.V0 = c.S1 & 0x800U;
            }
            else
            {
                c.V0 = c.S1 & 0x800U;
                c.S4 = 0xc;
            }
            if (c.V0 == 0U)
            {
                c.V0 = c.S1 & 0x4000U;
            }
            else
            {
                c.V0 = c.S1 & 0x4000U;
                c.S5 = 0x20;
            }
            if (c.V0 == 0U)
            {
                c.V0 = c.S0 + c.S2;
            }
            else
            {
                c.V0 = c.S0 + c.S2;
                c.S5 = 0x10;
            }
            // The parts use separate bits (direction in 0–1, S4 in 2–3, S5 in 4–5, S2 in 6–7), so
            // the sum acts as a bitwise merge. For example, direction 2 with S2 at 0x40 and flags
            // 0x8800 gives 2 + 0x40 + 4 + 0x20 = 0x66.
            c.V0 = c.S4 + c.V0;
            c.S0 = c.S5 + c.V0;
            // Only the low byte is returned in V0, and S0 is restored afterwards, so the packed
            // value lives only in V0.
            c.V0 = c.S0 & 0xff;
            c.RA = mem.ReadU32(c.SP + 0x50);
            c.S5 = mem.ReadU32(c.SP + 0x4c);
            c.S4 = mem.ReadU32(c.SP + 0x48);
            c.S3 = mem.ReadU32(c.SP + 0x44);
            c.S2 = mem.ReadU32(c.SP + 0x40);
            c.S1 = mem.ReadU32(c.SP + 0x3c);
            c.S0 = mem.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x58;
        }
    }
}
