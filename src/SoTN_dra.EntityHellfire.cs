/*
 * Per-frame update routines for three entities, each taking an entity record pointer in A0 and
 * working on a CPU context and memory object, with saved registers kept in a stack frame at SP and
 * reloaded before the normal return. Each routine is a small state machine keyed on the halfword
 * at entity+44, which it advances by writing back step+1. EntityHellfire allocates one primitive
 * through AllocPrimitives and keeps its index in entity+100. Each frame it rebuilds that
 * primitive's corners from a half-width (entity+124) and half-height (entity+126), and it creates
 * effect entities through CreateEntFactoryFromEntity_dra at set values of a countdown in
 * entity+128. The two fireball routines set up the entity once, then add the words at +8 (and, for
 * one of them, +12) to +0 (and +4) each frame, destroying the entity once the byte at entity+72
 * becomes nonzero.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    #nullable disable warnings
    public static unsafe partial class SoTN_dra
    {
        #region Memory Variables
        #endregion
        #region Funcs
        /// <summary>
        /// Handler for the entity whose pointer arrives in A0. It keeps that pointer in S0, a
        /// horizontal centre in S3, and the step sizes 16 and 4 in S2 and S1 for the growing cases.
        /// Exits that go through l13 reload the five saved registers from the 40-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHellfire(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // Reserves a 40-byte frame; S0 to S3 and RA are stored at SP+16 through SP+32 and
            // reloaded from there at l13.
            c.SP = c.SP - 40u;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 24u, c.S2);
            c.S2 = 16u;
            ps.WriteU32(c.SP + 20u, c.S1);
            c.S1 = 4u;
            // The entity is kept only while the global halfword at this base plus 13316 equals 34;
            // any other value destroys it at once and skips all drawing.
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU16(c.V1 + 13316u);
            c.V0 = 34u;
            ps.WriteU32(c.SP + 32u, c.RA);
            if (c.V1 == c.V0)
            {
                // S3 is saved on both branches so the epilogue can restore it whichever way the
                // check goes.
                ps.WriteU32(c.SP + 28u, c.S3);
            }
            else
            {
                ps.WriteU32(c.SP + 28u, c.S3);
                c.RA = 2148691720u;
                DestroyEntity_dra(c, m);
                goto l13;
            }
            // Passes the signed countdown at entity+128 as the second FntPrint argument, with an
            // address built in A0.
            c.A1 = (uint)(short)ps.ReadU16(c.S0 + 128u);
            c.A0 = 2148401152u;
            c.A0 = c.A0 + 7752u;
            c.RA = 2148691748u;
            SoTN_main.FntPrint(c, m);
            // The global halfword at base+13274 becomes the horizontal centre: it is kept in S3
            // for the corner math at l11 and also copied into entity+2.
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU16(c.V0 + 13274u);
            c.V1 = ps.ReadU16(c.S0 + 44u);
            c.S3 = c.V0;
            ps.WriteU16(c.S0 + 2u, (ushort)c.V0);
            // Steps 0 to 7 index a word table at 2148401152+7772 (entry = base + step*4), and each
            // entry is matched against known addresses to pick a case label; steps 8 and above
            // skip every case and go straight to the drawing update at l11.
            c.V0 = c.V1 < 8u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2148401152u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At + 7772u);
                uint ra = c.V0;
                if (ra <= 2148692152u)
                {
                    if (ra <= 2148692056u)
                    {
                        if (ra == 2148691804u)
                        {
                            goto l0;
                        }
                        else if (ra == 2148692056u)
                        {
                            goto l1;
                        }
                    }
                    else
                    {
                        if (ra == 2148692104u)
                        {
                            goto l2;
                        }
                        else if (ra == 2148692152u)
                        {
                            goto l3;
                        }
                    }
                }
                else if (ra <= 2148692336u)
                {
                    if (ra == 2148692200u)
                    {
                        goto l4;
                    }
                    else if (ra == 2148692336u)
                    {
                        goto l5;
                    }
                }
                else
                {
                    if (ra == 2148692504u)
                    {
                        goto l6;
                    }
                    else if (ra == 2148692576u)
                    {
                        goto l9;
                    }
                }
                // A table entry that matches none of the listed addresses is handed to
                // Dispatcher.Call, and the method returns right after.
                Dispatcher.Call(c, m, c.V0);
                return;
                // This case sets up the effect. It clears the global halfword at base+12156, asks
                // AllocPrimitives for a primitive with arguments 4 and 1, and stores the returned
                // index in entity+100 for all later frames.
                l0:
                c.A0 = 4u;
                c.A1 = 1u;
                // S1 is reused here for the flag address, so the step size 4 is gone for the rest
                // of this call; this case ends at l11 without needing it.
                c.S1 = 2147942400u;
                c.S1 = c.S1 + 12156u;
                ps.WriteU16(c.S1, (ushort)0);
                c.RA = 2148691828u;
                AllocPrimitives(c, m);
                // A result of -1 (uint.MaxValue) means no primitive. The -1 is still stored, the
                // entity is destroyed, and 65535 is written to the global flag at S1 before
                // exiting.
                c.V1 = uint.MaxValue;
                if (c.V0 != c.V1)
                {
                    ps.WriteU32(c.S0 + 100u, c.V0);
                }
                else
                {
                    ps.WriteU32(c.S0 + 100u, c.V0);
                    c.A0 = c.S0;
                    c.RA = 2148691848u;
                    DestroyEntity_dra(c, m);
                    c.V0 = 65535u;
                    ps.WriteU16(c.S1, (ushort)c.V0);
                    goto l13;
                }
                c.A0 = 2148204544u;
                c.A0 = c.A0 + 1928u;
                c.A1 = 2148204544u;
                c.A1 = c.A1 + 1736u;
                // Fixed setup values: entity+52 gets 75890688 and entity+6 gets 120; l11 also
                // rewrites entity+6 to 120 every frame.
                c.V0 = 75890688u;
                ps.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 120u;
                ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.RA = 2148691896u;
                // Two LoadImage calls, each given a pair of addresses in A0 and A1 built from the
                // same base.
                SoTN_main.LoadImage(c, m);
                c.A0 = 2148204544u;
                c.A0 = c.A0 + 1936u;
                c.A1 = 2148204544u;
                c.A1 = c.A1 + 1832u;
                c.RA = 2148691920u;
                SoTN_main.LoadImage(c, m);
                c.V1 = ps.ReadU32(c.S0 + 100u);
                // A0 is loaded with 1590 here and not touched again before PlaySfx, so it is the
                // value that call receives.
                c.A0 = 1590u;
                // Index times 52 done with shifts: ((i*2+i)*4+i)*4 = 52i. Records are 52 bytes
                // apart from base 2148007936+28652, so index 3 sits at base+156. The same
                // computation recurs in l4, l5 and l11.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                c.V0 = 248u;
                // The record holds four 12-byte groups from offset 4. The bytes at 13, 25, 37 and
                // 49, one per group, all get 248 here, and l11 rewrites them every frame.
                ps.WriteU8(c.A1 + 49u, (byte)c.V0);
                ps.WriteU8(c.A1 + 37u, (byte)c.V0);
                ps.WriteU8(c.A1 + 25u, (byte)c.V0);
                ps.WriteU8(c.A1 + 13u, (byte)c.V0);
                c.V0 = 1u;
                ps.WriteU8(c.A1 + 36u, (byte)c.V0);
                ps.WriteU8(c.A1 + 12u, (byte)c.V0);
                c.V0 = 48u;
                ps.WriteU8(c.A1 + 48u, (byte)c.V0);
                ps.WriteU8(c.A1 + 24u, (byte)c.V0);
                // The byte at +42 starts at 128; l11 ramps it up while the step is 3 and down
                // while it is 7, copying it to eleven other bytes of the record.
                c.V0 = 128u;
                ps.WriteU8(c.A1 + 42u, (byte)c.V0);
                c.V0 = 284u;
                ps.WriteU16(c.A1 + 26u, (ushort)c.V0);
                c.V0 = 817u;
                ps.WriteU16(c.A1 + 50u, (ushort)c.V0);
                // 448 goes to both entity+36 and the record halfword at +38.
                c.V0 = 448u;
                ps.WriteU16(c.S0 + 36u, (ushort)c.V0);
                ps.WriteU16(c.A1 + 38u, (ushort)c.V0);
                c.RA = 2148692044u;
                PlaySfx(c, m);
                // Advances to the next step through l8, which stores step+1 and then draws.
                c.V0 = ps.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                goto l8;
                // This case grows the half-height at entity+126 by S2 (16) each frame and advances
                // once the signed halfword reaches 128; from 0 that takes eight frames (16, 32,
                // ..., 128).
                l1:
                c.V0 = ps.ReadU16(c.S0 + 126u);
                c.V0 = c.S2 + c.V0;
                ps.WriteU16(c.S0 + 126u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto l11;
                }
                c.V0 = ps.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                goto l8;
                // This case grows the half-width at entity+124 by S1 (4); once it is 22 or more,
                // l7 stores 32 into the countdown at entity+128 and advances the step. Starting
                // from 0, it reaches 24 on the sixth frame.
                l2:
                c.V0 = ps.ReadU16(c.S0 + 124u);
                c.V0 = c.S1 + c.V0;
                ps.WriteU16(c.S0 + 124u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 22 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto l11;
                }
                c.V0 = ps.ReadU16(c.S0 + 44u);
                c.V1 = 32u;
                goto l7;
                // Counts entity+128 down, testing only its low 16 bits, so it holds for 32 frames
                // after the 32 set by l7. On reaching zero it writes 33037 to the global halfword
                // at base+13294 and advances.
                l3:
                c.V0 = ps.ReadU16(c.S0 + 128u);
                c.V0 = c.V0 - 1u;
                ps.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    c.V0 = 33037u;
                    goto l11;
                }
                c.V0 = 33037u;
                c.At = 2147942400u;
                ps.WriteU16(c.At + 13294u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                goto l8;
                // Rewrites 33037 to base+13294 every frame and shrinks the half-width by twice S1
                // (8), staying while the signed halfword is still 0 or more. From 24 it goes 16,
                // 8, 0, -8, so the fourth frame advances.
                l4:
                c.V0 = 33037u;
                c.At = 2147942400u;
                ps.WriteU16(c.At + 13294u, (ushort)c.V0);
                c.V0 = c.S1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = ps.ReadU16(c.S0 + 124u);
                c.V0 = c.V0 << 1;
                c.V1 = c.V1 - c.V0;
                ps.WriteU16(c.S0 + 124u, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                if ((int)c.V1 >= 0)
                {
                    c.V0 = 42u;
                    goto l11;
                }
                // When it goes negative, the countdown becomes 42, the step advances, bit 3 (value
                // 8) is set in the record halfword at +50, and the global halfword at base+12156
                // is set to 1. The half-width is left negative until l5 resets it.
                c.V0 = 42u;
                c.A0 = ps.ReadU16(c.S0 + 44u);
                c.V1 = ps.ReadU32(c.S0 + 100u);
                ps.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.A0 = c.A0 + 1u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                ps.WriteU16(c.S0 + 44u, (ushort)c.A0);
                c.V0 = ps.ReadU16(c.A1 + 50u);
                c.V0 = c.V0 | 8u;
                ps.WriteU16(c.A1 + 50u, (ushort)c.V0);
                c.V0 = 1u;
                c.At = 2147942400u;
                ps.WriteU16(c.At + 12156u, (ushort)c.V0);
                goto l11;
                // With the countdown starting at 42, an entity factory is created (A1 = 38, A2 =
                // 0) on the frame the countdown reads 16, before that frame's decrement.
                l5:
                c.V0 = 33037u;
                c.At = 2147942400u;
                ps.WriteU16(c.At + 13294u, (ushort)c.V0);
                c.V1 = (uint)(short)ps.ReadU16(c.S0 + 128u);
                c.V0 = 16u;
                if (c.V1 != c.V0)
                {
                    c.A0 = c.S0;
                }
                else
                {
                    c.A0 = c.S0;
                    c.A1 = 38u;
                    c.A2 = 0u;
                    c.RA = 2148692376u;
                    CreateEntFactoryFromEntity_dra(c, m);
                }
                c.V0 = ps.ReadU16(c.S0 + 128u);
                c.V0 = c.V0 - 1u;
                ps.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                // When the decrement reaches zero, the half-width is reset to 0, the step
                // advances, and bit 3 of record +50 is cleared with the mask 65527.
                if (c.V0 == 0u)
                {
                    c.A0 = ps.ReadU16(c.S0 + 44u);
                    c.V1 = ps.ReadU32(c.S0 + 100u);
                    ps.WriteU16(c.S0 + 124u, (ushort)0);
                    c.A0 = c.A0 + 1u;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    c.A1 = c.V0 + c.V1;
                    ps.WriteU16(c.S0 + 44u, (ushort)c.A0);
                    c.V0 = ps.ReadU16(c.A1 + 50u);
                    c.V0 = c.V0 & 65527u;
                    ps.WriteU16(c.A1 + 50u, (ushort)c.V0);
                }
                // This check runs after the decrement, so base+12156 becomes 2 on the single frame
                // the countdown drops to 2.
                c.V1 = (uint)(short)ps.ReadU16(c.S0 + 128u);
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    c.V0 = 2u;
                    goto l11;
                }
                c.V0 = 2u;
                c.At = 2147942400u;
                ps.WriteU16(c.At + 12156u, (ushort)c.V0);
                goto l11;
                // Writes 33024 (not 33037) to base+13294 and regrows the half-width by 4 from the
                // 0 left by l5. At 24 it falls into l7 with a countdown of 96.
                l6:
                c.V0 = 33024u;
                c.At = 2147942400u;
                ps.WriteU16(c.At + 13294u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 124u);
                c.V0 = c.S1 + c.V0;
                ps.WriteU16(c.S0 + 124u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 22 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    goto l11;
                }
                c.V0 = ps.ReadU16(c.S0 + 44u);
                c.V1 = 96u;
                // Shared tail of l2 and l6: V1 holds the new countdown (32 or 96) and V0 the
                // current step, which l8 then stores incremented.
                l7:
                ps.WriteU16(c.S0 + 128u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                l8:
                ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto l11;
                // Works off the countdown of 96 set through l6. At 80 it sets base+12156 to 3 and
                // creates a factory with A1 = 655360 | 4. At 48 it creates one with A1 = 35 if bit
                // 4096 of the global word at base+12008 is set, otherwise 34.
                l9:
                c.V1 = (uint)(short)ps.ReadU16(c.S0 + 128u);
                c.V0 = 80u;
                if (c.V1 != c.V0)
                {
                    c.V0 = 48u;
                }
                else
                {
                    c.V0 = 48u;
                    c.V0 = 3u;
                    c.At = 2147942400u;
                    ps.WriteU16(c.At + 12156u, (ushort)c.V0);
                    c.V1 = (uint)(short)ps.ReadU16(c.S0 + 128u);
                    c.V0 = 48u;
                }
                if (c.V1 == c.V0)
                {
                    c.V0 = 2147942400u;
                    c.V0 = ps.ReadU32(c.V0 + 12008u);
                    c.V0 = c.V0 & 4096u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.S0;
                    }
                    else
                    {
                        c.A0 = c.S0;
                        c.A1 = 35u;
                        goto l10;
                    }
                    c.A1 = 34u;
                    l10:
                    c.A2 = 0u;
                    c.RA = 2148692664u;
                    CreateEntFactoryFromEntity_dra(c, m);
                }
                c.V1 = (uint)(short)ps.ReadU16(c.S0 + 128u);
                c.V0 = 80u;
                if (c.V1 != c.V0)
                {
                    c.A0 = c.S0;
                }
                else
                {
                    c.A0 = c.S0;
                    c.A1 = 655360u;
                    c.A1 = c.A1 | 4u;
                    c.A2 = 0u;
                    c.RA = 2148692696u;
                    CreateEntFactoryFromEntity_dra(c, m);
                }
                // Once the countdown is below 72, the half-width shrinks by S1 (4) per frame and
                // is clamped to 0 if it goes negative.
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 128u);
                c.V0 = (uint)((int)c.V0 < 72 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V1 = 40u;
                }
                else
                {
                    c.V1 = 40u;
                    c.V0 = ps.ReadU16(c.S0 + 124u);
                    c.V0 = c.V0 - c.S1;
                    ps.WriteU16(c.S0 + 124u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 < 0)
                    {
                        ps.WriteU16(c.S0 + 124u, (ushort)0);
                    }
                }
                // Decrements, then compares with 40. Starting from 96, the entity is destroyed on
                // the 56th frame, when 41 drops to 40, and drawing is skipped on that frame.
                c.V0 = ps.ReadU16(c.S0 + 128u);
                c.V0 = c.V0 - 1u;
                ps.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 == c.V1)
                {
                    c.A0 = c.S0;
                    c.RA = 2148692788u;
                    DestroyEntity_dra(c, m);
                    goto l13;
                }
            }
            // Runs on every frame that did not destroy the entity. It rebuilds the four corners of
            // the primitive around centre S3 and the fixed value 120, using half-width entity+124
            // and half-height entity+126.
            l11:
            c.V1 = ps.ReadU32(c.S0 + 100u);
            c.V0 = 120u;
            ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            // Bit 0 of the global word at 2147745792-14140 selects 248 (set) or 252 (clear) for
            // the four bytes at +13, +25, +37 and +49.
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14140u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.V1 = 120u;
            }
            else
            {
                c.V1 = 120u;
                c.V0 = 248u;
                goto l12;
            }
            c.V0 = 252u;
            l12:
            ps.WriteU8(c.A1 + 49u, (byte)c.V0);
            ps.WriteU8(c.A1 + 37u, (byte)c.V0);
            ps.WriteU8(c.A1 + 25u, (byte)c.V0);
            ps.WriteU8(c.A1 + 13u, (byte)c.V0);
            // Corner pairs at offsets 8/10, 20/22, 32/34 and 44/46 get (S3-w, 120-h), (S3+w,
            // 120-h), (S3-w, 120+h) and (S3+w, 120+h). With S3 = 128, w = 24 and h = 128, that
            // spans 104..152 and -8..248, stored as truncated halfwords.
            c.V0 = ps.ReadU16(c.S0 + 124u);
            c.V0 = c.S3 - c.V0;
            ps.WriteU16(c.A1 + 32u, (ushort)c.V0);
            ps.WriteU16(c.A1 + 8u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 126u);
            c.V0 = c.V1 - c.V0;
            ps.WriteU16(c.A1 + 10u, (ushort)c.V0);
            ps.WriteU16(c.A1 + 22u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 124u);
            c.V0 = c.S3 + c.V0;
            ps.WriteU16(c.A1 + 44u, (ushort)c.V0);
            ps.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 126u);
            c.V0 = c.V1 + c.V0;
            ps.WriteU16(c.A1 + 46u, (ushort)c.V0);
            ps.WriteU16(c.A1 + 34u, (ushort)c.V0);
            // While the step is 3, the byte at +42 rises by 4 per frame until it is at least 248
            // (128 to 248 takes 30 frames). It is then copied to the eleven bytes at +4..+6,
            // +16..+18, +28..+30 and +40..+41.
            c.V1 = ps.ReadU16(c.S0 + 44u);
            c.V0 = 3u;
            if (c.V1 != c.V0)
            {
                c.V0 = 7u;
            }
            else
            {
                c.V0 = 7u;
                c.V0 = ps.ReadU8(c.A1 + 42u);
                c.V0 = c.V0 < 248u ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = ps.ReadU8(c.A1 + 42u);
                    c.V0 = c.V0 + 4u;
                    ps.WriteU8(c.A1 + 42u, (byte)c.V0);
                }
                c.V0 = ps.ReadU8(c.A1 + 42u);
                ps.WriteU8(c.A1 + 30u, (byte)c.V0);
                ps.WriteU8(c.A1 + 18u, (byte)c.V0);
                ps.WriteU8(c.A1 + 6u, (byte)c.V0);
                ps.WriteU8(c.A1 + 41u, (byte)c.V0);
                ps.WriteU8(c.A1 + 29u, (byte)c.V0);
                ps.WriteU8(c.A1 + 17u, (byte)c.V0);
                ps.WriteU8(c.A1 + 5u, (byte)c.V0);
                ps.WriteU8(c.A1 + 40u, (byte)c.V0);
                ps.WriteU8(c.A1 + 28u, (byte)c.V0);
                ps.WriteU8(c.A1 + 16u, (byte)c.V0);
                ps.WriteU8(c.A1 + 4u, (byte)c.V0);
                // The step is re-read so the check below compares the field itself.
                c.V1 = ps.ReadU16(c.S0 + 44u);
                c.V0 = 7u;
            }
            // While the step is 7, the byte drops by 32 per frame (adding 224 wraps modulo 256)
            // while it is 33 or more, so 128 goes to 96, 64, 32 and stops. The same eleven bytes
            // get the result.
            if (c.V1 == c.V0)
            {
                c.V0 = ps.ReadU8(c.A1 + 42u);
                c.V0 = c.V0 < 33u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = ps.ReadU8(c.A1 + 42u);
                    c.V0 = c.V0 + 224u;
                    ps.WriteU8(c.A1 + 42u, (byte)c.V0);
                }
                c.V0 = ps.ReadU8(c.A1 + 42u);
                ps.WriteU8(c.A1 + 30u, (byte)c.V0);
                ps.WriteU8(c.A1 + 18u, (byte)c.V0);
                ps.WriteU8(c.A1 + 6u, (byte)c.V0);
                ps.WriteU8(c.A1 + 41u, (byte)c.V0);
                ps.WriteU8(c.A1 + 29u, (byte)c.V0);
                ps.WriteU8(c.A1 + 17u, (byte)c.V0);
                ps.WriteU8(c.A1 + 5u, (byte)c.V0);
                ps.WriteU8(c.A1 + 40u, (byte)c.V0);
                ps.WriteU8(c.A1 + 28u, (byte)c.V0);
                ps.WriteU8(c.A1 + 16u, (byte)c.V0);
                ps.WriteU8(c.A1 + 4u, (byte)c.V0);
            }
            // Common exit: restores RA, S3, S2, S1 and S0 and releases the 40-byte frame.
            l13:
            c.RA = ps.ReadU32(c.SP + 32u);
            c.S3 = ps.ReadU32(c.SP + 28u);
            c.S2 = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
            return;
        }
        /// <summary>
        /// Handler with three steps in entity+44: 0 sets up the entity, 1 adds +8 to +0 and +12 to
        /// +4 under a countdown, and 2 adds only +8 to +0. Any other step returns with no change.
        /// Steps 1 and 2 destroy the entity instead of moving it when the byte at entity+72 is
        /// nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHellfireNormalFireball(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 24u;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20u, c.RA);
            // Step 1 jumps past the setup block and step 2 goes to l0. Only step 0 reaches setup,
            // because the halfword is zero-extended and so never negative.
            c.V1 = ps.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto l3;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto l3;
                    }
                    goto l0;
                }
                // The PlaySfx call with 1632 happens only when entity+48 is zero. Entity+48 also
                // indexes two word tables, four bytes per entry, at 2148204544+2096 and +2108.
                c.V0 = ps.ReadU16(c.S0 + 48u);
                if (c.V0 != 0u)
                {
                    c.V0 = 135266304u;
                }
                else
                {
                    c.V0 = 135266304u;
                    c.A0 = 1632u;
                    c.RA = 2148693312u;
                    PlaySfx(c, m);
                    c.V0 = 135266304u;
                }
                ps.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 9u;
                ps.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 2148204544u;
                c.V0 = c.V0 + 1944u;
                ps.WriteU32(c.S0 + 76u, c.V0);
                // entity+36 gets the global halfword at base+13308 plus 2. entity+20 gets (global
                // halfword at base+13292 + 1) & 1, so 0 gives 1 and 1 gives 0.
                c.V0 = 2147942400u;
                c.V0 = ps.ReadU16(c.V0 + 13308u);
                c.V1 = ps.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + 2u;
                ps.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = ps.ReadU16(c.V0 + 13292u);
                c.V1 = c.V1 << 2;
                c.V0 = c.V0 + 1u;
                c.V0 = c.V0 & 1u;
                ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
                // SetSpeedX_dra receives the word from the +2096 table in A0; the word from the
                // +2108 table is written directly to entity+12.
                c.At = 2148204544u;
                c.At = c.At + c.V1;
                c.A0 = ps.ReadU32(c.At + 2096u);
                c.RA = 2148693404u;
                SetSpeedX_dra(c, m);
                c.A0 = c.S0;
                c.V0 = ps.ReadU16(c.S0 + 48u);
                c.A1 = 2u;
                c.V0 = c.V0 << 2;
                c.At = 2148204544u;
                c.At = c.At + c.V0;
                c.V1 = ps.ReadU32(c.At + 2108u);
                c.V0 = 20u;
                // Sets a 20-frame countdown for step 1, then calls func_8011A328 with the entity
                // and 2.
                ps.WriteU16(c.S0 + 124u, (ushort)c.V0);
                ps.WriteU32(c.S0 + 12u, c.V1);
                c.RA = 2148693448u;
                func_8011A328(c, m);
                // Bytes +70 and +71 both get 4, and the step advances to 1.
                c.V0 = ps.ReadU16(c.S0 + 44u);
                c.V1 = 4u;
                ps.WriteU8(c.S0 + 70u, (byte)c.V1);
                ps.WriteU8(c.S0 + 71u, (byte)c.V1);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto l3;
            }
            // Step 1 destroys the entity if +72 is nonzero. Otherwise the countdown at +124 drops;
            // on the 20th frame its low 16 bits are zero and the step becomes 2, though the move
            // below still runs on that frame.
            c.V0 = ps.ReadU8(c.S0 + 72u);
            if (c.V0 != 0u)
            {
                goto l1;
            }
            c.V0 = ps.ReadU16(c.S0 + 124u);
            c.V0 = c.V0 - 1u;
            ps.WriteU16(c.S0 + 124u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0u)
            {
                c.V0 = ps.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
            // Adds +8 to +0 and +12 to +4 as 32-bit words.
            c.V0 = ps.ReadU32(c.S0);
            c.A0 = ps.ReadU32(c.S0 + 8u);
            c.V1 = ps.ReadU32(c.S0 + 4u);
            c.A1 = ps.ReadU32(c.S0 + 12u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + c.A1;
            ps.WriteU32(c.S0, c.V0);
            ps.WriteU32(c.S0 + 4u, c.V1);
            goto l3;
            // Step 2: only +8 is added to +0, and +4 stays where it is.
            l0:
            c.V0 = ps.ReadU8(c.S0 + 72u);
            if (c.V0 == 0u)
            {
                goto l2;
            }
            l1:
            c.A0 = c.S0;
            c.RA = 2148693596u;
            DestroyEntity_dra(c, m);
            goto l3;
            l2:
            c.V0 = ps.ReadU32(c.S0);
            c.V1 = ps.ReadU32(c.S0 + 8u);
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.S0, c.V0);
            // Common exit: restores RA and S0 and releases the 24-byte frame.
            l3:
            c.RA = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }
        /// <summary>
        /// Handler with two active steps in entity+44: 0 sets up the entity and 1 moves it; any
        /// other value returns at once. S1 holds bits 8..14 of entity+48 ((value &gt;&gt; 8) &amp;
        /// 127) and is used only in the setup branch around entity+20.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBatFireball(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 32u;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 24u, c.RA);
            ps.WriteU32(c.SP + 20u, c.S1);
            c.V0 = ps.ReadU16(c.S0 + 48u);
            c.V1 = ps.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 >> 8;
            if (c.V1 == 0u)
            {
                c.S1 = c.V0 & 127u;
            }
            else
            {
                c.S1 = c.V0 & 127u;
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto l1;
                }
                goto l0;
            }
            // Setup calls PlaySfx with 1664 and writes the same +52, +84 and +76 values as the
            // normal fireball. Here entity+36 is the global at base+13308 minus 2 rather than plus
            // 2.
            c.A0 = 1664u;
            c.RA = 2148693712u;
            PlaySfx(c, m);
            c.V0 = 135266304u;
            ps.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 9u;
            ps.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 2148204544u;
            c.V0 = c.V0 + 1944u;
            ps.WriteU32(c.S0 + 76u, c.V0);
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU16(c.V0 + 13308u);
            c.V0 = c.V0 - 2u;
            if (c.S1 != 0u)
            {
                ps.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }
            else
            {
                ps.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = ps.ReadU16(c.V0 + 13292u);
                c.V0 = c.V0 + 1u;
                c.V0 = c.V0 & 1u;
                ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
            }
            // entity+20 ends as (global halfword at base+13292 + 1) & 1 on every path, since it is
            // written here after the conditional. SetSpeedX_dra receives 4294705152 | 32768, which
            // is negative when read as a signed word.
            c.A0 = 4294705152u;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU16(c.V0 + 13292u);
            c.A0 = c.A0 | 32768u;
            c.V0 = c.V0 + 1u;
            c.V0 = c.V0 & 1u;
            ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.RA = 2148693820u;
            SetSpeedX_dra(c, m);
            c.A0 = c.S0;
            // +8 is read after SetSpeedX_dra returns, and +0 becomes +0 plus twice +8, so the
            // entity starts two frames' worth of step-1 movement ahead.
            c.V1 = ps.ReadU32(c.S0 + 8u);
            c.A1 = ps.ReadU32(c.S0);
            c.V0 = 3u;
            // Sets byte +25 to 3 and halfwords +26 and +28 to 64, lowers +6 by 4, then calls
            // func_8011A328 with the entity and 9.
            ps.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = 64u;
            ps.WriteU16(c.S0 + 28u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 6u);
            c.V1 = c.V1 << 1;
            c.V1 = c.V1 + c.A1;
            c.V0 = c.V0 - 4u;
            c.A1 = 9u;
            ps.WriteU32(c.S0, c.V1);
            ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.RA = 2148693884u;
            func_8011A328(c, m);
            // Sets byte +70 to 4, byte +71 to 8 and the global halfword at base+12052 to 4, then
            // moves to step 1.
            c.V0 = 4u;
            ps.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.V0 = 8u;
            ps.WriteU8(c.S0 + 71u, (byte)c.V0);
            c.V0 = 4u;
            c.At = 2147942400u;
            ps.WriteU16(c.At + 12052u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto l1;
            // Step 1 destroys the entity when +72 is nonzero; otherwise it adds +8 to +0 and grows
            // +26 and +28 by 16 each frame.
            l0:
            c.V0 = ps.ReadU8(c.S0 + 72u);
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                c.RA = 2148693956u;
                DestroyEntity_dra(c, m);
            }
            else
            {
                c.V0 = ps.ReadU32(c.S0);
                c.V1 = ps.ReadU32(c.S0 + 8u);
                c.V0 = c.V0 + c.V1;
                c.V1 = ps.ReadU16(c.S0 + 26u);
                ps.WriteU32(c.S0, c.V0);
                c.V0 = ps.ReadU16(c.S0 + 28u);
                c.V1 = c.V1 + 16u;
                c.V0 = c.V0 + 16u;
                ps.WriteU16(c.S0 + 28u, (ushort)c.V0);
                // +28 is capped at 256: from 64 it reaches 256 on the 12th frame and stays there.
                // +26 is written on both branches.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    ps.WriteU16(c.S0 + 26u, (ushort)c.V1);
                }
                else
                {
                    ps.WriteU16(c.S0 + 26u, (ushort)c.V1);
                    c.V0 = 256u;
                    ps.WriteU16(c.S0 + 28u, (ushort)c.V0);
                }
                // +26 is capped at 384: from 64 it reaches 384 on the 20th frame and is held
                // there.
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 26u);
                c.V0 = (uint)((int)c.V0 < 385 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 384u;
                }
                else
                {
                    c.V0 = 384u;
                    ps.WriteU16(c.S0 + 26u, (ushort)c.V0);
                }
            }
            // Common exit: restores RA, S1 and S0 and releases the 32-byte frame.
            l1:
            c.RA = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }
        #endregion
    }
}
#nullable restore warnings
