/*
 * Updates the entity whose address arrives in A0 and stays in S2, together with companion entities
 * kept in the following 0xBC-byte slots at S2+0xBC, S2+0x178 and S2+0x234. A pre-pass first reacts
 * to bit 0x100 of the word at +0x34, or to the low nibble of the byte at +0x48, by forcing a step
 * through SetStep_no3. Only after that is the step halfword at +0x2C read, so a forced step is
 * handled in the same call. Steps below 13 jump through a 13-entry table of code addresses to
 * handlers, most of which branch again on the substep halfword at +0x2E and move on by calling the
 * routine at 0x801C58C4 or SetStep_no3. Handlers normally finish at block_40, which turns the
 * halfword at +0x56 into a record index and copies four fields back into the entity; the destroy
 * path skips that, and an unlisted table value is called through the dispatcher and returns at
 * once.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static unsafe partial class SoTN_no3
{
    /// <summary>
    /// A0 holds the entity address, and every result is written to memory rather than returned. The
    /// 0x78-byte frame keeps S0–S5 and RA at SP+0x58..0x70, and a result word at SP+0x20 that the
    /// calls given SP+0x20 in A2 fill in. The words at SP+0x10, +0x14 and +0x18 carry extra
    /// arguments beyond A0–A3 for func_801CC5A4 and the routine at 0x801C8C84.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFireWarg(CpuContext c, IMemory m)
    {
        // Every register this method changes is stored here and reloaded at block_44, so on that
        // exit callers see S0–S5, RA and SP unchanged.
        c.SP = (uint)((int)c.SP - 0x78);
        m.WriteU32((uint)(c.SP + 0x60), c.S2);
        // S2 stays the entity address for the whole method. Offsets 0xBC, 0x178 and 0x234 are one,
        // two and three 0xBC-byte strides past it, so writes at +0xF0, +0xF6 or +0x11C land on
        // fields +0x34, +0x3A and +0x60 of the slot at +0xBC.
        c.S2 = c.A0;
        m.WriteU32((uint)(c.SP + 0x70), c.RA);
        m.WriteU32((uint)(c.SP + 0x6C), c.S5);
        m.WriteU32((uint)(c.SP + 0x68), c.S4);
        m.WriteU32((uint)(c.SP + 0x64), c.S3);
        m.WriteU32((uint)(c.SP + 0x5C), c.S1);
        m.WriteU32((uint)(c.SP + 0x58), c.S0);
        c.V0 = m.ReadU32((uint)(c.S2 + 0x34));
        // S5 keeps the step as it was on entry, so the "already in step 0xB" and "already in step
        // 4" tests below compare against the step before any SetStep_no3 call made here.
        c.S5 = m.ReadU16((uint)(c.S2 + 0x2C));
        c.V0 = c.V0 & 0x100;
        // Bit 0x100 of the word at +0x34 selects the forced-step pre-pass; without it, control
        // drops to the +0x48 nibble check further down.
        if (c.V0 != 0) {
            c.V0 = m.ReadU16((uint)(c.S2 + 0x30));
            // A nonzero halfword at +0x30 takes the re-setup block. When it is zero, the entity is
            // forced to step 0xB, unless it is already in that step, in which case its step runs
            // untouched.
            if (c.V0 != 0) {
                c.S4 = c.S2 + 0xBC;
            } else {
                c.S4 = c.S2 + 0xBC;
                c.V1 = c.S5 & 0xFFFF;
                c.V0 = 0xB;
                if (c.V1 == c.V0) {
                    c.A0 = 0xB;
                    goto block_1;
                }
                c.A0 = 0xB;
                // Both words at +0x8 and +0xC are zeroed before step 0xB is set, so that step
                // starts from zero in those fields.
                m.WriteU32((uint)(c.S2 + 0x8), 0);
                m.WriteU32((uint)(c.S2 + 0xC), 0);
                goto block_0;
            }
            // A0 becomes the mask 0xFEFFFEFF, which clears bits 0x100 and 0x1000000. Clearing
            // 0x100 here makes the top test fail on the next call unless the bit is set again, so
            // this block runs once per setting. A1 = 0x400400 holds the bits set afterwards.
            c.A0 = 0xFEFF0000;
            c.A0 = c.A0 | 0xFEFF;
            c.A1 = 0x400000;
            c.A1 = c.A1 | 0x400;
            c.V1 = 0x94;
            c.V0 = m.ReadU32((uint)(c.S2 + 0x34));
            c.S3 = 0;
            m.WriteU16((uint)(c.S2 + 0x30), (ushort)0);
            // 0x94 goes into +0x3A of both the entity and its +0xBC slot, since +0xF6 is
            // 0xBC+0x3A.
            m.WriteU16((uint)(c.S2 + 0xF6), (ushort)c.V1);
            m.WriteU16((uint)(c.S2 + 0x3A), (ushort)c.V1);
            c.V0 = c.V0 & c.A0;
            m.WriteU32((uint)(c.S2 + 0x34), c.V0);
            // The slot's flags at +0xF0 are masked the same way, but the last store writes the
            // entity's new +0x34 value over them. The slot therefore ends with an exact copy of
            // the entity's flags, with 0x400400 set.
            c.V0 = m.ReadU32((uint)(c.S2 + 0xF0));
            c.V1 = m.ReadU32((uint)(c.S2 + 0x34));
            c.V0 = c.V0 & c.A0;
            c.V1 = c.V1 | c.A1;
            m.WriteU32((uint)(c.S2 + 0x34), c.V1);
            c.V1 = 0x400000;
            m.WriteU32((uint)(c.S2 + 0xF0), c.V0);
            c.V0 = m.ReadU32((uint)(c.S2 + 0xF0));
            c.A0 = m.ReadU32((uint)(c.S2 + 0x34));
            c.V0 = c.V0 | c.V1;
            m.WriteU32((uint)(c.S2 + 0xF0), c.V0);
            m.WriteU32((uint)(c.S2 + 0xF0), c.A0);
            // The word at 0x8003C808 (0x80040000 − 0x37F8) is used as a base address, and the
            // halfword at base+0x1724 becomes the entity's +0x3E. The same base is read again in
            // block_20 and block_34 at other offsets.
            c.V0 = 0x80040000;
            c.V0 = m.ReadU32((uint)(c.V0 - 0x37F8));
            c.V1 = m.ReadU16((uint)(c.S2 + 0x40));
            c.A0 = m.ReadU16((uint)(c.V0 + 0x1724));
            c.V0 = m.ReadU16((uint)(c.S2 + 0x40));
            c.A1 = 0x10;
            // Points the +0xBC slot's +0x60 field (entity+0x11C) back at the entity, and gives the
            // slot the entity's +0x40 halfword at its own +0x40 (entity+0xFC).
            m.WriteU32((uint)(c.S2 + 0x11C), c.S2);
            m.WriteU16((uint)(c.S2 + 0xFC), (ushort)c.V0);
            m.WriteU16((uint)(c.S2 + 0xFC), (ushort)c.V1);
            m.WriteU16((uint)(c.S2 + 0x3E), (ushort)c.A0);
            // Writes the byte 0x10 into 11 bytes, +0x6D through +0x77, of both the entity and the
            // +0xBC slot. S3 counts 0..10: each pass stores the entity byte, increments, exits
            // once S3 reaches 11, and otherwise stores the slot byte. Interrupts.Poll is called on
            // every pass.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c,m);
                c.V0 = c.S2 + c.S3;
                c.V1 = c.S4 + c.S3;
                c.S3 = (uint)((int)c.S3 + 1);
                m.WriteU8((uint)(c.V0 + 0x6D), (byte)c.A1);
                c.V0 = (uint)((int)c.S3 < 0xB ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                m.WriteU8((uint)(c.V1 + 0x6D), (byte)c.A1);
            }
            // Stores the slot byte for index 10, which the loop's exit skipped.
            m.WriteU8((uint)(c.V1 + 0x6D), (byte)c.A1);
            // Compares against the step saved on entry. If it was already 4, the re-setup ends
            // without a new step and without new values at +0x8 and +0xC.
            c.V1 = c.S5 & 0xFFFF;
            c.V0 = 4;
            if (c.V1 == c.V0) {
                goto block_1;
            }
            c.A0 = 4;
            // Enters step 4, then calls the routine at 0x801C58C4 with A0 = 1, and then sets +0xC
            // to 0xFFFB0000.
            c.RA = 0x801CCA94;
            SetStep_no3(c,m);
            c.A0 = 1;
            c.RA = 0x801CCA9C;
            Dispatcher.Call(c, m, 0x801C58C4);
            c.V1 = m.ReadU16((uint)(c.S2 + 0x14));
            c.V0 = 0xFFFB0000;
            m.WriteU32((uint)(c.S2 + 0xC), c.V0);
            // +0x8 becomes 0x10000|0x8000 = 0x18000 when the halfword at +0x14 is 0, and
            // 0xFFFE0000|0x8000 = 0xFFFE8000 when it is nonzero, so the sign follows +0x14.
            if (c.V1 == 0) {
                c.V0 = 0x10000;
            } else {
                c.V0 = 0x10000;
                c.V0 = 0xFFFE0000;
            }
            c.V0 = c.V0 | 0x8000;
            m.WriteU32((uint)(c.S2 + 0x8), c.V0);
            goto block_1;
        }
        // Without bit 0x100, the low four bits of the byte at +0x48 gate the rest of the pre-pass;
        // a zero nibble goes straight to the step dispatch.
        c.V0 = m.ReadU8((uint)(c.S2 + 0x48));
        c.V0 = c.V0 & 0xF;
        if (c.V0 == 0) {
            goto block_1;
        }
        // The signed halfword at +0x86 is halved whenever it is 0x10 or more, and adding the sign
        // bit before the shift rounds toward zero. From the 0x80 set in block_2, successive passes
        // give 0x40, 0x20, 0x10 and then 8, after which it stays put.
        c.V0 = m.ReadU16((uint)(c.S2 + 0x86));
        c.A0 = c.V0 << 16;
        c.V1 = (uint)((int)c.A0 >> 16);
        c.V0 = (uint)((int)c.V1 < 0x10 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = c.S5 - 2;
        } else {
            c.V0 = c.S5 - 2;
            c.V0 = c.A0 >> 31;
            c.V0 = c.V1 + c.V0;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU16((uint)(c.S2 + 0x86), (ushort)c.V0);
            c.V0 = c.S5 - 2;
        }
        // (step − 2), masked to 16 bits, is below 2 only for steps 2 and 3; steps 0 and 1 wrap to
        // 0xFFFE or 0xFFFF and fail. Every other step goes straight to dispatch.
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
        if (c.V0 == 0) {
            goto block_1;
        }
        // From step 2 or 3 the entity moves to step 0xA only when +0x30 is zero. A0 is loaded on
        // both paths, but only SetStep_no3 at block_0 uses it.
        c.V0 = m.ReadU16((uint)(c.S2 + 0x30));
        if (c.V0 != 0) {
            c.A0 = 0xA;
            goto block_1;
        }
        c.A0 = 0xA;
    // block_0 is shared by the forced steps 0xB and 0xA, with the step value already in A0.
    block_0:
        c.RA = 0x801CCB2C;
        SetStep_no3(c,m);
    // block_1 rereads the step from +0x2C instead of using S5, so a step stored by SetStep_no3
    // just above is dispatched in this same call. A step of 13 or more skips every handler and
    // goes to block_40.
    block_1:
        c.V1 = m.ReadU16((uint)(c.S2 + 0x2C));
        c.V0 = (uint)(c.V1 < 0xD ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto block_40;
        }
        c.V0 = c.V1 << 2;
        // The table word is at 0x801B7698 + step × 4; step 3, for example, reads 0x801B76A4. The
        // loaded value is a code address, which the switch maps to a label.
        c.At = 0x801B0000;
        c.At = c.At + c.V0;
        c.V0 = m.ReadU32((uint)(c.At + 0x7698));
        switch (c.V0)
        {
            case 0x801CCB58: {
                goto block_2;
            }
            case 0x801CCC10: {
                goto block_4;
            }
            case 0x801CCC3C: {
                goto block_5;
            }
            case 0x801CCC94: {
                goto block_6;
            }
            case 0x801CCF30: {
                goto block_14;
            }
            case 0x801CD2A8: {
                goto block_17;
            }
            case 0x801CD2E8: {
                goto block_18;
            }
            case 0x801CD40C: {
                goto block_21;
            }
            case 0x801CD42C: {
                goto block_22;
            }
            case 0x801CD43C: {
                goto block_23;
            }
            case 0x801CD534: {
                goto block_25;
            }
            case 0x801CD6EC: {
                goto block_32;
            }
            case 0x801CD880: {
                goto block_34;
            }
            // A table value outside the 13 listed cases is called through the dispatcher, and the
            // method returns right after it without going through block_40 or block_44.
            default: {
                Dispatcher.Call(c, m, c.V0);
                return;
            }
        }
    // block_2 makes the +0xBC slot with CreateEntityFromCurrentEntity_no3(0x30, slot). It records
    // the slot at entity+0x60 and the entity at the slot's +0x5C (entity+0x118), then calls
    // InitializeEntity_no3 with one of two addresses chosen by +0x30.
    block_2:
        c.S4 = c.S2 + 0xBC;
        c.A0 = 0x30;
        c.A1 = c.S4;
        m.WriteU32((uint)(c.S2 + 0x60), c.S4);
        c.RA = 0x801CCB6C;
        CreateEntityFromCurrentEntity_no3(c,m);
        c.V0 = m.ReadU16((uint)(c.S2 + 0x30));
        // With +0x30 nonzero, InitializeEntity_no3 uses 0x80180B30 and a second slot at +0x178 is
        // made from 0x31. +0x56 is set to 0x32, and the first slot's +0x60 (entity+0x11C) points
        // at the second slot. The second slot's +0x5C and +0x60 (entity+0x1D4 and +0x1D8) point
        // back at the entity.
        if (c.V0 == 0) {
            m.WriteU32((uint)(c.S2 + 0x118), c.S2);
        } else {
            m.WriteU32((uint)(c.S2 + 0x118), c.S2);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xB30;
            c.S3 = c.S2 + 0x178;
            c.RA = 0x801CCB8C;
            InitializeEntity_no3(c,m);
            c.S4 = c.S3;
            c.A0 = 0x31;
            c.A1 = c.S4;
            c.V0 = 0x32;
            m.WriteU16((uint)(c.S2 + 0x56), (ushort)c.V0);
            m.WriteU32((uint)(c.S2 + 0x11C), c.S4);
            c.RA = 0x801CCBA8;
            CreateEntityFromCurrentEntity_no3(c,m);
            m.WriteU32((uint)(c.S2 + 0x1D4), c.S2);
            m.WriteU32((uint)(c.S2 + 0x1D8), c.S2);
            goto block_3;
        }
        // With +0x30 zero, only the +0xBC slot exists and the entity is initialized from
        // 0x80180B24.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xB24;
        c.RA = 0x801CCBC4;
        InitializeEntity_no3(c,m);
    // S4 is whichever slot was made last, so its +0x60 is set to the entity. The halfword at +0x14
    // becomes the inverted low bit of the 0x801C4FD4 result: a result of 0 gives 1, and a result
    // of 1 gives 0.
    block_3:
        m.WriteU32((uint)(c.S4 + 0x60), c.S2);
        c.RA = 0x801CCBCC;
        Dispatcher.Call(c, m, 0x801C4FD4);
        c.V0 = c.V0 ^ 1;
        c.V0 = c.V0 & 1;
        m.WriteU16((uint)(c.S2 + 0x14), (ushort)c.V0);
        c.V0 = m.ReadU16((uint)(c.S2 + 0x14));
        // The halfword at +0x2 moves 0x20 in a direction set by +0x14: minus 0x20 when +0x14 is 1,
        // plus 0x20 when it is 0.
        if (c.V0 != 0) {
            c.V0 = m.ReadU16((uint)(c.S2 + 0x2));
            c.V0 = c.V0 - 0x20;
        } else {
            c.V0 = m.ReadU16((uint)(c.S2 + 0x2));
            c.V0 = c.V0 + 0x20;
        }
        m.WriteU16((uint)(c.S2 + 0x2), (ushort)c.V0);
        // Seeds +0x86 with 0x80, the value that the +0x48 check at the top halves on later calls.
        c.V0 = 0x80;
        m.WriteU16((uint)(c.S2 + 0x86), (ushort)c.V0);
        goto block_40;
    // block_4 passes 0x801829DC to the routine at 0x801C5074 and moves to step 2 only when bit 0
    // of its result is set.
    block_4:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x29DC;
        c.RA = 0x801CCC20;
        Dispatcher.Call(c, m, 0x801C5074);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            goto block_40;
        }
        c.A0 = 2;
        c.RA = 0x801CCC34;
        SetStep_no3(c,m);
        goto block_40;
    // block_5 passes 0x8018281C (or 0x80182824 when +0x30 is nonzero) in A0, with the entity in
    // A1, to 0x801C4D94; most handlers below use the same pairing. It moves to step 3 when the
    // 0x801C4F64 result is below 0x80 as a signed word, or when the byte at +0x48 is nonzero.
    block_5:
        c.V0 = m.ReadU16((uint)(c.S2 + 0x30));
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x281C;
        if (c.V0 != 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2824;
        }
        c.A1 = c.S2;
        c.RA = 0x801CCC60;
        Dispatcher.Call(c, m, 0x801C4D94);
        c.RA = 0x801CCC68;
        Dispatcher.Call(c, m, 0x801C4F64);
        c.V0 = (uint)((int)c.V0 < 0x80 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = m.ReadU8((uint)(c.S2 + 0x48));
            if (c.V0 == 0) {
                goto block_40;
            }
        }
        c.A0 = 3;
        c.RA = 0x801CCC8C;
        SetStep_no3(c,m);
        goto block_40;
    // block_6 first calls func_801CC90C, then keeps the 0x801C4F64 result in S5 for the threshold
    // tests below.
    block_6:
        c.A0 = c.S2;
        c.RA = 0x801CCC9C;
        func_801CC90C(c,m);
        c.RA = 0x801CCCA4;
        Dispatcher.Call(c, m, 0x801C4F64);
        c.V1 = (uint)(short)m.ReadU16((uint)(c.S2 + 0x80));
        c.S5 = c.V0;
        // A nonzero signed +0x80 acts as a countdown: it is decremented, +0x52 is cleared, and
        // nothing else runs in this call. The 0x10 stored below, for example, holds the handler
        // here for 16 calls before the mode logic runs again.
        if (c.V1 == 0) {
            c.V0 = c.V1;
        } else {
            c.V0 = c.V1;
            c.V0 = c.V0 - 1;
            m.WriteU16((uint)(c.S2 + 0x80), (ushort)c.V0);
            m.WriteU16((uint)(c.S2 + 0x52), (ushort)0);
            goto block_40;
        }
        // The byte at +0x7C selects one of two modes. Mode 0 uses 0x801827DC/0x801827EC and the
        // table at 0x801829EC; mode 1 uses 0x801827FC/0x8018280C and the table at 0x80182A04.
        c.V0 = m.ReadU8((uint)(c.S2 + 0x7C));
        if (c.V0 == 0) {
            c.V0 = m.ReadU16((uint)(c.S2 + 0x30));
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x27DC;
            if (c.V0 != 0) {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x27EC;
            }
            c.A1 = c.S2;
            c.RA = 0x801CCCF8;
            Dispatcher.Call(c, m, 0x801C4D94);
            c.S0 = c.V0;
            c.V0 = c.S0 & 0xFF;
            // The +0x8 update runs when the low byte of the result is 0 or bit 0x80 is set. A
            // nonzero low byte without 0x80 goes straight to the S5 threshold test.
            if (c.V0 == 0) {
                c.V0 = c.S0 & 0x80;
            } else {
                c.V0 = c.S0 & 0x80;
                if (c.V0 == 0) {
                    c.V0 = c.S5 & 0xFFFF;
                    goto block_8;
                }
                c.V0 = c.S5 & 0xFFFF;
            }
            // The table index is (byte at +0x50) − 1, kept to 8 bits, times 4; a +0x50 of 3 reads
            // the word at 0x801829EC + 8. In mode 0 the word is stored as is when +0x14 is nonzero
            // and negated when it is zero; mode 1 does the opposite.
            c.V0 = m.ReadU8((uint)(c.S2 + 0x50));
            c.V1 = m.ReadU16((uint)(c.S2 + 0x14));
            if (c.V1 == 0) {
                c.S0 = c.V0 - 1;
            } else {
                c.S0 = c.V0 - 1;
                c.V0 = c.S0 & 0xFF;
                c.V0 = c.V0 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = m.ReadU32((uint)(c.At + 0x29EC));
                m.WriteU32((uint)(c.S2 + 0x8), c.V0);
                goto block_7;
            }
            c.V0 = c.S0 & 0xFF;
            c.V0 = c.V0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = m.ReadU32((uint)(c.At + 0x29EC));
            c.V0 = 0u - c.V0;
            m.WriteU32((uint)(c.S2 + 0x8), c.V0);
        block_7:
            c.V0 = c.S5 & 0xFFFF;
        // Mode 0 switches to mode 1 once S5 is below 0x50; otherwise nothing changes and control
        // goes to block_10.
        block_8:
            c.V0 = (uint)(c.V0 < 0x50 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 1;
                goto block_10;
            }
            // The switch sets +0x7C to 1 and starts a 16-call countdown in +0x80. Below, +0x50 is
            // then replaced by 7 minus its value.
            c.V0 = 1;
            c.V1 = m.ReadU16((uint)(c.S2 + 0x50));
            m.WriteU8((uint)(c.S2 + 0x7C), (byte)c.V0);
            c.V0 = 0x10;
            m.WriteU16((uint)(c.S2 + 0x80), (ushort)c.V0);
            c.V0 = 0x7;
        } else {
            c.V0 = m.ReadU16((uint)(c.S2 + 0x30));
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x27FC;
            if (c.V0 != 0) {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x280C;
            }
            c.A1 = c.S2;
            c.RA = 0x801CCDAC;
            Dispatcher.Call(c, m, 0x801C4D94);
            c.S0 = c.V0;
            c.V1 = c.S0 & 0xFF;
            c.V0 = 1;
            // A low result byte of exactly 1 leaves +0x8 unchanged. Any other value recomputes
            // +0x8 from the 0x80182A04 table with the same index rule.
            if (c.V1 == c.V0) {
                c.V0 = c.S5 & 0xFFFF;
            } else {
                c.V0 = c.S5 & 0xFFFF;
                c.V0 = m.ReadU8((uint)(c.S2 + 0x50));
                c.V1 = m.ReadU16((uint)(c.S2 + 0x14));
                if (c.V1 == 0) {
                    c.S0 = c.V0 - 1;
                } else {
                    c.S0 = c.V0 - 1;
                    c.V0 = c.S0 & 0xFF;
                    c.V0 = c.V0 << 2;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = m.ReadU32((uint)(c.At + 0x2A04));
                    c.V0 = 0u - c.V0;
                    goto block_9;
                }
                c.V0 = c.S0 & 0xFF;
                c.V0 = c.V0 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = m.ReadU32((uint)(c.At + 0x2A04));
            block_9:
                m.WriteU32((uint)(c.S2 + 0x8), c.V0);
                c.V0 = c.S5 & 0xFFFF;
            }
            // Mode 1 returns to mode 0 when S5 is 0x79 or more. Because of the gap between 0x50
            // and 0x79, S5 values in between change neither mode.
            c.V0 = (uint)(c.V0 < 0x79 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 0x10;
                goto block_10;
            }
            c.V0 = 0x10;
            c.V1 = m.ReadU16((uint)(c.S2 + 0x50));
            m.WriteU16((uint)(c.S2 + 0x80), (ushort)c.V0);
            c.V0 = 0x7;
            m.WriteU8((uint)(c.S2 + 0x7C), (byte)0);
        }
        // This tail is shared by both switches: +0x50 becomes 7 − old value, so 3 turns into 4 and
        // 4 turns back into 3, which also changes the table index used above.
        c.V0 = c.V0 - c.V1;
        m.WriteU16((uint)(c.S2 + 0x50), (ushort)c.V0);
    // block_10 runs UnkCollisionFunc2_no3 with 0x801829D4. While the signed +0x82 is nonzero, it
    // is decremented and the checks below are skipped.
    block_10:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x29D4;
        c.RA = 0x801CCE44;
        UnkCollisionFunc2_no3(c,m);
        c.V0 = (uint)(short)m.ReadU16((uint)(c.S2 + 0x82));
        if (c.V0 == 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = c.V1 - 1;
            m.WriteU16((uint)(c.S2 + 0x82), (ushort)c.V0);
            goto block_40;
        }
        // +0x14 is compared with a fresh 0x801C4FD4 result. Equal values lead to step 5 when +0x30
        // is zero and to step 4 when it is nonzero. Unequal values lead to step 4 when S5 is below
        // 0x48, and otherwise to block_12.
        c.S0 = m.ReadU16((uint)(c.S2 + 0x14));
        c.RA = 0x801CCE6C;
        Dispatcher.Call(c, m, 0x801C4FD4);
        if (c.S0 != c.V0) {
            c.V0 = c.S5 & 0xFFFF;
        } else {
            c.V0 = c.S5 & 0xFFFF;
            c.V0 = m.ReadU16((uint)(c.S2 + 0x30));
            if (c.V0 != 0) {
                goto block_11;
            }
            c.A0 = 5;
            c.RA = 0x801CCE8C;
            SetStep_no3(c,m);
            goto block_40;
        }
        c.V0 = (uint)(c.V0 < 0x48 ? 1 : 0);
        if (c.V0 == 0) {
            goto block_12;
        }
    block_11:
        c.A0 = 4;
        c.RA = 0x801CCEA8;
        SetStep_no3(c,m);
        goto block_40;
    // block_12 calls the routine whose address is stored at 0x8003C7BC (0x80040000 − 0x3844). It
    // passes A0 = signed +0x2 minus 0x38 when +0x14 is nonzero (plus 0x38 when zero), A1 = signed
    // +0x6, A2 = SP+0x20 for the result word, and A3 = 0.
    block_12:
        c.V0 = m.ReadU16((uint)(c.S2 + 0x14));
        if (c.V0 == 0) {
            c.A2 = c.SP + 0x20;
        } else {
            c.A2 = c.SP + 0x20;
            c.A3 = 0;
            c.A1 = (uint)(short)m.ReadU16((uint)(c.S2 + 0x6));
            c.A0 = (uint)(short)m.ReadU16((uint)(c.S2 + 0x2));
            c.V0 = 0x80040000;
            c.V0 = m.ReadU32((uint)(c.V0 - 0x3844));
            c.A0 = c.A0 - 0x38;
            goto block_13;
        }
        c.A3 = 0;
        c.A1 = (uint)(short)m.ReadU16((uint)(c.S2 + 0x6));
        c.A0 = (uint)(short)m.ReadU16((uint)(c.S2 + 0x2));
        c.V0 = 0x80040000;
        c.V0 = m.ReadU32((uint)(c.V0 - 0x3844));
        c.A0 = c.A0 + 0x38;
    block_13:
        c.RA = 0x801CCEFC;
        Dispatcher.Call(c, m, c.V0);
        // func_801CC6F8 runs when the signed +0x86 is zero, or when both low bits of the word at
        // SP+0x20 are set (value & 3 == 3); otherwise the handler ends.
        c.V0 = (uint)(short)m.ReadU16((uint)(c.S2 + 0x86));
        if (c.V0 == 0) {
            c.V1 = 3;
        } else {
            c.V1 = 3;
            c.V0 = m.ReadU32((uint)(c.SP + 0x20));
            c.V0 = c.V0 & 3;
            if (c.V0 != c.V1) {
                goto block_40;
            }
        }
        c.A0 = c.S2;
        c.RA = 0x801CCF28;
        func_801CC6F8(c,m);
        goto block_40;
    // block_14, like block_25, block_32 and block_34, decodes the substep at +0x2E: 0, 1 and 2
    // each have their own code, and any other value ends the handler. The signed "< 2" test only
    // lets 0 through, because 1 was taken by the first compare and a halfword read this way is
    // never negative.
    block_14:
        c.A0 = c.S2;
        c.RA = 0x801CCF38;
        func_801CC90C(c,m);
        c.V1 = m.ReadU16((uint)(c.S2 + 0x2E));
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto block_40;
                }
            } else {
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto block_40;
                }
                goto block_16;
            }
            // Substep 0 waits for a zero low byte from 0x801C4D94 with 0x80182848/0x80182850. It
            // then calls 0x801C58C4 with 1 and sets +0xC = 0xFFFB0000, and +0x8 = 0xFFFD0000 when
            // +0x14 is nonzero or 0x30000 when it is zero.
            c.V0 = m.ReadU16((uint)(c.S2 + 0x30));
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2848;
            if (c.V0 != 0) {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x2850;
            }
            c.A1 = c.S2;
            c.RA = 0x801CCF98;
            Dispatcher.Call(c, m, 0x801C4D94);
            c.S0 = c.V0;
            c.V0 = c.S0 & 0xFF;
            if (c.V0 != 0) {
                goto block_40;
            }
            c.A0 = 1;
            c.RA = 0x801CCFB0;
            Dispatcher.Call(c, m, 0x801C58C4);
            c.V1 = m.ReadU16((uint)(c.S2 + 0x14));
            c.V0 = 0xFFFB0000;
            if (c.V1 == 0) {
                m.WriteU32((uint)(c.S2 + 0xC), c.V0);
            } else {
                m.WriteU32((uint)(c.S2 + 0xC), c.V0);
                c.V0 = 0xFFFD0000;
                m.WriteU32((uint)(c.S2 + 0x8), c.V0);
                goto block_40;
            }
            c.V0 = 0x30000;
            m.WriteU32((uint)(c.S2 + 0x8), c.V0);
            goto block_40;
        }
        // Substep 1 makes the 0x801C4D94 call with 0x80182858/0x80182868 and ignores its result.
        // The limit checks below only run while the word at +0x8 is nonzero.
        c.V0 = m.ReadU16((uint)(c.S2 + 0x30));
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x2858;
        if (c.V0 != 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2868;
        }
        c.A1 = c.S2;
        c.RA = 0x801CCFFC;
        Dispatcher.Call(c, m, 0x801C4D94);
        c.A1 = m.ReadU32((uint)(c.S2 + 0x8));
        // S5 becomes +0x2 moved 0x30 in the direction given by the sign of +0x8, and the halfword
        // at 0x8007308E is added to it. On the negative side the sum is compared with 0x30; on the
        // positive side it is compared with the word at 0x800730C8 minus 0x30.
        if (c.A1 != 0) {
            if ((int)c.A1 < 0) {
                c.V0 = m.ReadU16((uint)(c.S2 + 0x2));
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)m.ReadU16((uint)(c.V1 + 0x308E));
                c.S5 = c.V0 - 0x30;
                c.V0 = c.S5 & 0xFFFF;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 < 0x30 ? 1 : 0);
            } else {
                c.V0 = m.ReadU16((uint)(c.S2 + 0x2));
                c.A0 = 0x80070000;
                c.A0 = (uint)(short)m.ReadU16((uint)(c.A0 + 0x308E));
                c.S5 = c.V0 + 0x30;
                c.V1 = c.S5 & 0xFFFF;
                c.V0 = 0x80070000;
                c.V0 = m.ReadU32((uint)(c.V0 + 0x30C8));
                c.V1 = c.V1 + c.A0;
                c.V0 = c.V0 - 0x30;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            }
            // When that limit test passes, the last +0x8 is subtracted back out of the word at
            // +0x0 and +0x8 is zeroed.
            if (c.V0 != 0) {
                c.V0 = m.ReadU32((uint)(c.S2 + 0x0));
                m.WriteU32((uint)(c.S2 + 0x8), 0);
                c.V0 = c.V0 - c.A1;
                m.WriteU32((uint)(c.S2 + 0x0), c.V0);
            }
            // If +0x8 is still nonzero, the routine at the address stored at 0x8003C7BC is called
            // with S5 and the signed +0x6. A result word with both low bits set undoes +0x8 in the
            // same way.
            c.V0 = m.ReadU32((uint)(c.S2 + 0x8));
            if (c.V0 == 0) {
                c.A0 = c.S5 & 0xFFFF;
            } else {
                c.A0 = c.S5 & 0xFFFF;
                c.A2 = c.SP + 0x20;
                c.A1 = (uint)(short)m.ReadU16((uint)(c.S2 + 0x6));
                c.V0 = 0x80040000;
                c.V0 = m.ReadU32((uint)(c.V0 - 0x3844));
                c.A3 = 0;
                c.RA = 0x801CD0A0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = m.ReadU32((uint)(c.SP + 0x20));
                c.V1 = 3;
                c.V0 = c.V0 & 3;
                if (c.V0 == c.V1) {
                    c.V0 = m.ReadU32((uint)(c.S2 + 0x0));
                    c.V1 = m.ReadU32((uint)(c.S2 + 0x8));
                    m.WriteU32((uint)(c.S2 + 0x8), 0);
                    c.V0 = c.V0 - c.V1;
                    m.WriteU32((uint)(c.S2 + 0x0), c.V0);
                }
            }
        }
        // +0x8 is read before the 0x801C5074 call and written back after it when bit 0 of the
        // result is set. A nonzero saved value then goes to block_27 (0x801C58C4 with 2); a zero
        // value first makes two func_801CC5A4 calls.
        c.S3 = m.ReadU32((uint)(c.S2 + 0x8));
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x29DC;
        c.RA = 0x801CD0DC;
        Dispatcher.Call(c, m, 0x801C5074);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            goto block_40;
        }
        if (c.S3 != 0) {
            m.WriteU32((uint)(c.S2 + 0x8), c.S3);
            goto block_27;
        }
        m.WriteU32((uint)(c.S2 + 0x8), c.S3);
        // Both func_801CC5A4 calls take A1 = 4 and A2 = 1, with extra arguments 0x26, 1, and then
        // −4 or 4. A3 is −16 then 2 when +0x14 is nonzero, and −2 then 16 when it is zero. S1 and
        // S0 hold 0x26 and 1 so that block_15 can reuse them.
        c.V0 = m.ReadU16((uint)(c.S2 + 0x14));
        if (c.V0 == 0) {
            c.A0 = c.S2;
        } else {
            c.A0 = c.S2;
            c.A1 = 0x4;
            c.A2 = 1;
            c.A3 = 0xFFFFFFF0;
            c.S1 = 0x26;
            c.S0 = 1;
            c.V0 = 0xFFFFFFFC;
            m.WriteU32((uint)(c.SP + 0x10), c.S1);
            m.WriteU32((uint)(c.SP + 0x14), c.S0);
            m.WriteU32((uint)(c.SP + 0x18), c.V0);
            c.RA = 0x801CD128;
            func_801CC5A4(c,m);
            c.A0 = c.S2;
            c.A1 = 0x4;
            c.A2 = 1;
            c.A3 = 2;
            goto block_15;
        }
        c.A1 = 0x4;
        c.A2 = 1;
        c.A3 = 0xFFFFFFFE;
        c.S1 = 0x26;
        c.S0 = 1;
        c.V0 = 0xFFFFFFFC;
        m.WriteU32((uint)(c.SP + 0x10), c.S1);
        m.WriteU32((uint)(c.SP + 0x14), c.S0);
        m.WriteU32((uint)(c.SP + 0x18), c.V0);
        c.RA = 0x801CD164;
        func_801CC5A4(c,m);
        c.A0 = c.S2;
        c.A1 = 0x4;
        c.A2 = 1;
        c.A3 = 0x10;
    block_15:
        c.V0 = 0x4;
        m.WriteU32((uint)(c.SP + 0x10), c.S1);
        m.WriteU32((uint)(c.SP + 0x14), c.S0);
        m.WriteU32((uint)(c.SP + 0x18), c.V0);
        c.RA = 0x801CD188;
        func_801CC5A4(c,m);
        goto block_27;
    // Substep 2 moves a nonzero +0x8 toward zero by 0x3000 per call, keeping the new value in S3
    // until the final store; −0x9000 gives −0x6000, then −0x3000, then 0. Each such call also
    // makes two 0x801C8C84 calls.
    block_16:
        c.S3 = m.ReadU32((uint)(c.S2 + 0x8));
        if (c.S3 != 0) {
            if ((int)c.S3 < 0) {
                c.S3 = c.S3 + 0x3000;
                c.RA = 0x801CD1B0;
                // Each 0x801C8C84 call passes A1 = A2 = 1 and a fixed A3, plus extra arguments
                // 0x26, (Random_no3 result & 3) + 1 (that is, 1 to 4), and S0 (−4 on the negative
                // side, 4 on the positive side).
                Random_no3(c,m);
                c.A0 = c.S2;
                c.A1 = 1;
                c.A2 = 1;
                c.A3 = 0xFFFFFFF0;
                c.S1 = 0x26;
                c.V0 = c.V0 & 3;
                c.V0 = c.V0 + 1;
                c.S0 = 0xFFFFFFFC;
                m.WriteU32((uint)(c.SP + 0x10), c.S1);
                m.WriteU32((uint)(c.SP + 0x14), c.V0);
                m.WriteU32((uint)(c.SP + 0x18), c.S0);
                c.RA = 0x801CD1E0;
                Dispatcher.Call(c, m, 0x801C8C84);
                c.RA = 0x801CD1E8;
                Random_no3(c,m);
                c.A0 = c.S2;
                c.A1 = 1;
                c.A2 = 1;
                c.A3 = 0xA;
            } else {
                c.S3 = c.S3 - 0x3000;
                c.RA = 0x801CD204;
                Random_no3(c,m);
                c.A0 = c.S2;
                c.A1 = 1;
                c.A2 = 1;
                c.A3 = 0xFFFFFFF6;
                c.S1 = 0x26;
                c.V0 = c.V0 & 3;
                c.V0 = c.V0 + 1;
                c.S0 = 4;
                m.WriteU32((uint)(c.SP + 0x10), c.S1);
                m.WriteU32((uint)(c.SP + 0x14), c.V0);
                m.WriteU32((uint)(c.SP + 0x18), c.S0);
                c.RA = 0x801CD234;
                Dispatcher.Call(c, m, 0x801C8C84);
                c.RA = 0x801CD23C;
                Random_no3(c,m);
                c.A0 = c.S2;
                c.A1 = 1;
                c.A2 = 1;
                c.A3 = 0x10;
            }
            // This second 0x801C8C84 call is shared by both signs. V0 still holds the second
            // Random_no3 value, so the count argument is again 1 to 4.
            c.V0 = c.V0 & 3;
            c.V0 = c.V0 + 1;
            m.WriteU32((uint)(c.SP + 0x10), c.S1);
            m.WriteU32((uint)(c.SP + 0x14), c.V0);
            m.WriteU32((uint)(c.SP + 0x18), c.S0);
            c.RA = 0x801CD264;
            Dispatcher.Call(c, m, 0x801C8C84);
            m.WriteU32((uint)(c.S2 + 0x8), c.S3);
        }
        // After UnkCollisionFunc2_no3, the 0x801C4D94 call with 0x80182878/0x80182884 ends the
        // substep: a zero low byte reaches func_801CC820 through block_30.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x29D4;
        c.RA = 0x801CD278;
        UnkCollisionFunc2_no3(c,m);
        c.V0 = m.ReadU16((uint)(c.S2 + 0x30));
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x2878;
        if (c.V0 != 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2884;
        }
        c.A1 = c.S2;
        c.RA = 0x801CD29C;
        Dispatcher.Call(c, m, 0x801C4D94);
        c.S0 = c.V0;
        c.V0 = c.S0 & 0xFF;
        goto block_30;
    // block_17 stores 0xE in +0x56, flips bit 0 of +0x14 and calls func_801CC820, but only once
    // 0x801C4D94 with 0x80182890 returns 0.
    block_17:
        c.A0 = c.S2;
        c.RA = 0x801CD2B0;
        func_801CC90C(c,m);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x2890;
        c.A1 = c.S2;
        c.RA = 0x801CD2C0;
        Dispatcher.Call(c, m, 0x801C4D94);
        if (c.V0 != 0) {
            c.V1 = 0xE;
            goto block_40;
        }
        c.V1 = 0xE;
        c.A0 = c.S2;
        c.V0 = m.ReadU16((uint)(c.S2 + 0x14));
        m.WriteU16((uint)(c.S2 + 0x56), (ushort)c.V1);
        c.V0 = c.V0 ^ 1;
        m.WriteU16((uint)(c.S2 + 0x14), (ushort)c.V0);
        c.RA = 0x801CD2E0;
        func_801CC820(c,m);
        goto block_40;
    // Substep 0 of block_18 calls 0x801C4D94 with 0x801828D8 on each call and counts +0x80 down.
    // 0x801C58C4 with 1 runs on the call where the low 16 bits of the counter reach zero.
    block_18:
        c.V1 = m.ReadU16((uint)(c.S2 + 0x2E));
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.S4 = c.S2 + 0xBC;
                goto block_19;
            }
            c.S4 = c.S2 + 0xBC;
            goto block_40;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x28D8;
        c.A1 = c.S2;
        c.RA = 0x801CD318;
        Dispatcher.Call(c, m, 0x801C4D94);
        c.V0 = m.ReadU16((uint)(c.S2 + 0x80));
        c.V0 = c.V0 - 1;
        m.WriteU16((uint)(c.S2 + 0x80), (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            goto block_40;
        }
        c.A0 = 1;
        c.RA = 0x801CD33C;
        Dispatcher.Call(c, m, 0x801C58C4);
        goto block_40;
    // block_19 (substep 1) moves a nonzero +0x8 toward zero by 0x8000 per call, so 0x80000 takes
    // 16 calls. When +0x8 is zero, the entity's +0x40 and +0x42 halfwords are copied to the +0xBC
    // slot (entity+0xFC and +0xFE).
    block_19:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x28A8;
        c.A1 = c.S2;
        c.RA = 0x801CD354;
        Dispatcher.Call(c, m, 0x801C4D94);
        c.V1 = m.ReadU32((uint)(c.S2 + 0x8));
        if (c.V1 == 0) {
            c.S0 = c.V0;
        } else {
            c.S0 = c.V0;
            if ((int)c.V1 >= 0) {
                c.V0 = 0xFFFF8000;
            } else {
                c.V0 = 0xFFFF8000;
                c.V0 = 0x8000;
            }
            c.V0 = c.V1 + c.V0;
            m.WriteU32((uint)(c.S2 + 0x8), c.V0);
            goto block_20;
        }
        c.V0 = m.ReadU16((uint)(c.S2 + 0x42));
        c.V1 = m.ReadU16((uint)(c.S2 + 0x40));
        m.WriteU16((uint)(c.S2 + 0xFE), (ushort)c.V0);
        m.WriteU16((uint)(c.S2 + 0xFC), (ushort)c.V1);
    // When the 0x801C4D94 result has bit 0x80 set and the halfword at +0x50 is 7, +0x8 is set to
    // 0x80000 (+0x14 nonzero) or 0xFFF80000. PlaySfxPositional_no3 runs with 0x783, and the slot's
    // +0x42 and +0x40 are loaded from base+0x1750 and base+0x174E.
    block_20:
        c.V0 = c.S0 & 0x80;
        if (c.V0 == 0) {
            c.V0 = 7;
        } else {
            c.V0 = 7;
            c.V1 = m.ReadU16((uint)(c.S2 + 0x50));
            if (c.V1 == c.V0) {
                c.V0 = m.ReadU16((uint)(c.S2 + 0x14));
                if (c.V0 != 0) {
                    c.V0 = 0x80000;
                } else {
                    c.V0 = 0xFFF80000;
                }
                m.WriteU32((uint)(c.S2 + 0x8), c.V0);
                c.A0 = 0x783;
                c.RA = 0x801CD3D0;
                PlaySfxPositional_no3(c,m);
                c.V0 = 0x80040000;
                c.V0 = m.ReadU32((uint)(c.V0 - 0x37F8));
                c.V1 = m.ReadU16((uint)(c.V0 + 0x1750));
                m.WriteU16((uint)(c.S4 + 0x42), (ushort)c.V1);
                c.V0 = m.ReadU16((uint)(c.V0 + 0x174E));
                m.WriteU16((uint)(c.S4 + 0x40), (ushort)c.V0);
            }
        }
        // The low byte of the 0x801C4D94 result then goes to block_30, where zero calls
        // func_801CC820.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x29D4;
        c.RA = 0x801CD404;
        UnkCollisionFunc2_no3(c,m);
        c.V0 = c.S0 & 0xFF;
        goto block_30;
    // block_21 only calls func_801CC90C and then 0x801C4D94 with 0x801828D8; it never changes the
    // step.
    block_21:
        c.A0 = c.S2;
        c.RA = 0x801CD414;
        func_801CC90C(c,m);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x28D8;
        c.A1 = c.S2;
        c.RA = 0x801CD424;
        Dispatcher.Call(c, m, 0x801C4D94);
        goto block_40;
    // block_22 reuses block_29 with 0x80182900, so a zero result from 0x801C4D94 calls
    // func_801CC820.
    block_22:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x2900;
        goto block_29;
    // Substep 0 of block_23 waits for a zero result from 0x801C4D94 with 0x80182928. It then calls
    // 0x801C58C4 with 1 and clears +0x80, which block_24 uses as a counter.
    block_23:
        c.V1 = m.ReadU16((uint)(c.S2 + 0x2E));
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto block_40;
            }
            goto block_24;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x2928;
        c.A1 = c.S2;
        c.RA = 0x801CD46C;
        Dispatcher.Call(c, m, 0x801C4D94);
        if (c.V0 != 0) {
            goto block_40;
        }
        c.A0 = 1;
        c.RA = 0x801CD47C;
        Dispatcher.Call(c, m, 0x801C58C4);
        m.WriteU16((uint)(c.S2 + 0x80), (ushort)0);
        goto block_40;
    // In substep 1, a zero result from 0x801C4D94 with 0x80182944 ends in func_801CC820. Otherwise
    // +0x80 counts up only while the signed +0x56 equals 0x14, and the creation below happens only
    // on the call where the counter is still 0. That gives at most one new entity per pass through
    // substep 0.
    block_24:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x2944;
        c.A1 = c.S2;
        c.RA = 0x801CD494;
        Dispatcher.Call(c, m, 0x801C4D94);
        if (c.V0 == 0) {
            c.V0 = 0x14;
            goto block_31;
        }
        c.V0 = 0x14;
        c.V1 = (uint)(short)m.ReadU16((uint)(c.S2 + 0x56));
        if (c.V1 != c.V0) {
            goto block_40;
        }
        c.V0 = (uint)(short)m.ReadU16((uint)(c.S2 + 0x80));
        // 0x801C54D4 gets a start address of 0x8007A958 and an end 0x1780 bytes later, which is 32
        // strides of 0xBC; a zero return skips the rest. A returned address goes to
        // CreateEntityFromCurrentEntity_no3 with 0x2E and takes the entity's +0x14 and +0x6 plus
        // 0x28. Its +0x2 becomes plus 0x40 when +0x14 is nonzero, or minus 0x40 when it is zero.
        if (c.V0 == 0) {
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801CD4CC;
            Dispatcher.Call(c, m, 0x801C54D4);
            c.S4 = c.V0;
            if (c.S4 == 0) {
                c.A0 = 0x2E;
            } else {
                c.A0 = 0x2E;
                c.A1 = c.S4;
                c.RA = 0x801CD4E0;
                CreateEntityFromCurrentEntity_no3(c,m);
                c.V1 = m.ReadU16((uint)(c.S4 + 0x6));
                c.V0 = m.ReadU16((uint)(c.S2 + 0x14));
                c.V1 = c.V1 + 0x28;
                m.WriteU16((uint)(c.S4 + 0x14), (ushort)c.V0);
                m.WriteU16((uint)(c.S4 + 0x6), (ushort)c.V1);
                c.V0 = m.ReadU16((uint)(c.S2 + 0x14));
                if (c.V0 != 0) {
                    c.V0 = m.ReadU16((uint)(c.S4 + 0x2));
                    c.V0 = c.V0 + 0x40;
                } else {
                    c.V0 = m.ReadU16((uint)(c.S4 + 0x2));
                    c.V0 = c.V0 - 0x40;
                }
                m.WriteU16((uint)(c.S4 + 0x2), (ushort)c.V0);
            }
        }
        c.V0 = m.ReadU16((uint)(c.S2 + 0x80));
        c.V0 = c.V0 + 1;
        m.WriteU16((uint)(c.S2 + 0x80), (ushort)c.V0);
        goto block_40;
    // Substep 0 of block_25 calls 0x801C58C4 with 1 and PlaySfxPositional_no3 with 0x781, then
    // sets +0x8 to 0xFFFE0000 (+0x14 nonzero) or 0x20000.
    block_25:
        c.A0 = c.S2;
        c.RA = 0x801CD53C;
        func_801CC90C(c,m);
        c.V1 = m.ReadU16((uint)(c.S2 + 0x2E));
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto block_40;
                }
            } else {
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto block_40;
                }
                goto block_28;
            }
            c.A0 = 1;
            c.RA = 0x801CD580;
            Dispatcher.Call(c, m, 0x801C58C4);
            c.A0 = 0x781;
            c.RA = 0x801CD588;
            PlaySfxPositional_no3(c,m);
            c.V0 = m.ReadU16((uint)(c.S2 + 0x14));
            if (c.V0 == 0) {
                c.V0 = 0xFFFE0000;
            } else {
                c.V0 = 0xFFFE0000;
                m.WriteU32((uint)(c.S2 + 0x8), c.V0);
                goto block_40;
            }
            c.V0 = 0x20000;
            m.WriteU32((uint)(c.S2 + 0x8), c.V0);
            goto block_40;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x29D4;
        c.RA = 0x801CD5BC;
        UnkCollisionFunc2_no3(c,m);
        // Substep 1 moves +0x8 0x2000 per call in a direction set by +0x14, so from ±0x20000 it
        // reaches zero after 16 calls. It then makes two 0x801C8C84 calls with the block_16
        // argument pattern, with A3 set to −32 and 2, or −2 and 32.
        c.V1 = m.ReadU32((uint)(c.S2 + 0x8));
        if (c.V1 != 0) {
            c.V0 = m.ReadU16((uint)(c.S2 + 0x14));
            if (c.V0 == 0) {
                c.V0 = c.V1 + 0x2000;
            } else {
                c.V0 = c.V1 + 0x2000;
                m.WriteU32((uint)(c.S2 + 0x8), c.V0);
                c.RA = 0x801CD5E4;
                Random_no3(c,m);
                c.A0 = c.S2;
                c.A1 = 1;
                c.A2 = 1;
                c.A3 = 0xFFFFFFE0;
                c.S1 = 0x26;
                c.V0 = c.V0 & 3;
                c.V0 = c.V0 + 1;
                c.S0 = 0xFFFFFFFC;
                m.WriteU32((uint)(c.SP + 0x10), c.S1);
                m.WriteU32((uint)(c.SP + 0x14), c.V0);
                m.WriteU32((uint)(c.SP + 0x18), c.S0);
                c.RA = 0x801CD614;
                Dispatcher.Call(c, m, 0x801C8C84);
                c.RA = 0x801CD61C;
                Random_no3(c,m);
                c.A0 = c.S2;
                c.A1 = 1;
                c.A2 = 1;
                c.A3 = 2;
                goto block_26;
            }
            c.V0 = c.V1 - 0x2000;
            m.WriteU32((uint)(c.S2 + 0x8), c.V0);
            c.RA = 0x801CD63C;
            Random_no3(c,m);
            c.A0 = c.S2;
            c.A1 = 1;
            c.A2 = 1;
            c.A3 = 0xFFFFFFFE;
            c.S1 = 0x26;
            c.V0 = c.V0 & 3;
            c.V0 = c.V0 + 1;
            c.S0 = 4;
            m.WriteU32((uint)(c.SP + 0x10), c.S1);
            m.WriteU32((uint)(c.SP + 0x14), c.V0);
            m.WriteU32((uint)(c.SP + 0x18), c.S0);
            c.RA = 0x801CD66C;
            Dispatcher.Call(c, m, 0x801C8C84);
            c.RA = 0x801CD674;
            Random_no3(c,m);
            c.A0 = c.S2;
            c.A1 = 1;
            c.A2 = 1;
            c.A3 = 0x20;
        block_26:
            c.V0 = c.V0 & 3;
            c.V0 = c.V0 + 1;
            m.WriteU32((uint)(c.SP + 0x10), c.S1);
            m.WriteU32((uint)(c.SP + 0x14), c.V0);
            m.WriteU32((uint)(c.SP + 0x18), c.S0);
            c.RA = 0x801CD69C;
            Dispatcher.Call(c, m, 0x801C8C84);
        }
        // The substep ends at block_27 once 0x801C4D94 with 0x8018295C returns 0.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x295C;
        c.A1 = c.S2;
        c.RA = 0x801CD6AC;
        Dispatcher.Call(c, m, 0x801C4D94);
        if (c.V0 != 0) {
            goto block_40;
        }
    // block_27 calls 0x801C58C4 with 2; block_14 also lands here.
    block_27:
        c.A0 = 2;
        c.RA = 0x801CD6BC;
        Dispatcher.Call(c, m, 0x801C58C4);
        goto block_40;
    // block_28 (substep 2 of block_25) calls 0x801C4D94 with 0x80182964. block_29 and block_30 are
    // shared with block_16, block_20 and block_22, and a zero result calls func_801CC820 at
    // block_31.
    block_28:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x2964;
    block_29:
        c.A1 = c.S2;
        c.RA = 0x801CD6D4;
        Dispatcher.Call(c, m, 0x801C4D94);
    block_30:
        if (c.V0 != 0) {
            goto block_40;
        }
    block_31:
        c.A0 = c.S2;
        c.RA = 0x801CD6E4;
        func_801CC820(c,m);
        goto block_40;
    block_32:
        c.V1 = m.ReadU16((uint)(c.S2 + 0x2E));
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto block_40;
                }
            } else {
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto block_40;
                }
                goto block_33;
            }
            // Substep 0 of block_32 waits for bit 0 of the 0x801C5074 result. It then sets byte
            // +0x19 to 8 and byte +0x6C to 0x80, resets +0x80, calls 0x801C58C4 with 1, and adds 1
            // to +0x80.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x29DC;
            c.RA = 0x801CD738;
            Dispatcher.Call(c, m, 0x801C5074);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.V0 = 8;
                goto block_40;
            }
            c.V0 = 8;
            c.A0 = 1;
            m.WriteU8((uint)(c.S2 + 0x19), (byte)c.V0);
            c.V0 = 0x80;
            m.WriteU8((uint)(c.S2 + 0x6C), (byte)c.V0);
            m.WriteU16((uint)(c.S2 + 0x80), (ushort)0);
            c.RA = 0x801CD75C;
            Dispatcher.Call(c, m, 0x801C58C4);
            // The range passed to 0x801C54D4 starts at 0x8007D858 (0x80080000 − 0x27A8) and spans
            // 0x1780 bytes. A nonzero return is filled from 0x33 and takes +0x5A; for +0x16 it
            // takes the entity's +0x6A when that is nonzero, or else the entity's +0x16.
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27A8;
            c.V0 = m.ReadU16((uint)(c.S2 + 0x80));
            c.A1 = c.A0 + 0x1780;
            c.V0 = c.V0 + 1;
            m.WriteU16((uint)(c.S2 + 0x80), (ushort)c.V0);
            c.RA = 0x801CD778;
            Dispatcher.Call(c, m, 0x801C54D4);
            c.S4 = c.V0;
            if (c.S4 == 0) {
                goto block_40;
            }
            c.A0 = 0x33;
            c.A1 = c.S4;
            c.RA = 0x801CD790;
            CreateEntityFromCurrentEntity_no3(c,m);
            c.V0 = m.ReadU16((uint)(c.S2 + 0x5A));
            m.WriteU16((uint)(c.S4 + 0x5A), (ushort)c.V0);
            c.V0 = m.ReadU16((uint)(c.S2 + 0x6A));
            if (c.V0 != 0) {
                c.V0 = m.ReadU16((uint)(c.S2 + 0x6A));
                m.WriteU16((uint)(c.S4 + 0x16), (ushort)c.V0);
                goto block_40;
            }
            c.V0 = m.ReadU16((uint)(c.S2 + 0x16));
            m.WriteU16((uint)(c.S4 + 0x16), (ushort)c.V0);
            goto block_40;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x2900;
        c.A1 = c.S2;
        c.RA = 0x801CD7D4;
        Dispatcher.Call(c, m, 0x801C4D94);
        // Substep 1 lowers byte +0x6C by 2 on each call (adding 0xFE wraps within the byte) and
        // counts +0x80 up. From 0x80 it reaches 0x40 after 32 calls, where PlaySfxPositional_no3
        // runs with 0x780, and reaches 0 after 64 calls.
        c.V1 = m.ReadU8((uint)(c.S2 + 0x6C));
        c.V0 = m.ReadU16((uint)(c.S2 + 0x80));
        c.V1 = c.V1 + 0xFE;
        m.WriteU8((uint)(c.S2 + 0x6C), (byte)c.V1);
        c.V1 = m.ReadU8((uint)(c.S2 + 0x6C));
        c.V0 = c.V0 + 1;
        m.WriteU16((uint)(c.S2 + 0x80), (ushort)c.V0);
        c.V0 = 0x40;
        if (c.V1 == c.V0) {
            c.A0 = 0x780;
            c.RA = 0x801CD804;
            PlaySfxPositional_no3(c,m);
        }
        c.V0 = m.ReadU8((uint)(c.S2 + 0x6C));
        if (c.V0 != 0) {
            c.V0 = 0x50;
            goto block_40;
        }
        // At zero, byte +0x18 becomes 0x50, +0x16 becomes 0x15F, and +0x6C is reloaded with 0x80.
        // The substep then advances by one, so substep 2 starts another 64-call countdown.
        c.V0 = 0x50;
        m.WriteU8((uint)(c.S2 + 0x18), (byte)c.V0);
        c.V0 = 0x15F;
        m.WriteU16((uint)(c.S2 + 0x16), (ushort)c.V0);
        c.V0 = m.ReadU16((uint)(c.S2 + 0x2E));
        c.V1 = 0x80;
        m.WriteU8((uint)(c.S2 + 0x6C), (byte)c.V1);
        c.V0 = c.V0 + 1;
        m.WriteU16((uint)(c.S2 + 0x2E), (ushort)c.V0);
        goto block_40;
    // Substep 2 counts +0x6C down by 2 again. At zero it destroys the entity and its +0xBC slot
    // and jumps to block_44, skipping the +0x56 lookup.
    block_33:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x2900;
        c.A1 = c.S2;
        c.RA = 0x801CD848;
        Dispatcher.Call(c, m, 0x801C4D94);
        c.V0 = m.ReadU8((uint)(c.S2 + 0x6C));
        c.V0 = c.V0 + 0xFE;
        m.WriteU8((uint)(c.S2 + 0x6C), (byte)c.V0);
        c.V0 = m.ReadU8((uint)(c.S2 + 0x6C));
        if (c.V0 != 0) {
            goto block_40;
        }
        c.A0 = c.S2;
        c.RA = 0x801CD870;
        DestroyEntity_no3(c,m);
        c.A0 = c.S2 + 0xBC;
        c.RA = 0x801CD878;
        DestroyEntity_no3(c,m);
        goto block_44;
    // block_34 works with the second slot at +0x178 (S4) and the third at +0x234 (S3). Substep 0
    // clears the second slot's +0x50 and +0x52, sets its +0x7C to 1, and sets the entity's +0x56
    // to 0x32. Random_no3 then picks the next substep: substep 1 when its low three bits are 0 (1
    // in 8), otherwise substep 2. Each choice makes its own pair of 0x801C4D94 calls.
    block_34:
        c.S4 = c.S2 + 0x178;
        c.V1 = m.ReadU16((uint)(c.S2 + 0x2E));
        c.A0 = 1;
        if (c.V1 == c.A0) {
            c.S3 = c.S2 + 0x234;
        } else {
            c.S3 = c.S2 + 0x234;
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto block_40;
                }
            } else {
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto block_40;
                }
                goto block_36;
            }
            m.WriteU16((uint)(c.S2 + 0x1CA), (ushort)0);
            m.WriteU16((uint)(c.S2 + 0x1C8), (ushort)0);
            m.WriteU32((uint)(c.S2 + 0x1F4), c.A0);
            c.RA = 0x801CD8D4;
            Random_no3(c,m);
            c.V0 = c.V0 & 7;
            if (c.V0 == 0) {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x296C;
                c.A1 = c.S4;
                c.RA = 0x801CD8F0;
                Dispatcher.Call(c, m, 0x801C4D94);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x2980;
                c.A1 = c.S2;
                c.RA = 0x801CD900;
                Dispatcher.Call(c, m, 0x801C4D94);
                c.V0 = m.ReadU16((uint)(c.S2 + 0x2E));
                c.V0 = c.V0 + 1;
            } else {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x2990;
                c.A1 = c.S4;
                c.RA = 0x801CD91C;
                Dispatcher.Call(c, m, 0x801C4D94);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x29B4;
                c.A1 = c.S2;
                c.RA = 0x801CD92C;
                Dispatcher.Call(c, m, 0x801C4D94);
                c.V0 = m.ReadU16((uint)(c.S2 + 0x2E));
                c.V0 = c.V0 + 2;
            }
            m.WriteU16((uint)(c.S2 + 0x2E), (ushort)c.V0);
            c.V0 = 0x32;
            m.WriteU16((uint)(c.S2 + 0x56), (ushort)c.V0);
            goto block_40;
        }
        // Substep 1 calls 0x801C4D94 on the second slot with 0x8018296C, keeping that result in
        // S5, and on the entity with 0x80182980.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x296C;
        c.A1 = c.S4;
        c.RA = 0x801CD958;
        Dispatcher.Call(c, m, 0x801C4D94);
        c.S5 = c.V0;
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x2980;
        c.A1 = c.S2;
        c.RA = 0x801CD96C;
        Dispatcher.Call(c, m, 0x801C4D94);
        // A nonzero +0x8 moves 0x8000 toward zero per call, with two 0x801C8C84 calls (A3 = 0 and
        // 26 when +0x8 is negative, −26 and 0 when it is positive). A zero +0x8 instead clears the
        // third slot's +0x3C and copies the entity's +0x40 and +0x42 into it.
        c.V1 = m.ReadU32((uint)(c.S2 + 0x8));
        if (c.V1 != 0) {
            if ((int)c.V1 >= 0) {
                c.V0 = 0xFFFF8000;
            } else {
                c.V0 = 0xFFFF8000;
                c.V0 = 0x8000;
                c.V0 = c.V1 + c.V0;
                m.WriteU32((uint)(c.S2 + 0x8), c.V0);
                c.RA = 0x801CD994;
                Random_no3(c,m);
                c.A0 = c.S2;
                c.A1 = 1;
                c.A2 = 1;
                c.A3 = 0;
                c.S1 = 0x26;
                c.V0 = c.V0 & 3;
                c.V0 = c.V0 + 1;
                c.S0 = 0xFFFFFFFC;
                m.WriteU32((uint)(c.SP + 0x10), c.S1);
                m.WriteU32((uint)(c.SP + 0x14), c.V0);
                m.WriteU32((uint)(c.SP + 0x18), c.S0);
                c.RA = 0x801CD9C4;
                Dispatcher.Call(c, m, 0x801C8C84);
                c.RA = 0x801CD9CC;
                Random_no3(c,m);
                c.A0 = c.S2;
                c.A1 = 1;
                c.A2 = 1;
                c.A3 = 0x1A;
                goto block_35;
            }
            c.V0 = c.V1 + c.V0;
            m.WriteU32((uint)(c.S2 + 0x8), c.V0);
            c.RA = 0x801CD9EC;
            Random_no3(c,m);
            c.A0 = c.S2;
            c.A1 = 1;
            c.A2 = 1;
            c.A3 = 0xFFFFFFE6;
            c.S1 = 0x26;
            c.V0 = c.V0 & 3;
            c.V0 = c.V0 + 1;
            c.S0 = 4;
            m.WriteU32((uint)(c.SP + 0x10), c.S1);
            m.WriteU32((uint)(c.SP + 0x14), c.V0);
            m.WriteU32((uint)(c.SP + 0x18), c.S0);
            c.RA = 0x801CDA1C;
            Dispatcher.Call(c, m, 0x801C8C84);
            c.RA = 0x801CDA24;
            Random_no3(c,m);
            c.A0 = c.S2;
            c.A1 = 1;
            c.A2 = 1;
            c.A3 = 0;
        block_35:
            c.V0 = c.V0 & 3;
            c.V0 = c.V0 + 1;
            m.WriteU32((uint)(c.SP + 0x10), c.S1);
            m.WriteU32((uint)(c.SP + 0x14), c.V0);
            m.WriteU32((uint)(c.SP + 0x18), c.S0);
            c.RA = 0x801CDA4C;
            Dispatcher.Call(c, m, 0x801C8C84);
            c.V0 = c.S5 & 0x80;
        } else {
            c.V0 = m.ReadU16((uint)(c.S2 + 0x42));
            c.V1 = m.ReadU16((uint)(c.S2 + 0x40));
            m.WriteU16((uint)(c.S2 + 0x270), (ushort)0);
            m.WriteU16((uint)(c.S2 + 0x276), (ushort)c.V0);
            m.WriteU16((uint)(c.S2 + 0x274), (ushort)c.V1);
            c.V0 = c.S5 & 0x80;
        }
        // When S5 has bit 0x80 set and the second slot's +0x50 is 5, +0x8 is set to 0x40000 or
        // 0xFFFC0000 according to +0x14. PlaySfxPositional_no3 runs with 0x6C7, and the third
        // slot's +0x3C, +0x42 and +0x40 are loaded from base+0x17CC, base+0x17C8 and base+0x17C6.
        if (c.V0 == 0) {
            c.V0 = 5;
            goto block_39;
        }
        c.V0 = 5;
        c.V1 = m.ReadU16((uint)(c.S4 + 0x50));
        if (c.V1 != c.V0) {
            goto block_39;
        }
        c.V0 = m.ReadU16((uint)(c.S2 + 0x14));
        if (c.V0 != 0) {
            c.V0 = 0x40000;
        } else {
            c.V0 = 0xFFFC0000;
        }
        m.WriteU32((uint)(c.S2 + 0x8), c.V0);
        c.A0 = 0x6C7;
        c.RA = 0x801CDAAC;
        PlaySfxPositional_no3(c,m);
        c.V1 = 0x80040000;
        c.V1 = m.ReadU32((uint)(c.V1 - 0x37F8));
        c.V0 = m.ReadU16((uint)(c.V1 + 0x17CC));
        m.WriteU16((uint)(c.S3 + 0x3C), (ushort)c.V0);
        c.V0 = m.ReadU16((uint)(c.V1 + 0x17C8));
        m.WriteU16((uint)(c.S3 + 0x42), (ushort)c.V0);
        // The third slot's +0x40 here is 3/2 of the signed halfword at base+0x17C6, rounded toward
        // zero by adding the sign bit before the shift: 0x20 gives 0x30, and −5 gives −7.
        c.V1 = (uint)(short)m.ReadU16((uint)(c.V1 + 0x17C6));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        goto block_38;
    // block_36 (substep 2) does what substep 1 does, with 0x80182990 and 0x801829B4. The
    // difference is that its trigger accepts a second-slot +0x50 byte of 5, 9 or 0xD and stores
    // base+0x17C6 unscaled.
    block_36:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x2990;
        c.A1 = c.S4;
        c.RA = 0x801CDB00;
        Dispatcher.Call(c, m, 0x801C4D94);
        c.S5 = c.V0;
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x29B4;
        c.A1 = c.S2;
        c.RA = 0x801CDB14;
        Dispatcher.Call(c, m, 0x801C4D94);
        c.V1 = m.ReadU32((uint)(c.S2 + 0x8));
        if (c.V1 != 0) {
            if ((int)c.V1 >= 0) {
                c.V0 = 0xFFFF8000;
            } else {
                c.V0 = 0xFFFF8000;
                c.V0 = 0x8000;
                c.V0 = c.V1 + c.V0;
                m.WriteU32((uint)(c.S2 + 0x8), c.V0);
                c.RA = 0x801CDB3C;
                Random_no3(c,m);
                c.A0 = c.S2;
                c.A1 = 1;
                c.A2 = 1;
                c.A3 = 0;
                c.S1 = 0x26;
                c.V0 = c.V0 & 3;
                c.V0 = c.V0 + 1;
                c.S0 = 0xFFFFFFFC;
                m.WriteU32((uint)(c.SP + 0x10), c.S1);
                m.WriteU32((uint)(c.SP + 0x14), c.V0);
                m.WriteU32((uint)(c.SP + 0x18), c.S0);
                c.RA = 0x801CDB6C;
                Dispatcher.Call(c, m, 0x801C8C84);
                c.RA = 0x801CDB74;
                Random_no3(c,m);
                c.A0 = c.S2;
                c.A1 = 1;
                c.A2 = 1;
                c.A3 = 0x1A;
                goto block_37;
            }
            c.V0 = c.V1 + c.V0;
            m.WriteU32((uint)(c.S2 + 0x8), c.V0);
            c.RA = 0x801CDB94;
            Random_no3(c,m);
            c.A0 = c.S2;
            c.A1 = 1;
            c.A2 = 1;
            c.A3 = 0xFFFFFFE6;
            c.S1 = 0x26;
            c.V0 = c.V0 & 3;
            c.V0 = c.V0 + 1;
            c.S0 = 4;
            m.WriteU32((uint)(c.SP + 0x10), c.S1);
            m.WriteU32((uint)(c.SP + 0x14), c.V0);
            m.WriteU32((uint)(c.SP + 0x18), c.S0);
            c.RA = 0x801CDBC4;
            Dispatcher.Call(c, m, 0x801C8C84);
            c.RA = 0x801CDBCC;
            Random_no3(c,m);
            c.A0 = c.S2;
            c.A1 = 1;
            c.A2 = 1;
            c.A3 = 0;
        block_37:
            c.V0 = c.V0 & 3;
            c.V0 = c.V0 + 1;
            m.WriteU32((uint)(c.SP + 0x10), c.S1);
            m.WriteU32((uint)(c.SP + 0x14), c.V0);
            m.WriteU32((uint)(c.SP + 0x18), c.S0);
            c.RA = 0x801CDBF4;
            Dispatcher.Call(c, m, 0x801C8C84);
        } else {
            c.V0 = m.ReadU16((uint)(c.S2 + 0x42));
            c.V1 = m.ReadU16((uint)(c.S2 + 0x40));
            m.WriteU16((uint)(c.S2 + 0x270), (ushort)0);
            m.WriteU16((uint)(c.S2 + 0x276), (ushort)c.V0);
            m.WriteU16((uint)(c.S2 + 0x274), (ushort)c.V1);
        }
        c.S0 = m.ReadU8((uint)(c.S4 + 0x50));
        c.V0 = c.S5 & 0x80;
        if (c.V0 == 0) {
            c.V1 = c.S0 & 0xFF;
            goto block_39;
        }
        // The chain of compares reaches the trigger only for 5, 9 or 0xD; any other value goes to
        // block_39.
        c.V1 = c.S0 & 0xFF;
        c.V0 = 5;
        if (c.V1 == c.V0) {
            c.V0 = 9;
        } else {
            c.V0 = 9;
            if (c.V1 == c.V0) {
                c.V0 = 0xD;
            } else {
                c.V0 = 0xD;
                if (c.V1 != c.V0) {
                    goto block_39;
                }
            }
        }
        c.V0 = m.ReadU16((uint)(c.S2 + 0x14));
        if (c.V0 != 0) {
            c.V0 = 0x40000;
        } else {
            c.V0 = 0x40000;
            c.V0 = 0xFFFC0000;
        }
        m.WriteU32((uint)(c.S2 + 0x8), c.V0);
        c.A0 = 0x6C7;
        c.RA = 0x801CDC5C;
        PlaySfxPositional_no3(c,m);
        c.V1 = 0x80040000;
        c.V1 = m.ReadU32((uint)(c.V1 - 0x37F8));
        c.V0 = m.ReadU16((uint)(c.V1 + 0x17CC));
        m.WriteU16((uint)(c.S3 + 0x3C), (ushort)c.V0);
        c.V0 = m.ReadU16((uint)(c.V1 + 0x17C8));
        m.WriteU16((uint)(c.S3 + 0x42), (ushort)c.V0);
        c.V0 = m.ReadU16((uint)(c.V1 + 0x17C6));
    block_38:
        m.WriteU16((uint)(c.S3 + 0x40), (ushort)c.V0);
    // block_39 runs UnkCollisionFunc2_no3. When the low 16 bits of the second slot's 0x801C4D94
    // result in S5 are zero, func_801CC820 runs and the second slot's +0x7C is cleared, undoing
    // the 1 set in substep 0.
    block_39:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x29D4;
        c.RA = 0x801CDC9C;
        UnkCollisionFunc2_no3(c,m);
        c.V0 = c.S5 & 0xFFFF;
        if (c.V0 == 0) {
            c.A0 = c.S2;
            c.RA = 0x801CDCB0;
            func_801CC820(c,m);
            m.WriteU32((uint)(c.S4 + 0x7C), 0);
        }
    // block_40 maps the halfword at +0x56 to a record index, and 0 skips the lookup. With +0x30
    // nonzero, values below 0x39 use record 0xD and all others use value − 0x39; 0x40, for
    // example, gives 7.
    block_40:
        c.S5 = m.ReadU16((uint)(c.S2 + 0x56));
        c.V1 = c.S5 & 0xFFFF;
        if (c.V1 != 0) {
            c.V0 = m.ReadU16((uint)(c.S2 + 0x30));
            if (c.V0 == 0) {
                c.V0 = (uint)(c.V1 < 0x56 ? 1 : 0);
            } else {
                c.V0 = (uint)(c.V1 < 0x56 ? 1 : 0);
                if (c.V0 == 0) {
                    c.S5 = c.S5 - 0x39;
                } else {
                    c.S5 = c.S5 - 0x39;
                    c.V0 = (uint)(c.V1 < 0x39 ? 1 : 0);
                    if (c.V0 != 0) {
                        goto block_41;
                    }
                }
                c.V0 = c.S5 & 0xFFFF;
                goto block_43;
            block_41:
                c.S5 = 0xD;
                goto block_42;
            }
            // With +0x30 zero, values below 0x60 use value − 1 and larger values use value − 0x30:
            // 0xE gives 0xD, 0x32 gives 0x31, and 0x60 gives 0x30.
            c.V0 = (uint)(c.V1 < 0x60 ? 1 : 0);
            if (c.V0 == 0) {
                c.S5 = c.S5 - 0x30;
            } else {
                c.S5 = c.S5 - 1;
            }
        block_42:
            c.V0 = c.S5 & 0xFFFF;
        // Records are 16 bytes each, starting at 0x80182A4C, so index 7 starts at 0x80182ABC.
        // Record halfwords +0 and +2 go to the entity's +0x10 and +0x12, and record bytes +4 and
        // +6 go to +0x46 and +0x47.
        block_43:
            c.V0 = c.V0 << 4;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x2A4C;
            c.V0 = c.V0 + c.V1;
            c.V1 = m.ReadU16((uint)(c.V0 + 0x0));
            c.V0 = c.V0 + 0x2;
            m.WriteU16((uint)(c.S2 + 0x10), (ushort)c.V1);
            c.V1 = m.ReadU16((uint)(c.V0 + 0x0));
            c.V0 = c.V0 + 0x2;
            m.WriteU16((uint)(c.S2 + 0x12), (ushort)c.V1);
            c.V1 = m.ReadU8((uint)(c.V0 + 0x0));
            m.WriteU8((uint)(c.S2 + 0x46), (byte)c.V1);
            c.V0 = m.ReadU8((uint)(c.V0 + 0x2));
            m.WriteU8((uint)(c.S2 + 0x47), (byte)c.V0);
        }
    // block_44 reloads the registers saved at entry and releases the 0x78-byte frame; both the
    // normal path and the destroy path end here.
    block_44:
        c.RA = m.ReadU32((uint)(c.SP + 0x70));
        c.S5 = m.ReadU32((uint)(c.SP + 0x6C));
        c.S4 = m.ReadU32((uint)(c.SP + 0x68));
        c.S3 = m.ReadU32((uint)(c.SP + 0x64));
        c.S2 = m.ReadU32((uint)(c.SP + 0x60));
        c.S1 = m.ReadU32((uint)(c.SP + 0x5C));
        c.S0 = m.ReadU32((uint)(c.SP + 0x58));
        c.SP = (uint)((int)c.SP + 0x78);
    }
}
