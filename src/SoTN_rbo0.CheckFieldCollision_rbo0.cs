/*
 * Runs collision probes, pickup motion and pickup collection on an emulated MIPS-style register
 * set (CpuContext) and memory (PSMemory). Arguments arrive in A0–A3 and results leave in V0, and
 * each method saves the S registers and RA it uses in a stack frame below SP, restoring them
 * before it returns. Most methods work on the object whose pointer is stored at 0x80070000 -
 * 15432: CheckFieldCollision shifts its halfword at +2, the PrizeDrop methods update its words at
 * +4, +8 and +12 and its halfword at +6, and the Collect methods pass it to DestroyEntity. Outside
 * routines are reached with Dispatcher.Call through function pointers read from words near
 * 0x80040000, and RA is set to the return address before every call. PrizeDropFall2 runs
 * MoveEntity followed by FallEntity or PrizeDropFall, or clears the motion words when a probe
 * reports contact.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static unsafe partial class SoTN_rbo0
    {

        /// <summary>
        /// Walks a path of probe points that starts at the shared object's halfwords +2 and +6. At
        /// the first point whose probe result has bit 2 set, it shifts the object's halfword +2 by
        /// a correction read from the probe buffer. A0 points at pairs of halfword offsets, and the
        /// low 16 bits of A1, sign-extended, give the number of pairs. Nothing is probed when the
        /// object's word at +8 is zero or when the count is zero or negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckFieldCollision_rbo0(CpuContext c, IMemory m)
        {
            // The cast means only a PSMemory can be passed as m; any other IMemory throws
            // InvalidCastException here.
            PSMemory mem = (PSMemory)m;
            // The pair count is copied into V0 before A1 is reused for the object pointer.
            c.V0 = (uint)(c.A1);
            c.A1 = (uint)(0x80070000);
            // Loads the shared object pointer from the global word. The hit path later reloads it
            // from the same global, because the probe call overwrites A1.
            c.A1 = (uint)(mem.ReadU32((uint)(((uint)(c.A1 - 15432)))));
            // The 0x58-byte frame holds RA and S0–S5 at +0x38..+0x50, and SP+0x10 onward is the
            // result buffer that the probe routine fills.
            c.SP = (uint)(c.SP - 0x58);
            mem.WriteU32((uint)(c.SP + 0x50), c.RA);
            mem.WriteU32((uint)(c.SP + 0x4C), c.S5);
            mem.WriteU32((uint)(c.SP + 0x48), c.S4);
            mem.WriteU32((uint)(c.SP + 0x44), c.S3);
            mem.WriteU32((uint)(c.SP + 0x40), c.S2);
            mem.WriteU32((uint)(c.SP + 0x3C), c.S1);
            mem.WriteU32((uint)(c.SP + 0x38), c.S0);
            // The word at +8 is both a gate and a direction. Zero skips all probing, a negative
            // value makes the loop add each x offset, and a positive value makes it subtract each
            // one.
            c.S3 = (uint)(mem.ReadU32((uint)(c.A1 + 8)));
            if (c.S3 == 0)
            {
                c.S0 = (uint)(c.A0);
            }
            else
            {
                c.S0 = (uint)(c.A0);
                // Shifting left and then arithmetic-shifting right by 16 sign-extends the low
                // halfword. For example, A1 = 0x0000FFFE gives a count of -2, so the loop never
                // runs.
                c.V0 = (uint)((uint)(c.V0 << 16));
                c.V0 = (uint)((int)c.V0 >> 16);
                // S1 and S4 are running probe coordinates seeded from halfwords +2 and +6. They
                // accumulate across iterations and are never written back. Example: with +2 = 100,
                // +6 = 50, a positive +8 word and pairs (4,2),(4,2), the probes land at (96,52)
                // and then (92,54).
                c.S1 = (uint)((ushort)mem.ReadU16((uint)(c.A1 + 2)));
                c.S4 = (uint)((ushort)mem.ReadU16((uint)(c.A1 + 6)));
                if ((int)c.V0 <= 0)
                {
                    c.S2 = (uint)(0);
                }
                else
                {
                    c.S2 = (uint)(0);
                    // S5 holds the pair count for the loop test, and S2 counts the probes already
                    // made.
                    c.S5 = (uint)(c.V0);
                    do
                    {
                        Interrupts.Poll(c, m);
                        if ((int)c.S3 < 0)
                        {
                            // Each pair is read as the x offset and then the y offset, so S0
                            // advances 2 bytes here and 2 more after the probe.
                            c.V0 = (uint)((ushort)mem.ReadU16((uint)(c.S0)));
                            c.S0 = (uint)(c.S0 + 2);
                            c.V0 = (uint)(c.S1 + c.V0);
                        }
                        else
                        {
                            c.V0 = (uint)((ushort)mem.ReadU16((uint)(c.S0)));
                            c.S0 = (uint)(c.S0 + 2);
                            c.V0 = (uint)(c.S1 - c.V0);
                        }
                        c.S1 = (uint)(c.V0);
                        // Probe arguments: A0 is the sign-extended x, A1 the sign-extended y, A2
                        // the buffer at SP+0x10 and A3 zero.
                        c.A0 = (uint)((uint)(c.S1 << 16));
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A2 = (uint)(c.SP + 0x10);
                        c.A3 = (uint)(0);
                        c.A1 = (uint)((ushort)mem.ReadU16((uint)(c.S0)));
                        c.V0 = (uint)(0x80040000);
                        // The probe routine is whatever function pointer is stored at 0x80040000 -
                        // 14404 when this runs. PrizeDropFall2 calls the same routine.
                        c.V0 = (uint)(mem.ReadU32((uint)(((uint)(c.V0 - 14404)))));
                        c.A1 = (uint)(c.S4 + c.A1);
                        c.S4 = (uint)(c.A1);
                        c.A1 = (uint)((uint)(c.A1 << 16));
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = (uint)(0x8019E488);
                        Dispatcher.Call(c, m, c.V0);
                        // The buffer's first word holds result flags. Only bit 2 and bit 0x8000
                        // are examined here.
                        c.V1 = (uint)(mem.ReadU32((uint)(c.SP + 0x10)));
                        c.V0 = (uint)(c.V1 & 2);
                        if (c.V0 == 0)
                        {
                            // No hit: step past the y offset and try the next pair.
                            c.S0 = (uint)(c.S0 + 2);
                        }
                        else
                        {
                            c.S0 = (uint)(c.S0 + 2);
                            c.V0 = (uint)(c.V1 & 32768);
                            // With bit 0x8000 set on the first probe (S2's low halfword zero), the
                            // hit is ignored and probing continues. On any later probe, or
                            // whenever 0x8000 is clear, the correction is applied.
                            if (c.V0 == 0)
                            {
                                c.V0 = (uint)(c.S2 << 16);
                            }
                            else
                            {
                                c.V0 = (uint)(c.S2 << 16);
                                if (c.V0 == 0)
                                {
                                    c.V0 = (uint)(c.S2 + 1);
                                    goto L_8009EBF8;
                                }
                                c.V0 = (uint)(c.S2 + 1);
                            }
                            // The correction is the buffer halfword at SP+0x2C when offsets are
                            // added and the one at SP+0x24 when they are subtracted.
                            if ((int)c.S3 < 0)
                            {
                                c.V0 = (uint)(0x80070000);
                                c.V0 = (uint)(mem.ReadU32((uint)(((uint)(c.V0 - 15432)))));
                                c.A0 = (uint)((ushort)mem.ReadU16((uint)(c.SP + 0x2C)));
                            }
                            else
                            {
                                c.V0 = (uint)(0x80070000);
                                c.V0 = (uint)(mem.ReadU32((uint)(((uint)(c.V0 - 15432)))));
                                c.A0 = (uint)((ushort)mem.ReadU16((uint)(c.SP + 0x24)));
                            }
                            c.V1 = (uint)((ushort)mem.ReadU16((uint)(((uint)(c.V0 + 2)))));
                            c.V1 = (uint)(c.V1 + c.A0);
                            // The correction is added as a 16-bit value, so it wraps rather than
                            // saturates.
                            mem.WriteU16((uint)(((uint)(c.V0 + 2))), (ushort)(c.V1));
                            // Only one correction is applied per call. The break goes straight to
                            // the register restore.
                            break;
                        }
                        c.V0 = (uint)(c.S2 + 1);
                        L_8009EBF8:;
                        // The loop continues while the sign-extended probe count stays below the
                        // pair count in S5.
                        c.S2 = (uint)(c.V0);
                        c.V0 = (uint)((uint)(c.V0 << 16));
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                    } while (c.V0 != 0);
                }
            }
            // Restores the saved registers and frees the frame, undoing the prologue in reverse.
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 0x50)));
            c.S5 = (uint)(mem.ReadU32((uint)(c.SP + 0x4C)));
            c.S4 = (uint)(mem.ReadU32((uint)(c.SP + 0x48)));
            c.S3 = (uint)(mem.ReadU32((uint)(c.SP + 0x44)));
            c.S2 = (uint)(mem.ReadU32((uint)(c.SP + 0x40)));
            c.S1 = (uint)(mem.ReadU32((uint)(c.SP + 0x3C)));
            c.S0 = (uint)(mem.ReadU32((uint)(c.SP + 0x38)));
            c.SP = (uint)(c.SP + 0x58);
            return;
        }

        /// <summary>
        /// Tests a box built from the object at A0 against the structure at 0x80070000 + 13272. On
        /// overlap it pushes that structure's halfword +2 or +6, changes the halfword at 0x8009748A
        /// or 0x8009748E by the same amount, and ORs a flag into the word at 0x80070000 + 12064. A1
        /// and A2 widen the half-extents returned by a helper. Mask A3 enables pushes: bit 0
        /// sideways, bit 2 decreasing +6, bit 1 increasing +6, bit 3 capping sideways pushes, and
        /// bit 4 gating the increase. V0 is 0 when nothing is pushed, 1 for sideways, and 4 or 2
        /// (possibly 0) otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetPlayerCollisionWith_rbo0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 0x58);
            mem.WriteU32((uint)(c.SP + 0x4C), c.S5);
            // S5, S3 and S2 keep the width, height and mask arguments across the helper call.
            c.S5 = (uint)(c.A1);
            mem.WriteU32((uint)(c.SP + 0x44), c.S3);
            c.S3 = (uint)(c.A2);
            mem.WriteU32((uint)(c.SP + 0x40), c.S2);
            mem.WriteU32((uint)(c.SP + 0x48), c.S4);
            c.S4 = (uint)(0x80070000);
            c.S4 = (uint)(c.S4 + 13272);
            mem.WriteU32((uint)(c.SP + 0x54), c.RA);
            mem.WriteU32((uint)(c.SP + 0x50), c.S6);
            mem.WriteU32((uint)(c.SP + 0x3C), c.S1);
            mem.WriteU32((uint)(c.SP + 0x38), c.S0);
            // S0 and T0 are the object's halfwords at +2 and +6. They are range-checked before any
            // work.
            c.S0 = (uint)((ushort)mem.ReadU16((uint)(((uint)(c.A0 + 2)))));
            c.T0 = (uint)((ushort)mem.ReadU16((uint)(((uint)(c.A0 + 6)))));
            c.S6 = (uint)(0x80070000);
            c.S6 = (uint)(mem.ReadU32((uint)(((uint)(c.S6 + 12076)))));
            // An unsigned compare on (x + 32) truncated to 16 bits accepts x from -32 to 288 in
            // one test. For x = -40 the sum wraps to 0xFFF8 and fails, so the method returns 0.
            c.V0 = (uint)(c.S0 + 32);
            c.V0 = (uint)((ushort)c.V0);
            c.V0 = (uint)((uint)(c.V0 < 321 ? 1 : 0));
            if (c.V0 == 0)
            {
                c.S2 = (uint)(c.A3);
            }
            else
            {
                c.S2 = (uint)(c.A3);
                // The same trick limits y to -384..384.
                c.V0 = (uint)(c.T0 + 384);
                c.V0 = (uint)((ushort)c.V0);
                c.V0 = (uint)((uint)(c.V0 < 769 ? 1 : 0));
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(0);
                    goto L_8009C1B8;
                }
                c.V0 = (uint)(0);
                c.V0 = (uint)(0x80070000);
                c.V0 = (uint)(mem.ReadU16((uint)(((uint)(c.V0 + 13278)))));
                // T0 becomes the structure's halfword +6 minus the object's y, and A1 becomes the
                // structure's +2 minus the object's x.
                c.V0 = (uint)(c.V0 - c.T0);
                c.T0 = (uint)(c.V0);
                c.V0 = (uint)(0x80070000);
                c.V0 = (uint)(mem.ReadU16((uint)(((uint)(c.V0 + 13274)))));
                c.V1 = (uint)((ushort)mem.ReadU16((uint)(c.A0 + 20)));
                // A nonzero halfword at +20 flips how the horizontal offset at +16 is applied. S0
                // is dx plus the offset when the halfword is set and dx minus the offset when it
                // is clear.
                if (c.V1 == 0)
                {
                    c.A1 = (uint)(c.V0 - c.S0);
                }
                else
                {
                    c.A1 = (uint)(c.V0 - c.S0);
                    c.V0 = (uint)((ushort)mem.ReadU16((uint)(c.A0 + 16)));
                    c.S0 = (uint)(c.V0 + c.A1);
                    goto L_8009C140;
                }
                c.V0 = (uint)((ushort)mem.ReadU16((uint)(c.A0 + 16)));
                c.S0 = (uint)(c.A1 - c.V0);
                L_8009C140:;
                c.V0 = (uint)((ushort)mem.ReadU16((uint)(c.A0 + 18)));
                // S1 is the vertical distance less the object's vertical offset at +18.
                c.S1 = (uint)(c.T0 - c.V0);
                c.V0 = (uint)(0x80040000);
                // The routine at 0x80040000 - 14232 fills the buffer at SP+0x10. Its halfwords at
                // SP+0x24 and SP+0x28 are then added to A1 and A2 as half-extents.
                c.V0 = (uint)(mem.ReadU32((uint)(((uint)(c.V0 - 14232)))));
                c.A0 = (uint)(c.SP + 0x10);
                c.RA = (uint)(0x8019E600);
                Dispatcher.Call(c, m, c.V0);
                // T2 records which side the structure is on: bit 0 when the signed 16-bit dx is
                // positive, and bit 1 (set below) when dy is positive. The push paths use these
                // bits to pick a direction.
                c.V0 = (uint)(c.S0 << 16);
                c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
                c.T2 = (uint)(c.A0);
                c.V0 = (uint)((ushort)mem.ReadU16((uint)(c.SP + 0x24)));
                c.V1 = (uint)((ushort)mem.ReadU16((uint)(c.SP + 0x28)));
                c.A1 = (uint)(c.S5 + c.V0);
                c.V0 = (uint)(c.S1 << 16);
                if ((int)c.V0 <= 0)
                {
                    c.A2 = (uint)(c.S3 + c.V1);
                }
                else
                {
                    c.A2 = (uint)(c.S3 + c.V1);
                    c.T2 = (uint)(c.A0 | 2);
                }
                // Adding the half-extent turns the overlap test into an unsigned range check: dx +
                // w lies in 0..2w exactly when -w ≤ dx ≤ w. With w = 12 and dx = -5, T1 = 7 < 24
                // and the test passes. With dx = -20, T1 = -8 reads as 0xFFF8 and the method
                // returns 0.
                c.T1 = (uint)(c.S0 + c.A1);
                c.S0 = (uint)(c.T1);
                c.A3 = (uint)(c.S1 + c.A2);
                c.T0 = (uint)(c.A3);
                c.S5 = (uint)(c.A1 << 1);
                c.V0 = (uint)((ushort)c.S0);
                c.A0 = (uint)((ushort)c.S5);
                c.V0 = (uint)((uint)(c.A0 < c.V0 ? 1 : 0));
                if (c.V0 != 0)
                {
                    c.S3 = (uint)(c.A2 << 1);
                }
                else
                {
                    c.S3 = (uint)(c.A2 << 1);
                    // The same range check is applied vertically, with T0 (dy + h) against S3 =
                    // 2h.
                    c.V1 = (uint)((ushort)c.T0);
                    c.V0 = (uint)((ushort)c.S3);
                    c.V0 = (uint)((uint)(c.V0 < c.V1 ? 1 : 0));
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)(0);
                        goto L_8009C1B8;
                    }
                    c.V0 = (uint)(0);
                    // T1 sign-extended is the horizontal position inside the box. The vertical
                    // pushes are only tried when it lies strictly between 0 and 2w. A box touching
                    // exactly at an edge goes straight to the sideways checks.
                    c.V0 = (uint)(c.T1 << 16);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != 0)
                    {
                        if (c.V0 == c.A0)
                        {
                            c.V0 = (uint)(c.S2 & 4);
                        }
                        else
                        {
                            c.V0 = (uint)(c.S2 & 4);
                            // With mask bit 2 set, and unless T2 equals 2 (dy positive and dx
                            // not), the path that decreases +6 is tried. It needs the structure's
                            // word at +12 to be non-negative and the vertical position A3 to be
                            // below 8.
                            if (c.V0 == 0)
                            {
                                c.V1 = (uint)((ushort)c.T2);
                            }
                            else
                            {
                                c.V1 = (uint)((ushort)c.T2);
                                c.V0 = (uint)(2);
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = (uint)(c.S2 & 2);
                                    goto L_8009C0D0;
                                }
                                c.V0 = (uint)(c.S2 & 2);
                                c.V0 = (uint)(mem.ReadU32((uint)(((uint)(c.S4 + 12)))));
                                if ((int)c.V0 < 0)
                                {
                                    c.V0 = (uint)(c.A3 << 16);
                                }
                                else
                                {
                                    c.V0 = (uint)((uint)(c.A3 << 16));
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = (uint)(c.S6 & 3);
                                    }
                                    else
                                    {
                                        c.V0 = (uint)(c.S6 & 3);
                                        // V0 becomes 4 when the low two bits of the word read from
                                        // 0x80070000 + 12076 are zero and 0 otherwise. The return
                                        // value can therefore be 0 even though a push happened.
                                        c.V0 = (uint)((uint)(c.V0 < 1 ? 1 : 0));
                                        c.V0 = (uint)(c.V0 << 2);
                                        c.A1 = (uint)(0x8009748E);
                                        c.V1 = (uint)((ushort)mem.ReadU16((uint)(((uint)(c.S4 + 6)))));
                                        c.A2 = (uint)(0x80070000);
                                        c.A2 = (uint)(c.A2 + 12064);
                                        // Both the structure's halfword +6 and the halfword at
                                        // 0x8009748E drop by A3. The second store, and the flag
                                        // word update, happen at L_8009C160 through A1/V1 and
                                        // A2/A0.
                                        c.V1 = (uint)(c.V1 - c.A3);
                                        mem.WriteU16((uint)(((uint)(c.S4 + 6))), (ushort)(c.V1));
                                        c.V1 = (uint)((ushort)mem.ReadU16((uint)(c.A1)));
                                        c.A0 = (uint)(mem.ReadU32((uint)(c.A2)));
                                        c.V1 = (uint)(c.V1 - c.A3);
                                        // This path ORs 65 into the flag word. The other push
                                        // paths use 66, 68 and 72.
                                        c.A0 = (uint)(c.A0 | 65);
                                        goto L_8009C160;
                                    }
                                }
                            }
                            c.V0 = (uint)(c.S2 & 2);
                            L_8009C0D0:;
                            // Mask bit 1, together with T2 bit 1 (dy positive), tries the push
                            // that increases +6 by A3 = 2h - T0, the distance to the far edge.
                            if (c.V0 == 0)
                            {
                                c.V0 = (uint)(c.T2 & 2);
                            }
                            else
                            {
                                c.V0 = (uint)(c.T2 & 2);
                                if (c.V0 == 0)
                                {
                                    c.V0 = (uint)(c.T0 << 16);
                                    goto L_8009C130;
                                }
                                c.V0 = (uint)(c.T0 << 16);
                                c.V0 = (uint)(mem.ReadU32((uint)(((uint)(c.S4 + 12)))));
                                // When the structure's word at +12 is positive, this push
                                // additionally requires mask bit 4. When that word is zero or
                                // negative, no extra bit is needed.
                                if ((int)c.V0 <= 0)
                                {
                                    c.A3 = (uint)(c.S3 - c.T0);
                                }
                                else
                                {
                                    c.A3 = (uint)(c.S3 - c.T0);
                                    c.V0 = (uint)(c.S2 & 16);
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = (uint)(c.T0 << 16);
                                        goto L_8009C130;
                                    }
                                    c.V0 = (uint)(c.T0 << 16);
                                }
                                c.V0 = (uint)(c.A3 << 16);
                                c.V0 = (uint)((int)c.V0 >> 16);
                                // The push applies only when A3 is below 16. Otherwise T0 takes
                                // A3, and the sideways checks below run with that value instead of
                                // the original vertical position.
                                c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.T0 = (uint)(c.A3);
                                }
                                else
                                {
                                    c.T0 = (uint)(c.A3);
                                    c.V0 = (uint)(c.S6 & 3);
                                    c.V0 = (uint)((uint)(c.V0 < 1 ? 1 : 0));
                                    // V0 becomes 2 when the low two bits of the word in S6 are
                                    // zero and 0 otherwise.
                                    c.V0 = (uint)(c.V0 << 1);
                                    c.A1 = (uint)(0x8009748E);
                                    c.V1 = (uint)((ushort)mem.ReadU16((uint)(((uint)(c.S4 + 6)))));
                                    c.A2 = (uint)(0x80070000);
                                    c.A2 = (uint)(c.A2 + 12064);
                                    c.V1 = (uint)(c.A3 + c.V1);
                                    mem.WriteU16((uint)(((uint)(c.S4 + 6))), (ushort)(c.V1));
                                    c.V1 = (uint)((ushort)mem.ReadU16((uint)(c.A1)));
                                    c.A0 = (uint)(mem.ReadU32((uint)(c.A2)));
                                    c.V1 = (uint)(c.A3 + c.V1);
                                    c.A0 = (uint)(c.A0 | 66);
                                    goto L_8009C160;
                                }
                            }
                        }
                    }
                    c.V0 = (uint)(c.T0 << 16);
                    L_8009C130:;
                    // Sideways pushes need the vertical position strictly inside 0..2h (not 0 and
                    // not equal to S3 as a ushort) and mask bit 0. If any of these fails, 0 is
                    // returned.
                    c.V1 = (uint)((int)c.V0 >> 16);
                    if (c.V1 == 0)
                    {
                        c.V0 = (uint)((ushort)c.S3);
                        goto L_8009C1A8;
                    }
                    c.V0 = (uint)((ushort)c.S3);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)(c.S2 & 1);
                        goto L_8009C1A8;
                    }
                    c.V0 = (uint)(c.S2 & 1);
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)(c.T2 & 1);
                        goto L_8009C1A8;
                    }
                    c.V0 = (uint)(c.T2 & 1);
                    // When dx was positive (T2 bit 0), the push amount is S5 - T1, the distance to
                    // the far edge, and +2 grows. Otherwise the amount is T1 itself and +2
                    // shrinks, as done at L_8009C194.
                    if (c.V0 == 0)
                    {
                        c.A1 = (uint)(c.S5 - c.S0);
                    }
                    else
                    {
                        c.A1 = (uint)(c.S5 - c.S0);
                        c.V0 = (uint)(c.S2 & 8);
                        if (c.V0 == 0)
                        {
                            c.S0 = (uint)(c.A1);
                        }
                        else
                        {
                            c.S0 = (uint)(c.A1);
                            // With mask bit 3 set, the amount is capped: values up to 2 pass
                            // unchanged and anything from 3 up becomes 2. A penetration of 7
                            // therefore moves only 2.
                            c.V0 = (uint)(c.A1 << 16);
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = (uint)(1);
                                goto L_8009C170;
                            }
                            c.V0 = (uint)(1);
                            c.S0 = (uint)(2);
                        }
                        c.V0 = (uint)(1);
                        L_8009C170:;
                        // The halfword at 0x8009748A receives the same change as +2, and 72 is
                        // ORed into the flag word.
                        c.A1 = (uint)(0x8009748A);
                        c.V1 = (uint)((ushort)mem.ReadU16((uint)(((uint)(c.S4 + 2)))));
                        c.A2 = (uint)(0x80070000);
                        c.A2 = (uint)(c.A2 + 12064);
                        c.V1 = (uint)(c.S0 + c.V1);
                        mem.WriteU16((uint)(((uint)(c.S4 + 2))), (ushort)(c.V1));
                        c.V1 = (uint)((ushort)mem.ReadU16((uint)(c.A1)));
                        c.A0 = (uint)(mem.ReadU32((uint)(c.A2)));
                        c.V1 = (uint)(c.S0 + c.V1);
                        c.A0 = (uint)(c.A0 | 72);
                        goto L_8009C160;
                    }
                    c.V0 = (uint)(c.S2 & 8);
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)(c.S0 << 16);
                    }
                    else
                    {
                        // The same cap of 2 applies to the push that decreases +2, which ORs 68
                        // into the flag word.
                        c.V0 = (uint)(c.S0 << 16);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)(1);
                            goto L_8009C194;
                        }
                        c.V0 = (uint)(1);
                        c.S0 = (uint)(2);
                    }
                    c.V0 = (uint)(1);
                    L_8009C194:;
                    c.A1 = (uint)(0x8009748A);
                    c.V1 = (uint)((ushort)mem.ReadU16((uint)(((uint)(c.S4 + 2)))));
                    c.A2 = (uint)(0x80070000);
                    c.A2 = (uint)(c.A2 + 12064);
                    c.V1 = (uint)(c.V1 - c.S0);
                    mem.WriteU16((uint)(((uint)(c.S4 + 2))), (ushort)(c.V1));
                    c.V1 = (uint)((ushort)mem.ReadU16((uint)(c.A1)));
                    c.A0 = (uint)(mem.ReadU32((uint)(c.A2)));
                    c.V1 = (uint)(c.V1 - c.S0);
                    c.A0 = (uint)(c.A0 | 68);
                    // Every push path ends at this shared store of the second halfword and the
                    // flag word. V0 was already set by the path that jumped here.
                    L_8009C160:;
                    mem.WriteU16((uint)(c.A1), (ushort)(c.V1));
                    mem.WriteU32((uint)(c.A2), c.A0);
                    goto L_8009C1B8;
                }
            }
            L_8009C1A8:;
            // Every rejection lands here and returns V0 = 0.
            c.V0 = (uint)(0);
            L_8009C1B8:;
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 0x54)));
            c.S6 = (uint)(mem.ReadU32((uint)(c.SP + 0x50)));
            c.S5 = (uint)(mem.ReadU32((uint)(c.SP + 0x4C)));
            c.S4 = (uint)(mem.ReadU32((uint)(c.SP + 0x48)));
            c.S3 = (uint)(mem.ReadU32((uint)(c.SP + 0x44)));
            c.S2 = (uint)(mem.ReadU32((uint)(c.SP + 0x40)));
            c.S1 = (uint)(mem.ReadU32((uint)(c.SP + 0x3C)));
            c.S0 = (uint)(mem.ReadU32((uint)(c.SP + 0x38)));
            c.SP = (uint)(c.SP + 0x58);
            return;
        }

        /// <summary>
        /// Calls 0x8019D564 with the entity still in A0, then checks bit 2 of the byte at
        /// 0x80090000 + 31086. If the bit is clear, the entity is destroyed. If it is set, the
        /// entity is rewritten in place, with its halfword at +48 (masked to 12 bits) choosing one
        /// of two setups depending on whether it is below 128.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReplaceBreakableWithItemDrop_rbo0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 0x18);
            mem.WriteU32((uint)(c.SP + 0x10), c.S0);
            mem.WriteU32((uint)(c.SP + 0x14), c.RA);
            // The entity pointer is kept in S0 because the call may change A0.
            c.S0 = (uint)(c.A0);
            c.RA = (uint)(0x8019E888);
            Dispatcher.Call(c, m, 0x8019D564);
            c.V0 = (uint)(0x80090000);
            c.V0 = (uint)(mem.ReadU8((uint)(((uint)(c.V0 + 31086)))));
            c.V0 = (uint)(c.V0 & 2);
            if (c.V0 == 0)
            {
                c.A0 = (uint)(c.S0);
                c.RA = (uint)(0x8019E8A8);
                DestroyEntity_rbo0(c, m);
            }
            else
            {
                c.V0 = (uint)((ushort)mem.ReadU16((uint)(c.S0 + 48)));
                // The top four bits of +48 are dropped; for example, 0x1085 becomes 133.
                c.A0 = (uint)(c.V0 & 4095);
                c.V0 = (uint)(c.A0);
                c.V1 = (uint)(c.V0);
                c.V0 = (uint)((uint)(c.V1 < 128 ? 1 : 0));
                if (c.V0 == 0)
                {
                    mem.WriteU16((uint)(((uint)(c.S0 + 48))), (ushort)(c.V1));
                }
                else
                {
                    mem.WriteU16((uint)(((uint)(c.S0 + 48))), (ushort)(c.V1));
                    // Below 128: +38 = 3, +40 holds the address 0x801A0000 - 4452, halfwords +80
                    // and +82 are cleared, and +48 keeps the masked value (66 stays 66).
                    c.V0 = (uint)(3);
                    mem.WriteU16((uint)(((uint)(c.S0 + 38))), (ushort)(c.V0));
                    c.V0 = (uint)(0x801A0000);
                    c.V0 = (uint)(c.V0 - 4452);
                    mem.WriteU32((uint)(((uint)(c.S0 + 40))), c.V0);
                    mem.WriteU16((uint)(((uint)(c.S0 + 82))), (ushort)(0));
                    mem.WriteU16((uint)(((uint)(c.S0 + 80))), (ushort)(0));
                    goto L_8009ED98;
                }
                // At 128 or above: +48 is rebased by 128 (133 becomes 5), +38 = 10 and +40 holds
                // 0x801A0000 - 1872.
                c.V1 = (uint)(c.A0 - 128);
                c.V0 = (uint)(10);
                mem.WriteU16((uint)(((uint)(c.S0 + 38))), (ushort)(c.V0));
                c.V0 = (uint)(0x801A0000);
                c.V0 = (uint)(c.V0 - 1872);
                mem.WriteU32((uint)(((uint)(c.S0 + 40))), c.V0);
                L_8009ED98:;
                // Both setups finish by writing 16 to the byte at +109 and clearing halfword +44.
                c.V0 = (uint)(16);
                mem.WriteU16((uint)(((uint)(c.S0 + 48))), (ushort)(c.V1));
                mem.WriteU8((uint)(((uint)(c.S0 + 109))), (byte)(c.V0));
                mem.WriteU16((uint)(((uint)(c.S0 + 44))), (ushort)(0));
            }
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 0x14)));
            c.S0 = (uint)(mem.ReadU32((uint)(c.SP + 0x10)));
            c.SP = (uint)(c.SP + 0x18);
            return;
        }

        /// <summary>
        /// Takes no arguments and works only on the object behind the global pointer. While the
        /// object's word at +12 is non-negative, it adds the signed step at +136 to the accumulator
        /// at +132, copies the sum to +8, and negates the step when the sum equals 65536 or -65536
        /// exactly. It then raises +12 by 8192 while +12 is below 16384.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall_rbo0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A0 = (uint)(0x80070000);
            c.A0 = (uint)(mem.ReadU32((uint)(((uint)(c.A0 - 15432)))));
            c.V0 = (uint)(mem.ReadU32((uint)(((uint)(c.A0 + 12)))));
            if ((int)c.V0 >= 0)
            {
                // Worked case: step 4096 and accumulator 61440 give 65536. That value goes to +132
                // and +8, and the step becomes -4096 for the next call.
                c.V0 = (uint)((short)mem.ReadU16((uint)(c.A0 + 136)));
                c.V1 = (uint)(mem.ReadU32((uint)(((uint)(c.A0 + 132)))));
                c.V1 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(65536);
                mem.WriteU32((uint)(((uint)(c.A0 + 132))), c.V1);
                if (c.V1 == c.V0)
                {
                    mem.WriteU32((uint)(((uint)(c.A0 + 8))), c.V1);
                }
                else
                {
                    mem.WriteU32((uint)(((uint)(c.A0 + 8))), c.V1);
                    // 4294901760 is 0xFFFF0000, which is -65536 as a signed word.
                    c.V0 = (uint)(4294901760);
                    if (c.V1 != c.V0)
                    {
                        goto L_8009C048;
                    }
                }
                c.V0 = (uint)((ushort)mem.ReadU16((uint)(c.A0 + 136)));
                // Negating the halfword reverses the sign of the step.
                c.V0 = (uint)(0 - c.V0);
                mem.WriteU16((uint)(((uint)(c.A0 + 136))), (ushort)(c.V0));
                L_8009C048:;
                c.A0 = (uint)(0x80070000);
                c.A0 = (uint)(mem.ReadU32((uint)(((uint)(c.A0 - 15432)))));
            }
            c.V1 = (uint)(mem.ReadU32((uint)(((uint)(c.A0 + 12)))));
            // The compare is signed. +12 goes 0 → 8192 → 16384 and then stays, and a negative +12
            // is also raised by 8192 on each call.
            c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)(c.V1 + 8192);
            }
            else
            {
                c.V0 = (uint)(c.V1 + 8192);
                mem.WriteU32((uint)(((uint)(c.A0 + 12))), c.V0);
            }
            return;
        }

        /// <summary>
        /// Probes 7 units on each side of the global object's y with the probe routine also used by
        /// CheckFieldCollision. The low 16 bits of A0 choose the follow-up. When the second probe
        /// has neither bit 0 nor bit 2 set, a nonzero A0 runs MoveEntity then FallEntity, and a
        /// zero A0 runs MoveEntity then PrizeDropFall. On contact, a nonzero A0 clears the motion
        /// words and moves the object, while a zero A0 does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall2_rbo0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = (uint)(0x80070000);
            c.V1 = (uint)(mem.ReadU32((uint)(((uint)(c.V1 - 15432)))));
            c.SP = (uint)(c.SP - 0x40);
            mem.WriteU32((uint)(c.SP + 0x3C), c.RA);
            mem.WriteU32((uint)(c.SP + 0x38), c.S0);
            // The y - 7 probe is made only while the object's word at +8 is negative. A result
            // with bit 0 or bit 2 set clears the word at +12.
            c.V0 = (uint)(mem.ReadU32((uint)(((uint)(c.V1 + 8)))));
            if ((int)c.V0 >= 0)
            {
                c.S0 = (uint)(c.A0);
            }
            else
            {
                c.S0 = (uint)(c.A0);
                c.A2 = (uint)(c.SP + 0x10);
                c.A3 = (uint)(0);
                // Probe coordinates are the sign-extended halfwords +2 and +6, with results
                // written to the buffer at SP+0x10.
                c.A0 = (uint)((short)mem.ReadU16((uint)(((uint)(c.V1 + 2)))));
                c.A1 = (uint)((short)mem.ReadU16((uint)(((uint)(c.V1 + 6)))));
                c.V0 = (uint)(0x80040000);
                c.V0 = (uint)(mem.ReadU32((uint)(((uint)(c.V0 - 14404)))));
                c.A1 = (uint)(c.A1 - 7);
                c.RA = (uint)(0x8019E9F8);
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)(mem.ReadU32((uint)(c.SP + 0x10)));
                c.V0 = (uint)(c.V0 & 5);
                if (c.V0 == 0)
                {
                    c.A2 = (uint)(c.SP + 0x10);
                    // Both branches reach the second probe with A2 pointing at the buffer.
                    goto L_8009EBF8;
                }
                c.A2 = (uint)(c.SP + 0x10);
                c.V0 = (uint)(0x80070000);
                c.V0 = (uint)(mem.ReadU32((uint)(((uint)(c.V0 - 15432)))));
                mem.WriteU32((uint)(((uint)(c.V0 + 12))), 0);
            }
            c.A2 = (uint)(c.SP + 0x10);
            L_8009EBF8:;
            c.V0 = (uint)(0x80070000);
            c.V0 = (uint)(mem.ReadU32((uint)(((uint)(c.V0 - 15432)))));
            c.A3 = (uint)(0);
            // The y + 7 probe reuses the same buffer, overwriting the first result.
            c.A0 = (uint)((short)mem.ReadU16((uint)(((uint)(c.V0 + 2)))));
            c.A1 = (uint)((short)mem.ReadU16((uint)(((uint)(c.V0 + 6)))));
            c.V0 = (uint)(0x80040000);
            c.V0 = (uint)(mem.ReadU32((uint)(((uint)(c.V0 - 14404)))));
            c.A1 = (uint)(c.A1 + 7);
            c.RA = (uint)(0x8019EA48);
            Dispatcher.Call(c, m, c.V0);
            // A0 is held in S0 so the selector survives the probe call.
            c.V0 = (uint)(c.S0 & 65535);
            if (c.V0 != 0)
            {
                c.V0 = (uint)(mem.ReadU32((uint)(c.SP + 0x10)));
                c.V0 = (uint)(c.V0 & 5);
                if (c.V0 == 0)
                {
                    c.RA = (uint)(0x8019EA70);
                    MoveEntity_rbo0(c, m);
                    c.RA = (uint)(0x8019EA78);
                    FallEntity_rbo0(c, m);
                }
                else
                {
                    // On contact, both motion words +8 and +12 are cleared. Then bit 2 of the
                    // result adds 8192 to the word at +4; otherwise the buffer halfword at SP+0x28
                    // is added to halfword +6.
                    c.A0 = (uint)(0x80070000);
                    c.A0 = (uint)(mem.ReadU32((uint)(((uint)(c.A0 - 15432)))));
                    mem.WriteU32((uint)(((uint)(c.A0 + 8))), 0);
                    mem.WriteU32((uint)(((uint)(c.A0 + 12))), 0);
                    c.V0 = (uint)(mem.ReadU32((uint)(c.SP + 0x10)));
                    c.V0 = (uint)(c.V0 & 4);
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)(mem.ReadU32((uint)(((uint)(c.A0 + 4)))));
                        c.V0 = (uint)(c.V0 + 8192);
                        mem.WriteU32((uint)(((uint)(c.A0 + 4))), c.V0);
                    }
                    else
                    {
                        c.V0 = (uint)((ushort)mem.ReadU16((uint)(((uint)(c.A0 + 6)))));
                        c.V1 = (uint)((ushort)mem.ReadU16((uint)(c.SP + 0x28)));
                        c.V0 = (uint)(c.V0 + c.V1);
                        mem.WriteU16((uint)(((uint)(c.A0 + 6))), (ushort)(c.V0));
                    }
                }
            }
            else
            {
                c.V0 = (uint)(mem.ReadU32((uint)(c.SP + 0x10)));
                c.V0 = (uint)(c.V0 & 5);
                if (c.V0 == 0)
                {
                    c.RA = (uint)(0x8019EAF0);
                    MoveEntity_rbo0(c, m);
                    c.RA = (uint)(0x8019EAF8);
                    PrizeDropFall_rbo0(c, m);
                }
            }
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 0x3C)));
            c.S0 = (uint)(mem.ReadU32((uint)(c.SP + 0x38)));
            c.SP = (uint)(c.SP + 0x40);
            return;
        }

        /// <summary>
        /// Calls the routine at 0x80040000 - 14372 with 1658. It then adds a signed byte from the
        /// table at 0x80180000 + 5728, indexed by A0's low 16 bits, to the word at 0x80090000 +
        /// 31656, clamps the result to the word at 0x80090000 + 31660, and destroys the global
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeart_rbo0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 0x18);
            mem.WriteU32((uint)(c.SP + 0x10), c.S0);
            // A0 is kept in S0 because it is replaced by the call argument.
            c.S0 = (uint)(c.A0);
            c.V0 = (uint)(0x80040000);
            c.V0 = (uint)(mem.ReadU32((uint)(((uint)(c.V0 - 14372)))));
            mem.WriteU32((uint)(c.SP + 0x14), c.RA);
            c.A0 = (uint)(1658);
            c.RA = (uint)(0x8019EB2C);
            Dispatcher.Call(c, m, c.V0);
            c.A1 = (uint)(0x80090000);
            c.A1 = (uint)(c.A1 + 31656);
            c.S0 = (uint)((ushort)c.S0);
            c.At = (uint)(0x80180000);
            c.At = (uint)(c.At + c.S0);
            c.V0 = (uint)((sbyte)mem.ReadU8((uint)(((uint)(c.At + 5728)))));
            c.V1 = (uint)(mem.ReadU32((uint)(c.A1)));
            c.A0 = (uint)(0x80090000);
            c.A0 = (uint)(mem.ReadU32((uint)(c.A0 + 31660)));
            c.V0 = (uint)(c.V0 + c.V1);
            // The sum is stored first and overwritten only if it exceeds the limit. For example,
            // with a current value of 95, a limit of 99 and a table byte of 5, 100 is over 99, so
            // 99 is stored. Negative table bytes lower the total with no lower bound here.
            mem.WriteU32((uint)(c.A1), c.V0);
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0)
            {
                mem.WriteU32((uint)(c.A1), c.A0);
            }
            // DestroyEntity receives the global object, not the A0 argument.
            c.A0 = (uint)(0x80070000);
            c.A0 = (uint)(mem.ReadU32((uint)(((uint)(c.A0 - 15432)))));
            c.RA = (uint)(0x8019EB78);
            DestroyEntity_rbo0(c, m);
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 0x14)));
            c.S0 = (uint)(mem.ReadU32((uint)(c.SP + 0x10)));
            c.SP = (uint)(c.SP + 0x18);
            return;
        }

        /// <summary>
        /// Calls the routine at 0x80040000 - 14372 with 1705. It then adds a word from the table at
        /// 0x80180000 + 5584 to the word at 0x80090000 + 31728 with a cap, runs a one-shot call if
        /// the word at 0x80090000 + 29712 is set, shows text from the table at 0x80180000 + 5544
        /// through BottomCornerText, and destroys the global object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectGold_rbo0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 0x20);
            mem.WriteU32((uint)(c.SP + 0x10), c.S0);
            c.S0 = (uint)(c.A0);
            c.V0 = (uint)(0x80040000);
            c.V0 = (uint)(mem.ReadU32((uint)(((uint)(c.V0 - 14372)))));
            c.A0 = (uint)(1705);
            mem.WriteU32((uint)(c.SP + 0x18), c.RA);
            mem.WriteU32((uint)(c.SP + 0x14), c.S1);
            c.RA = (uint)(0x8019EBB0);
            Dispatcher.Call(c, m, c.V0);
            // A0 - 2, masked to 16 bits and times 4, indexes both word tables. A0 = 5 selects
            // entry 3 at byte offset 12, while A0 of 0 or 1 wraps to 65534 or 65535.
            c.S0 = (uint)(c.S0 - 2);
            c.A1 = (uint)(983040);
            c.A0 = (uint)(0x80090000);
            c.A0 = (uint)(c.A0 + 31728);
            c.S0 = (uint)((ushort)c.S0);
            c.S1 = (uint)(c.S0 << 2);
            c.V0 = (uint)(mem.ReadU32((uint)(c.A0)));
            c.At = (uint)(0x80180000);
            c.At = (uint)(c.At + c.S1);
            c.V1 = (uint)(mem.ReadU32((uint)(((uint)(c.At + 5584)))));
            // 983040 | 16959 = 0xF423F = 999999, which is the cap for the total. A sum of 999990 +
            // 50 is stored as 999999.
            c.A1 = (uint)(c.A1 | 16959);
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU32((uint)(c.A0), c.V0);
            c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0)
            {
                mem.WriteU32((uint)(c.A0), c.A1);
            }
            // If the word at 0x80090000 + 29712 is nonzero, the routine at 0x80040000 - 14412 is
            // called with the word at 0x80090000 + 29716, and the flag is then cleared. The call
            // therefore happens once until something sets the flag again.
            c.S0 = (uint)(0x80090000);
            c.S0 = (uint)(c.S0 + 29712);
            c.V0 = (uint)(mem.ReadU32((uint)(c.S0)));
            if (c.V0 != 0)
            {
                c.A0 = (uint)(0x80090000);
                c.A0 = (uint)(mem.ReadU32((uint)(((uint)(c.A0 + 29716)))));
                c.V0 = (uint)(0x80040000);
                c.V0 = (uint)(mem.ReadU32((uint)(((uint)(c.V0 - 14412)))));
                c.RA = (uint)(0x8019EC28);
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU32((uint)(c.S0), 0);
            }
            // The table index in S1 survives the earlier calls because S registers are saved by
            // callees. BottomCornerText gets the table word in A0 and 1 in A1.
            c.At = (uint)(0x80180000);
            c.At = (uint)(c.At + c.S1);
            c.A0 = (uint)(mem.ReadU32((uint)(((uint)(c.At + 5544)))));
            c.A1 = (uint)(1);
            c.RA = (uint)(0x8019EC40);
            BottomCornerText_rbo0(c, m);
            // As in CollectHeart, the destroyed entity is the global object.
            c.A0 = (uint)(0x80070000);
            c.A0 = (uint)(mem.ReadU32((uint)(((uint)(c.A0 - 15432)))));
            c.RA = (uint)(0x8019EC50);
            DestroyEntity_rbo0(c, m);
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 0x18)));
            c.S1 = (uint)(mem.ReadU32((uint)(c.SP + 0x14)));
            c.S0 = (uint)(mem.ReadU32((uint)(c.SP + 0x10)));
            c.SP = (uint)(c.SP + 0x20);
            return;
        }

    }
}
