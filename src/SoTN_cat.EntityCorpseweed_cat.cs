/*
 * Runs one frame of an entity's behaviour. The halfword at +0x2C picks a handler through an
 * address table, and the matching labelled block updates the entity and two linked 52-byte records
 * whose address is kept at +0x7C. The handlers grow and reshape those records, wait on a timer at
 * +0x80, spawn more entities through AllocEntity_cat and move the entity with a collision probe.
 * Most of them branch on the sub-state at +0x2E, while SetStep_cat, SetSubStep_cat and the
 * nextSubStep label change the phase. The main handlers end at a shared tail that steps the
 * +0x90/+0x92 oscillation, sways the records with sine and cosine while byte +0x84 or +0x85 is
 * set, and may call DestroyEntity_cat before restoring the saved registers. Another group of
 * handlers, placed after the main epilogue, works on the entity whose address is in S0 and leaves
 * through a shorter exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_cat
    {
        /// <summary>
        /// NoInlining keeps this method as its own frame in the JIT, so it is never merged into a
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCorpseweed_cat(CpuContext c, IMemory m)
        {
            // The IMemory passed in must be a PSMemory; any other implementation makes this cast
            // throw InvalidCastException before anything is written.
            PSMemory mm = (PSMemory)m;

            // Reserve the whole frame first. The four saves below and the scratch buffer at
            // SP+0x10, which the probe call in the falling handler fills, all lie inside these
            // 0xA0 bytes.
            c.SP -= 0xA0u;
            mm.WriteU32(c.SP + 0x98, c.S2);
            // From here the main handlers read entity fields through S2, because A0 is reused as
            // an argument register right away.
            c.S2 = c.A0;
            mm.WriteU32(c.SP + 0x9C, c.RA);
            mm.WriteU32(c.SP + 0x94, c.S1);
            mm.WriteU32(c.SP + 0x90, c.S0);
            // Flag 0x100 in the word at +0x34 forces index 6. When it is set and the halfword at
            // +0x2C is 0–5, SetStep_cat is called with 6. An index of 6 or more is left alone.
            c.V0 = mm.ReadU32(c.S2 + 0x34);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0)
            {
                c.V0 = mm.ReadU16(c.S2 + 0x2C);
                c.V0 = (uint)(((int)(c.V0)) < 6 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = 6;
                    c.RA = 0x801D5B00;
                    SetStep_cat(c, m);
                }
            }
            // The index is read again rather than reused, so a value changed by the SetStep_cat
            // call above is the one dispatched. Values of 7 and above skip every handler and go
            // straight to the shared oscillation code after the else block.
            c.V1 = mm.ReadU16(c.S2 + 0x2C);
            c.V0 = (uint)(((int)(c.V1)) < 7 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // Table lookup: each entry is a 4-byte handler address starting at 0x801B6DC4. For
                // index 3 the offset is 12, so the word at 0x801B6DD0 is read.
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                c.V0 = mm.ReadU32(c.At + 0x6DC4);
                uint sw = c.V0;
                // A comparison tree maps the twelve handler addresses known here to local labels.
                // The splits at 0x801D619C, 0x801D5E30 and 0x801D6D24 only narrow the search.
                if (sw <= 0x801D619C)
                {
                    if (sw <= 0x801D5E30)
                    {
                        if (sw == 0x801D5B2C)
                        {
                            goto dt_801D5B2C;
                        }
                        if (sw == 0x801D5D58)
                        {
                            goto dt_801D5D58;
                        }
                        if (sw == 0x801D5E30)
                        {
                            goto dt_801D5E30;
                        }
                    }
                    else
                    {
                        if (sw == 0x801D60E0)
                        {
                            goto dt_801D60E0;
                        }
                        if (sw == 0x801D6114)
                        {
                            goto dt_801D6114;
                        }
                        if (sw == 0x801D619C)
                        {
                            goto dt_801D619C;
                        }
                    }
                }
                else if (sw <= 0x801D6D24)
                {
                    if (sw == 0x801D62FC)
                    {
                        goto dt_801D62FC;
                    }
                    if (sw == 0x801D6CE8)
                    {
                        goto dt_801D6CE8;
                    }
                    if (sw == 0x801D6D24)
                    {
                        goto dt_801D6D24;
                    }
                }
                else
                {
                    if (sw == 0x801D6D54)
                    {
                        goto dt_801D6D54;
                    }
                    if (sw == 0x801D6EAC)
                    {
                        goto dt_801D6EAC;
                    }
                    if (sw == 0x801D6EF0)
                    {
                        goto dt_801D6EF0;
                    }
                }
                // An address outside the twelve is run through the dispatcher, and the method
                // returns at once without the oscillation, sway or epilogue code below.
                Dispatcher.Call(c, m, c.V0);
                return;
                // Initialization handler. InitializeEntity_cat gets a table address, then fixed
                // values go into the entity fields. S1 = 2 is kept in a register because it is
                // stored both to +0x10 here and to +0x32 of the first record further down.
                dt_801D5B2C:;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x12FC;
                c.S1 = 2;
                c.RA = 0x801D5B3C;
                InitializeEntity_cat(c, m);
                c.A0 = 4;
                c.V0 = 9;
                mm.WriteU16(c.S2 + 0x12, (ushort)(c.V0));
                c.V0 = 3;
                mm.WriteU8(c.S2 + 0x19, (byte)(c.V0));
                // V0 = 8 survives the next few stores and lands in +0x92, the same value the tail
                // code pins +0x92 to whenever the +0x90 timer is zero.
                c.V0 = 8;
                mm.WriteU16(c.S2 + 0x56, (ushort)(0));
                mm.WriteU16(c.S2 + 0x10, (ushort)(c.S1));
                mm.WriteU16(c.S2 + 0x1C, (ushort)(0));
                mm.WriteU16(c.S2 + 0x1A, (ushort)(0));
                mm.WriteU16(c.S2 + 0x3C, (ushort)(0));
                mm.WriteU16(c.S2 + 0x92, (ushort)(c.V0));
                // Calls the function pointer held in the global word at 0x8003C7B8 with A0 = 4 and
                // A1 = 2. Its 16-bit result is used as a record index, and -1 sends the entity
                // straight to DestroyEntity_cat.
                c.V0 = 0x80040000;
                c.V0 = mm.ReadU32(c.V0 - 0x3848);
                c.A1 = 2;
                c.RA = 0x801D5B80;
                Dispatcher.Call(c, m, c.V0);
                // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword, so
                // 0xFFFF becomes 0xFFFFFFFF and matches the -1 check.
                c.V0 = c.V0 << 0x10;
                c.A0 = (uint)(((int)(c.V0)) >> 0x10);
                c.V0 = 0xFFFFFFFF;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto destroy;
                }
                // Computes index × 52 with shifts and adds: ((i×3)×4 + i)×4. For index 3 the steps
                // give 9, 36, 39 and 156, so S0 = 0x80086FEC + 156 = 0x80087088, the start of a
                // 52-byte record.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.V1 = 0x800000;
                c.T0 = 0x14;
                c.A3 = 0x252;
                // Bit 0x800000 is ORed into +0x34. The index and the record address are saved at
                // +0x64 and +0x7C, and the later handlers and the sway code reach the records only
                // through +0x7C.
                c.V0 = mm.ReadU32(c.S2 + 0x34);
                c.A2 = 0x18;
                mm.WriteU32(c.S2 + 0x64, c.A0);
                mm.WriteU32(c.S2 + 0x7C, c.S0);
                c.V0 = c.V0 | c.V1;
                mm.WriteU32(c.S2 + 0x34, c.V0);
                // First record: the byte pairs at +0xC, +0x18, +0x24 and +0x30 get 0/0x28,
                // 0x18/0x28, 0/0x50 and 0x18/0x50, with halfwords 0x252 at +0xE and 0x14 at +0x1A.
                c.V0 = 0x28;
                mm.WriteU8(c.S0 + 0x19, (byte)(c.V0));
                mm.WriteU8(c.S0 + 0xD, (byte)(c.V0));
                c.V0 = 0x50;
                mm.WriteU16(c.S0 + 0x1A, (ushort)(c.T0));
                mm.WriteU16(c.S0 + 0xE, (ushort)(c.A3));
                mm.WriteU8(c.S0 + 0x24, (byte)(0));
                mm.WriteU8(c.S0 + 0xC, (byte)(0));
                mm.WriteU8(c.S0 + 0x30, (byte)(c.A2));
                mm.WriteU8(c.S0 + 0x18, (byte)(c.A2));
                mm.WriteU8(c.S0 + 0x31, (byte)(c.V0));
                mm.WriteU8(c.S0 + 0x25, (byte)(c.V0));
                // The four x halfwords (+0x8, +0x14, +0x20, +0x2C) and the four y halfwords two
                // bytes after each all start at the entity's +0x2/+0x6. The shape therefore has
                // zero size until the grow handler spreads the corners.
                c.V0 = mm.ReadU16(c.S2 + 0x2);
                mm.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
                mm.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
                mm.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                mm.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                c.V1 = mm.ReadU16(c.S2 + 0x6);
                // Bytes +0x4..+0x6 are set to 0x80, and the whole word at +0x4 is then copied to
                // +0x10, +0x1C and +0x28. The three later slots get those three bytes plus
                // whatever byte +0x7 already held.
                c.V0 = 0x80;
                mm.WriteU8(c.S0 + 0x6, (byte)(c.V0));
                mm.WriteU8(c.S0 + 0x5, (byte)(c.V0));
                mm.WriteU8(c.S0 + 0x4, (byte)(c.V0));
                c.V0 = mm.ReadU32(c.S0 + 0x4);
                c.A0 = mm.ReadU32(c.S0 + 0x4);
                c.A1 = mm.ReadU32(c.S0 + 0x4);
                mm.WriteU16(c.S0 + 0x2E, (ushort)(c.V1));
                mm.WriteU16(c.S0 + 0x22, (ushort)(c.V1));
                mm.WriteU16(c.S0 + 0x16, (ushort)(c.V1));
                mm.WriteU16(c.S0 + 0xA, (ushort)(c.V1));
                mm.WriteU32(c.S0 + 0x10, c.V0);
                mm.WriteU32(c.S0 + 0x1C, c.A0);
                mm.WriteU32(c.S0 + 0x28, c.A1);
                // +0x26 gets the entity's +0x24 minus 1 here, and minus 2 in the second record, so
                // the first record's value is one above the second's.
                c.V0 = mm.ReadU16(c.S2 + 0x24);
                c.V0 = c.V0 - 1;
                mm.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                mm.WriteU16(c.S0 + 0x32, (ushort)(c.S1));
                // The first word of the first record links to the second record. The second-stage
                // handler, the fade and the +0x85 sway all follow this same link.
                c.S0 = mm.ReadU32(c.S0);
                c.V0 = 0x40;
                mm.WriteU8(c.S0 + 0x24, (byte)(c.V0));
                mm.WriteU8(c.S0 + 0xC, (byte)(c.V0));
                c.V0 = 0x70;
                mm.WriteU16(c.S0 + 0x1A, (ushort)(c.T0));
                mm.WriteU16(c.S0 + 0xE, (ushort)(c.A3));
                mm.WriteU8(c.S0 + 0x30, (byte)(c.A2));
                mm.WriteU8(c.S0 + 0x18, (byte)(c.A2));
                mm.WriteU8(c.S0 + 0x19, (byte)(0));
                mm.WriteU8(c.S0 + 0xD, (byte)(0));
                mm.WriteU8(c.S0 + 0x31, (byte)(c.V0));
                mm.WriteU8(c.S0 + 0x25, (byte)(c.V0));
                c.V0 = mm.ReadU16(c.S2 + 0x2);
                mm.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
                mm.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
                mm.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                mm.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                c.V0 = mm.ReadU16(c.S2 + 0x6);
                mm.WriteU16(c.S0 + 0x2E, (ushort)(c.V0));
                mm.WriteU16(c.S0 + 0x22, (ushort)(c.V0));
                mm.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
                mm.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
                // In the second record, +0x14 mirrors the spread. When it is nonzero, +0x20 sits
                // 20 below the entity x and +0x2C sits 20 above it; when it is zero the two swap.
                // +0x8 and +0x14 stay at the entity x.
                c.V0 = mm.ReadU16(c.S2 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = mm.ReadU16(c.S2 + 0x2);
                    c.V0 = c.V0 - 0x14;
                    mm.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
                    c.V0 = mm.ReadU16(c.S2 + 0x2);
                    c.V0 = c.V0 + 0x14;
                }
                else
                {
                    c.V0 = mm.ReadU16(c.S2 + 0x2);
                    c.V0 = c.V0 + 0x14;
                    mm.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
                    c.V0 = mm.ReadU16(c.S2 + 0x2);
                    c.V0 = c.V0 - 0x14;
                }
                mm.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
                c.V0 = 0x80;
                mm.WriteU8(c.S0 + 0x6, (byte)(c.V0));
                mm.WriteU8(c.S0 + 0x5, (byte)(c.V0));
                mm.WriteU8(c.S0 + 0x4, (byte)(c.V0));
                c.V0 = mm.ReadU32(c.S0 + 0x4);
                c.V1 = mm.ReadU32(c.S0 + 0x4);
                c.A0 = mm.ReadU32(c.S0 + 0x4);
                mm.WriteU32(c.S0 + 0x10, (uint)(c.V0));
                mm.WriteU32(c.S0 + 0x1C, (uint)(c.V1));
                mm.WriteU32(c.S0 + 0x28, (uint)(c.A0));
                c.V0 = mm.ReadU16(c.S2 + 0x24);
                c.V1 = 2;
                mm.WriteU16(c.S0 + 0x32, (ushort)(c.V1));
                c.V0 = c.V0 - 2;
                mm.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                // On the first frame this handler is reached by falling through from
                // initialization, so the first record starts growing in the frame it was set up.
                // By +0x2E: 0 widens and heightens, 1 only heightens, 2 sets byte +0x84 and calls
                // SetStep_cat(2), and higher values do nothing.
                dt_801D5D58:;
                c.V0 = 1;
                c.V1 = mm.ReadU16(c.S2 + 0x2E);
                c.S0 = mm.ReadU32(c.S2 + 0x7C);
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)(c.V1)) < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(((int)(c.V1)) < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto updateBlink;
                        }
                    }
                    else
                    {
                        c.V0 = 2;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 1;
                            goto setStepTwo;
                        }
                        c.V0 = 1;
                        goto updateBlink;
                    }
                    // Sub-state 0 moves the +0x8/+0x20 pair down by 1 and the +0x14/+0x2C pair up
                    // by 1 each frame. Width is +0x2C minus +0x8, both sign-extended; from 0 it is
                    // 2 after one frame and 24 after twelve, which bumps +0x2E.
                    c.V0 = mm.ReadU16(c.S0 + 0x20);
                    c.V1 = mm.ReadU16(c.S0 + 0x2C);
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 + 1;
                    mm.WriteU16(c.S0 + 0x20, (ushort)(c.V0));
                    mm.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                    c.V0 = c.V1;
                    c.V1 = c.V1 << 0x10;
                    mm.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
                    mm.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                    c.V0 = (uint)((short)mm.ReadU16(c.S0 + 0x8));
                    c.V1 = (uint)(((int)(c.V1)) >> 0x10);
                    c.A1 = c.V1 - c.V0;
                    c.V0 = (uint)(((int)(c.A1)) < 24 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = mm.ReadU16(c.S2 + 0x2E);
                        c.V0 = c.V0 + 1;
                        mm.WriteU16(c.S2 + 0x2E, (ushort)(c.V0));
                    }
                }
                // Sub-states 0 and 1 both raise +0xA/+0x16 by 1 per frame and measure the height
                // against +0x22, which reaches 40 after 40 frames and goes to nextSubStep. In
                // sub-state 0 this adds to the width bump, so both limits met in one frame add 2.
                c.V0 = mm.ReadU16(c.S0 + 0x16);
                c.A0 = (uint)((short)mm.ReadU16(c.S0 + 0x22));
                c.V0 = c.V0 - 1;
                c.V1 = c.V0 << 0x10;
                c.V1 = (uint)(((int)(c.V1)) >> 0x10);
                c.A0 = c.A0 - c.V1;
                mm.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
                mm.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
                c.V0 = (uint)(((int)(c.A0)) < 40 ? 1 : 0);
                if (c.V0 != 0)
                {
                    goto updateBlink;
                }
                goto nextSubStep;
                // Byte +0x84 = 1 turns on the cosine/sine sway of the first record in the tail
                // code.
                setStepTwo:;
                mm.WriteU8(c.S2 + 0x84, (byte)(c.V0));
                c.A0 = 2;
                c.RA = 0x801D5E28;
                SetStep_cat(c, m);
                goto updateBlink;
                // Second-stage handler on the second record, found through the first record's link
                // word. +0x2E selects: 0 spreads the x corners and lifts the top, 1 lifts the top
                // further, 2 lifts the other top corner, 3 widens both sides to at least 20 and
                // then starts step 3.
                dt_801D5E30:;
                c.V0 = 1;
                c.S0 = mm.ReadU32(c.S2 + 0x7C);
                c.V1 = mm.ReadU16(c.S2 + 0x2E);
                c.S0 = mm.ReadU32(c.S0);
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)(c.V1)) < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(((int)(c.V1)) < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto updateBlink;
                        }
                    }
                    else
                    {
                        c.V0 = 2;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 3;
                            goto sub2Rise;
                        }
                        c.V0 = 3;
                        if (c.V1 != c.V0)
                        {
                            goto updateBlink;
                        }
                        goto sub3Approach;
                    }
                    // Sub-state 0 raises +0xA/+0x16 by 2 per frame. +0x8 moves 1 per frame away
                    // from the entity x (down when +0x14 is nonzero, up when zero) until it is 10
                    // away; a negative difference is negated to get the absolute value.
                    c.V0 = mm.ReadU16(c.S0 + 0xA);
                    c.V1 = (uint)((short)mm.ReadU16(c.S0 + 0x8));
                    c.V0 = c.V0 - 2;
                    mm.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
                    mm.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
                    c.V0 = (uint)((short)mm.ReadU16(c.S2 + 0x2));
                    c.A1 = c.V1 - c.V0;
                    if (((int)(c.A1)) < 0)
                    {
                        c.A1 = 0 - c.A1;
                    }
                    c.V0 = (uint)(((int)(c.A1)) < 10 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = mm.ReadU16(c.S2 + 0x14);
                        if (c.V0 != 0)
                        {
                            c.V0 = c.V1 - 1;
                        }
                        else
                        {
                            c.V0 = c.V1 - 1;
                            c.V0 = c.V1 + 1;
                        }
                        mm.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                    }
                    // +0x14 moves the opposite way by 1 per frame and gates the advance at 16
                    // away. With +0x14 nonzero and entity x 100, the corners stop at 90 and 116,
                    // and +0x2E advances on the sixteenth frame.
                    c.V0 = mm.ReadU16(c.S2 + 0x14);
                    if (c.V0 != 0)
                    {
                        c.V0 = mm.ReadU16(c.S0 + 0x14);
                        c.V0 = c.V0 + 1;
                    }
                    else
                    {
                        c.V0 = mm.ReadU16(c.S0 + 0x14);
                        c.V0 = c.V0 - 1;
                    }
                    mm.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                    c.V0 = (uint)((short)mm.ReadU16(c.S2 + 0x2));
                    c.V1 = (uint)((short)mm.ReadU16(c.S0 + 0x14));
                    c.A1 = c.V0 - c.V1;
                    if (((int)(c.A1)) < 0)
                    {
                        c.A1 = 0 - c.A1;
                    }
                    c.V0 = (uint)(((int)(c.A1)) < 16 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        goto updateBlink;
                    }
                    goto nextSubStep;
                }
                // Sub-state 1 lifts one top corner by 1 per frame: +0xA when +0x14 is nonzero,
                // +0x16 when zero. Its partner moves with it while the lift is under 89 above
                // +0x22. Both start equal, so the partner stops at 88 above, and the lifted one
                // goes on until 112, when +0x2E advances.
                c.V0 = mm.ReadU16(c.S2 + 0x14);
                if (c.V0 != 0)
                {
                    c.V1 = mm.ReadU16(c.S0 + 0xA);
                    c.A0 = (uint)((short)mm.ReadU16(c.S0 + 0x22));
                    c.V1 = c.V1 - 1;
                    c.V0 = c.V1 << 0x10;
                    c.V0 = (uint)(((int)(c.V0)) >> 0x10);
                    c.A0 = c.A0 - c.V0;
                    c.V0 = (uint)(((int)(c.A0)) < 89 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        mm.WriteU16(c.S0 + 0xA, (ushort)(c.V1));
                    }
                    else
                    {
                        mm.WriteU16(c.S0 + 0xA, (ushort)(c.V1));
                        c.V0 = mm.ReadU16(c.S0 + 0x16);
                        c.V0 = c.V0 - 1;
                        mm.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
                    }
                }
                else
                {
                    c.V1 = mm.ReadU16(c.S0 + 0x16);
                    c.A0 = (uint)((short)mm.ReadU16(c.S0 + 0x22));
                    c.V1 = c.V1 - 1;
                    c.V0 = c.V1 << 0x10;
                    c.V0 = (uint)(((int)(c.V0)) >> 0x10);
                    c.A0 = c.A0 - c.V0;
                    c.V0 = (uint)(((int)(c.A0)) < 89 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        mm.WriteU16(c.S0 + 0x16, (ushort)(c.V1));
                    }
                    else
                    {
                        mm.WriteU16(c.S0 + 0x16, (ushort)(c.V1));
                        c.V0 = mm.ReadU16(c.S0 + 0xA);
                        c.V0 = c.V0 - 1;
                        mm.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
                    }
                }
                c.V0 = (uint)(((int)(c.A0)) < 112 ? 1 : 0);
                if (c.V0 != 0)
                {
                    goto updateBlink;
                }
                goto nextSubStep;
                // Sub-state 2 now lifts the partner corner, measured against +0x2E (the fourth y)
                // instead of +0x22, until it is 112 above.
                sub2Rise:;
                c.V0 = mm.ReadU16(c.S2 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = mm.ReadU16(c.S0 + 0x16);
                    c.A0 = (uint)((short)mm.ReadU16(c.S0 + 0x2E));
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V0 << 0x10;
                    c.V1 = (uint)(((int)(c.V1)) >> 0x10);
                    c.A0 = c.A0 - c.V1;
                    mm.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
                }
                else
                {
                    c.V0 = mm.ReadU16(c.S0 + 0xA);
                    c.A0 = (uint)((short)mm.ReadU16(c.S0 + 0x2E));
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V0 << 0x10;
                    c.V1 = (uint)(((int)(c.V1)) >> 0x10);
                    c.A0 = c.A0 - c.V1;
                    mm.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
                }
                c.V0 = (uint)(((int)(c.A0)) < 112 ? 1 : 0);
                if (c.V0 != 0)
                {
                    goto updateBlink;
                }
                goto nextSubStep;
                // Sub-state 3 counts in A0 how many of the two x corners are already at least 20
                // from the entity x, and moves each closer one 1 further out. With +0x8 at 90 and
                // +0x14 at 116 around x 100, the count first reaches 2 on the eleventh frame.
                sub3Approach:;
                c.V1 = (uint)((short)mm.ReadU16(c.S0 + 0x8));
                c.V0 = (uint)((short)mm.ReadU16(c.S2 + 0x2));
                c.A1 = c.V1 - c.V0;
                if (((int)(c.A1)) < 0)
                {
                    c.A1 = 0 - c.A1;
                }
                c.V0 = (uint)(((int)(c.A1)) < 20 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A0 = 0;
                }
                else
                {
                    c.A0 = 0;
                    c.V0 = mm.ReadU16(c.S2 + 0x14);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 - 1;
                    }
                    else
                    {
                        c.V0 = c.V1 - 1;
                        mm.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                        goto checkRight;
                    }
                    c.V0 = c.V1 + 1;
                    mm.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                    goto checkRight;
                }
                c.A0 = 1;
                checkRight:;
                c.V0 = (uint)((short)mm.ReadU16(c.S2 + 0x2));
                c.V1 = (uint)((short)mm.ReadU16(c.S0 + 0x14));
                c.A1 = c.V0 - c.V1;
                if (((int)(c.A1)) < 0)
                {
                    c.A1 = 0 - c.A1;
                }
                c.V0 = (uint)(((int)(c.A1)) < 20 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = mm.ReadU16(c.S2 + 0x14);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 + 1;
                    }
                    else
                    {
                        c.V0 = c.V1 + 1;
                        mm.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                        goto checkDone;
                    }
                    c.V0 = c.V1 - 1;
                    mm.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                }
                else
                {
                    c.A0 = c.A0 + 1;
                }
                checkDone:;
                // When both corners are done, bytes +0x85 = 1 and +0x3C = 3 are stored and
                // SetStep_cat is called with the 3 in A0.
                c.V0 = 2;
                if (c.A0 != c.V0)
                {
                    c.A0 = 3;
                    goto updateBlink;
                }
                c.A0 = 3;
                c.V0 = 1;
                mm.WriteU8(c.S2 + 0x85, (byte)(c.V0));
                c.V0 = 3;
                mm.WriteU16(c.S2 + 0x3C, (ushort)(c.V0));
                c.RA = 0x801D60D8;
                SetStep_cat(c, m);
                goto updateBlink;
                // +0x56 is set to 0x13 every frame. While the signed +0x1A is below 256, +0x1C and
                // +0x1A both become +0x1C + 8. From 0 that runs 8, 16, …, 256 over 32 frames, and
                // the next frame clears byte +0x19 and calls SetStep_cat(4).
                dt_801D60E0:;
                c.V0 = (uint)((short)mm.ReadU16(c.S2 + 0x1A));
                c.V1 = 0x13;
                c.V0 = (uint)(((int)(c.V0)) < 256 ? 1 : 0);
                if (c.V0 == 0)
                {
                    mm.WriteU16(c.S2 + 0x56, (ushort)(c.V1));
                }
                else
                {
                    mm.WriteU16(c.S2 + 0x56, (ushort)(c.V1));
                    c.V0 = mm.ReadU16(c.S2 + 0x1C);
                    c.V0 = c.V0 + 8;
                    mm.WriteU16(c.S2 + 0x1C, (ushort)(c.V0));
                    mm.WriteU16(c.S2 + 0x1A, (ushort)(c.V0));
                    goto updateBlink;
                }
                mm.WriteU8(c.S2 + 0x19, (byte)(0));
                goto setStepFour;
                // Waiting handler. On entry (+0x2E = 0), the timer +0x80 is loaded with 0x80 and
                // +0x2E is set to 1.
                dt_801D6114:;
                c.V0 = mm.ReadU16(c.S2 + 0x2E);
                if (c.V0 != 0)
                {
                    c.V1 = 0x80;
                }
                else
                {
                    c.V1 = 0x80;
                    c.V0 = mm.ReadU16(c.S2 + 0x2E);
                    mm.WriteU16(c.S2 + 0x80, (ushort)(c.V1));
                    c.V0 = c.V0 + 1;
                    mm.WriteU16(c.S2 + 0x2E, (ushort)(c.V0));
                }
                c.V0 = mm.ReadU16(c.S2 + 0x80);
                // The timer drops by 1 each frame. At zero, bit 0 of GetSideToPlayer_cat's result
                // is compared with +0x14: a match calls SetStep_cat(5), and a mismatch reloads the
                // timer with 0x20 and waits again.
                c.V1 = 0x13;
                mm.WriteU16(c.S2 + 0x56, (ushort)(c.V1));
                c.V0 = c.V0 - 1;
                mm.WriteU16(c.S2 + 0x80, (ushort)(c.V0));
                // Shifting left 16 keeps only the stored halfword, so the zero test agrees with
                // memory. For example, 0 − 1 = 0xFFFFFFFF becomes 0xFFFF0000, which is not zero.
                c.V0 = c.V0 << 0x10;
                if (c.V0 == 0)
                {
                    c.RA = 0x801D615C;
                    GetSideToPlayer_cat(c, m);
                    c.V1 = mm.ReadU16(c.S2 + 0x14);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != c.V1)
                    {
                        c.V0 = 0x20;
                    }
                    else
                    {
                        c.V0 = 0x20;
                        c.A0 = 5;
                        c.RA = 0x801D6174;
                        SetStep_cat(c, m);
                        goto checkHit;
                    }
                    mm.WriteU16(c.S2 + 0x80, (ushort)(c.V0));
                }
                // Bit 1 of byte +0x48 restarts +0x90 at 0x20, which drives the 32-frame swing of
                // +0x92 in the tail code.
                checkHit:;
                c.V0 = mm.ReadU8(c.S2 + 0x48);
                c.V0 = c.V0 & 2;
                if (c.V0 == 0)
                {
                    c.V0 = 0x20;
                    goto updateBlink;
                }
                c.V0 = 0x20;
                mm.WriteU16(c.S2 + 0x90, (ushort)(c.V0));
                goto updateBlink;
                // Attack handler by +0x2E. In 0 the timer is loaded with 0x20 and the state moves
                // to 1 in the same frame. In 1 AnimateEntity_cat runs with a table address, and
                // SetSubStep_cat(2) is called when the timer hits zero. In 2 an entity is spawned,
                // and in 3 the code counts down to SetStep_cat(4).
                dt_801D619C:;
                c.V1 = mm.ReadU16(c.S2 + 0x2E);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)(c.V1)) < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(((int)(c.V1)) < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto updateBlink;
                        }
                    }
                    else
                    {
                        c.V0 = 2;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 3;
                            goto spawnProjectile;
                        }
                        c.V0 = 3;
                        if (c.V1 != c.V0)
                        {
                            goto updateBlink;
                        }
                        goto countdown;
                    }
                    c.V0 = mm.ReadU16(c.S2 + 0x2E);
                    c.V1 = 0x20;
                    mm.WriteU16(c.S2 + 0x80, (ushort)(c.V1));
                    c.V0 = c.V0 + 1;
                    mm.WriteU16(c.S2 + 0x2E, (ushort)(c.V0));
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x29D0;
                c.A1 = c.S2;
                c.RA = 0x801D6204;
                AnimateEntity_cat(c, m);
                c.V0 = mm.ReadU16(c.S2 + 0x80);
                c.V0 = c.V0 - 1;
                mm.WriteU16(c.S2 + 0x80, (ushort)(c.V0));
                c.V0 = c.V0 << 0x10;
                if (c.V0 != 0)
                {
                    goto updateBlink;
                }
                c.A0 = 2;
                c.RA = 0x801D6228;
                SetSubStep_cat(c, m);
                goto updateBlink;
                // +0x56 = 0x15. AllocEntity_cat is then given a start address and an end 0x1780
                // bytes later. A zero result skips setting up the new entity, but the timer and
                // +0x2E still advance.
                spawnProjectile:;
                c.V0 = 0x15;
                mm.WriteU16(c.S2 + 0x56, (ushort)(c.V0));
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 0x56A8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801D6248;
                AllocEntity_cat(c, m);
                c.S0 = c.V0;
                if (c.S0 != 0)
                {
                    c.A0 = 0x70D;
                    c.RA = 0x801D625C;
                    PlaySfxPositional_cat(c, m);
                    // The helper at 0x801BDD90 gets 0x53, this entity and the new one. Afterwards
                    // the new entity's +0x24 is set one above this one's, its +0x6 grows by 13,
                    // +0x14 is copied over, and +0x2 moves by 4: minus when +0x14 is nonzero, plus
                    // when zero.
                    c.A0 = 0x53;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 0x801D626C;
                    Dispatcher.Call(c, m, 0x801BDD90);
                    c.V0 = mm.ReadU16(c.S2 + 0x24);
                    c.V0 = c.V0 + 1;
                    mm.WriteU16(c.S0 + 0x24, (ushort)(c.V0));
                    c.V0 = mm.ReadU16(c.S0 + 0x6);
                    c.V1 = mm.ReadU16(c.S2 + 0x14);
                    c.V0 = c.V0 + 0xD;
                    mm.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
                    mm.WriteU16(c.S0 + 0x14, (ushort)(c.V1));
                    c.V0 = mm.ReadU16(c.S2 + 0x14);
                    if (c.V0 != 0)
                    {
                        c.V0 = mm.ReadU16(c.S0 + 0x2);
                        c.V0 = c.V0 - 4;
                    }
                    else
                    {
                        c.V0 = mm.ReadU16(c.S0 + 0x2);
                        c.V0 = c.V0 + 4;
                    }
                    mm.WriteU16(c.S0 + 0x2, (ushort)(c.V0));
                }
                // After the timer is set to 0x10, control falls into countdown, which already
                // takes one off in this frame. SetStep_cat(4) is therefore reached on the
                // sixteenth frame counting this one.
                c.V0 = mm.ReadU16(c.S2 + 0x2E);
                c.V1 = 0x10;
                mm.WriteU16(c.S2 + 0x80, (ushort)(c.V1));
                c.V0 = c.V0 + 1;
                mm.WriteU16(c.S2 + 0x2E, (ushort)(c.V0));
                countdown:;
                c.V0 = mm.ReadU16(c.S2 + 0x80);
                c.V0 = c.V0 - 1;
                mm.WriteU16(c.S2 + 0x80, (ushort)(c.V0));
                c.V0 = c.V0 << 0x10;
                if (c.V0 != 0)
                {
                    goto updateBlink;
                }
                setStepFour:;
                c.A0 = 4;
                c.RA = 0x801D62F4;
                SetStep_cat(c, m);
                goto updateBlink;
                // Falling handler. Sub-state 0 clears +0x84, +0x85 and +0x3C, which stops both
                // sway blocks in the tail, sets byte +0x19 to 4, and moves to 1 in the same frame.
                // Sub-state 2 runs the fade.
                dt_801D62FC:;
                c.V1 = mm.ReadU16(c.S2 + 0x2E);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)(c.V1)) < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(((int)(c.V1)) < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto updateBlink;
                        }
                    }
                    else
                    {
                        c.V0 = 2;
                        if (c.V1 != c.V0)
                        {
                            goto updateBlink;
                        }
                        goto fadeOut;
                    }
                    c.V0 = mm.ReadU16(c.S2 + 0x2E);
                    c.V1 = 4;
                    mm.WriteU8(c.S2 + 0x84, (byte)(0));
                    mm.WriteU8(c.S2 + 0x85, (byte)(0));
                    mm.WriteU16(c.S2 + 0x3C, (ushort)(0));
                    mm.WriteU8(c.S2 + 0x19, (byte)(c.V1));
                    c.V0 = c.V0 + 1;
                    mm.WriteU16(c.S2 + 0x2E, (ushort)(c.V0));
                }
                // Sub-state 1 calls MoveEntity_cat first. +0xC then grows by 0x1800 and +0x1E by
                // 0x20 on every frame in this sub-state, before the probe runs.
                c.RA = 0x801D6360;
                MoveEntity_cat(c, m);
                // The probe is the function pointer held in the global word at 0x8003C7BC. It
                // receives the entity x, the entity y + 8, the scratch buffer at SP+0x10 and 0,
                // and bit 0 of the buffer's first word decides the hit.
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.A1 = (uint)((short)mm.ReadU16(c.S2 + 0x6));
                c.A0 = (uint)((short)mm.ReadU16(c.S2 + 0x2));
                c.V0 = mm.ReadU32(c.S2 + 0xC);
                c.V1 = mm.ReadU16(c.S2 + 0x1E);
                c.V0 = c.V0 + 0x1800;
                c.V1 = c.V1 + 0x20;
                mm.WriteU32(c.S2 + 0xC, c.V0);
                mm.WriteU16(c.S2 + 0x1E, (ushort)(c.V1));
                c.V0 = 0x80040000;
                c.V0 = mm.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 + 8;
                c.RA = 0x801D639C;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mm.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    goto updateBlink;
                }
                // On a hit, the pointer at 0x8003C7DC is called with 0x683, and the halfword at
                // SP+0x28 in the probe buffer is added to the entity y. An entity is then
                // allocated from the range at 0x8007D858; if one is returned, the 0x801BDD90
                // helper is called with 2 and its +0x30 is set to 1.
                c.V0 = 0x80040000;
                c.V0 = mm.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x683;
                c.RA = 0x801D63C4;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 0x27A8;
                c.V0 = mm.ReadU16(c.S2 + 0x6);
                c.V1 = mm.ReadU16(c.SP + 0x28);
                c.A1 = c.A0 + 0x1780;
                c.V0 = c.V0 + c.V1;
                mm.WriteU16(c.S2 + 0x6, (ushort)(c.V0));
                c.RA = 0x801D63E4;
                AllocEntity_cat(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 2;
                }
                else
                {
                    c.A0 = 2;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 0x801D63FC;
                    Dispatcher.Call(c, m, 0x801BDD90);
                    c.V0 = 1;
                    mm.WriteU16(c.S0 + 0x30, (ushort)(c.V0));
                }
                // Bit 0x100 is set in the word 0x88 bytes before this entity, +0x56 is cleared and
                // PlaySfxPositional_cat gets 0x672. Control then falls into nextSubStep, so +0x2E
                // becomes 2 and the fade starts next frame.
                c.V0 = mm.ReadU32(c.S2 - 0x88);
                c.A0 = 0x672;
                mm.WriteU16(c.S2 + 0x56, (ushort)(0));
                c.V0 = c.V0 | 0x100;
                mm.WriteU32(c.S2 - 0x88, c.V0);
                c.RA = 0x801D641C;
                PlaySfxPositional_cat(c, m);
                // Shared exit for a finished phase: adds one to +0x2E and goes on to the tail
                // code.
                nextSubStep:;
                c.V0 = mm.ReadU16(c.S2 + 0x2E);
                c.V0 = c.V0 + 1;
                mm.WriteU16(c.S2 + 0x2E, (ushort)(c.V0));
                goto updateBlink;
                // The fade counts frames in +0x80. On odd counts the first record gets bit 4 in
                // +0x32, its x corners step 1 toward each other, and its top y values step 1
                // toward +0x22/+0x2E, followed by PrimDecreaseBrightness_cat with 3.
                fadeOut:;
                c.V0 = mm.ReadU16(c.S2 + 0x80);
                c.S0 = mm.ReadU32(c.S2 + 0x7C);
                c.V0 = c.V0 + 1;
                mm.WriteU16(c.S2 + 0x80, (ushort)(c.V0));
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.V0 = mm.ReadU16(c.S0 + 0x32);
                    c.V0 = c.V0 | 4;
                    mm.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                    c.V0 = (uint)((short)mm.ReadU16(c.S0 + 0x8));
                    c.V1 = (uint)((short)mm.ReadU16(c.S0 + 0x14));
                    c.A0 = c.V0;
                    c.V0 = (uint)(((int)(c.V0)) < ((int)(c.V1)) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V1 = c.A0 + 1;
                    }
                    else
                    {
                        c.V1 = c.A0 + 1;
                        c.V0 = mm.ReadU16(c.S0 + 0x14);
                        mm.WriteU16(c.S0 + 0x8, (ushort)(c.V1));
                        c.V0 = c.V0 - 1;
                        mm.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                    }
                    c.V0 = (uint)((short)mm.ReadU16(c.S0 + 0xA));
                    c.V1 = (uint)((short)mm.ReadU16(c.S0 + 0x22));
                    c.A0 = c.V0;
                    c.V0 = (uint)(((int)(c.V0)) < ((int)(c.V1)) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.A0 + 1;
                    }
                    else
                    {
                        c.V0 = c.A0 + 1;
                        mm.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
                    }
                    c.V0 = (uint)((short)mm.ReadU16(c.S0 + 0x16));
                    c.V1 = (uint)((short)mm.ReadU16(c.S0 + 0x2E));
                    c.A0 = c.V0;
                    c.V0 = (uint)(((int)(c.V0)) < ((int)(c.V1)) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.A0 + 1;
                    }
                    else
                    {
                        c.V0 = c.A0 + 1;
                        mm.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
                    }
                    c.A0 = c.S0;
                    c.A1 = 3;
                    c.RA = 0x801D64C8;
                    PrimDecreaseBrightness_cat(c, m);
                }
                // On every fade frame the second record, reached through the link, gets the same
                // treatment, with +0x14 choosing which x corner is the lower one. Nothing in the
                // fade changes +0x2E, so it repeats frame after frame.
                c.S0 = mm.ReadU32(c.S0);
                c.V0 = mm.ReadU16(c.S0 + 0x32);
                c.V0 = c.V0 | 4;
                mm.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                c.V0 = mm.ReadU16(c.S2 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)((short)mm.ReadU16(c.S0 + 0x8));
                    c.V1 = (uint)((short)mm.ReadU16(c.S0 + 0x14));
                    c.A0 = c.V0;
                    c.V0 = (uint)(((int)(c.V0)) < ((int)(c.V1)) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V1 = c.A0 + 1;
                    }
                    else
                    {
                        c.V1 = c.A0 + 1;
                        c.V0 = mm.ReadU16(c.S0 + 0x14);
                        mm.WriteU16(c.S0 + 0x8, (ushort)(c.V1));
                        c.V0 = c.V0 - 1;
                        mm.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                    }
                }
                else
                {
                    c.V0 = (uint)((short)mm.ReadU16(c.S0 + 0x14));
                    c.V1 = (uint)((short)mm.ReadU16(c.S0 + 0x8));
                    c.A0 = c.V0;
                    c.V0 = (uint)(((int)(c.V0)) < ((int)(c.V1)) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V1 = c.A0 + 1;
                    }
                    else
                    {
                        c.V1 = c.A0 + 1;
                        c.V0 = mm.ReadU16(c.S0 + 0x8);
                        mm.WriteU16(c.S0 + 0x14, (ushort)(c.V1));
                        c.V0 = c.V0 - 1;
                        mm.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                    }
                }
                c.V0 = (uint)((short)mm.ReadU16(c.S0 + 0xA));
                c.V1 = (uint)((short)mm.ReadU16(c.S0 + 0x22));
                c.A0 = c.V0;
                c.V0 = (uint)(((int)(c.V0)) < ((int)(c.V1)) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.A0 + 1;
                }
                else
                {
                    c.V0 = c.A0 + 1;
                    mm.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
                }
                c.V0 = (uint)((short)mm.ReadU16(c.S0 + 0x16));
                c.V1 = (uint)((short)mm.ReadU16(c.S0 + 0x2E));
                c.A0 = c.V0;
                c.V0 = (uint)(((int)(c.V0)) < ((int)(c.V1)) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.A0 + 1;
                }
                else
                {
                    c.V0 = c.A0 + 1;
                    mm.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
                }
                // Bytes +0x25 and +0x31 drop by 1 until they reach 0. Adding 0xFF and keeping the
                // low byte subtracts 1, so 0x70 becomes 0x16F and is stored as 0x6F.
                // PrimDecreaseBrightness_cat then runs with 1.
                c.V0 = mm.ReadU8(c.S0 + 0x25);
                if (c.V0 != 0)
                {
                    c.V0 = mm.ReadU8(c.S0 + 0x25);
                    c.V0 = c.V0 + 0xFF;
                    mm.WriteU8(c.S0 + 0x25, (byte)(c.V0));
                }
                c.V0 = mm.ReadU8(c.S0 + 0x31);
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                }
                else
                {
                    c.A0 = c.S0;
                    c.V0 = mm.ReadU8(c.S0 + 0x31);
                    c.V0 = c.V0 + 0xFF;
                    mm.WriteU8(c.S0 + 0x31, (byte)(c.V0));
                }
                c.A1 = 1;
                c.RA = 0x801D65C4;
                PrimDecreaseBrightness_cat(c, m);
            }
            // While the signed +0x90 is nonzero it counts down, and +0x92 rises by 1 when the new
            // count has bit 4 set and falls by 1 otherwise. From 0x20, counts 31..16 raise +0x92
            // from 8 to 24 and counts 15..0 bring it back to 8.
            updateBlink:;
            c.V0 = (uint)((short)mm.ReadU16(c.S2 + 0x90));
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                mm.WriteU16(c.S2 + 0x90, (ushort)(c.V0));
                c.V0 = c.V0 & 0x10;
                if (c.V0 != 0)
                {
                    c.V0 = mm.ReadU16(c.S2 + 0x92);
                    c.V0 = c.V0 + 1;
                    goto storeBlink;
                }
                c.V0 = mm.ReadU16(c.S2 + 0x92);
                c.V0 = c.V0 - 1;
                goto storeBlink;
            }
            // Once +0x90 is zero, +0x92 is held at 8 every frame.
            c.V0 = 8;
            storeBlink:;
            mm.WriteU16(c.S2 + 0x92, (ushort)(c.V0));
            // First-record sway while byte +0x84 is set. Angle +0x88 grows by 0x100 per frame, and
            // rcos is doubled and shifted right 12, so a 4096 result gives 2. The x corners +0x8
            // and +0x14 are placed 12 either side of the midpoint of +0x20 and +0x2C plus that
            // offset.
            c.V0 = mm.ReadU8(c.S2 + 0x84);
            if (c.V0 != 0)
            {
                c.V0 = mm.ReadU16(c.S2 + 0x88);
                c.S0 = mm.ReadU32(c.S2 + 0x7C);
                c.V0 = c.V0 + 0x100;
                c.A0 = c.V0 << 0x10;
                c.A0 = (uint)(((int)(c.A0)) >> 0x10);
                mm.WriteU16(c.S2 + 0x88, (ushort)(c.V0));
                c.RA = 0x801D6634;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 1;
                c.V1 = (uint)((short)mm.ReadU16(c.S0 + 0x20));
                c.A0 = (uint)((short)mm.ReadU16(c.S0 + 0x2C));
                c.A1 = (uint)(((int)(c.V0)) >> 12);
                c.V1 = c.V1 + c.A0;
                // Adding the sign bit before the arithmetic shift halves toward zero: a sum of −3
                // becomes −2 and then −1, where a plain shift would give −2.
                c.V0 = c.V1 >> 0x1F;
                c.V1 = c.V1 + c.V0;
                c.S1 = (uint)(((int)(c.V1)) >> 1);
                c.V0 = c.A1 - 0xC;
                c.V0 = c.S1 + c.V0;
                mm.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                c.V0 = c.A1 + 0xC;
                c.V0 = c.S1 + c.V0;
                mm.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                // Angle +0x8A grows by 0x200 per frame, and rsin is scaled by 4 before the shift.
                // The top y values are set 40 above +0x22, with +0xA moving with the sine and
                // +0x16 against it.
                c.V0 = mm.ReadU16(c.S2 + 0x8A);
                c.V0 = c.V0 + 0x200;
                c.A0 = c.V0 << 0x10;
                c.A0 = (uint)(((int)(c.A0)) >> 0x10);
                mm.WriteU16(c.S2 + 0x8A, (ushort)(c.V0));
                c.RA = 0x801D6688;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 2;
                c.A0 = (uint)(((int)(c.V0)) >> 12);
                c.S1 = (uint)((short)mm.ReadU16(c.S0 + 0x22));
                c.V0 = c.A0 - 0x28;
                c.V0 = c.S1 + c.V0;
                mm.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
                c.V0 = c.A0 + 0x28;
                c.V0 = c.S1 - c.V0;
                mm.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
            }
            // Second-record sway while byte +0x85 is set. Angle +0x8C grows by 0x38 per frame, and
            // the sine is multiplied by +0x92 before the shift, so the swing follows the 8-to-24
            // oscillation. With +0x92 = 8 and a sine of 4096, the offset is 32768 >> 12 = 8.
            c.V0 = mm.ReadU8(c.S2 + 0x85);
            if (c.V0 != 0)
            {
                c.S0 = mm.ReadU32(c.S2 + 0x7C);
                c.V0 = mm.ReadU16(c.S2 + 0x8C);
                c.S1 = (uint)((short)mm.ReadU16(c.S2 + 0x92));
                c.V0 = c.V0 + 0x38;
                c.A0 = c.V0 << 0x10;
                c.S0 = mm.ReadU32(c.S0);
                c.A0 = (uint)(((int)(c.A0)) >> 0x10);
                mm.WriteU16(c.S2 + 0x8C, (ushort)(c.V0));
                c.RA = 0x801D66E0;
                SoTN_main.rsin(c, m);
                // The 64-bit product fills LO and HI the way a signed multiply does; only LO is
                // read below.
                long product = (long)(int)c.S1 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = (uint)((short)mm.ReadU16(c.S0 + 0x20));
                c.V1 = (uint)((short)mm.ReadU16(c.S0 + 0x2C));
                c.V0 = c.V0 + c.V1;
                c.V1 = c.V0 >> 0x1F;
                c.V0 = c.V0 + c.V1;
                c.S1 = (uint)(((int)(c.V0)) >> 1);
                // +0x14 decides which x corner gets +20 and which gets −20 around the midpoint
                // plus the sine offset, so the two corners are always 40 apart.
                c.V1 = mm.ReadU16(c.S2 + 0x14);
                c.V0 = c.LO;
                if (c.V1 == 0)
                {
                    c.A1 = (uint)(((int)(c.V0)) >> 12);
                }
                else
                {
                    c.A1 = (uint)(((int)(c.V0)) >> 12);
                    c.V0 = c.A1 + 0x14;
                    c.V0 = c.S1 + c.V0;
                    mm.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                    c.V0 = c.A1 - 0x14;
                    goto storeLeft;
                }
                c.V0 = c.A1 - 0x14;
                c.V0 = c.S1 + c.V0;
                mm.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                c.V0 = c.A1 + 0x14;
                storeLeft:;
                c.V0 = c.S1 + c.V0;
                mm.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                // Angle +0x8E grows by 0x64 per frame. The top y values are set 0x70 (112) above
                // +0x22 with a sine swing of up to 4, the same 112 lift the second-stage handler
                // built.
                c.V0 = mm.ReadU16(c.S2 + 0x8E);
                c.V0 = c.V0 + 0x64;
                c.A0 = c.V0 << 0x10;
                c.A0 = (uint)(((int)(c.A0)) >> 0x10);
                mm.WriteU16(c.S2 + 0x8E, (ushort)(c.V0));
                c.RA = 0x801D6758;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 2;
                c.A0 = (uint)(((int)(c.V0)) >> 12);
                c.S1 = (uint)((short)mm.ReadU16(c.S0 + 0x22));
                c.V0 = c.A0 - 0x70;
                c.V0 = c.S1 + c.V0;
                mm.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
                c.V0 = c.A0 + 0x70;
                c.V0 = c.S1 - c.V0;
                mm.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
                // The entity position is then pulled onto the second record. x is +0x8 plus 12
                // when +0x14 is nonzero and minus 12 when zero, and y is +0xA plus 12.
                c.V0 = mm.ReadU16(c.S2 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)((short)mm.ReadU16(c.S0 + 0x8));
                    c.A1 = c.V0 + 0xC;
                }
                else
                {
                    c.V0 = (uint)((short)mm.ReadU16(c.S0 + 0x8));
                    c.A1 = c.V0 - 0xC;
                }
                c.V0 = (uint)((short)mm.ReadU16(c.S0 + 0xA));
                mm.WriteU16(c.S2 + 0x2, (ushort)(c.A1));
                c.A0 = c.V0 + 0xC;
                mm.WriteU16(c.S2 + 0x6, (ushort)(c.A0));
            }
            // If the halfword 0x96 bytes before this entity equals 0x51, the entity is kept; any
            // other value falls into DestroyEntity_cat with the entity address.
            c.V1 = mm.ReadU16(c.S2 - 0x96);
            c.V0 = 0x51;
            if (c.V1 == c.V0)
            {
                goto epilogue;
            }
            destroy:;
            c.A0 = c.S2;
            c.RA = 0x801D67CC;
            DestroyEntity_cat(c, m);
            // Reverses the saves made at entry and releases the 0xA0-byte frame.
            epilogue:;
            c.RA = mm.ReadU32(c.SP + 0x9C);
            c.S2 = mm.ReadU32(c.SP + 0x98);
            c.S1 = mm.ReadU32(c.SP + 0x94);
            c.S0 = mm.ReadU32(c.SP + 0x90);
            c.SP = c.SP + 0xA0;
            return;
            // Handler on the entity in S0. InitializeEntity_cat runs with a table address, then
            // +0x14 gets bit 0 of Random_cat, +0x56 is set to 1 and +0x30 is added to +0x16.
            dt_801D6CE8:;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1314;
            c.RA = 0x801D6CF8;
            InitializeEntity_cat(c, m);
            c.RA = 0x801D6D00;
            Random_cat(c, m);
            c.V1 = mm.ReadU16(c.S0 + 0x16);
            c.A0 = mm.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 & 1;
            mm.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
            c.V0 = 1;
            mm.WriteU16(c.S0 + 0x56, (ushort)(c.V0));
            c.V1 = c.V1 + c.A0;
            mm.WriteU16(c.S0 + 0x16, (ushort)(c.V1));
            goto shortEpilogue;
            // UnkCollisionFunc3_cat runs with a table address. When bit 0 of its result is set,
            // +0x2C advances by one and +0x2E is reset to 0.
            dt_801D6D24:;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2ACC;
            c.RA = 0x801D6D34;
            UnkCollisionFunc3_cat(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                goto shortEpilogue;
            }
            c.V0 = mm.ReadU16(c.S0 + 0x2C);
            mm.WriteU16(c.S0 + 0x2E, (ushort)(0));
            c.V0 = c.V0 + 1;
            mm.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
            goto shortEpilogue;
            // On sub-state 0 a duration is read into +0x80 from a four-entry halfword table at
            // 0x80182AC4, using two random bits; for example, bits 2 read the entry at offset 4.
            // When the duration runs out, +0x2E goes back to 0 and +0x14 is re-rolled from bit 0
            // of Random_cat.
            dt_801D6D54:;
            c.V0 = mm.ReadU16(c.S0 + 0x2E);
            if (c.V0 == 0)
            {
                c.RA = 0x801D6D6C;
                Random_cat(c, m);
                c.V0 = c.V0 & 3;
                c.V0 = c.V0 << 1;
                c.V1 = mm.ReadU16(c.S0 + 0x2E);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = mm.ReadU16(c.At + 0x2AC4);
                c.V1 = c.V1 + 1;
                mm.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
                mm.WriteU16(c.S0 + 0x2E, (ushort)(c.V1));
            }
            c.V0 = mm.ReadU16(c.S0 + 0x80);
            c.V0 = c.V0 - 1;
            mm.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
            c.V0 = c.V0 << 0x10;
            if (c.V0 == 0)
            {
                mm.WriteU16(c.S0 + 0x2E, (ushort)(0));
                c.RA = 0x801D6DB4;
                Random_cat(c, m);
                c.V0 = c.V0 & 1;
                mm.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
            }
            // While the signed +0x52 is zero, +0x2 moves by the halfword at 0x80182A5C + 2 ×
            // +0x50. The step is added when +0x14 is nonzero and subtracted when it is zero.
            c.V0 = (uint)((short)mm.ReadU16(c.S0 + 0x52));
            if (c.V0 == 0)
            {
                c.V0 = mm.ReadU16(c.S0 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = mm.ReadU16(c.S0 + 0x50);
                    c.V1 = mm.ReadU16(c.S0 + 0x2);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = mm.ReadU16(c.At + 0x2A5C);
                    c.V1 = c.V1 + c.V0;
                }
                else
                {
                    c.V0 = mm.ReadU16(c.S0 + 0x50);
                    c.V1 = mm.ReadU16(c.S0 + 0x2);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = mm.ReadU16(c.At + 0x2A5C);
                    c.V1 = c.V1 - c.V0;
                }
                mm.WriteU16(c.S0 + 0x2, (ushort)(c.V1));
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2A48;
            c.A1 = c.S0;
            c.RA = 0x801D6E30;
            // When AnimateEntity_cat returns 0 and GetDistanceToPlayerY_cat gives under 48, a
            // random draw with both low bits clear (one value in four) sets +0x14 to the inverse
            // of bit 0 of GetSideToPlayer_cat.
            AnimateEntity_cat(c, m);
            if (c.V0 == 0)
            {
                c.RA = 0x801D6E40;
                GetDistanceToPlayerY_cat(c, m);
                c.V0 = (uint)(((int)(c.V0)) < 48 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.RA = 0x801D6E54;
                    Random_cat(c, m);
                    c.V0 = c.V0 & 3;
                    if (c.V0 == 0)
                    {
                        c.RA = 0x801D6E68;
                        GetSideToPlayer_cat(c, m);
                        c.V0 = c.V0 & 1;
                        c.V0 = c.V0 ^ 1;
                        mm.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                    }
                }
            }
            // CheckColliderOffsets_cat gets a table address and +0x14. Unless the low byte of its
            // result is 2, +0x14 is flipped.
            c.A1 = mm.ReadU16(c.S0 + 0x14);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2AE4;
            c.RA = 0x801D6E88;
            CheckColliderOffsets_cat(c, m);
            c.V0 = c.V0 & 0xFF;
            c.V1 = 2;
            if (c.V0 == c.V1)
            {
                goto shortEpilogue;
            }
            c.V0 = mm.ReadU16(c.S0 + 0x14);
            c.V0 = c.V0 ^ 1;
            mm.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
            goto shortEpilogue;
            // A nonzero return from AnimateEntity_cat just exits. On 0, +0x80 is set to 0xF0, or
            // to 4 when +0x30 is nonzero, bit 0x100 of +0x34 is cleared with the mask 0xFFFFFEFF,
            // and SetStep_cat(4) is called.
            dt_801D6EAC:;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2A70;
            c.A1 = c.S0;
            c.RA = 0x801D6EBC;
            AnimateEntity_cat(c, m);
            if (c.V0 != 0)
            {
                c.V0 = 0xF0;
                goto shortEpilogue;
            }
            c.V0 = 0xF0;
            c.V1 = 0xFFFFFEFF;
            mm.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
            c.V0 = mm.ReadU32(c.S0 + 0x34);
            c.A0 = mm.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 & c.V1;
            if (c.A0 == 0)
            {
                mm.WriteU32(c.S0 + 0x34, (uint)(c.V0));
            }
            else
            {
                mm.WriteU32(c.S0 + 0x34, (uint)(c.V0));
                c.V0 = 4;
                mm.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
            }
            c.A0 = 4;
            goto setStep;
            // Sub-state 0 counts +0x80 down. At zero it clears +0x1E, sets bit 4 in byte +0x19,
            // calls PlaySfxPositional_cat with 0x6CC and moves to sub-state 1.
            dt_801D6EF0:;
            c.V1 = mm.ReadU16(c.S0 + 0x2E);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)(c.V1)) < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)(c.V1)) < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto shortEpilogue;
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 != c.V0)
                    {
                        goto shortEpilogue;
                    }
                    goto subStepTwo;
                }
                c.V0 = mm.ReadU16(c.S0 + 0x80);
                c.V0 = c.V0 - 1;
                mm.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
                c.V0 = c.V0 << 0x10;
                if (c.V0 != 0)
                {
                    c.A0 = 0x6CC;
                    goto shortEpilogue;
                }
                c.A0 = 0x6CC;
                c.V0 = mm.ReadU8(c.S0 + 0x19);
                mm.WriteU16(c.S0 + 0x1E, (ushort)(0));
                c.V0 = c.V0 | 4;
                mm.WriteU8(c.S0 + 0x19, (byte)(c.V0));
                c.RA = 0x801D6F5C;
                PlaySfxPositional_cat(c, m);
                c.V0 = mm.ReadU16(c.S0 + 0x2E);
                c.V0 = c.V0 + 1;
                goto storeSubStep;
            }
            // Sub-state 1 acts only when the global word at 0x8003C998 is a multiple of 3.
            // Multiplying by 0xAAAAAAAB and shifting HI right 1 gives the word divided by 3, and
            // that quotient × 3 equals the word only when there is no remainder. For 9, HI is 6,
            // the quotient is 3 and 9 matches; for 10 the quotient is also 3 and 9 differs.
            c.V0 = 0xAAAA0000;
            c.A0 = 0x80040000;
            c.A0 = mm.ReadU32(c.A0 - 0x3668);
            c.V0 = c.V0 | 0xAAAB;
            ulong frameProduct = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)frameProduct;
            c.HI = (uint)(frameProduct >> 32);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            if (c.A0 == c.V0)
            {
                // Each such tick bumps +0x80 and sets +0x1E to 16 when the new count is odd, or to
                // −16 (stored as 0xFFF0) when even. Starting from 0, on the ninth tick +0x19 and
                // +0x1E are cleared and +0x2E advances.
                c.V0 = mm.ReadU16(c.S0 + 0x80);
                c.V0 = c.V0 + 1;
                mm.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
                c.V0 = mm.ReadU16(c.S0 + 0x80);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.V0 = 0x10;
                }
                else
                {
                    c.V0 = 0x10;
                    c.V0 = 0xFFFFFFF0;
                }
                mm.WriteU16(c.S0 + 0x1E, (ushort)(c.V0));
            }
            c.V0 = (uint)((short)mm.ReadU16(c.S0 + 0x80));
            c.V0 = (uint)(((int)(c.V0)) < 9 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto shortEpilogue;
            }
            c.V0 = mm.ReadU16(c.S0 + 0x2E);
            mm.WriteU8(c.S0 + 0x19, (byte)(0));
            mm.WriteU16(c.S0 + 0x1E, (ushort)(0));
            c.V0 = c.V0 + 1;
            storeSubStep:;
            mm.WriteU16(c.S0 + 0x2E, (ushort)(c.V0));
            goto shortEpilogue;
            // Sub-state 2 plays the animation table at 0x80182AA8 when +0x30 is nonzero, or
            // 0x80182A8C when it is zero. When AnimateEntity_cat returns 0, +0x3E is set to 0,
            // +0x3C to 3, +0x34 is loaded from offset 0xB14 of the structure pointed to by the
            // word at 0x8003C808, and SetStep_cat(2) is called.
            subStepTwo:;
            c.V0 = mm.ReadU16(c.S0 + 0x30);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2AA8;
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x2A8C;
            }
            c.A1 = c.S0;
            c.RA = 0x801D7010;
            AnimateEntity_cat(c, m);
            if (c.V0 != 0)
            {
                c.V0 = 3;
                goto shortEpilogue;
            }
            c.V0 = 3;
            mm.WriteU16(c.S0 + 0x3E, (ushort)(0));
            mm.WriteU16(c.S0 + 0x3C, (ushort)(c.V0));
            c.V0 = 0x80040000;
            c.V0 = mm.ReadU32(c.V0 - 0x37F8);
            c.V0 = mm.ReadU32(c.V0 + 0xB14);
            c.A0 = 2;
            mm.WriteU32(c.S0 + 0x34, (uint)(c.V0));
            setStep:;
            c.RA = 0x801D7040;
            SetStep_cat(c, m);
            // Exit for the S0-based handlers: it reloads only RA and S0 and pops 0x18 bytes.
            shortEpilogue:;
            c.RA = mm.ReadU32(c.SP + 0x14);
            c.S0 = mm.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }
    }
}
