/*
 * Drives one entity per call through a step number in halfword +44, followed by a drawing pass.
 * Handlers are chosen through a word table at 2149056512-10624. The stages are: setup of a chain
 * of eleven 52-byte records; eight calls of motion; a row of fifteen position probes whose results
 * place up to six spawns; a reset of a ten-entry angle array; a growth phase; and a countdown
 * ending in DestroyEntity_w1_030. Handlers finish at L13 unless setup fails or the countdown ends.
 * L13 boxes the first record around the entity, shades nine strips with rcos, and may stretch the
 * eleventh record toward the last spawn.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled {
    public static partial class SoTN_w1_030 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w1_030(CpuContext c, IMemory mRaw) {
            PSMemory m = (PSMemory)mRaw;
            // The word at 2149056512-10628 chooses between two layouts. Zero leaves S3 = 0 and S4
            // = 272; nonzero gives S3 = 128 and S4 = 296. S3 offsets the bytes at +13/+25/+37/+49
            // and S4 is stored in +14.
            c.V0 = 2149056512;
            c.V0 = m.ReadU32((c.V0 - 10628));
c.SP -= 248;
            m.WriteU32(c.SP + 216, c.S2);
            c.S2 = c.A0;
            m.WriteU32(c.SP + 220, c.S3);
            c.S3 = 0;
            m.WriteU32(c.SP + 224, c.S4);
            c.S4 = 272;
            m.WriteU32(c.SP + 244, c.RA);
            m.WriteU32(c.SP + 240, c.FP);
            m.WriteU32(c.SP + 236, c.S7);
            m.WriteU32(c.SP + 232, c.S6);
            m.WriteU32(c.SP + 228, c.S5);
            m.WriteU32(c.SP + 212, c.S1);
            if(c.V0 == 0){
                m.WriteU32(c.SP + 208, c.S0);
            } else {
                m.WriteU32(c.SP + 208, c.S0);
                c.S3 = 128;
                c.S4 = 296;
            }
            // SP+184 is a local flag read at the end of L13. Only the L9 handler sets it, so the
            // eleventh record is updated only on calls that ran L9.
            m.WriteU32((c.SP + 184), 0);
            // Clears 16 words from SP+116 down to SP+56, the flag array for columns 0..15 at
            // SP+56+4i. Probing depends on this clearing, because a column whose coordinates get
            // stored leaves its flag at 0.
            c.S1 = 15;
            c.V0 = c.SP + 76;
            while (true) {
                Interrupts.Poll(c, m);
                m.WriteU32((c.V0 + 40), 0);
                c.S1 -= 1;
                if ((int)c.S1 < 0) {
                    break;
                }
                c.V0 = c.V0 - 4;
            }
            c.V0 = c.V0 - 4;
            // Steps 0..4 (an unsigned compare) go through the table. A step of 5 or more skips
            // straight to the drawing at L13.
            c.V1 = m.ReadU16(c.S2 + 44);
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0){
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = m.ReadU32((c.At - 10624));
                uint target = c.V0;
                // The table words are code addresses. Each one listed here maps to a label below;
                // any other value is run through Call, and the method then returns.
                if (target == 2149047412) {
                    goto L0;
                }
                if (target == 2149047936) {
                    goto L1;
                }
                if (target == 2149049128) {
                    goto L8;
                }
                if (target == 2149049216) {
                    goto L9;
                }
                if (target == 2149049400) {
                    goto L11;
                }
                Call(c, m, c.V0);
                return;

                L0:
                c.RA = 2149047420;
                // One call in eight (rand & 7 == 0) sets +144 to 6, otherwise it is 1; +144 is the
                // number of spawn attempts made later.
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 7;
                if(c.V0 != 0){
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    c.V0 = 6;
                }
                m.WriteU16((c.S2 + 144), (ushort)c.V0);
                c.A0 = 4;
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14408));
                c.A1 = 11;
                c.RA = 2149047464;
                // The routine at 2147745792-14408 is called with A0 = 4 and A1 = 11, and its
                // 16-bit result is used as a record index. A result of -1 is stored in +100 and
                // the entity is destroyed without drawing.
                Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if(c.V1 == c.V0){
                    m.WriteU32((c.S2 + 100), (c.V1));
                    goto L12;
                }
                m.WriteU32((c.S2 + 100), (c.V1));
                // Index * 52 is computed with shifts: ((3i)*4 + i)*4. Example: index 5 gives 260
                // bytes past 2148007936+28652.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.S0 = (c.V0 + c.V1);
                // First record: bytes +12/+36 = 112 and +24/+48 = 127; +13/+25 = S3+56 and +37/+49
                // = S3|127. All twelve colour-group bytes are 128, +14 = S4, +26 = 25 and +50 =
                // 119. +38 is set two above the halfword at 2147942400+13308.
                c.V1 = c.S3 | 127;
                c.S1 = 0;
                c.A3 = 112;
                c.A2 = 127;
                c.V0 = c.S3 + 56;
                c.A1 = c.V0;
                c.T3 = 55;
                c.T2 = 25;
                c.V0 = 2147942400;
                c.V0 = c.V0 + 13308;
                c.T0 = c.V0;
                c.T1 = 351;
                c.V0 = 112;
                m.WriteU8((c.S0 + 36), (byte)c.V0);
                m.WriteU8((c.S0 + 12), (byte)c.V0);
                c.V0 = 127;
                m.WriteU8((c.S0 + 48), (byte)c.V0);
                m.WriteU8((c.S0 + 24), (byte)c.V0);
                c.V0 = c.A1;
                m.WriteU8((c.S0 + 25), (byte)c.V0);
                m.WriteU8((c.S0 + 13), (byte)c.V0);
                c.V0 = 128;
                m.WriteU8((c.S0 + 40), (byte)c.V0);
                m.WriteU8((c.S0 + 42), (byte)c.V0);
                m.WriteU8((c.S0 + 41), (byte)c.V0);
                m.WriteU8((c.S0 + 28), (byte)c.V0);
                m.WriteU8((c.S0 + 30), (byte)c.V0);
                m.WriteU8((c.S0 + 29), (byte)c.V0);
                m.WriteU8((c.S0 + 16), (byte)c.V0);
                m.WriteU8((c.S0 + 18), (byte)c.V0);
                m.WriteU8((c.S0 + 17), (byte)c.V0);
                m.WriteU8((c.S0 + 4), (byte)c.V0);
                m.WriteU8((c.S0 + 6), (byte)c.V0);
                m.WriteU8((c.S0 + 5), (byte)c.V0);
                c.V0 = 25;
                m.WriteU8((c.S0 + 49), (byte)c.V1);
                m.WriteU8((c.S0 + 37), (byte)c.V1);
                m.WriteU16((c.S0 + 14), (ushort)c.S4);
                m.WriteU16((c.S0 + 26), (ushort)c.V0);
                c.V0 = m.ReadU16(c.T0);
                c.V1 = 119;
                m.WriteU16((c.S0 + 50), (ushort)c.V1);
                c.V0 = c.V0 + 2;
                m.WriteU16((c.S0 + 38), (ushort)c.V0);
                // Ten more records follow through each record's word +0. Record i gets +13/+25 =
                // S3+56+8i and +37/+49 = S3+63+8i, a band 8 wide. Example: S3 = 0 and i = 2 give
                // 72 and 79.
                c.V1 = c.S1 << 3;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V1 = c.V1 + 56;
                    c.V1 = (c.S3 + c.V1);
                    c.A0 = c.S1 + 1;
                    c.V0 = c.A0 << 3;
                    c.V0 = (c.A1 + c.V0);
                    // The loop advances before writing, so the record set above the loop is not
                    // rewritten here.
                    c.S0 = m.ReadU32((c.S0 + 0));
                    c.V0 = c.V0 - 1;
                    m.WriteU8(c.S0 + 36, (byte)c.A3);
                    m.WriteU8(c.S0 + 12, (byte)c.A3);
                    m.WriteU8(c.S0 + 48, (byte)c.A2);
                    m.WriteU8(c.S0 + 24, (byte)c.A2);
                    m.WriteU8(c.S0 + 25, (byte)c.V1);
                    m.WriteU8(c.S0 + 13, (byte)c.V1);
                    m.WriteU8(c.S0 + 49, (byte)c.V0);
                    m.WriteU8(c.S0 + 37, (byte)c.V0);
                    m.WriteU16(c.S0 + 50, (ushort)c.T3);
                    m.WriteU16(c.S0 + 26, (ushort)c.T2);
                    c.V0 = m.ReadU16(c.T0);
                    c.S1 = c.A0;
                    m.WriteU16(c.S0 + 14, (ushort)c.T1);
                    c.V0 = c.V0 + 4;
                    m.WriteU16(c.S0 + 38, (ushort)c.V0);
                    // S1 becomes the next index, and the loop ends after i = 9, so 11 records are
                    // set in all.
                    c.V0 = (uint)((int)c.S1 < 10 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V1 = c.S1 << 3;
                }
                c.V1 = c.S1 << 3;
                c.A0 = 65536;
                c.A0 = c.A0 | 32768;
                c.V1 = 2147942400;
                c.V1 = m.ReadU16((c.V1 + 13292));
                // +52 = 142606336 and +20 comes from the halfword at 2147942400+13292. The speed
                // passed to SetSpeedX is 65536|32768 = 98304, negated when the pointed-to entity's
                // +20 is 1.
                c.V0 = 142606336;
                m.WriteU32((c.S2 + 52), (c.V0));
                m.WriteU16((c.S2 + 20), (ushort)c.V1);
                c.RA = 2149047828;
                SetSpeedX_w1_030(c, m);
                // 4294574080|57344 is -335872 as a signed word. It is stored in +12, which L1 adds
                // to +4 on each call.
                c.V0 = 4294574080;
                c.V0 = c.V0 | 57344;
                m.WriteU32((c.S2 + 12), (c.V0));
                c.V0 = 8;
                // +124 = 8 counts the L1 calls; +128 and +130 start at 0 and grow in L1.
                m.WriteU16((c.S2 + 124), (ushort)c.V0);
                m.WriteU16((c.S2 + 130), (ushort)0);
                m.WriteU16((c.S2 + 128), (ushort)0);
                c.RA = 2149047860;
                SoTN_main.rand(c, m);
                // rand & 15 indexes a 16-byte table at 2149056512-10728. The byte found becomes
                // +146, the first spawn selector.
                c.V0 = c.V0 & 15;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = m.ReadU8((c.At - 10728));
                m.WriteU16((c.S2 + 146), (ushort)c.V0);
                c.V0 = 2147942400;
                // +148 and +150 take the halfwords at 2147942400+13278 and +13274, offsets +6 and
                // +2 of that record, and serve later as the probe origin.
                c.V0 = m.ReadU16((c.V0 + 13278));
                m.WriteU16((c.S2 + 148), (ushort)c.V0);
                c.V0 = 2147942400;
                c.V0 = m.ReadU16((c.V0 + 13274));
                m.WriteU16((c.S2 + 150), (ushort)c.V0);
                c.V0 = 4;
                c.At = 2147942400;
                m.WriteU16(c.At + 12052, (ushort)c.V0);
                goto L10;

                // L1 grows +128 by 1 per call, holding it at 8, and +130 by 4 per call; both set
                // the size of the first record in L13.
                L1:
                c.V0 = m.ReadU16((c.S2 + 128));
                c.V0 = c.V0 + 1;
                m.WriteU16((c.S2 + 128), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                if (c.V0 != 0){
                    c.V0 = 8;
                } else {
                    c.V0 = 8;
                    m.WriteU16((c.S2 + 128), (ushort)c.V0);
                }
                c.V0 = m.ReadU16((c.S2 + 130));
                c.V1 = (uint)(short)m.ReadU16((c.S2 + 128));
                c.V0 = c.V0 + 4;
                c.V1 = (uint)((int)c.V1 < 25 ? 1 : 0);
                if (c.V1 != 0){
                    m.WriteU16((c.S2 + 130), (ushort)c.V0);
                } else {
                    m.WriteU16((c.S2 + 130), (ushort)c.V0);
                    c.V0 = 24;
                    m.WriteU16((c.S2 + 128), (ushort)c.V0);
                }
                // Position is integrated here: +0 += +8 and +4 += +12.
                c.V0 = m.ReadU32((c.S2 + 0));
                c.V1 = m.ReadU32((c.S2 + 8));
                c.A0 = m.ReadU32(c.S2 + 12);
                c.V0 = c.V0 + c.V1;
                c.V1 = m.ReadU32((c.S2 + 4));
                m.WriteU32((c.S2 + 0), (c.V0));
                // +124 counts down from 8. Until it reaches zero the handler only moves and draws.
                c.V0 = m.ReadU16((c.S2 + 124));
                c.V1 = c.V1 + c.A0;
                c.V0 = c.V0 - 1;
                m.WriteU16((c.S2 + 124), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0){
                    m.WriteU32((c.S2 + 4), (c.V1));
                    goto L13;
                }
                m.WriteU32((c.S2 + 4), (c.V1));
                // Probe pass 1 covers columns 0..7. x starts at +150 and steps 7 after each column
                // (+7 when +20 is 0, otherwise -7); y starts at +148 + 25. The routine stored at
                // 2147745792-14404 is called with x, y + 7, the buffer SP+16 and 0, and the word
                // at SP+16 is read back as flags.
                c.S1 = 0;
                c.FP = 2147745792;
                c.FP = c.FP - 14404;
                c.S7 = 1;
                c.S3 = c.SP + 16;
                c.S6 = c.S3;
                c.V0 = m.ReadU16((c.S2 + 148));
                c.S4 = m.ReadU16((c.S2 + 150));
                c.S5 = c.V0 + 25;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.S4 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.A0 = c.S0;
                    c.A1 = c.S5 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.A1 = c.A1 + 7;
                    c.A2 = c.SP + 16;
                    c.V0 = m.ReadU32((c.FP + 0));
                    c.A3 = 0;
                    c.RA = 2149048140;
                    // Function call
                    Call(c, m, c.V0);
                    // Flag bit 0 clear: the column's flag becomes 1 and no coordinates are stored
                    // for it.
                    c.V0 = m.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0){
                        c.A0 = c.S0;
                    } else {
                        // Bit 0 set: a second probe is made at y + 7 + (halfword at SP+40) - 1,
                        // using the amount the first call left in SP+40.
                        c.A0 = c.S0;
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        c.V1 = m.ReadU16((c.SP + 40));
                        c.V0 = c.S5 + 7;
                        c.S0 = c.V0 + c.V1;
                        c.A1 = c.S0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.V0 = m.ReadU32((c.FP + 0));
                        c.A1 = c.A1 - 1;
                        c.RA = 2149048204;
                        Call(c, m, c.V0);
                        c.V1 = m.ReadU32(c.SP + 16);
                        c.V0 = c.V1 & 32769;
                        // (flags & 32769) == 1 marks the column 2 and keeps y at the second probe
                        // point. Other results leave the flag at 0, so the column can be chosen,
                        // and with bit 0 set y moves again by SP+40.
                        if (c.V0 != c.S7) {
                            c.S5 = c.S0;
                        } else {
                            c.S5 = c.S0;
                            c.V0 = 2;
                            m.WriteU32((c.S3 + 40), (c.V0));
                            goto L2;
                        }
                        c.V0 = c.V1 & 1;
                        if (c.V0 == 0){
                            c.V0 = c.S0 - 1;
                        } else {
                            c.V0 = c.S0 - 1;
                            c.V1 = m.ReadU16((c.SP + 40));
                            c.S5 = c.V1 + c.V0;
                        }
                        // x goes to SP+120+2i and y to SP+152+2i. y carries into the next column,
                        // so each probe starts from the height found for its neighbour.
                        L2:
                        m.WriteU16(c.S6 + 104, (ushort)c.S4);
                        m.WriteU16(c.S6 + 136, (ushort)c.S5);
                        goto L3;
                    }
                    m.WriteU32((c.S3 + 40), (c.S7));
                    L3:
                    c.V0 = m.ReadU16((c.S2 + 20));
                    // The direction of the 7-unit step follows +20, so the row extends to one side
                    // of the origin.
                    if (c.V0 == 0){
                        c.S4 = c.S4 + 7;
                    } else {
                        c.S4 = c.S4 - 7;
                    }
                    c.S3 = c.S3 + 4;
                    c.S1 = c.S1 + 1;
                    c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S6 = c.S6 + 2;
                }
                c.S6 = c.S6 + 2;
                // Probe pass 2 covers columns 8..14. It restarts from +150 and steps before
                // probing, in the opposite direction to pass 1. Example: +150 = 100 and +20 = 0
                // give x = 100..149 in pass 1 and 93 down to 51 here.
                c.S1 = 8;
                c.FP = 2147745792;
                c.FP = c.FP - 14404;
                c.S7 = 1;
                // S6 walks the flags from SP+88 (column 8) and S3 walks the coordinates from
                // SP+136, continuing the arrays that pass 1 filled from index 0.
                c.S6 = c.SP + 48;
                c.S3 = c.SP + 32;
                c.V0 = m.ReadU16((c.S2 + 148));
                c.S4 = m.ReadU16((c.S2 + 150));
                c.S5 = c.V0 + 25;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = m.ReadU16((c.S2 + 20));
                    if (c.V0 == 0) {
                        c.S4 = (c.S4 - 7);
                    } else {
                        c.S4 = (c.S4 + 7);
                    }
                    c.V0 = c.S4 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.A0 = c.S0;
                    c.A1 = c.S5 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.A1 = (c.A1 + 7);
                    c.A2 = c.SP + 16;
                    c.V0 = m.ReadU32((c.FP + 0));
                    c.A3 = 0;
                    c.RA = 2149048432;
                    Call(c, m, c.V0);
                    c.V0 = m.ReadU32((c.SP + 16));
                    c.V0 = c.V0 & 1;
                    if(c.V0 == 0){
                        c.A0 = c.S0;
                    } else {
                        c.A0 = c.S0;
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        c.V1 = m.ReadU16((c.SP + 40));
                        c.V0 = c.S5 + 7;
                        c.S0 = c.V0 + c.V1;
                        c.A1 = c.S0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.V0 = m.ReadU32((c.FP + 0));
                        c.A1 = c.A1 - 1;
                        c.RA = 2149048496;
                        Call(c, m, c.V0);
                        c.V1 = m.ReadU32((c.SP + 16));
                        c.V0 = c.V1 & 32769;
                        if(c.V0 != c.S7){
                            c.S5 = c.S0;
                        } else {
                            c.S5 = c.S0;
                            c.V0 = 2;
                            m.WriteU32((c.S6 + 40), (c.V0));
                            goto L4;
                        }
                        c.V0 = c.V1 & 1;
                        if(c.V0 == 0){
                            c.V0 = c.S0 - 1;
                        } else {
                            c.V0 = c.S0 - 1;
                            c.V1 = m.ReadU16((c.SP + 40));
                            c.S5 = c.V1 + c.V0;
                        }
                        L4:
                        m.WriteU16((c.S3 + 104), (ushort)c.S4);
                        m.WriteU16((c.S3 + 136), (ushort)c.S5);
                        goto L5;
                    }
                    m.WriteU32((c.S6 + 40), (c.S7));
                    L5:
                    c.S6 = c.S6 + 4;
                    c.S1 = c.S1 + 1;
                    c.V0 = (uint)((int)c.S1 < 15 ? 1 : 0);
                    if(c.V0 == 0){
                        break;
                    }
                    c.S3 = c.S3 + 2;
                }
                c.S3 = c.S3 + 2;
                // Spawning makes up to +144 attempts. Each attempt scans an order table of bytes
                // at 2149056512-10744 for the first column whose flag is 0 and that no matching
                // slot already occupies.
                c.V0 = (uint)(short)m.ReadU16((c.S2 + 144));
                if ((int)c.V0 <= 0) {
                    c.S3 = 0;
                } else {
                    c.S3 = 0;
                    c.S0 = c.SP + 16;
                    c.S4 = 15;
                    c.S1 = 0;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.T0 = 2149056512;
                        c.T0 = m.ReadU32((c.T0 - 10628));
                        c.A2 = 2149056512;
                        c.A2 = c.A2 - 10744;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = m.ReadU8((c.A2 + 0));
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.S0;
                            c.V0 = m.ReadU32((c.V0 + 40));
                            if(c.V0 == 0){
                                // The scan compares against 15 slots starting at 2147942400+16468,
                                // 188 bytes apart. A slot matches when its halfword +38 equals 226
                                // (242 when the word at 2149056512-10628 is nonzero) and its
                                // signed +2 is within 2 of the column's x.
                                c.V1 = 2147942400;
                                c.V1 = c.V1 + 16468;
                                if(c.T0 == 0){
                                    c.A1 = 226;
                                } else {
                                    c.A1 = 226;
                                    c.A1 = c.A1 + 16;
                                }
                                c.A3 = 0;
                                c.A0 = c.V1 + 2;
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    c.V0 = m.ReadU16((c.A0 + 36));
                                    if(c.V0 == c.A1){
                                        c.V0 = m.ReadU8((c.A2 + 0));
                                        c.V1 = (uint)(short)m.ReadU16((c.A0 + 0));
                                        c.V0 = c.V0 << 1;
                                        c.V0 = c.V0 + c.S0;
                                        c.V0 = (uint)(short)m.ReadU16((c.V0 + 104));
                                        c.V1 = c.V1 - c.V0;
                                        if((int)c.V1 < 0){
                                            c.V1 = (0 - c.V1);
                                        }
                                        c.V1 = (uint)((int)c.V1 < 3 ? 1 : 0);
                                        if(c.V1 != 0){
                                            // A match leaves A3 below 15, so the column is passed
                                            // over and the next table entry is tried.
                                            goto L6;
                                        }
                                    }
                                    c.A3 = c.A3 + 1;
                                    c.V0 = (uint)((int)c.A3 < 15 ? 1 : 0);
                                    if(c.V0 == 0){
                                        break;
                                    }
                                    c.A0 = c.A0 + 188;
                                }
                                c.A0 = c.A0 + 188;
                                // A3 == 15 means all slots were checked without a match, so this
                                // column is used. If every entry fails, the loop runs out with S1
                                // = 15 and L7 is still reached.
                                L6:
                                if(c.A3 == c.S4){
                                    goto L7;
                                }
                            }
                            c.S1 = c.S1 + 1;
                            c.V0 = (uint)((int)c.S1 < 15 ? 1 : 0);
                            if(c.V0 == 0){
                                break;
                            }
                            c.A2 = c.A2 + 1;
                        }
                        c.A2 = c.A2 + 1;
                        // L7 spawns through the routine stored at 2147745792-14348 with A0 = this
                        // entity and A2 = 0. A1 = ((+146 + 16 if +144 is 6) << 16) + 62 + ((word
                        // at 2149056512-10628 + 1) << 12). Example: +146 = 3, +144 = 1 and a zero
                        // word give 196608 + 62 + 4096 = 200766.
                        L7:
                        c.A0 = c.S2;
                        c.A2 = 0;
                        c.V0 = (uint)(short)m.ReadU16((c.S2 + 144));
                        c.V1 = 2149056512;
                        c.V1 = m.ReadU32((c.V1 - 10628));
                        c.A1 = (uint)(short)m.ReadU16((c.S2 + 146));
                        // (+144 ^ 6) < 1 is 1 only when +144 equals 6.
                        c.V0 = c.V0 ^ 6;
                        c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                        c.A3 = c.V0 << 4;
                        c.V1 = c.V1 + 1;
                        c.V1 = c.V1 << 12;
                        c.A1 = c.A1 + c.A3;
                        c.A1 = c.A1 << 16;
                        c.A1 = c.A1 + 62;
                        c.V0 = 2147745792;
                        c.V0 = m.ReadU32((c.V0 - 14348));
                        c.A1 = c.V1 + c.A1;
                        c.RA = 2149048876;
                        Call(c, m, c.V0);
                        c.V1 = c.V0;
                        // A zero result still counts as an attempt but writes nothing, so the same
                        // column can be picked again.
                        if(c.V1 == 0){
                            c.S3 = c.S3 + 1;
                        } else {
                            c.S3 = c.S3 + 1;
                            // On success, the new entity's +2 gets the column's x and its +6 gets
                            // y - 25; both are also kept in +152 and +154. +156 is set to 1, and
                            // the column's flag is set so later attempts skip it.
                            c.A0 = 1;
                            m.WriteU32((c.S2 + 156), (c.A0));
                            c.At = 2149056512;
                            c.At = c.At + c.S1;
                            c.V0 = m.ReadU8((c.At - 10744));
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 + c.S0;
                            c.V0 = m.ReadU16((c.V0 + 104));
                            m.WriteU16((c.V1 + 2), (ushort)c.V0);
                            m.WriteU16((c.S2 + 152), (ushort)c.V0);
                            c.At = 2149056512;
                            c.At = c.At + c.S1;
                            c.V0 = m.ReadU8((c.At - 10744));
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 + c.S0;
                            c.V0 = m.ReadU16((c.V0 + 136));
                            c.V0 = c.V0 - 25;
                            m.WriteU16((c.V1 + 6), (ushort)c.V0);
                            m.WriteU16((c.S2 + 154), (ushort)c.V0);
                            c.At = 2149056512;
                            c.At = c.At + c.S1;
                            c.V0 = m.ReadU8((c.At - 10744));
                            // This advances +146 modulo 6. The high word of (+146 + 1) *
                            // 715827883, minus the sign, is the quotient by 6, and six times it is
                            // subtracted. Example: 5 becomes 6, quotient 1, result 0.
                            c.V1 = 715784192;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.S0;
                            m.WriteU32((c.V0 + 40), (c.A0));
                            c.V0 = m.ReadU16((c.S2 + 146));
                            c.V1 = c.V1 | 43691;
                            c.V0 = c.V0 + 1;
                            c.V0 = c.V0 << 16;
                            c.A0 = (uint)((int)c.V0 >> 16);

                            long product = (long)(int)c.A0 * (long)(int)c.V1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.V0 = (uint)((int)c.V0 >> 31);
                            c.V1 = c.HI;
                            c.V1 = c.V1 - c.V0;
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 1;
                            c.A0 = c.A0 - c.V0;

                            m.WriteU16((c.S2 + 146), (ushort)c.A0);
                        }
                        // S1 is reset, so every attempt rescans the order table from its start.
                        c.V0 = (uint)(short)m.ReadU16((c.S2 + 144));
                        c.V0 = (uint)((int)c.S3 < (int)c.V0 ? 1 : 0);
                        if(c.V0 == 0){
                            break;
                        }
                        c.S1 = 0;
                    }
                    c.S1 = 0;
                }
                // After spawning, +124 is set to 8 again and the routine stored at
                // 2147745792-14248 is called with 1589, 88 and 0.
                c.A0 = 1589;
                c.A1 = 88;
                c.V0 = 8;
                m.WriteU16((c.S2 + 124), (ushort)c.V0);

                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14248));
                c.A2 = 0;
                c.RA = 2149049120;
                Call(c, m, c.V0);
                goto L10;

                // L8 waits for +124 to reach zero and keeps drawing in between.
                L8:
                c.V0 = m.ReadU16((c.S2 + 124));
                c.V0 = c.V0 - 1;
                m.WriteU16((c.S2 + 124), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if(c.V0 != 0){
                    c.S1 = 9;
                    goto L13;
                }
                // Fills ten halfwords downward from 2149056512-10746 with 3681, 3272, ... 0. Read
                // upward from 2149056512-10764, the array holds 0, 409, 818 ... 3681, the angles
                // L13 passes to rcos.
                c.S1 = 9;
                c.V1 = 2149056512;
                c.V1 = c.V1 - 10746;
                c.V0 = 3681;
                while (true) {
                    Interrupts.Poll(c, m);
                    m.WriteU16(c.V1, (ushort)c.V0);
                    c.V1 = c.V1 - 2;
                    c.S1 = c.S1 - 1;
                    if ((int)c.S1 < 0) {
                        break;
                    }
                    c.V0 = c.V0 - 409;
                }
                c.V0 = c.V0 - 409;
                // +136 = 255 and +138 = 0 start the counters used by L9 and by the end of L13.
                c.V1 = m.ReadU16((c.S2 + 44));
                c.V0 = 255;
                m.WriteU16((c.S2 + 136), (ushort)c.V0);
                m.WriteU16((c.S2 + 138), (ushort)0);
                c.V1 = c.V1 + 1;
                m.WriteU16((c.S2 + 44), (ushort)c.V1);
                goto L13;

                // L9 raises +126 by 4 per call up to 288 and sets the flag at SP+184 for this
                // call.
                L9:
                c.V0 = m.ReadU16((c.S2 + 126));
                c.V0 = c.V0 + 4;
                m.WriteU16((c.S2 + 126), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 289 ? 1 : 0);
                if(c.V0 != 0){
                    c.T4 = 1;
                } else {
                    c.T4 = 1;
                    c.V0 = 288;
                    m.WriteU16((c.S2 + 126), (ushort)c.V0);
                }
                m.WriteU32(c.SP + 184, c.T4);
                // +138 counts calls. +136 drops by 8 and is held at 0 once it would go negative.
                c.V0 = m.ReadU16((c.S2 + 138));
                c.V1 = m.ReadU16((c.S2 + 136));
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 - 8;
                m.WriteU16((c.S2 + 136), (ushort)c.V1);
                c.V1 = c.V1 << 16;
                if((int)c.V1 >= 0){
                    m.WriteU16((c.S2 + 138), (ushort)c.V0);
                } else {
                    m.WriteU16((c.S2 + 138), (ushort)c.V0);
                    m.WriteU16((c.S2 + 136), (ushort)0);
                }
                // Once +138 reaches 10, +132 = (+138 - 10) / 4 + 1; below 10, +132 keeps its
                // value. Example: +138 = 14 gives 2, and +138 = 34 gives 7.
                c.V1 = (uint)(short)m.ReadU16((c.S2 + 138));
                c.V0 = (uint)((int)c.V1 < 10 ? 1 : 0);
                if(c.V0 != 0){
                    c.V0 = c.V1 - 10;
                } else {
                    c.V0 = c.V1 - 10;
                    if((int)c.V0 >= 0){
                        c.V0 = (uint)((int)c.V0 >> 2);
                    } else {
                        c.V0 = (uint)((int)c.V0 >> 2);
                        c.V0 = c.V1 - 7;
                        c.V0 = (uint)((int)c.V0 >> 2);
                    }
                    c.V0 = c.V0 + 1;
                    m.WriteU16((c.S2 + 132), (ushort)c.V0);
                }
                // The step advances only when +132 is at least 7 and +126 is exactly 288.
                c.V0 = (uint)(short)m.ReadU16((c.S2 + 132));
                c.V0 = (uint)((int)c.V0 < 7 ? 1 : 0);
                if(c.V0 != 0){
                    c.V0 = 288;
                    goto L13;
                }
                c.V0 = 288;
                c.V1 = (uint)(short)m.ReadU16((c.S2 + 126));
                if(c.V1 != c.V0){
                    goto L13;
                }
                // L10 is the shared exit that advances the step by one.
                L10:
                c.V0 = m.ReadU16((c.S2 + 44));
                c.V0 = c.V0 + 1;
                m.WriteU16((c.S2 + 44), (ushort)c.V0);
                goto L13;

                // L11 works on the first record. Byte +41 loses 6 per call (adding 250 wraps the
                // byte) with a floor of 10, and byte +40 gains 6 up to 240.
                L11:
                c.V1 = m.ReadU32((c.S2 + 100));
                c.V0 = c.V1 << 1;
                c.V0 = (c.V0 + c.V1);
                c.V0 = c.V0 << 2;
                c.V0 = (c.V0 + c.V1);
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;
                c.V0 = m.ReadU8(c.S0 + 41);
                c.V0 = c.V0 + 250;
                m.WriteU8((c.S0 + 41), (byte)c.V0);
                c.V0 = m.ReadU8((c.S0 + 41));
                c.V0 = (uint)(c.V0 < 10 ? 1 : 0);
                if(c.V0 == 0){
                    c.V0 = 10;
                } else {
                    c.V0 = 10;
                    m.WriteU8((c.S0 + 41), (byte)c.V0);
                }
                c.V0 = m.ReadU8((c.S0 + 40));
                c.V0 += 6;
                m.WriteU8((c.S0 + 40), (byte)c.V0);
                c.V0 = m.ReadU8((c.S0 + 40));
                c.V0 = (uint)(c.V0 < 241 ? 1 : 0);
                if(c.V0 != 0){
                    c.V0 = 240;
                } else {
                    c.V0 = 240;
                    m.WriteU8((c.S0 + 40), (byte)c.V0);
                }
                c.V1 = m.ReadU8((c.S0 + 40));
                c.V0 = m.ReadU8((c.S0 + 41));
                // The groups at +4, +16, +28 and +40 get +40's value in their first byte and +41's
                // value in the other two bytes.
                m.WriteU8((c.S0 + 28), (byte)c.V1);
                m.WriteU8((c.S0 + 16), (byte)c.V1);
                m.WriteU8((c.S0 + 04), (byte)c.V1);
                m.WriteU8((c.S0 + 29), (byte)c.V0);
                m.WriteU8((c.S0 + 17), (byte)c.V0);
                m.WriteU8((c.S0 + 05), (byte)c.V0);
                m.WriteU8((c.S0 + 42), (byte)c.V0);
                m.WriteU8((c.S0 + 30), (byte)c.V0);
                m.WriteU8((c.S0 + 18), (byte)c.V0);
                m.WriteU8((c.S0 + 06), (byte)c.V0);
                // Bit 3 of +50 follows bit 0 of the word at 2147745792-14140: it is set when that
                // bit is 1 and cleared otherwise.
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14140));
                c.V0 = c.V0 & 1;
                if(c.V0 != 0){
                    c.V0 = m.ReadU16((c.S0 + 50));
                    c.V0 = c.V0 | 8;
                } else {
                    c.V0 = m.ReadU16((c.S0 + 50));
                    c.V0 = c.V0 & 65527;
                }
                m.WriteU16((c.S0 + 50), (ushort)c.V0);
                // +126 drops by 8, and once it is negative the entity is destroyed. Example: from
                // 288 this takes 37 calls.
                c.V0 = m.ReadU16((c.S2 + 126));
                c.V0 = c.V0 - 8;
                m.WriteU16((c.S2 + 126), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= 0) {
                    goto L13;
                }
                // L12 destroys the entity and skips drawing, so the records are not touched again
                // here.
                L12:
                c.A0 = c.S2;
                c.RA = 2149049656;
                DestroyEntity_w1_030(c, m);
                goto L14;
            }
            // L13 makes the first record a box centred on (+2, +6). x runs from +2 - +128 to +2 +
            // +128, and y from +6 - (+130 + 4) to +6 + (+130 + 4). Example: +2 = 100, +6 = 50,
            // +128 = 8 and +130 = 12 give x 92..108 and y 34..66.
            L13:
            c.A0 = 2148007936;
            c.A0 = c.A0 + 28652;
            c.S4 = m.ReadU16((c.S2 + 2));
            c.V1 = m.ReadU32((c.S2 + 100));
            c.S5 = m.ReadU16(c.S2 + 6);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = m.ReadU16((c.S2 + 128));
            c.S0 = c.V0 + c.A0;
            c.V1 = c.S4 - c.V1;
            m.WriteU16((c.S0 + 32), (ushort)c.V1);
            m.WriteU16((c.S0 + 8), (ushort)c.V1);
            c.V0 = m.ReadU16((c.S2 + 128));
            c.S1 = 0;
            c.V0 = c.S4 + c.V0;
            m.WriteU16((c.S0 + 44), (ushort)c.V0);
            m.WriteU16((c.S0 + 20), (ushort)c.V0);
            c.V0 = m.ReadU16((c.S2 + 130));
            // FP and S7 are x - 8 and x + 8, the fixed left and right edges of the nine strips
            // below.
            c.FP = c.S4 - 8;
            c.V0 = c.V0 + 4;
            c.V0 = c.S5 - c.V0;
            m.WriteU16((c.S0 + 22), (ushort)c.V0);
            m.WriteU16((c.S0 + 10), (ushort)c.V0);
            c.V0 = m.ReadU16((c.S2 + 130));
            c.S7 = c.S4 + 8;
            c.V0 = c.V0 + 4;
            c.V0 = c.S5 + c.V0;
            m.WriteU16((c.S0 + 46), (ushort)c.V0);
            m.WriteU16((c.S0 + 34), (ushort)c.V0);
            c.S0 = m.ReadU32((c.S0 + 0));
            c.V1 = c.S1 << 3;
            // Nine strips, each 8 tall, span +6 - 36 to +6 + 36; strip i runs from y + 8i - 36 to
            // y + 8i - 28.
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = (c.S5 + c.V1);
                c.V1 = c.V1 - 36;
                c.S6 = (c.S1 + 1);
                c.V0 = c.S6 << 3;
                c.V0 = (c.S5 + c.V0);
                c.V0 = c.V0 - 36;
                c.S1 = c.S1 << 1;
                c.T4 = 2149056512;
                c.T4 = c.T4 - 10764;
                c.S3 = c.S1 + c.T4;
                m.WriteU16((c.S0 + 32), (ushort)c.FP);
                m.WriteU16((c.S0 + 8), (ushort)c.FP);
                m.WriteU16((c.S0 + 44), (ushort)c.S7);
                m.WriteU16((c.S0 + 20), (ushort)c.S7);
                m.WriteU16((c.S0 + 22), (ushort)c.V1);
                m.WriteU16((c.S0 + 10), (ushort)c.V1);
                m.WriteU16((c.S0 + 46), (ushort)c.V0);
                m.WriteU16((c.S0 + 34), (ushort)c.V0);
                // Top-edge shade = ((rcos(angle[i]) + 4096) >> 6) * +126 / 256, rounded toward
                // zero. Example: an rcos result of 4096 with +126 = 288 gives 128 * 288 / 256 =
                // 144, stored in bytes +4 and +16.
                c.A0 = (uint)(short)m.ReadU16((c.S3 + 0));
                c.RA = 2149049884;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 + 4096;
                c.V1 = (uint)(short)m.ReadU16((c.S2 + 126));
                c.V0 = (uint)((int)c.V0 >> 6);
                long product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = c.LO;
                if((int)c.V0 < 0){
                    c.V0 += 255;
                }
                c.V0 = c.V0 >> 8;
                c.T4 = 2149056512;
                c.T4 = c.T4 - 10762;
                m.WriteU8((c.S0 + 16), (byte)c.V0);
                m.WriteU8((c.S0 + 04), (byte)c.V0);
                // The bottom edge uses angle[i+1], so neighbouring strips share an edge value;
                // this is why the array holds ten angles for nine strips.
                c.V0 = c.S1 + c.T4;
                c.A0 = (uint)(short)m.ReadU16((c.V0 + 0));
                c.RA = 2149049952;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 + 4096;
                c.V1 = (uint)(short)m.ReadU16((c.S2 + 126));
                c.V0 = (uint)((int)c.V0 >> 6);
                product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = c.LO;
                if((int)c.V0 >= 0){
                    c.S1 = c.S6;
                } else {
                    c.S1 = c.S6;
                    c.V0 += 255;
                }
                c.V0 = c.V0 >> 8;
                m.WriteU8((c.S0 + 40), (byte)c.V0);
                m.WriteU8((c.S0 + 28), (byte)c.V0);
                // Each strip moves its own angle on by 128, so the shading pattern shifts on every
                // call.
                c.V0 = m.ReadU16((c.S3 + 0));
                c.V0 = c.V0 + 128;
                m.WriteU16((c.S3 + 0), (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 < 9 ? 1 : 0);
                c.S0 = m.ReadU32((c.S0 + 0));
                if(c.V0 == 0){
                    break;
                }
                c.V1 = c.S1 << 3;
            }
            c.V1 = c.S1 << 3;
            // A0 = +138 capped at 10, read as progress in tenths.
            c.V0 = (uint)(short)m.ReadU16((c.S2 + 138));
            c.A0 = m.ReadU16((c.S2 + 138));
            c.V0 = (uint)((int)c.V0 < 11 ? 1 : 0);
            if(c.V0 == 0){
                c.A0 = 10;
            }
            c.T4 = m.ReadU32((c.SP + 184));
            // Drawn only when this call ran L9 (flag at SP+184) and a spawn succeeded (+156).
            if(c.T4 != 0){
                c.V0 = m.ReadU32((c.S2 + 156));
                if(c.V0 == 0){
                    c.V0 = c.S4 << 16;
                } else {
                    c.V0 = c.S4 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.A0 = c.A0 << 16;
                    // The eleventh record gets point one at (+2, +6) and point two moved toward
                    // the spawn at (+152, +154 + 25) by A0 tenths. Division by 10 is the high word
                    // of the product with 1717986919, shifted right 2, minus the sign. Example: x
                    // = 100, spawn x = 150 and A0 = 4 give 100 + 200 / 10 = 120.
                    m.WriteU16((c.S0 + 8), (ushort)c.S4);
                    m.WriteU16((c.S0 + 10), (ushort)c.S5);
                    c.V1 = (uint)(short)m.ReadU16((c.S2 + 152));
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.V1 = c.V1 - c.V0;
                    long product = (long)(int)c.V1 * (long)(int)c.A0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V1 = c.LO;
                    c.A1 = 1717960704;
                    c.A1 = c.A1 | 26215;
                    product = (long)(int)c.V1 * (long)(int)c.A1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V1 = (uint)((int)c.V1 >> 31);
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.S4 + c.V0;
                    m.WriteU16((c.S0 + 20), (ushort)c.V0);
                    c.V0 = c.S5 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = (uint)(short)m.ReadU16((c.S2 + 154));
                    c.V0 = c.V0 - 25;
                    c.V1 = c.V1 - c.V0;
                    product = (long)(int)c.V1 * (long)(int)c.A0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V1 = c.LO;
                    product = (long)(int)c.V1 * (long)(int)c.A1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V1 = (uint)((int)c.V1 >> 31);
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.S5 + c.V0;
                    m.WriteU16((c.S0 + 22), (ushort)c.V0);
                    // Byte +4 gets +136 halved, rounded toward zero, and byte +16 gets the low
                    // byte of +136, so both follow +136 as L9 lowers it.
                    c.V0 = m.ReadU16((c.S2 + 136));
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 >> 1;
                    m.WriteU8((c.S0 + 04), (byte)c.V1);
                    c.V0 = m.ReadU8((c.S2 + 136));
                    m.WriteU8((c.S0 + 16), (byte)c.V0);
                    c.V1 = 2147942400;
                    c.V1 = m.ReadU16((c.V1 + 13308));
                    c.V0 = 51;
                    m.WriteU16((c.S0 + 50), (ushort)c.V0);
                    c.V0 = 2;
                    m.WriteU8((c.S0 + 07), (byte)c.V0);
                    c.V1 = c.V1 + 6;
                    m.WriteU16((c.S0 + 38), (ushort)c.V1);
                }
            }
            // L14 restores every saved register and releases the 248-byte frame.
            L14:
            c.RA = m.ReadU32(c.SP + 244);
            c.FP = m.ReadU32(c.SP + 240);
            c.S7 = m.ReadU32(c.SP + 236);
            c.S6 = m.ReadU32(c.SP + 232);
            c.S5 = m.ReadU32(c.SP + 228);
            c.S4 = m.ReadU32(c.SP + 224);
            c.S3 = m.ReadU32(c.SP + 220);
            c.S2 = m.ReadU32(c.SP + 216);
            c.S1 = m.ReadU32(c.SP + 212);
            c.S0 = m.ReadU32(c.SP + 208);
            c.SP += 248;
        }
    }
}
