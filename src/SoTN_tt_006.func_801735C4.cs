/*
 * Runs one frame of an entity's update as a small state machine keyed on the 16-bit step at
 * entity+44, with the entity address passed in A0 and kept in S0. Step 0 gets an index through a
 * dispatched call, fills two linked 52-byte records from a table and moves to step 1. Step 1 grows
 * a size value at +126 by 8 per frame until it reaches 256. Step 2 counts frames at +128 and, past
 * 50, calls func_80177EA4 and destroys the entity. Every path that keeps the entity ends in a
 * shared tail that turns an angle at +130 through rsin and rcos and writes rotated and scaled
 * corner coordinates and byte fields into both records, found again each frame from the index kept
 * at +100.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_tt_006 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801735C4(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Reserves a 40-byte stack frame and saves S0, S1 and RA in it; the epilogue at L5
            // restores them, and every path ends there.
            c.SP -= 0x28;
            mem.WriteU32(c.SP + 24, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 32, c.RA);
            mem.WriteU32(c.SP + 28, c.S1);
            // The pointer at entity+140 is followed twice: its first word is copied to entity+0
            // and its second to entity+4, refreshing both each frame before the step is read.
            c.V0 = mem.ReadU32(c.S0 + 140);
            c.V1 = mem.ReadU32(c.S0 + 140);
            c.V0 = mem.ReadU32(c.V0);
            mem.WriteU32(c.S0, c.V0);
            c.V0 = mem.ReadU32(c.V1 + 4);
            c.V1 = mem.ReadU16(c.S0 + 44);
            mem.WriteU32(c.S0 + 4, c.V0);
            c.V0 = 1;
            // Dispatch on the step at +44: 1 skips this block and reaches the size-growing code
            // after it, 0 goes to L0, 2 goes to L2, and any other value goes straight to the
            // drawing tail at L4.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A0 = 4;
                        goto L0;
                    }
                    c.A0 = 4;
                    goto L4;
                }
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto L4;
                }
                goto L2;
L0:
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14408);
                c.A1 = 2;
                c.RA = 2149004868;
                Dispatcher.Call(c, m, c.V0);
                // The result is sign-extended from 16 bits and kept at +100 as the record index;
                // -1 means no index was obtained, so the entity is destroyed at L3 with nothing
                // drawn.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 0xFFFFFFFF;
                if (c.V0 == c.V1) {
                    mem.WriteU32(c.S0 + 100, c.V0);
                    goto L3;
                }
                mem.WriteU32(c.S0 + 100, c.V0);
                c.V0 = 75497472;
                c.A3 = 26;
                c.A2 = 327;
                c.V1 = mem.ReadU32(c.S0 + 100);
                c.A1 = 255;
                mem.WriteU32(c.S0 + 52, c.V0);
                // Multiplies the index by 52 with shifts and adds: 2x+x=3x, <<2 gives 12x, +x
                // gives 13x, <<2 gives 52x, so index 3 puts T4 156 bytes past the table base.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.T4 = c.V0 + c.V1;
                // Fills the first record: fixed halfwords at +14, +26 and +50, byte pairs at
                // +12/+13, +24/+25, +36/+37 and +48/+49, and 0x80 in the twelve bytes at +4..+6,
                // +16..+18, +28..+30 and +40..+42 that the tail rewrites each frame.
                mem.WriteU16(c.T4 + 26, (ushort)(c.A3));
                mem.WriteU16(c.T4 + 14, (ushort)(c.A2));
                c.A0 = mem.ReadU16(c.S0 + 36);
                c.V0 = 0x35;
                mem.WriteU16(c.T4 + 50, (ushort)(c.V0));
                c.V0 = 0xE0;
                mem.WriteU8(c.T4 + 36, (byte)c.V0);
                mem.WriteU8(c.T4 + 12, (byte)c.V0);
                c.V0 = 0x80;
                c.V1 = 0x9F;
                mem.WriteU8(c.T4 + 48, (byte)c.A1);
                mem.WriteU8(c.T4 + 24, (byte)c.A1);
                mem.WriteU8(c.T4 + 25, (byte)c.V0);
                mem.WriteU8(c.T4 + 13, (byte)c.V0);
                mem.WriteU8(c.T4 + 49, (byte)c.V1);
                mem.WriteU8(c.T4 + 37, (byte)c.V1);
                mem.WriteU8(c.T4 + 42, (byte)c.V0);
                mem.WriteU8(c.T4 + 30, (byte)c.V0);
                mem.WriteU8(c.T4 + 18, (byte)c.V0);
                mem.WriteU8(c.T4 + 6, (byte)c.V0);
                mem.WriteU8(c.T4 + 41, (byte)c.V0);
                mem.WriteU8(c.T4 + 29, (byte)c.V0);
                mem.WriteU8(c.T4 + 17, (byte)c.V0);
                mem.WriteU8(c.T4 + 5, (byte)c.V0);
                mem.WriteU8(c.T4 + 40, (byte)c.V0);
                mem.WriteU8(c.T4 + 28, (byte)c.V0);
                mem.WriteU8(c.T4 + 16, (byte)c.V0);
                mem.WriteU8(c.T4 + 4, (byte)c.V0);
                // The halfword at +38 becomes entity+36 plus one, here and in the linked record.
                c.A0 = (c.A0 + 0x1);
                mem.WriteU16(c.T4 + 38, (ushort)(c.A0));
                // The record's first word is the address of a second record, which gets the same
                // layout with other constants; the tail follows the same link.
                c.T4 = mem.ReadU32(c.T4);
                mem.WriteU16(c.T4 + 26, (ushort)(c.A3));
                mem.WriteU16(c.T4 + 14, (ushort)(c.A2));
                c.V0 = mem.ReadU16(c.S0 + 36);
                c.V1 = 0x435;
                mem.WriteU16(c.T4 + 50, (ushort)(c.V1));
                c.V0 = (c.V0 + 0x1);
                mem.WriteU16(c.T4 + 38, (ushort)(c.V0));
                c.V0 = 0x3F;
                mem.WriteU8(c.T4 + 36, (byte)0x0);
                mem.WriteU8(c.T4 + 48, (byte)c.V0);
                mem.WriteU8(c.T4 + 24, (byte)c.V0);
                c.V0 = 0xC0;
                mem.WriteU8(c.T4 + 12, (byte)0x0);
                mem.WriteU8(c.T4 + 25, (byte)c.V0);
                mem.WriteU8(c.T4 + 13, (byte)c.V0);
                mem.WriteU8(c.T4 + 49, (byte)c.A1);
                mem.WriteU8(c.T4 + 37, (byte)c.A1);
                // Clears +124, +126 and +130 so count, size and angle start at zero; L1 then
                // stores step+1 (0 to 1), and drawing still runs in this same frame.
                c.V0 = mem.ReadU16(c.S0 + 44);
                mem.WriteU16(c.S0 + 124, (ushort)0x0);
                mem.WriteU16(c.S0 + 126, (ushort)0x0);
                mem.WriteU16(c.S0 + 130, (ushort)0x0);
                goto L1;
            }
            // Step 1: +128 is incremented and its new value, as a signed 16-bit number, is reduced
            // modulo 10 by multiplying by 0x66666667 and keeping HI shifted right 2, which after
            // the sign correction is the quotient by 10.
            c.V1 = 1717960704;
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.V1 = (c.V1 | 0x6667);
            c.V0 = (c.V0 + 0x1);
            c.A0 = c.V0 << 16;
            c.A1 = (uint)((int)c.A0 >> 16);
            long product = (long)(int)c.A1 * (long)(int)c.V1;
            c.LO = (uint)(product >> 0);
            c.HI = (uint)(product >> 32);
            c.A0 = (uint)((int)c.A0 >> 31);
            mem.WriteU16(c.S0 + 128, (ushort)(c.V0));
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.A0;
            // q*4+q, doubled, is 10q; the remainder A1 - 10q is zero on every tenth count, e.g. 20
            // gives q = 2 and remainder 0.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A1 = c.A1 - c.V0;
            c.A1 = c.A1 << 16;
            // On those counts +124 rises by one, but only while it is below 2; the other branch
            // computes the sum and drops it, so +124 stops at 2.
            if (c.A1 == 0) {
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 124);
                c.V1 = c.V0;
                c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.V1 + 0x1;
                } else {
                    c.V0 = c.V1 + 0x1;
                    mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
                }
            }
            // +126 grows by 8 each frame and the step stays 1 while it is below 256, so from 0 it
            // takes 32 frames to reach 256 and step 2.
            c.V0 = mem.ReadU16(c.S0 + 126);
            c.V0 = (c.V0 + 0x8);
            mem.WriteU16(c.S0 + 126, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            if (c.V0 != 0) {
                goto L4;
            }
            c.V0 = mem.ReadU16(c.S0 + 44);
L1:
            c.V0 = (c.V0 + 0x1);
            mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
            goto L4;
L2:
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.V0 = (c.V0 + 0x1);
            mem.WriteU16(c.S0 + 128, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x33 ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = c.S0;
                goto L4;
            }
            // Once the count reaches 51, func_80177EA4 runs with the entity, 0xDD and 0, then the
            // entity is destroyed and the drawing tail is skipped.
            c.A0 = c.S0;
            c.A1 = 0xDD;
            c.A2 = 0;
            c.RA = 2149005368;
            func_80177EA4(c, m);
L3:
            c.A0 = c.S0;
            c.RA = 2149005376;
            DestroyEntity_tt_006(c, m);
            goto L5;
L4:
            c.A0 = mem.ReadU16(c.S0 + 130);
            c.A0 = (c.A0 + 0x400);
            c.A0 = c.A0 & 0xFFF;
            mem.WriteU16(c.S0 + 130, (ushort)(c.A0));
            c.RA = 2149005408;
            SoTN_main.rsin(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 130);
            c.S1 = c.V0;
            c.RA = 2149005420;
            SoTN_main.rcos(c, m);
            c.T5 = c.V0;
            // Centre point: x is entity+2 plus 6 when +20 is nonzero and minus 6 otherwise; y is
            // entity+6 minus 12.
            c.V0 = mem.ReadU16(c.S0 + 20);
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            if (c.V0 != 0) {
                c.T6 = c.A0 + 6;
            } else {
                c.T6 = c.A0 + 6;
                c.T6 = c.A0 - 6;
            }
            c.V1 = mem.ReadU32(c.S0 + 100);
            // The radius A3 is +126 divided by 16, rounding toward zero: adding 15 to negatives
            // makes the arithmetic shift truncate, e.g. 160 gives 10 and -17 gives -1.
            c.A3 = (uint)(short)mem.ReadU16(c.S0 + 126);
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.T4 = c.V0 + c.V1;
            if ((int)c.A3 >= 0) {
                c.T7 = c.A0 - 12;
            } else {
                c.T7 = c.A0 - 12;
                c.A3 = c.A3 + 0xF;
            }
            c.A3 = (uint)((int)c.A3 >> 4);
            // Each corner offset is (cos-sin), (sin+cos), cos or sin times the radius or its
            // negative, shifted right 12 and added to the centre, so +8/+10, +20/+22, +32/+34 and
            // +44/+46 form a square turned by the angle; with sine 0, cosine 4096 and radius 10
            // they are centre plus (-10,-10), (10,-10), (-10,10), (10,10).
            c.T0 = c.T5 - c.S1;
            c.V0 = 0 - c.A3;
            product = (long)(int)c.T0 * (long)(int)c.V0;
            c.LO = (uint)(product >> 0);
            c.HI = (uint)(product >> 32);
            c.A1 = c.LO;
            c.T3 = c.S1 + c.T5;
            product = (long)(int)c.T3 * (long)(int)c.V0;
            c.LO = (uint)(product >> 0);
            c.HI = (uint)(product >> 32);
            c.A2 = c.LO;
            product = (long)(int)c.T5 * (long)(int)c.A3;
            c.LO = (uint)(product >> 0);
            c.HI = (uint)(product >> 32);
            c.T1 = c.LO;
            product = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)(product >> 0);
            c.HI = (uint)(product >> 32);
            c.V1 = c.LO;
            product = (long)(int)c.S1 * (long)(int)c.A3;
            c.LO = (uint)(product >> 0);
            c.HI = (uint)(product >> 32);
            c.T2 = c.LO;
            product = (long)(int)c.T5 * (long)(int)c.V0;
            c.LO = (uint)(product >> 0);
            c.HI = (uint)(product >> 32);
            c.A0 = c.LO;
            c.A1 = (uint)((int)c.A1 >> 12);
            // LO from this product is read only after the next stores, as the x offset for the +44
            // corner.
            product = (long)(int)c.T0 * (long)(int)c.A3;
            c.LO = (uint)(product >> 0);
            c.HI = (uint)(product >> 32);
            c.A1 = (c.T6 + c.A1);
            mem.WriteU16(c.T4 + 8, (ushort)(c.A1));
            c.A2 = (uint)((int)c.A2 >> 12);
            c.A2 = (c.T7 + c.A2);
            mem.WriteU16(c.T4 + 10, (ushort)(c.A2));
            c.V0 = c.T1 - c.V1;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = (c.T6 + c.V0);
            c.V1 = (c.V1 + c.T1);
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V1 = (c.T7 + c.V1);
            c.A1 = c.LO;
            mem.WriteU16(c.T4 + 20, (ushort)(c.V0));
            mem.WriteU16(c.T4 + 34, (ushort)(c.V1));
            product = (long)(int)c.T3 * (long)(int)c.A3;
            c.LO = (uint)(product >> 0);
            c.HI = (uint)(product >> 32);
            c.V0 = (c.T2 + c.A0);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = (c.T7 + c.V0);
            c.A0 = (c.A0 - c.T2);
            c.A0 = (uint)((int)c.A0 >> 12);
            c.A0 = (c.T6 + c.A0);
            mem.WriteU16(c.T4 + 22, (ushort)(c.V0));
            mem.WriteU16(c.T4 + 32, (ushort)(c.A0));
            c.A1 = (uint)((int)c.A1 >> 12);
            c.A1 = (c.T6 + c.A1);
            mem.WriteU16(c.T4 + 44, (ushort)(c.A1));
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = (c.T7 + c.V0);
            mem.WriteU16(c.T4 + 46, (ushort)(c.V0));
            // The twelve bytes at +4..+6, +16..+18, +28..+30 and +40..+42 get 0 or 128 from the
            // low bit of +128, so they flip each frame while +128 counts.
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.V0 = (c.V0 & 0x1);
            c.V0 = c.V0 << 7;
            mem.WriteU8(c.T4 + 42, (byte)c.V0);
            mem.WriteU8(c.T4 + 30, (byte)c.V0);
            mem.WriteU8(c.T4 + 18, (byte)c.V0);
            mem.WriteU8(c.T4 + 6, (byte)c.V0);
            mem.WriteU8(c.T4 + 41, (byte)c.V0);
            mem.WriteU8(c.T4 + 29, (byte)c.V0);
            mem.WriteU8(c.T4 + 17, (byte)c.V0);
            mem.WriteU8(c.T4 + 5, (byte)c.V0);
            mem.WriteU8(c.T4 + 40, (byte)c.V0);
            mem.WriteU8(c.T4 + 28, (byte)c.V0);
            mem.WriteU8(c.T4 + 16, (byte)c.V0);
            mem.WriteU8(c.T4 + 4, (byte)c.V0);
            // In the linked record the same bytes get +126 halved, with the sign bit added first
            // so negatives round toward zero; over step 1's range 0..256 this is 0..128.
            c.V1 = mem.ReadU16(c.S0 + 126);
            c.T4 = mem.ReadU32(c.T4);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 >> 1;
            mem.WriteU8(c.T4 + 42, (byte)c.V0);
            mem.WriteU8(c.T4 + 30, (byte)c.V0);
            mem.WriteU8(c.T4 + 18, (byte)c.V0);
            mem.WriteU8(c.T4 + 6, (byte)c.V0);
            mem.WriteU8(c.T4 + 41, (byte)c.V0);
            mem.WriteU8(c.T4 + 29, (byte)c.V0);
            mem.WriteU8(c.T4 + 17, (byte)c.V0);
            mem.WriteU8(c.T4 + 5, (byte)c.V0);
            mem.WriteU8(c.T4 + 40, (byte)c.V0);
            mem.WriteU8(c.T4 + 28, (byte)c.V0);
            mem.WriteU8(c.T4 + 16, (byte)c.V0);
            mem.WriteU8(c.T4 + 4, (byte)c.V0);
            // The linked record's corners form a square around the centre, not rotated, with
            // half-side (256 - +126) / 8; the +7 bias rounds negatives toward zero, and V1 keeps
            // 256 for all four sums, so 0 gives 32, 160 gives 12 and 256 gives 0.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 126);
            c.V1 = 256;
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 0x7;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = (c.T6 - c.V0);
            mem.WriteU16(c.T4 + 32, (ushort)(c.V0));
            mem.WriteU16(c.T4 + 8, (ushort)(c.V0));
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 126);
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 0x7;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = (c.T6 + c.V0);
            mem.WriteU16(c.T4 + 44, (ushort)(c.V0));
            mem.WriteU16(c.T4 + 20, (ushort)(c.V0));
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 126);
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 0x7;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = (c.T7 - c.V0);
            mem.WriteU16(c.T4 + 22, (ushort)(c.V0));
            mem.WriteU16(c.T4 + 10, (ushort)(c.V0));
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 126);
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 0x7;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = (c.T7 + c.V0);
            mem.WriteU16(c.T4 + 46, (ushort)(c.V0));
            mem.WriteU16(c.T4 + 34, (ushort)(c.V0));
// Restores RA, S1, S0 and the stack pointer from the frame saved at entry, so the caller gets them
// back unchanged.
L5:
            c.RA = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP += 0x28;
            return;
        }
    }
}
