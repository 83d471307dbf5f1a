/*
 * Runs one entity's timed particle effect, which lives in a linked pool of 52-byte nodes, and also
 * provides a frame-list animation stepper, an entity-clear routine and a helper that moves a value
 * toward zero. UpdateSubEntityUseItem works as a state machine keyed by the halfword at entity+44.
 * Step 0 asks a dispatched routine for a pool handle and seeds every node from a 28-byte
 * descriptor. Step 1 reveals nodes in batches on a countdown. Steps 1 and 2 move the visible nodes
 * each frame. When no node is left visible, the entity calls DestroyEntity_tt_002, which releases
 * the handle stored at entity+100 and zeroes the entity.
 */
using System.Collections.Concurrent;
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_tt_002
    {
        /// <summary>
        /// Takes the entity pointer in A0 and keeps it in S3 for the whole call. S4 points at the
        /// descriptor the entity selects, and S0 walks the node list. The caller's S0–S7 and RA are
        /// saved in a 72-byte frame and restored at L_Return on every exit path, including the
        /// destroy path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateSubEntityUseItem(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = (uint)(c.SP - (ulong)72U);
            p.WriteU32(c.SP + 44U, c.S3);
            c.S3 = c.A0;
            p.WriteU32(c.SP + 64U, c.RA);
            p.WriteU32(c.SP + 60U, c.S7);
            p.WriteU32(c.SP + 56U, c.S6);
            p.WriteU32(c.SP + 52U, c.S5);
            p.WriteU32(c.SP + 48U, c.S4);
            p.WriteU32(c.SP + 40U, c.S2);
            p.WriteU32(c.SP + 36U, c.S1);
            p.WriteU32(c.SP + 32U, c.S0);
            // The descriptor index is the signed halfword at entity+48, and the stride is 28
            // bytes: ((i<<3)-i)<<2 is 7*i*4. For example, index 3 gives S4 = base + 84. The
            // halfwords at entity+2 and entity+6 are kept in S7 and S6 as the spawn x and y.
            c.V1 = (uint)(short)p.ReadU16(c.S3 + 48U);
            c.S7 = p.ReadU16(c.S3 + 2U);
            c.S6 = p.ReadU16(c.S3 + 6U);
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148990976U;
            c.V1 = c.V1 + 9420U;
            c.S4 = c.V0 + c.V1;
            // Step 1 jumps straight to the reveal countdown. Step 0 takes the allocation path with
            // A0 = 17, and step 2 goes to the per-frame update. Any other step value returns
            // without touching the entity.
            c.V1 = p.ReadU16(c.S3 + 44U);
            c.V0 = 1U;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                goto L_8001E1BC;
            }
            c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
            if (c.V0 != 0U)
            {
                if (c.V1 == 0U)
                {
                    c.A0 = 17U;
                    goto L_8001E02C;
                }
                c.A0 = 17U;
                goto L_Return;
            }
            c.V0 = 2U;
            if (c.V1 != c.V0)
            {
                goto L_Return;
            }
            goto L_8001E2F8;
            // The request passes the descriptor's node count plus one in A1. The walk below treats
            // the last node, whose link word is 0, as a terminator that is blanked rather than
            // seeded.
            L_8001E02C:
            c.A1 = (uint)(short)p.ReadU16(c.S4);
            c.V0 = 2147745792U;
            c.V0 = p.ReadU32(c.V0 - 14368U);
            c.A1 = c.A1 + 1U;
            c.RA = 2149023784U;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits, so a returned 0xFFFF compares equal to -1.
            // It is stored at entity+100 either way, but -1 destroys the entity at once.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = uint.MaxValue;
            if (c.V0 != c.V1)
            {
                p.WriteU32(c.S3 + 100U, c.V0);
                goto L_8001E0D4;
            }
            p.WriteU32(c.S3 + 100U, c.V0);
            goto L_Destroy;
            // Blanks the terminator node found during seeding: the byte at +12 and the halfwords
            // at +8 and +10 become 0, and bit value 8 of the +50 flags is cleared. It then
            // advances to step 1 on the same frame.
            L_8001E074:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = p.ReadU16(c.S0 + 50U);
            p.WriteU8(c.S0 + 12U, (byte)0);
            p.WriteU16(c.S0 + 8U, (ushort)0);
            p.WriteU16(c.S0 + 10U, (ushort)0);
            c.V0 = c.V0 & 65527U;
            p.WriteU16(c.S0 + 50U, (ushort)c.V0);
            goto L_8001E1AC;
            // Does the same blanking for the terminator reached by the per-frame walk, then
            // decides whether the entity survives.
            L_ClearLast:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = p.ReadU16(c.S0 + 50U);
            p.WriteU8(c.S0 + 12U, (byte)0);
            p.WriteU16(c.S0 + 8U, (ushort)0);
            p.WriteU16(c.S0 + 10U, (ushort)0);
            c.V0 = c.V0 & 65527U;
            p.WriteU16(c.S0 + 50U, (ushort)c.V0);
            goto L_CheckActive;
            // S5 is the sign-extended spawn x, used for the facing offsets below. Nodes sit at the
            // pool base plus handle*52: 13*h is built by shifts and adds, then times 4. A handle
            // of 2 gives base + 104.
            L_8001E0D4:
            c.V0 = c.S7 << 16;
            c.S5 = (uint)((int)c.V0 >> 16);
            c.V1 = p.ReadU32(c.S3 + 100U);
            c.A0 = p.ReadU32(c.S4 + 24U);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652U;
            c.S0 = c.V0 + c.V1;
            // Copies the descriptor word at +24 into entity+52. DestroyEntity_tt_002 later tests
            // bit 23 of it to decide whether to release the handle.
            p.WriteU32(c.S3 + 52U, c.A0);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The node flags at +50 start as the descriptor halfword at +20 plus 8. Bit value
                // 8 is the hidden flag that the reveal and update code later clears, tests and
                // sets. The halfword at +38 becomes descriptor+18 plus a halfword read from a
                // fixed address.
                c.V0 = p.ReadU16(c.S4 + 20U);
                c.V0 = c.V0 + 8U;
                p.WriteU16(c.S0 + 50U, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S4 + 18U);
                c.V1 = 2147942400U;
                c.V1 = p.ReadU16(c.V1 + 13308U);
                c.A0 = p.ReadU32(c.S0);
                c.V0 = c.V0 + c.V1;
                // A node whose link word is 0 ends the list. The +38 write happens before this
                // test, so even the terminator receives it.
                if (c.A0 == 0U)
                {
                    p.WriteU16(c.S0 + 38U, (ushort)c.V0);
                    goto L_8001E074;
                }
                p.WriteU16(c.S0 + 38U, (ushort)c.V0);
                // Every real node starts at the spawn point with the low halves at +16 and +20
                // cleared. The halfwords at +18 and +22 are the offset-2 halves of the 32-bit
                // words at +16 and +20, which the velocity additions later advance.
                p.WriteU16(c.S0 + 18U, (ushort)c.S7);
                p.WriteU16(c.S0 + 22U, (ushort)c.S6);
                p.WriteU16(c.S0 + 20U, (ushort)0);
                p.WriteU16(c.S0 + 16U, (ushort)0);
                // The mode is the signed halfword at descriptor+6. Mode 1 falls through to the
                // block after this if/else, mode 0 is handled inside it, mode 2 jumps to
                // L_8001E26C, and any other mode only gets the common copy at L_8001E2EC.
                c.V1 = (uint)(short)p.ReadU16(c.S4 + 6U);
                c.V0 = 1U;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                }
                else
                {
                    c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                    if (c.V0 != 0U)
                    {
                        if (c.V1 != 0U)
                        {
                            goto L_8001E2EC;
                        }
                    }
                    else
                    {
                        c.V0 = 2U;
                        if (c.V1 != c.V0)
                        {
                            goto L_8001E2EC;
                        }
                        goto L_8001E26C;
                    }
                    // Mode 0 spawns 4 pixels behind the spawn x, on the side chosen by the facing
                    // halfword at entity+20, and 26 above the spawn y. In the zero-facing branch
                    // the second assignment wins, giving S5 + 4.
                    c.V0 = p.ReadU16(c.S3 + 20U);
                    if (c.V0 != 0U)
                    {
                        c.V0 = c.S5 - 4U;
                    }
                    else
                    {
                        c.V0 = c.S5 - 4U;
                        c.V0 = c.S5 + 4U;
                    }
                    p.WriteU16(c.S0 + 18U, (ushort)c.V0);
                    c.V0 = c.S6 - 26U;
                    p.WriteU16(c.S0 + 22U, (ushort)c.V0);
                    c.RA = 2149024076U;
                    // Computes a truncating remainder of rand() by 8192. Negative values are
                    // biased by 8191 before the shift so the quotient rounds toward zero. For rand
                    // = 10000, the quotient is 1 and the remainder is 1808; subtracting 4096 gives
                    // -2288, and shifting left by 4 gives an x velocity of -36608. Vertical
                    // velocity is zeroed.
                    SoTN_main.rand(c, m);
                    c.V1 = c.V0;
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = (uint)((int)c.V0 >> 13);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.V0 >> 13);
                        c.V0 = c.V1 + 8191U;
                        c.V0 = (uint)((int)c.V0 >> 13);
                    }
                    c.V0 = c.V0 << 13;
                    c.V0 = c.V1 - c.V0;
                    c.V0 = c.V0 - 4096U;
                    c.V0 = c.V0 << 4;
                    p.WriteU32(c.S0 + 24U, c.V0);
                    p.WriteU32(c.S0 + 28U, 0U);
                    goto L_8001E2EC;
                }
                // Mode 1 centres 24 pixels ahead of the spawn x, again by facing, and 16 below the
                // spawn y. The x is then jittered by a remainder of 16 applied from S2 - 8, which
                // gives S2-8..S2+7 for a non-negative rand().
                c.V0 = p.ReadU16(c.S3 + 20U);
                if (c.V0 != 0U)
                {
                    c.S2 = c.S5 + 24U;
                }
                else
                {
                    c.S2 = c.S5 + 24U;
                    c.S2 = c.S5 - 24U;
                }
                c.S1 = c.S6 + 16U;
                c.RA = 2149024152U;
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                if ((int)c.V1 >= 0)
                {
                    c.A0 = c.S2 - 8U;
                }
                else
                {
                    c.A0 = c.S2 - 8U;
                    c.V0 = c.V1 + 15U;
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 - c.V0;
                c.V0 = c.A0 + c.V0;
                p.WriteU16(c.S0 + 18U, (ushort)c.V0);
                p.WriteU16(c.S0 + 22U, (ushort)c.S1);
                c.RA = 2149024196U;
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                if ((int)c.V1 >= 0)
                {
                    c.V0 = (uint)((int)c.V0 >> 13);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 >> 13);
                    c.V0 = c.V1 + 8191U;
                    c.V0 = (uint)((int)c.V0 >> 13);
                }
                c.V0 = c.V0 << 13;
                c.V0 = c.V1 - c.V0;
                c.V0 = c.V0 - 4096U;
                c.V0 = c.V0 << 4;
                p.WriteU32(c.S0 + 24U, c.V0);
                // The y velocity is -(rand mod 4096 + 6144) * 16. A remainder of 0 gives -98304,
                // so every mode-1 node starts moving toward smaller y.
                c.RA = 2149024240U;
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                if ((int)c.V1 < 0)
                {
                    c.V0 = c.V1 + 4095U;
                }
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V0 = c.V0 << 12;
                c.V0 = c.V1 - c.V0;
                c.V0 = c.V0 + 6144U;
                c.V0 = 0U - c.V0;
                c.V0 = c.V0 << 4;
                p.WriteU32(c.S0 + 28U, c.V0);
                // Both spawn paths store their lifetime, 45 here and 40 for mode 2, in the
                // halfword at +36. The per-frame update counts it down.
                c.V0 = 45U;
                goto L_8001E2E0;
                // Mode 2 spawns 14 pixels from the spawn x by facing and 8 above the spawn y. Its
                // x speed is (rand mod 2048) * 16. That speed is negated and stored only when the
                // facing halfword is nonzero; with zero facing the positive value already written
                // stays.
                L_8001E26C:
                c.V0 = p.ReadU16(c.S3 + 20U);
                if (c.V0 != 0U)
                {
                    c.V0 = c.S5 - 14U;
                }
                else
                {
                    c.V0 = c.S5 - 14U;
                    c.V0 = c.S5 + 14U;
                }
                c.S1 = c.S6 - 8U;
                p.WriteU16(c.S0 + 18U, (ushort)c.V0);
                p.WriteU16(c.S0 + 22U, (ushort)c.S1);
                c.RA = 2149024328U;
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                if ((int)c.V1 >= 0)
                {
                    c.V0 = (uint)((int)c.V0 >> 11);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 >> 11);
                    c.V0 = c.V1 + 2047U;
                    c.V0 = (uint)((int)c.V0 >> 11);
                }
                c.V0 = c.V0 << 11;
                c.V0 = c.V1 - c.V0;
                c.V1 = c.V0 << 4;
                p.WriteU32(c.S0 + 24U, c.V1);
                c.V0 = p.ReadU16(c.S3 + 20U);
                if (c.V0 == 0U)
                {
                    c.V0 = 0U - c.V1;
                }
                else
                {
                    c.V0 = 0U - c.V1;
                    p.WriteU32(c.S0 + 24U, c.V0);
                }
                c.RA = 2149024392U;
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                if ((int)c.V1 >= 0)
                {
                    c.V0 = (uint)((int)c.V0 >> 12);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V0 = c.V1 + 4095U;
                    c.V0 = (uint)((int)c.V0 >> 12);
                }
                c.V0 = c.V0 << 12;
                c.V0 = c.V1 - c.V0;
                // The y velocity is -(rand mod 4096 + 2048) * 16, for example -32768 when the
                // remainder is 0.
                c.V0 = c.V0 + 2048U;
                c.V0 = 0U - c.V0;
                c.V0 = c.V0 << 4;
                p.WriteU32(c.S0 + 28U, c.V0);
                c.V0 = 40U;
                L_8001E2E0:
                p.WriteU16(c.S0 + 36U, (ushort)c.V0);
                // The shared tail for every mode copies the integer position into +8 and +10. It
                // copies the descriptor bytes at +12, +14 and +16 into node bytes +4..+6, and the
                // bytes at +8 and +10 into node bytes +12 and +13.
                L_8001E2EC:
                c.V0 = p.ReadU16(c.S0 + 18U);
                c.V1 = p.ReadU16(c.S0 + 22U);
                p.WriteU16(c.S0 + 8U, (ushort)c.V0);
                p.WriteU16(c.S0 + 10U, (ushort)c.V1);
                c.V0 = p.ReadU8(c.S4 + 12U);
                p.WriteU8(c.S0 + 4U, (byte)c.V0);
                c.V0 = p.ReadU8(c.S4 + 14U);
                p.WriteU8(c.S0 + 5U, (byte)c.V0);
                c.V0 = p.ReadU8(c.S4 + 16U);
                p.WriteU8(c.S0 + 6U, (byte)c.V0);
                c.V0 = p.ReadU8(c.S4 + 8U);
                p.WriteU8(c.S0 + 12U, (byte)c.V0);
                c.V0 = p.ReadU8(c.S4 + 10U);
                p.WriteU8(c.S0 + 13U, (byte)c.V0);
                c.S0 = p.ReadU32(c.S0);
            }
            // Reached only after seeding, so step 0 becomes 1 and the countdown below also runs on
            // this frame.
            L_8001E1AC:
            c.V0 = p.ReadU16(c.S3 + 44U);
            c.V0 = c.V0 + 1U;
            p.WriteU16(c.S3 + 44U, (ushort)c.V0);
            // Decrements the halfword countdown at entity+130 and tests it as a signed 16-bit
            // value. A result of 0 or below, including 0xFFFF from a zero start, reveals the next
            // batch.
            L_8001E1BC:
            c.V0 = p.ReadU16(c.S3 + 130U);
            c.V0 = c.V0 - 1U;
            p.WriteU16(c.S3 + 130U, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 <= 0)
            {
                // Walks past the nodes already revealed, counted by the signed halfword at
                // entity+128. A count of 0 or less leaves S0 at the head.
                c.A0 = 0U;
                c.V0 = p.ReadU32(c.S3 + 100U);
                c.A1 = (uint)(short)p.ReadU16(c.S3 + 128U);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936U;
                c.V0 = c.V0 + 28652U;
                if ((int)c.A1 <= 0)
                {
                    c.S0 = c.V1 + c.V0;
                }
                else
                {
                    c.S0 = c.V1 + c.V0;
                    c.V1 = c.A1;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.S0 = p.ReadU32(c.S0);
                        c.A0 = c.A0 + 1U;
                        c.V0 = ((int)c.A0 < (int)c.V1) ? 1U : 0U;
                    } while (c.V0 != 0U);
                }
                // Clears the hidden bit on the next descriptor+2 nodes, re-reading that count on
                // each pass. A count of 0 or less reveals nothing.
                c.V0 = (uint)(short)p.ReadU16(c.S4 + 2U);
                if ((int)c.V0 <= 0)
                {
                    c.A0 = 0U;
                }
                else
                {
                    c.A0 = 0U;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = p.ReadU16(c.S0 + 50U);
                        c.A0 = c.A0 + 1U;
                        c.V0 = c.V0 & 65527U;
                        p.WriteU16(c.S0 + 50U, (ushort)c.V0);
                        c.V0 = (uint)(short)p.ReadU16(c.S4 + 2U);
                        c.S0 = p.ReadU32(c.S0);
                        c.V0 = ((int)c.A0 < (int)c.V0) ? 1U : 0U;
                    } while (c.V0 != 0U);
                }
                // Adds the batch size to the revealed count. Once the count is no longer below the
                // descriptor total at +0, the step moves to 2. The countdown is then reloaded from
                // descriptor+4 whether or not the step changed.
                c.V0 = p.ReadU16(c.S3 + 128U);
                c.V1 = p.ReadU16(c.S4 + 2U);
                c.V0 = c.V0 + c.V1;
                p.WriteU16(c.S3 + 128U, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)(short)p.ReadU16(c.S4);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    c.V0 = p.ReadU16(c.S3 + 44U);
                    c.V0 = c.V0 + 1U;
                    p.WriteU16(c.S3 + 44U, (ushort)c.V0);
                }
                c.V0 = p.ReadU16(c.S4 + 4U);
                p.WriteU16(c.S3 + 130U, (ushort)c.V0);
            }
            // Runs every frame in steps 1 and 2. The halfword at entity+126 is reset and then ORed
            // with 1 for each node still visible, so it ends nonzero only if some node survives.
            L_8001E2F8:
            c.V0 = p.ReadU32(c.S3 + 100U);
            p.WriteU16(c.S3 + 126U, (ushort)0);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936U;
            c.V0 = c.V0 + 28652U;
            c.S0 = c.V1 + c.V0;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = p.ReadU32(c.S0);
                if (c.V0 == 0U)
                {
                    goto L_ClearLast;
                }
                // Restores the integer x and y halves from the copies at +8 and +10 before the
                // velocities are added.
                c.V0 = p.ReadU16(c.S0 + 8U);
                c.V1 = p.ReadU16(c.S0 + 10U);
                p.WriteU16(c.S0 + 18U, (ushort)c.V0);
                p.WriteU16(c.S0 + 22U, (ushort)c.V1);
                c.V1 = (uint)(short)p.ReadU16(c.S4 + 6U);
                c.V0 = 1U;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                }
                else
                {
                    c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
                    if (c.V0 != 0U)
                    {
                        if (c.V1 != 0U)
                        {
                            goto L_8001E71C;
                        }
                    }
                    else
                    {
                        c.V0 = 2U;
                        if (c.V1 != c.V0)
                        {
                            goto L_8001E71C;
                        }
                        goto L_8001E624;
                    }
                    // Mode 0 update, for visible nodes only: add velocity, then pull the x
                    // velocity toward zero by 4096 without crossing it. The y velocity is reduced
                    // by 8192, so the node accelerates toward smaller y.
                    c.V0 = p.ReadU16(c.S0 + 50U);
                    c.V0 = c.V0 & 8U;
                    if (c.V0 != 0U)
                    {
                        c.A1 = 4096U;
                        goto L_8001E71C;
                    }
                    c.A1 = 4096U;
                    c.A0 = p.ReadU32(c.S0 + 24U);
                    c.V0 = p.ReadU32(c.S0 + 16U);
                    c.A2 = p.ReadU32(c.S0 + 24U);
                    c.V1 = p.ReadU32(c.S0 + 20U);
                    c.A3 = p.ReadU32(c.S0 + 28U);
                    c.V0 = c.V0 + c.A2;
                    c.V1 = c.V1 + c.A3;
                    p.WriteU32(c.S0 + 16U, c.V0);
                    p.WriteU32(c.S0 + 20U, c.V1);
                    c.RA = 2149024964U;
                    AccumulateTowardZero_tt_002(c, m);
                    p.WriteU32(c.S0 + 24U, c.V0);
                    c.V0 = p.ReadU32(c.S0 + 28U);
                    // Mode 0 has no lifetime. The node hides once its new signed integer y drops
                    // below 0.
                    c.V1 = (uint)(short)p.ReadU16(c.S0 + 22U);
                    c.V0 = c.V0 - 8192U;
                    goto L_8001E6EC;
                }
                // Mode 1 update adds velocity, adds 8192 to the y velocity, and counts the
                // lifetime at +36 down.
                c.V0 = p.ReadU16(c.S0 + 50U);
                c.V0 = c.V0 & 8U;
                if (c.V0 != 0U)
                {
                    goto L_8001E71C;
                }
                c.V0 = p.ReadU32(c.S0 + 16U);
                c.A0 = p.ReadU32(c.S0 + 24U);
                c.V1 = p.ReadU32(c.S0 + 20U);
                c.A1 = p.ReadU32(c.S0 + 28U);
                c.V0 = c.V0 + c.A0;
                p.WriteU32(c.S0 + 16U, c.V0);
                c.V0 = p.ReadU32(c.S0 + 28U);
                c.V1 = c.V1 + c.A1;
                p.WriteU32(c.S0 + 20U, c.V1);
                c.V1 = p.ReadU16(c.S0 + 36U);
                c.V0 = c.V0 + 8192U;
                goto L_8001E6E4;
                // Mode 2 update adds velocity. It decrements each of the bytes at +4, +5 and +6 by
                // one per frame until each reaches 0, adds 6144 to the y velocity, and counts the
                // lifetime down.
                L_8001E624:
                c.V0 = p.ReadU16(c.S0 + 50U);
                c.V0 = c.V0 & 8U;
                if (c.V0 != 0U)
                {
                    goto L_8001E71C;
                }
                c.V0 = p.ReadU32(c.S0 + 16U);
                c.V1 = p.ReadU32(c.S0 + 24U);
                c.V0 = c.V0 + c.V1;
                p.WriteU32(c.S0 + 16U, c.V0);
                c.V0 = p.ReadU32(c.S0 + 20U);
                c.V1 = p.ReadU32(c.S0 + 28U);
                c.A0 = p.ReadU8(c.S0 + 4U);
                c.V0 = c.V0 + c.V1;
                if (c.A0 == 0U)
                {
                    p.WriteU32(c.S0 + 20U, c.V0);
                }
                else
                {
                    p.WriteU32(c.S0 + 20U, c.V0);
                    c.V0 = p.ReadU8(c.S0 + 4U);
                    c.V0 = c.V0 - 1U;
                    p.WriteU8(c.S0 + 4U, (byte)c.V0);
                }
                c.V0 = p.ReadU8(c.S0 + 5U);
                if (c.V0 != 0U)
                {
                    c.V0 = p.ReadU8(c.S0 + 5U);
                    c.V0 = c.V0 - 1U;
                    p.WriteU8(c.S0 + 5U, (byte)c.V0);
                }
                c.V0 = p.ReadU8(c.S0 + 6U);
                if (c.V0 != 0U)
                {
                    c.V0 = p.ReadU8(c.S0 + 6U);
                    c.V0 = c.V0 - 1U;
                    p.WriteU8(c.S0 + 6U, (byte)c.V0);
                }
                c.V0 = p.ReadU32(c.S0 + 28U);
                c.V1 = p.ReadU16(c.S0 + 36U);
                c.V0 = c.V0 + 6144U;
                // The lifetime is decremented and tested as a signed 16-bit value. A node with 1
                // left reaches 0 and stays visible; on the next frame it reaches -1.
                L_8001E6E4:
                c.V1 = c.V1 - 1U;
                p.WriteU16(c.S0 + 36U, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                // The new y velocity is always stored. A negative test value (lifetime below zero,
                // or y below zero in mode 0) also sets the hidden bit.
                L_8001E6EC:
                if ((int)c.V1 >= 0)
                {
                    p.WriteU32(c.S0 + 28U, c.V0);
                }
                else
                {
                    p.WriteU32(c.S0 + 28U, c.V0);
                    c.V0 = p.ReadU16(c.S0 + 50U);
                    c.V0 = c.V0 | 8U;
                    p.WriteU16(c.S0 + 50U, (ushort)c.V0);
                }
                // ((flags >> 3) ^ 1) & 1 is 1 exactly when the hidden bit is clear. That
                // visibility bit is ORed into entity+126, and the integer position is saved back
                // to +8 and +10.
                L_8001E71C:
                c.V1 = p.ReadU16(c.S0 + 18U);
                c.V0 = p.ReadU16(c.S0 + 50U);
                c.A0 = p.ReadU16(c.S0 + 22U);
                c.V0 = c.V0 >> 3;
                c.V0 = c.V0 ^ 1U;
                p.WriteU16(c.S0 + 8U, (ushort)c.V1);
                p.WriteU16(c.S0 + 10U, (ushort)c.A0);
                c.V1 = (uint)(short)p.ReadU16(c.S3 + 126U);
                c.V0 = c.V0 & 1U;
                c.V1 = c.V1 | c.V0;
                p.WriteU16(c.S3 + 126U, (ushort)c.V1);
                c.S0 = p.ReadU32(c.S0);
            }
            // If no node was visible this frame, the entity falls through to destruction.
            // Otherwise it stays alive.
            L_CheckActive:
            c.V0 = (uint)(short)p.ReadU16(c.S3 + 126U);
            if (c.V0 != 0U)
            {
                goto L_Return;
            }
            L_Destroy:
            c.A0 = c.S3;
            c.RA = 2149025324U;
            DestroyEntity_tt_002(c, m);
            L_Return:
            c.RA = p.ReadU32(c.SP + 64U);
            c.S7 = p.ReadU32(c.SP + 60U);
            c.S6 = p.ReadU32(c.SP + 56U);
            c.S5 = p.ReadU32(c.SP + 52U);
            c.S4 = p.ReadU32(c.SP + 48U);
            c.S3 = p.ReadU32(c.SP + 44U);
            c.S2 = p.ReadU32(c.SP + 40U);
            c.S1 = p.ReadU32(c.SP + 36U);
            c.S0 = p.ReadU32(c.SP + 32U);
            c.SP = (uint)(c.SP + (ulong)72U);
        }

        /// <summary>
        /// Steps a frame list pointed to by entity+76 and indexed by entity+80. Each 4-byte entry
        /// holds a duration halfword, then a frame word. The signed countdown at entity+82 is
        /// decremented each call. The method returns through V0: 0 normally, -1 when the list
        /// holds, -2 after switching to another list taken from the pointer table in A2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ServantUpdateAnim_tt_002(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = (uint)(c.SP - (ulong)8U);
            // A countdown of -1 means the list has ended. The frame is not advanced and -1 is
            // returned again.
            c.A3 = (uint)(short)p.ReadU16(c.A0 + 82U);
            c.T1 = 0U;
            c.V0 = uint.MaxValue;
            if (c.A3 != c.V0)
            {
                c.V1 = c.A3;
            }
            else
            {
                c.V1 = c.A3;
                c.T1 = uint.MaxValue;
                goto L_800188D4;
            }
            // A countdown of 0 means the list was just set. The current entry's duration is loaded
            // without advancing.
            if (c.A3 != 0U)
            {
                c.V0 = c.V1 - 1U;
            }
            else
            {
                c.V0 = c.V1 - 1U;
                c.V0 = p.ReadU16(c.A0 + 80U);
                c.V1 = p.ReadU32(c.A0 + 76U);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = p.ReadU16(c.V0);
                p.WriteU16(c.A0 + 82U, (ushort)c.V0);
                goto L_800188D4;
            }
            p.WriteU16(c.A0 + 82U, (ushort)c.V0);
            // Only the low 16 bits of the decremented count are tested. Starting at 1, the count
            // reaches 0 and the index advances to the next entry.
            c.V0 = c.V0 << 16;
            if (c.V0 == 0U)
            {
                c.V0 = p.ReadU16(c.A0 + 80U);
                c.T0 = c.V0 + 1U;
                p.WriteU16(c.A0 + 80U, (ushort)c.T0);
                c.V0 = p.ReadU16(c.A0 + 80U);
                c.V1 = p.ReadU32(c.A0 + 76U);
                c.V0 = c.V0 << 2;
                c.A3 = c.V0 + c.V1;
                c.V1 = p.ReadU16(c.A3);
                // A duration of 0 marks a loop: the entry's frame word becomes the new index, and
                // that entry's duration is loaded.
                if (c.V1 != 0U)
                {
                    c.V0 = 65535U;
                }
                else
                {
                    c.V0 = 65535U;
                    c.V0 = p.ReadU16(c.A3 + 2U);
                    p.WriteU16(c.A0 + 80U, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.A0 + 80U);
                    c.V1 = p.ReadU32(c.A0 + 76U);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = p.ReadU16(c.V0);
                    p.WriteU16(c.A0 + 82U, (ushort)c.V0);
                    goto L_800188D4;
                }
                // A duration of 0xFFFF marks the end. Index + 1 + 0xFFFF truncates to the previous
                // index, so the last frame is held with the countdown set to -1.
                if (c.V1 != c.V0)
                {
                    c.V0 = c.T0 + c.V1;
                }
                else
                {
                    c.V0 = c.T0 + c.V1;
                    c.T1 = uint.MaxValue;
                    p.WriteU16(c.A0 + 80U, (ushort)c.V0);
                    c.V0 = uint.MaxValue;
                    goto L_800188D0;
                }
                // A duration of 0xFFFE switches lists. The frame word, times 4, indexes the
                // pointer table in A2; the index restarts at 0, and the new list's first duration
                // is loaded.
                c.V0 = 65534U;
                if (c.V1 == c.V0)
                {
                    c.V0 = p.ReadU16(c.A3 + 2U);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A2;
                    c.V0 = p.ReadU32(c.V0);
                    p.WriteU32(c.A0 + 76U, c.V0);
                    c.V0 = p.ReadU32(c.A0 + 76U);
                    p.WriteU16(c.A0 + 80U, (ushort)0);
                    c.V0 = p.ReadU16(c.V0);
                    c.T1 = 4294967294U;
                }
                else
                {
                    c.V0 = p.ReadU16(c.A3);
                }
                L_800188D0:
                p.WriteU16(c.A0 + 82U, (ushort)c.V0);
            }
            // When A1 is nonzero, the top 7 bits of the frame word select a 4-byte record at A1 +
            // (word >> 9) * 4. Two signed bytes go to the halfwords at +16 and +18, and two plain
            // bytes go to +70 and +71.
            L_800188D4:
            if (c.A1 != 0U)
            {
                c.V0 = p.ReadU16(c.A0 + 80U);
                c.V1 = p.ReadU32(c.A0 + 76U);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = p.ReadU16(c.V0 + 2U);
                c.V0 = c.V0 >> 9;
                c.V0 = c.V0 << 2;
                c.A1 = c.A1 + c.V0;
                c.V0 = p.ReadU8(c.A1);
                c.A1 = c.A1 + 1U;
                c.V0 = c.V0 << 24;
                c.V0 = (uint)((int)c.V0 >> 24);
                p.WriteU16(c.A0 + 16U, (ushort)c.V0);
                c.V0 = p.ReadU8(c.A1);
                c.A1 = c.A1 + 1U;
                c.V0 = c.V0 << 24;
                c.V0 = (uint)((int)c.V0 >> 24);
                p.WriteU16(c.A0 + 18U, (ushort)c.V0);
                c.V0 = p.ReadU8(c.A1);
                p.WriteU8(c.A0 + 70U, (byte)c.V0);
                c.V0 = p.ReadU8(c.A1 + 1U);
                p.WriteU8(c.A0 + 71U, (byte)c.V0);
            }
            // The low 9 bits of the current frame word are always stored at entity+86.
            c.V0 = p.ReadU16(c.A0 + 80U);
            c.V1 = p.ReadU32(c.A0 + 76U);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = p.ReadU16(c.V0 + 2U);
            c.V0 = c.V0 & 511U;
            p.WriteU16(c.A0 + 86U, (ushort)c.V0);
            c.V0 = c.T1;
            c.SP = (uint)(c.SP + (ulong)8U);
        }

        /// <summary>
        /// Zeroes an entity. If bit 23 of the word at entity+52 is set, it first passes the handle
        /// at entity+100 to a routine whose address is read from a fixed location. It then clears
        /// 47 words, bytes 0 through 187, starting at the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_tt_002(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = (uint)(c.SP - (ulong)24U);
            p.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20U, c.RA);
            c.V0 = p.ReadU32(c.S0 + 52U);
            c.V1 = 8388608U;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0U)
            {
                c.V0 = 2147745792U;
                c.V0 = p.ReadU32(c.V0 - 14412U);
                c.A0 = p.ReadU32(c.S0 + 100U);
                c.RA = 2149025852U;
                Dispatcher.Call(c, m, c.V0);
            }
            // The counter in V1 runs from 0 to 46 while A0 advances 4 bytes per word.
            c.A0 = c.S0;
            c.A1 = 47U;
            c.V1 = 0U;
            L_800192D8:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            p.WriteU32(c.A0, 0U);
            c.V1 = c.V1 + 1U;
            c.V0 = ((int)c.V1 < (int)c.A1) ? 1U : 0U;
            if (c.V0 != 0U)
            {
                c.A0 = c.A0 + 4U;
                goto L_800192D8;
            }
            c.A0 = c.A0 + 4U;
            c.RA = p.ReadU32(c.SP + 20U);
            c.S0 = p.ReadU32(c.SP + 16U);
            c.SP = (uint)(c.SP + (ulong)24U);
        }

        /// <summary>
        /// Moves A0 toward zero by A1 and clamps at zero instead of crossing it. For example, 10000
        /// with a step of 4096 gives 5904, 3000 gives 0, and -5000 gives -904. The result is
        /// returned in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AccumulateTowardZero_tt_002(CpuContext c, IMemory m)
        {
            c.V0 = c.A0;
            if ((int)c.V0 >= 0)
            {
                c.V0 = c.V0 - c.A1;
                if ((int)c.V0 >= 0)
                {
                    return;
                }
            }
            else
            {
                c.V0 = c.V0 + c.A1;
                if ((int)c.V0 <= 0)
                {
                    return;
                }
            }
            c.V0 = 0U;
        }
    }
}
