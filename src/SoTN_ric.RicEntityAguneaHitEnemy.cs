/*
 * Two per-frame entity update routines that take the entity pointer in A0 and branch on a state
 * halfword at offset 44, working through the register context c and PSMemory.
 * RicEntityAguneaHitEnemy gets a chain of 52-byte records from a routine called through a fixed
 * table slot. Each frame it steers the chain's head toward the entity linked at offset 140, laying
 * two segments per call, then fades, dims and destroys itself. RicEntityVibhutiCrashCloud sets up
 * one record, copies a start position from its linked entity, picks a random heading in a band
 * 0x200 wide and drifts until a tick counter runs out. Both save callee-saved registers on the
 * stack at entry and restore them at one epilogue, so every path must end there.
 */
#pragma warning disable CS8981
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;
namespace Recompiled {
    public static partial class SoTN_ric {

        /// <summary>
        /// Per-frame update for the entity in A0. It reserves 48 bytes of stack and saves RA and
        /// S0–S6, and S4 holds the entity pointer for the whole call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RicEntityAguneaHitEnemy(CpuContext c, IMemory m) {
            PSMemory ms = (PSMemory)m;
    // Before any state runs, +2 is refreshed from the halfword at 0x800A33DA. +6 gets the sum of
    // the halfwords at 0x800A33DE and 0x800A33EA, minus 8.
    c.V0 = 0x800A0000;
    c.V0 = ms.ReadU16(c.V0 + 0x33DA);
    c.SP -= 48;
    ms.WriteU32((c.SP+32), c.S4);
    c.S4 = c.A0;
    ms.WriteU32((c.SP+44), c.RA);
    ms.WriteU32((c.SP+40), c.S6);
    ms.WriteU32((c.SP+36), c.S5);
    ms.WriteU32((c.SP+28), c.S3);
    ms.WriteU32((c.SP+24), c.S2);
    ms.WriteU32((c.SP+20), c.S1);
    ms.WriteU32((c.SP+16), c.S0);
    ms.WriteU16((c.S4+2), (ushort)c.V0);
    c.V0 = 0x800A0000;
    c.V0 = ms.ReadU16(c.V0 + 0x33DE);
    c.V1 = 0x800A0000;
    c.V1 = ms.ReadU16(c.V1 + 0x33EA);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 - 8;
    ms.WriteU16((c.S4+6), (ushort)c.V0);
    // S6 keeps the entity linked at +140. If its +38 halfword is anything but 0x2C, state 0
    // destroys the entity at once and states 1, 2 and 4 jump to 3. Any other state is left alone.
    c.V0 = ms.ReadU32((c.S4+140));
    c.S6 = ms.ReadU32((c.S4+140));
    c.V0 = ms.ReadU16((c.V0+38));
    c.V1 = 0x2C;
    if(c.V0 != c.V1) {
        c.V1 = ms.ReadU16((c.S4+44));
        c.V0 = (uint)(((int)c.V1 < 3) ? 1 : 0);
        if(c.V0 != 0) {
            if(c.V1 != 0) goto set_state3;
            c.V0 = 1;
            goto destroy;
        }
        c.V0 = 4;
        if(c.V1 != c.V0) goto dispatch_state;
        set_state3:
        c.V0 = 3;
        ms.WriteU16((c.S4+44), (ushort)c.V0);
    }
    dispatch_state:
    c.V1 = ms.ReadU16((c.S4+44));
    c.V0 = 1;
    if(c.V1 == c.V0) {
        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
    } else {
        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        if(c.V0 != 0) {
            if(c.V1 == 0) {
                c.A0 = 4;
                goto init;
            }
            c.A0 = 4;
            goto epilogue;
        }
        c.V0 = 2;
        if(c.V1 == c.V0) {
            c.V0 = 3;
            goto fade;
        }
        c.V0 = 3;
        if(c.V1 != c.V0) goto epilogue;
        goto dim;
        init:
        c.V0 = 0x80040000;
        c.V0 = ms.ReadU32((c.V0-14408));
        c.A1 = 0x28;
        c.RA = 0x8016CD78;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)(((int)c.V0) >> 16);
        c.V1 = 0xFFFFFFFF;
        if(c.V0 == c.V1) {
            ms.WriteU32((c.S4+100), c.V0);
            goto destroy;
        }
        ms.WriteU32((c.S4+100), c.V0);
        c.V0 = 0x4800000;
        ms.WriteU32(c.S4+52, (uint)c.V0);
        c.V0 = 0x800A0000;
        c.V0 = ms.ReadU16((c.V0+0x33EC));
        c.S5 = 0;
        ms.WriteU16(c.S4+20, (ushort)c.V0);
        c.RA = 0x8016CDA8;
        // The starting heading is (rand & 0x3FF) - 0x200, masked to 12 bits. For example, 0x100 -
        // 0x200 = -0x100 wraps to 0xF00, so the heading lies within 0x200 of zero either way.
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 0x3FF;
        c.V0 = c.V0 - 0x200;
        c.V0 = c.V0 & 0xFFF;
        c.V1 = ms.ReadU32((c.S4+100));
        c.A0 = 0x80080000;
        c.A0 = c.A0 + 0x6FEC;
        ms.WriteU16((c.S4+132), (ushort)c.V0);
        // The record address is index * 52 + 0x80086FEC, built as ((3*i)*4 + i)*4, so index 2
        // gives 0x80086FEC + 104. The pointer goes to +124 (chain head, kept) and +128 (current
        // segment, advanced in state 1).
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = ms.ReadU16((c.S4+48));
        c.S0 = c.V0 + c.A0;
        ms.WriteU32((c.S4+124), (uint)c.S0);
        ms.WriteU32((c.S4+128), (uint)c.S0);
        c.V1 = c.V1 >> 8;
        if(c.S0 == 0) {
            ms.WriteU16((c.S4+144), (ushort)c.V1);
        } else {
            ms.WriteU16((c.S4+144), (ushort)c.V1);
            c.T2 = 0x1A;
            c.T1 = 0x194;
            c.T0 = 0xD0;
            c.A3 = 0xC0;
            c.A2 = 0xF0;
            c.V0 = c.S5 << 4;
            // Walks the chain through the next pointer in each record's first word. S5 cycles 0..5
            // and picks a 16-wide band. With S5=0, bytes +12/+24 get 0x90 and +36/+48 get 0xA0.
            // With S5=1 they get 0xA0 and 0xB0, and after 5 S5 wraps to 0.
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = (uint)unchecked((int)(c.V0) - 0x70);
                c.V0 = (uint)unchecked((int)(c.V0) - 0x60);
                ms.WriteU16((c.S0+26), (ushort)c.T2);
                ms.WriteU16((c.S0+14), (ushort)c.T1);
                ms.WriteU8((c.S0+24), (byte)c.V1);
                ms.WriteU8((c.S0+12), (byte)c.V1);
                ms.WriteU8((c.S0+48), (byte)c.V0);
                ms.WriteU8((c.S0+36), (byte)c.V0);
                ms.WriteU8((c.S0+37), (byte)c.T0);
                ms.WriteU8((c.S0+13), (byte)c.T0);
                ms.WriteU8((c.S0+49), (byte)c.A3);
                ms.WriteU8((c.S0+25), (byte)c.A3);
                c.V0 = ms.ReadU16((c.S4+2));
                ms.WriteU16((c.S0+8), (ushort)c.V0);
                c.V0 = ms.ReadU16((c.S4+6));
                ms.WriteU16((c.S0+10), (ushort)c.V0);
                c.V0 = ms.ReadU16((c.S4+2));
                ms.WriteU16((c.S0+32), (ushort)c.V0);
                c.A1 = ms.ReadU16((c.S4+2));
                ms.WriteU8((c.S0+6), (byte)c.A2);
                ms.WriteU8((c.S0+5), (byte)c.A2);
                // The three bytes at +4..+6 are set together, then reread as one word and copied
                // to +16, +28 and +40. The byte at +7 is carried along unchanged.
                ms.WriteU8((c.S0+4), (byte)c.A2);
                c.V0 = ms.ReadU32((c.S0+4));
                c.V1 = ms.ReadU32((c.S0+4));
                c.A0 = ms.ReadU32((c.S0+4));
                c.S5 = unchecked((uint)((int)(c.S5) + 1));
                ms.WriteU16((c.S0+34), (ushort)c.A1);
                ms.WriteU32((c.S0+16), (uint)c.V0);
                ms.WriteU32((c.S0+28), (uint)c.V1);
                ms.WriteU32((c.S0+40), (uint)c.A0);
                c.V1 = ms.ReadU16((c.S4+36));
                c.V0 = 8;
                ms.WriteU16((c.S0+50), (ushort)c.V0);
                c.V0 = (uint)(((int)c.S5 < 6) ? 1 : 0);
                ms.WriteU16((c.S0+38), (ushort)c.V1);
                c.S0 = ms.ReadU32((c.S0));
                if(c.V0 == 0) {
                    c.S5 = 0;
                }
                if(c.S0 == 0) break;
                c.V0 = c.S5 << 4;
            }
            c.V0 = c.S5 << 4;
        }
        // Rebuilds the head record at the anchor point. +8/+10 and +32/+34 take the entity's
        // +2/+6, and +20 repeats that x. +22 becomes its own earlier value minus 0x10, and +46
        // becomes the new +34 minus 0x10.
        c.S0 = ms.ReadU32((c.S4+124));
        c.V0 = ms.ReadU16((c.S4+2));
        ms.WriteU16((c.S0+8), (ushort)c.V0);
        c.V1 = ms.ReadU16((c.S4+6));
        c.V0 = ms.ReadU16((c.S0+22));
        c.A0 = ms.ReadU16((c.S0+8));
        c.V0 = c.V0 - 0x10;
        ms.WriteU16((c.S0+10), (ushort)c.V1);
        ms.WriteU16((c.S0+20), (ushort)c.A0);
        ms.WriteU16((c.S0+22), (ushort)c.V0);
        c.V0 = ms.ReadU16((c.S4+2));
        ms.WriteU16((c.S0+32), (ushort)c.V0);
        c.V0 = ms.ReadU16((c.S4+6));
        c.V1 = ms.ReadU16((c.S0+32));
        ms.WriteU16((c.S0+34), (ushort)c.V0);
        c.V0 = ms.ReadU16((c.S0+34));
        ms.WriteU16((c.S0+44), (ushort)c.V1);
        c.V0 = c.V0 - 0x10;
        ms.WriteU16((c.S0+46), (ushort)c.V0);
        // A second pass from the head covers the whole chain. It replaces the 0xF0 bytes with
        // 0x80, again copied to +16, +28 and +40. It also sets +14 to 0x194, +50 to 8 and +38 from
        // entity +36.
        if(c.S0 == 0) {
            ms.WriteU32((c.S4+128), (uint)c.S0);
        } else {
            ms.WriteU32((c.S4+128), (uint)c.S0);
            c.A3 = 0x194;
            c.A1 = 0x80;
            c.A2 = 8;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                ms.WriteU8((c.S0+6), (byte)c.A1);
                ms.WriteU8((c.S0+5), (byte)c.A1);
                ms.WriteU8((c.S0+4), (byte)c.A1);
                c.V0 = ms.ReadU32((c.S0+4));
                c.V1 = ms.ReadU32((c.S0+4));
                c.A0 = ms.ReadU32((c.S0+4));
                ms.WriteU16((c.S0+14), (ushort)c.A3);
                ms.WriteU32((c.S0+16), (uint)c.V0);
                ms.WriteU32((c.S0+28), (uint)c.V1);
                ms.WriteU32((c.S0+40), (uint)c.A0);
                c.V0 = ms.ReadU16((c.S4+36));
                ms.WriteU16((c.S0+50), (ushort)c.A2);
                ms.WriteU16((c.S0+38), (ushort)c.V0);
                c.S0 = ms.ReadU32((c.S0));
            } while(c.S0 != 0);
        }
        // Clears the countdown at +136 so state 1 computes a turn on its first pass, then moves
        // state 0 to 1.
        c.V0 = ms.ReadU16((c.S4+44));
        ms.WriteU16((c.S4+136), (ushort)0);
        goto increment_state;
    }
    // State 1 lays up to two segments per call, with S5 counting 0 and 1. Each pass takes dx and
    // dy from the current record's +32/+34 point to the linked entity's +2/+6 halfwords, both
    // sign-extended to 16 bits.
    c.S5 = 0;
    do {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.S0 = ms.ReadU32((c.S4+128));
        c.S2 = ms.ReadU16((c.S4+132));
        c.V0 = ms.ReadU16((c.S6+2));
        c.A1 = ms.ReadU16((c.S6+6));
        c.A0 = ms.ReadU16((c.S0+32));
        c.V1 = ms.ReadU16((c.S0+34));
        c.V0 = c.V0 - c.A0;
        c.A0 = c.A1 - c.V1;
        c.V0 = c.V0 << 16;
        c.A1 = (uint)(((int)c.V0) >> 16);
        // When |dx| and |dy| are both under 8, the head has reached the target, and the state
        // moves to 2 without adding a segment.
        if(((int)c.A1) >= 0) {
            c.V1 = c.A1;
        } else {
            c.V1 = c.A1;
            c.V1 = unchecked(0 - c.V1);
        }
        c.V0 = (uint)(((int)c.V1 < 8) ? 1 : 0);
        if(c.V0 == 0) {
            c.S3 = 0;
        } else {
            c.S3 = 0;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            if(((int)c.V0) < 0) {
                c.V0 = unchecked(0 - c.V0);
            }
            c.V0 = (uint)(((int)c.V0 < 8) ? 1 : 0);
            if(c.V0 != 0) goto advance_state;
        }
        // S3 becomes 1 only when both |dx| and |dy| are under 0x40, marking the target as near.
        // Otherwise it stays 0.
        c.V0 = (uint)(((int)c.V1 < 0x40) ? 1 : 0);
        if(c.V0 == 0) {
            c.V0 = c.A0 << 16;
        } else {
            c.V0 = c.A0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            if(((int)c.V0) < 0) {
                c.V0 = unchecked(0 - c.V0);
            }
            c.V0 = (uint)(((int)c.V0 < 0x40) ? 1 : 0);
            c.S3 = c.V0;
        }
        // +136 is a countdown; while it is nonzero, the turn stored at +134 is reused. At zero it
        // reloads with 4 when far or 2 when near, and a new turn is computed.
        c.V0 = (uint)(short)ms.ReadU16((c.S4+136));
        if(c.V0 != 0) {
            c.V0 = 4;
        } else {
            c.V0 = 4;
            c.S1 = c.S3 & 0xFF;
            if(c.S1 == 0) {
                ms.WriteU16((c.S4+136), (ushort)c.V0);
            } else {
                ms.WriteU16((c.S4+136), (ushort)c.V0);
                c.V0 = 2;
                ms.WriteU16((c.S4+136), (ushort)c.V0);
            }
            c.A0 = c.A0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            // ratan2 gets -dy in A0 and dx in A1. The current heading S2 is subtracted from its
            // result to give the raw turn.
            c.A0 = unchecked(0 - c.A0);
            c.RA = 0x8016D030;
            SoTN_main.ratan2(c, m);
            c.A0 = c.V0 - c.S2;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            // A raw turn above 0x800 is replaced by 0x1000 minus itself, and one below -0x800 gets
            // 0x1000 added. For example, -0xC00 becomes 0x400.
            c.V0 = (uint)(((int)c.V0 < 0x801) ? 1 : 0);
            if(c.V0 != 0) {
                c.V1 = c.A0;
            } else {
                c.V1 = c.A0;
                c.V0 = 0x1000;
                c.V1 = unchecked((uint)((int)(c.V0) - (int)(c.A0)));
            }
            c.V0 = c.V1 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            c.V0 = (uint)(((int)c.V0 < -0x800) ? 1 : 0);
            if(c.V0 != 0) {
                c.V1 = (uint)unchecked((int)(c.V1) + 0x1000);
            }
            // Near targets turn by half the difference and far ones by a quarter, both rounded
            // toward zero. For example, a turn of -5 gives (-5+1)>>1 = -2 near and (-5+3)>>2 = -1
            // far.
            if(c.S1 != 0) {
                c.V0 = c.V1 << 16;
            } else {
                c.V0 = c.V1 << 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                if(((int)c.V0) >= 0) {
                    c.V1 = c.V0 >> 2;
                    goto store_turn;
                }
                c.V1 = c.V0 >> 2;
                c.V0 = (uint)unchecked((int)(c.V0) + 3);
                c.V1 = c.V0 >> 2;
                goto store_turn;
            }
            c.V1 = (uint)(((int)c.V0) >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = unchecked((uint)((int)(c.V1) + (int)(c.V0)));
            c.V1 = c.V1 >> 1;
            store_turn:
            ms.WriteU16((c.S4+134), (ushort)c.V1);
        }
        c.V0 = ms.ReadU16((c.S4+134));
        // The new heading is the old heading plus the stored turn. Far targets also get +0x180 -
        // (rand & 3) * 0x100, which is +0x180, +0x80, -0x80 or -0x180. The sum wraps to 12 bits.
        c.S1 = unchecked((uint)((int)(c.S2) + (int)(c.V0)));
        c.V0 = c.S3 & 0xFF;
        if(c.V0 != 0) {
            c.S2 = c.S1;
        } else {
            c.S2 = c.S1;
            c.RA = 0x8016D0BC;
            SoTN_main.rand(c, m);
            c.V1 = (uint)unchecked((int)(c.S1) + 0x180);
            c.V0 = c.V0 & 3;
            c.V0 = c.V0 << 8;
            c.S2 = unchecked((uint)((int)(c.V1) - (int)(c.V0)));
        }
        c.S1 = c.S2 & 0xFFF;
        // The next record becomes the new head. A null next pointer means the chain is used up,
        // which ends state 1 the same way as reaching the target.
        c.S3 = ms.ReadU32((c.S0));
        if(c.S3 == 0) {
            c.S2 = c.S1;
            goto advance_state;
        }
        c.S2 = c.S1;
        // The new record's start edge copies the current record's far edge as two words, +32/+34
        // into +8/+10 and +44/+46 into +20/+22, so adjacent segments share endpoints.
        c.V0 = ms.ReadU32((c.S0+32));
        ms.WriteU32((c.S3+8), (uint)c.V0);
        c.V0 = ms.ReadU32((c.S0+44));
        c.A0 = c.S1;
        ms.WriteU32((c.S3+20), (uint)c.V0);
        ms.WriteU16((c.S4+132), (ushort)c.S2);
        ms.WriteU32((c.S4+128), (uint)c.S3);
        c.RA = 0x8016D104;
        // The leading point is the start plus 12 units along the heading. rcos and rsin return
        // 4096 for 1.0, so each offset is (v*12)>>12, and heading 0 gives x + 12. The sine offset
        // is subtracted from y.
        SoTN_main.rcos(c, m);
        c.A0 = c.S1;
        c.S0 = c.V0 << 1;
        c.S0 = c.S0 + c.V0;
        c.S0 = c.S0 << 2;
        c.S0 = (uint)(((int)c.S0) >> 12);
        c.RA = 0x8016D11C;
        SoTN_main.rsin(c, m);
        // The edge point is offset a quarter turn back (heading - 0x400) by width (0x10 - (entity
        // +48) * 4) & 0xFF. That is 0x10 when +48 is 0 and 8 when it is 2. The multiplies are
        // 64-bit, and only LO is used.
        c.S1 = unchecked((uint)((int)(c.S1) - 0x400));
        c.S1 = c.S1 << 16;
        c.S1 = (uint)(((int)c.S1) >> 16);
        c.V1 = ms.ReadU16((c.S3+8));
        c.A0 = c.S1;
        c.S0 = unchecked((uint)((int)(c.S0) + (int)(c.V1)));
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = ms.ReadU16((c.S3+10));
        c.V1 = (uint)(((int)c.V1) >> 12);
        ms.WriteU16((c.S3+32), (ushort)c.S0);
        c.V0 = unchecked((uint)((int)(c.V0) - (int)(c.V1)));
        ms.WriteU16((c.S3+34), (ushort)c.V0);
        c.V1 = ms.ReadU16((c.S4+48));
        c.V0 = 0x10;
        c.V1 = c.V1 << 2;
        c.S2 = unchecked((uint)((int)(c.V0) - (int)(c.V1)));
        c.RA = 0x8016D168;
        SoTN_main.rcos(c, m);
        c.S2 = c.S2 & 0xFF;
        long multLong = (long)(int)c.S2 * (long)(int)c.V0;
        c.LO = (uint)multLong; c.HI = (uint)(multLong>>32);
        c.A0 = c.S1;
        c.S0 = (uint)c.LO;
        c.S0 = (uint)(((int)c.S0) >> 12);
        c.RA = 0x8016D180;
        SoTN_main.rsin(c, m);
        long multLong2 = (long)(int)c.S2 * (long)(int)c.V0;
        c.LO = (uint)multLong2; c.HI = (uint)(multLong2>>32);
        c.V1 = ms.ReadU16((c.S3+32));
        c.S0 = unchecked((uint)((int)(c.S0) + (int)(c.V1)));
        c.V1 = ms.ReadU16((c.S3+34));
        // Each laid segment gets +50 = 6 and lowers the countdown by one. A new turn is therefore
        // computed every fourth segment when far and every second when near.
        c.V0 = 6;
        ms.WriteU16((c.S3+50), (ushort)c.V0);
        ms.WriteU16((c.S3+44), (ushort)c.S0);
        c.V0 = (uint)c.LO;
        c.V0 = (uint)(((int)c.V0) >> 12);
        c.V1 = unchecked((uint)((int)(c.V1) - (int)(c.V0)));
        ms.WriteU16((c.S3+46), (ushort)c.V1);
        c.V0 = ms.ReadU16((c.S4+136));
        c.S5 = unchecked((uint)((int)(c.S5) + 1));
        c.V0 = unchecked((uint)((int)(c.V0) - 1));
        ms.WriteU16((c.S4+136), (ushort)c.V0);
        c.V0 = (uint)(((int)c.S5 < 2) ? 1 : 0);
    } while(c.V0 != 0);
    goto epilogue;
    // State 2 takes two frames. The first sets every record's +14 to 0x15F and bumps the
    // sub-counter at +46. The second sets bytes +4..+6 to 0x60 (copied to +16, +28, +40), restores
    // +14 to 0x194, clears +46 and moves to state 3.
    fade:
    c.V0 = ms.ReadU16((c.S4+46));
    if(c.V0 == 0) {
        c.S0 = ms.ReadU32((c.S4+124));
        if(c.S0 == 0) {
            c.V0 = 0x15F;
        } else {
            c.V0 = 0x15F;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                ms.WriteU16((c.S0+14), (ushort)c.V0);
                c.S0 = ms.ReadU32((c.S0));
            } while(c.S0 != 0);
        }
        c.V0 = ms.ReadU16((c.S4+46));
        c.V0 = c.V0 + 1;
        ms.WriteU16((c.S4+46), (ushort)c.V0);
        goto epilogue;
    }
    c.S0 = ms.ReadU32((c.S4+124));
    if(c.S0 == 0) {
        c.A2 = 0x194;
    } else {
        c.A2 = 0x194;
        c.A1 = 0x60;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ms.WriteU8((c.S0+6), (byte)c.A1);
            ms.WriteU8((c.S0+5), (byte)c.A1);
            ms.WriteU8((c.S0+4), (byte)c.A1);
            c.V0 = ms.ReadU32((c.S0+4));
            c.V1 = ms.ReadU32((c.S0+4));
            c.A0 = ms.ReadU32((c.S0+4));
            ms.WriteU16((c.S0+14), (ushort)c.A2);
            ms.WriteU32((c.S0+16), (uint)c.V0);
            ms.WriteU32((c.S0+28), (uint)c.V1);
            ms.WriteU32((c.S0+40), (uint)c.A0);
            c.S0 = ms.ReadU32((c.S0));
        } while(c.S0 != 0);
    }
    c.V0 = ms.ReadU16((c.S4+44));
    ms.WriteU16((c.S4+46), (ushort)0);
    goto increment_state;
    // advance_state reloads the state into V0, because increment_state expects V0 to already hold
    // it.
    advance_state:
    c.V0 = ms.ReadU16((c.S4+44));
    increment_state:
    c.V0 = c.V0 + 1;
    ms.WriteU16((c.S4+44), (ushort)c.V0);
    goto epilogue;
    // State 3 calls PrimDecreaseBrightness_ric with each record and 4. S2 stays 1 only if every
    // call returns zero in its low byte, and only then does every record get +50 = 8 before the
    // entity is destroyed. An empty chain counts as finished.
    dim:
    c.S0 = ms.ReadU32((c.S4+124));
    if(c.S0 == 0) {
        c.S2 = 1;
    } else {
        c.S2 = 1;
        c.A0 = c.S0;
        while(true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = 4;
            c.RA = 0x8016D2A4;
            PrimDecreaseBrightness_ric(c, m);
            c.V0 = c.V0 & 0xFF;
            c.S2 = c.S2 & 1;
            if(c.V0 != 0) {
                c.S2 = 0;
            }
            c.S0 = ms.ReadU32((c.S0));
            if(c.S0 == 0) break;
            c.A0 = c.S0;
        }
        c.A0 = c.S0;
    }
    c.V0 = c.S2 & 0xFF;
    if(c.V0 == 0) goto epilogue;
    c.S0 = ms.ReadU32((c.S4+124));
    if(c.S0 == 0) {
        c.V0 = 8;
    } else {
        c.V0 = 8;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ms.WriteU16((c.S0+50), (ushort)c.V0);
            c.S0 = ms.ReadU32((c.S0));
        } while(c.S0 != 0);
    }
    // Reached from a failed index, from the state-0 linked-entity check, or after state 3
    // finishes. DestroyEntity_ric gets the entity pointer in A0.
    destroy:
    c.A0 = c.S4;
    c.RA = 0x8016D2FC;
    DestroyEntity_ric(c, m);
    epilogue:
    c.RA = ms.ReadU32((c.SP+44));
    c.S6 = ms.ReadU32((c.SP+40));
    c.S5 = ms.ReadU32((c.SP+36));
    c.S4 = ms.ReadU32((c.SP+32));
    c.S3 = ms.ReadU32((c.SP+28));
    c.S2 = ms.ReadU32((c.SP+24));
    c.S1 = ms.ReadU32((c.SP+20));
    c.S0 = ms.ReadU32((c.SP+16));
    c.SP += 48;
    return;
}

/// <summary>
/// Per-frame update for a single-record entity in A0, held in S1. State 0 sets it up and moves to
/// 1, state 1 moves it until its counter reaches 0x27, and any other state does nothing. The
/// 32-byte frame saves RA, S0 and S1.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void RicEntityVibhutiCrashCloud(CpuContext c, IMemory m) {    PSMemory ms = (PSMemory)m;
    c.SP -= 32;
    ms.WriteU32((c.SP+20), c.S1);
    c.S1 = c.A0;
    ms.WriteU32((c.SP+24), c.RA);
    ms.WriteU32((c.SP+16), c.S0);
    c.V1 = ms.ReadU16((c.S1+44));
    if(c.V1 == 0) {
        c.V0 = 1;
    } else {
        c.V0 = 1;
        if(c.V1 != c.V0) goto done;
        goto tick;
    }
    // Calls the same table slot as above, with A0=4 and A1=1. The result is stored at +100 either
    // way, and -1 destroys the entity.
    c.A0 = 4;
    c.V0 = 0x80040000;
    c.V0 = ms.ReadU32((c.V0-14408));
    c.A1 = 1;
    c.RA = 0x8016D374;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.V0 = (uint)(((int)c.V0) >> 16);
    c.V1 = 0xFFFFFFFF;
    if(c.V0 == c.V1) {
        ms.WriteU32((c.S1+100), c.V0);
        goto destroy;
    }
    ms.WriteU32((c.S1+100), c.V0);
    // Copies the linked entity's (+140) words at +132 and +136 into +0 and +4, and its +140
    // halfword into +20.
    c.V1 = ms.ReadU32((c.S1+140));
    c.V0 = 0x8800000;
    ms.WriteU32(c.S1+52, (uint)c.V0);
    c.V0 = ms.ReadU32((c.V1+132));
    c.V1 = ms.ReadU32((c.S1+140));
    ms.WriteU32((c.S1+0), (uint)c.V0);
    c.V0 = ms.ReadU32((c.V1+136));
    c.V1 = ms.ReadU32((c.S1+140));
    c.A0 = c.S1;
    ms.WriteU32((c.S1+4), (uint)c.V0);
    c.V1 = ms.ReadU16((c.V1+140));
    c.V0 = 0x18;
    ms.WriteU16((c.S1+176), (ushort)c.V0);
    ms.WriteU16((c.S1+20), (ushort)c.V1);
    // RicSetSubweaponParams runs after +176 is set to 0x18, so the fixed values written after it
    // are the ones that remain.
    c.RA = 0x8016D3C4;
    RicSetSubweaponParams(c, m);
    c.V0 = 0x79;
    ms.WriteU16((c.S1+90), (ushort)c.V0);
    c.V0 = 0xE;
    ms.WriteU16((c.S1+84), (ushort)c.V0);
    c.V0 = 0x819E;
    ms.WriteU16((c.S1+22), (ushort)c.V0);
    c.V0 = 0x80150000;
    c.V0 = c.V0 + 0x5EA8;
    ms.WriteU32((c.S1+76), (uint)c.V0);
    c.V0 = 0x30;
    ms.WriteU8((c.S1+24), (byte)c.V0);
    c.V0 = 0x60;
    ms.WriteU8((c.S1+108), (byte)c.V0);
    c.V0 = ms.ReadU32((c.S1+52));
    c.V1 = 8;
    ms.WriteU8((c.S1+25), (byte)c.V1);
    ms.WriteU8((c.S1+70), (byte)c.V1);
    ms.WriteU8((c.S1+71), (byte)c.V1);
    // ORs 0x100000 into the +52 word reread here, keeping whatever flags it holds after
    // RicSetSubweaponParams.
    c.V1 = 0x100000;
    c.V0 = c.V0 | c.V1;
    ms.WriteU32(c.S1+52, (uint)c.V0);
    c.RA = 0x8016D41C;
    // The heading is rand's remainder by 512 plus 0x300; the +511 makes the division round toward
    // zero for negative values. A non-negative rand gives 0x300..0x4FF, so 1000 gives 1000 - 512 +
    // 0x300 = 0x4E8.
    SoTN_main.rand(c, m);
    if(((int)c.V0) >= 0) {
        c.S0 = c.V0;
    } else {
        c.S0 = c.V0;
        c.S0 = unchecked((uint)((int)(c.V0) + 511));
    }
    c.S0 = (uint)(((int)c.S0) >> 9);
    c.S0 = c.S0 << 9;
    c.S0 = unchecked((uint)((int)(c.V0) - (int)(c.S0)));
    c.S0 = unchecked((uint)((int)(c.S0) + 0x300));
    c.A0 = c.S0;
    c.RA = 0x8016D440;
    // Velocity words are +8 = rcos<<5 and +12 = -(rsin<<5). At heading 0x400 that is 0 and
    // -0x20000 per tick.
    SoTN_main.rcos(c, m);
    c.A0 = c.S0;
    c.V0 = c.V0 << 5;
    ms.WriteU32((c.S1+8), (uint)c.V0);
    c.RA = 0x8016D450;
    SoTN_main.rsin(c, m);
    c.V0 = c.V0 << 5;
    c.V1 = ms.ReadU16((c.S1+44));
    c.V0 = 0 - c.V0;
    ms.WriteU32((c.S1+12), (uint)c.V0);
    c.V1 = unchecked((uint)((int)(c.V1) + 1));
    ms.WriteU16((c.S1+44), (ushort)c.V1);
    goto done;
    // Increments the halfword counter at +124 and moves while its sign-extended value is below
    // 0x27. If it starts at 0, the 39th call destroys the entity instead of moving it.
    tick:
    c.V0 = ms.ReadU16((c.S1+124));
    c.V0 = unchecked((uint)((int)(c.V0) + 1));
    ms.WriteU16((c.S1+124), (ushort)c.V0);
    c.V0 = c.V0 << 16;
    c.V0 = (uint)(((int)c.V0) >> 16);
    c.V0 = (uint)(((int)c.V0 < 0x27) ? 1 : 0);
    if(c.V0 != 0) goto move;
    destroy:
    c.A0 = c.S1;
    c.RA = 0x8016D498;
    DestroyEntity_ric(c, m);
    goto done;
    move:
    c.V0 = ms.ReadU32((c.S1+0));
    c.A0 = ms.ReadU32((c.S1+8));
    c.V1 = ms.ReadU32((c.S1+4));
    c.A1 = ms.ReadU32((c.S1+12));
    c.V0 = unchecked((uint)((int)(c.V0) + (int)(c.A0)));
    c.V1 = unchecked((uint)((int)(c.V1) + (int)(c.A1)));
    ms.WriteU32((c.S1+0), (uint)c.V0);
    ms.WriteU32((c.S1+4), (uint)c.V1);
    done:
    c.RA = ms.ReadU32((c.SP+24));
    c.S1 = ms.ReadU32((c.SP+20));
    c.S0 = ms.ReadU32((c.SP+16));
    c.SP += 32;
    return;
}
    }
}
