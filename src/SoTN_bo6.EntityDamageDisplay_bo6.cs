/*
 * Translated MIPS routines that work on PSMemory through the CpuContext registers. Each
 * register-level body saves RA and any S registers it uses in a frame taken from c.SP, and
 * restores them before returning. EntityDamageDisplay_bo6 is a state machine driven once per call
 * by step +44 and sub-step +46. It splits the number in its +48 halfword into decimal digits,
 * obtains a chain of 52-byte records through a dispatched call, lays them out, then animates them
 * for 64 step-1 calls before destroying the entity. CreateEntityWhenInVerticalRange_bo6_Impl
 * filters a layout entry by a vertical window and its flag bits, then hands a slot and the entry
 * to a creation routine; CreateEntityFromLayout_bo6 fills a slot from such an entry. The public
 * range methods forward to their _Impl bodies only when PreHook.Run returns true.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// EntityDamageDisplay sotn_bo6
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDamageDisplay_bo6(CpuContext c, IMemory m) {
            PSMemory ps_m = (PSMemory)m;
            // The frame is 32 bytes, with S0 at +16, S1 at +20, S2 at +24 and RA at +28. Every
            // exit, including the destroy path, goes through L23, which restores these slots.
            c.SP -= 32;
            ps_m.WriteU32(c.SP + 16, c.S0);
            // S0 holds the entity address for the whole routine; every +N offset below is relative
            // to it.
            c.S0 = c.A0;
            ps_m.WriteU32(c.SP + 28, c.RA);
            ps_m.WriteU32(c.SP + 24, c.S2);
            ps_m.WriteU32(c.SP + 20, c.S1);
            // While halfword +136 is nonzero, +0 and +4 are refreshed from two global words on
            // every call. The second is lowered by 0x100000, because adding 0xFFF00000 wraps in 32
            // bits.
            c.V0 = ps_m.ReadU16(c.S0 + 136);
            if (c.V0 == 0) {
                c.V1 = 4293918720;
            } else {
                c.V1 = 4293918720;
                c.V0 = 2147942400;
                c.V0 = ps_m.ReadU32(c.V0 + 13272);
                ps_m.WriteU32(c.S0, c.V0);
                c.V0 = 2147942400;
                c.V0 = ps_m.ReadU32(c.V0 + 13276);
                c.V0 = c.V0 + c.V1;
                ps_m.WriteU32(c.S0 + 4, c.V0);
            }
            // Step +44 selects the work: 0 runs setup and retries, 1 runs the animation, and any
            // other value returns at once.
            c.V1 = ps_m.ReadU16(c.S0 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = 65535;
                    goto L13;
                }
                c.V0 = 65535;
                goto L23;
            }
            // Sub-step +46 counts failed record requests. Reaching 9 destroys the entity instead
            // of retrying, and a nonzero sub-step skips the digit split and goes straight to the
            // request at L3.
            c.V1 = ps_m.ReadU16(c.S0 + 46);
            c.V0 = 9;
            if (c.V1 == c.V0) {
                goto L14;
            }
            // S1 keeps the +48 parameter: bits 0-13 are the number and bits 14-15 pick the style.
            // A value of exactly 0xC000 (number zero) skips the digit split entirely.
            c.S1 = ps_m.ReadU16(c.S0 + 48);
            if (c.V1 != 0) {
                // S2 points at +126, the count of digits shown, which is bumped below through this
                // pointer.
                c.S2 = c.S0 + 126;
                goto L3;
            }
            c.S2 = c.S0 + 126;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1012;
            c.RA = 2149232952;
            InitializeEntity_bo6(c, m);
            c.V1 = c.S1 & 65535;
            c.V0 = 49152;
            if (c.V1 == c.V0) {
                // Step +44 is cleared on both branches before the digit work.
                ps_m.WriteU16(c.S0 + 44, (ushort)0);
                goto L2;
            }
            ps_m.WriteU16(c.S0 + 44, (ushort)0);
            // This divides by 1000 through a reciprocal: the 14-bit number times 0x10624DD3,
            // taking the high word shifted right by 6. For 1234 the result is 1.
            c.V0 = (uint)(274857984 | 19923);
            c.A2 = c.S1 & 16383;
            ulong result0 = (ulong)c.A2 * (ulong)c.V0;
            c.LO = (uint)result0;
            c.HI = (uint)(result0 >> 32);
            c.V0 = c.HI;
            c.A0 = c.V0 >> 6;
            // A1 is the thousands digit. Since the number has 14 bits, it can reach 16 (for
            // 16383).
            c.A1 = c.A0 & 65535;
            // A nonzero leading digit bumps both +124 (records needed) and +126 (digits shown).
            // Leading zeros are not counted.
            if (c.A1 == 0) {
                c.V0 = c.A1 << 5;
            } else {
                c.V0 = c.A1 << 5;
                c.V0 = ps_m.ReadU16(c.S0 + 124);
                c.V1 = ps_m.ReadU16(c.S0 + 126);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 + 1;
                ps_m.WriteU16(c.S0 + 124, (ushort)c.V0);
                ps_m.WriteU16(c.S0 + 126, (ushort)c.V1);
                c.V0 = c.A1 << 5;
            }
            // These shifts rebuild 1000*A1 as ((A1*32 - A1)*4 + A1)*8. T0 becomes the remainder,
            // for example 1234 - 1000 = 234.
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 3;
            c.T0 = c.A2 - c.V0;
            // Multiplying by 0x51EB851F and taking the high word shifted right by 5 divides by
            // 100, so 234 gives 2.
            c.V1 = (uint)(1374355456 | 34079);
            c.V0 = c.T0 & 65535;
            ulong result1 = (ulong)c.V0 * (ulong)c.V1;
            c.LO = (uint)result1;
            c.HI = (uint)(result1 >> 32);
            // Bytes +128..+131 hold the digits, most significant first.
            ps_m.WriteU8(c.S0 + 128, (byte)c.A0);
            c.V0 = c.HI;
            c.A0 = c.V0 >> 5;
            c.V0 = c.A0 & 65535;
            // A digit is counted if it is nonzero or if a higher digit was already counted (+126
            // nonzero). This is why the inner 0 of 205 is still shown.
            if (c.V0 == 0) {
                c.V0 = ps_m.ReadU16(c.S0 + 126);
                if (c.V0 == 0) {
                    c.V1 = c.A0 & 65535;
                    goto L0;
                }
                c.V1 = c.A0 & 65535;
            }
            c.V0 = ps_m.ReadU16(c.S0 + 124);
            c.V1 = ps_m.ReadU16(c.S0 + 126);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 + 1;
            ps_m.WriteU16(c.S0 + 124, (ushort)c.V0);
            ps_m.WriteU16(c.S0 + 126, (ushort)c.V1);
            c.V1 = c.A0 & 65535;

            L0:
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.T0 = c.T0 - c.V0;
            // Multiplying by 0xCCCCCCCD and taking the high word shifted right by 3 divides by 10,
            // so 34 gives 3.
            c.V1 = (uint)(3435921408 | 52429);
            c.V0 = c.T0 & 65535;
            ulong result2 = (ulong)c.V0 * (ulong)c.V1;
            c.LO = (uint)result2;
            c.HI = (uint)(result2 >> 32);
            ps_m.WriteU8(c.S0 + 129, (byte)c.A0);
            c.V0 = c.HI;
            c.A0 = c.V0 >> 3;
            c.V0 = c.A0 & 65535;
            // The tens digit follows the same nonzero-or-already-counted rule, reading the count
            // through S2.
            if (c.V0 == 0) {
                c.V0 = ps_m.ReadU16(c.S2);
                if (c.V0 == 0) {
                    goto L1;
                }
            }
            c.V0 = ps_m.ReadU16(c.S0 + 124);
            c.V0 = c.V0 + 1;
            ps_m.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = ps_m.ReadU16(c.S2);
            c.V0 = c.V0 + 1;
            ps_m.WriteU16(c.S2, (ushort)c.V0);

            L1:
            c.V0 = ps_m.ReadU16(c.S0 + 124);
            c.V1 = c.A0 & 65535;
            ps_m.WriteU8(c.S0 + 130, (byte)c.A0);
            c.V0 = c.V0 + 1;
            ps_m.WriteU16(c.S0 + 124, (ushort)c.V0);
            // This computes ((d*4) + d)*2 = 10*d, so 34 - 30 = 4 is the units digit.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.T0 = c.T0 - c.V0;
            c.V1 = ps_m.ReadU16(c.S2);
            // Bit 14 adds one extra record at L2 for a header; without it, the record count equals
            // the digit count. For example, 205 gives +124 = 3 and +126 = 3 from zeroed counters,
            // and +124 = 4 with bit 14 set.
            c.V0 = c.S1 & 16384;
            c.V1 = c.V1 + 1;
            ps_m.WriteU16(c.S2, (ushort)c.V1);
            if (c.V0 == 0) {
                ps_m.WriteU8(c.S0 + 131, (byte)c.T0);
                goto L3;
            }
            ps_m.WriteU8(c.S0 + 131, (byte)c.T0);

            L2:
            c.V0 = ps_m.ReadU16(c.S0 + 124);
            c.V0 = c.V0 + 1;
            ps_m.WriteU16(c.S0 + 124, (ushort)c.V0);

            L3:
            c.V0 = 2147745792;
            c.V0 = ps_m.ReadU32(c.V0 - 14408);
            c.A1 = ps_m.ReadU16(c.S0 + 124);
            c.A0 = 4;
            c.RA = 2149233344;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0) {
                c.V0 = c.A0 << 1;
                goto L12;
            }
            // This computes ((i*2 + i)*4 + i)*4 = 52*i, so records are 52 bytes apart from
            // 0x80080000+28652; index 3 lands at offset 156.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            c.T2 = 0;
            c.V0 = ps_m.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            // The index is kept at +100 so step 1 can find the chain again.
            ps_m.WriteU32(c.S0 + 100, c.A0);
            c.A0 = 4;
            // This sets bit 23 (0x800000) in the +52 word.
            c.V0 = c.V0 | c.V1;
            ps_m.WriteU32(c.S0 + 52, c.V0);
            c.V1 = ps_m.ReadU16(c.S2);
            c.V0 = ps_m.ReadU16(c.S2);
            // A0 starts at 4 minus the digit count, so L6 reads only the counted bytes of
            // +128..+131. With 3 digits it starts at +129.
            c.A0 = c.A0 - c.V1;
            c.V0 = c.V0 << 1;
            if (c.A3 == 0) {
                // T0 is the x offset of the first digit: -2 per digit, then 4 further right per
                // digit. For 3 digits the offsets are -6, -2 and 2.
                c.T0 = 0 - c.V0;
                goto L11;
            }
            c.T0 = 0 - c.V0;
            // T1 and A2 are the two vertical bytes for header records, and T3 and T4 are their
            // half-height and y offset; T4 is -16 as a halfword.
            c.T5 = c.S1 & 49152;
            c.T1 = 74;
            c.A2 = 82;
            c.T3 = 5;
            c.T4 = 4294967280;
            c.V1 = c.S1 & 16384;
            // T2 counts records visited, so zero marks the first record of the chain.
            c.V0 = c.T2 & 65535;

            L4:
            Interrupts.Poll(c, m);
            if (c.V0 != 0) {
                c.V0 = 49152;
                goto L5;
            }
            c.V0 = 49152;
            // A first record with both style bits set gets the 67..89 header variant, with
            // half-width 11 and half-height 5.
            if (c.T5 == c.V0) {
                c.T2 = c.T2 + 1;
                c.V0 = 67;
                ps_m.WriteU8(c.A3 + 36, (byte)c.V0);
                ps_m.WriteU8(c.A3 + 12, (byte)c.V0);
                c.V0 = 89;
                ps_m.WriteU8(c.A3 + 48, (byte)c.V0);
                ps_m.WriteU8(c.A3 + 24, (byte)c.V0);
                c.V0 = 11;
                ps_m.WriteU8(c.A3 + 25, (byte)c.T1);
                ps_m.WriteU8(c.A3 + 13, (byte)c.T1);
                ps_m.WriteU8(c.A3 + 49, (byte)c.A2);
                ps_m.WriteU8(c.A3 + 37, (byte)c.A2);
                ps_m.WriteU16(c.A3 + 28, (ushort)c.V0);
                ps_m.WriteU16(c.A3 + 30, (ushort)c.T3);
                ps_m.WriteU16(c.A3 + 16, (ushort)0);
                ps_m.WriteU16(c.A3 + 18, (ushort)c.T4);
                goto L8;
            }
            c.T2 = c.T2 + 1;
            // Without bit 14, A3 is not advanced here. The loop therefore revisits the same record
            // with T2 = 1 and lays it out as the first digit.
            if (c.V1 == 0) {
                c.V0 = 32;
                goto L9;
            }
            c.V0 = 32;
            // This is the bit-14 header variant: byte range 32..66, half-width 17 and y offset
            // -24.
            ps_m.WriteU8(c.A3 + 36, (byte)c.V0);
            ps_m.WriteU8(c.A3 + 12, (byte)c.V0);
            c.V0 = 66;
            ps_m.WriteU8(c.A3 + 48, (byte)c.V0);
            ps_m.WriteU8(c.A3 + 24, (byte)c.V0);
            c.V0 = 17;
            ps_m.WriteU16(c.A3 + 28, (ushort)c.V0);
            c.V0 = 4294967272;
            ps_m.WriteU8(c.A3 + 25, (byte)c.T1);
            ps_m.WriteU8(c.A3 + 13, (byte)c.T1);
            ps_m.WriteU8(c.A3 + 49, (byte)c.A2);
            ps_m.WriteU8(c.A3 + 37, (byte)c.A2);
            ps_m.WriteU16(c.A3 + 30, (ushort)c.T3);
            ps_m.WriteU16(c.A3 + 16, (ushort)0);
            ps_m.WriteU16(c.A3 + 18, (ushort)c.V0);
            goto L8;

            L5:
            ps_m.WriteU16(c.A3 + 16, (ushort)c.T0);
            // With bit 14, digits start at half-width 3 and half-height 5; without it they start
            // at 23 by 0, which L21 reshapes during step 1.
            if (c.V1 != 0) {
                ps_m.WriteU16(c.A3 + 18, (ushort)c.T4);
                c.V0 = 3;
                ps_m.WriteU16(c.A3 + 28, (ushort)c.V0);
                ps_m.WriteU16(c.A3 + 30, (ushort)c.T3);
                goto L6;
            }
            ps_m.WriteU16(c.A3 + 18, (ushort)c.T4);
            c.V0 = 23;
            ps_m.WriteU16(c.A3 + 28, (ushort)c.V0);
            ps_m.WriteU16(c.A3 + 30, (ushort)0);

            L6:
            c.V0 = c.A0 & 65535;
            c.V0 = c.S0 + c.V0;
            c.V0 = ps_m.ReadU8(c.V0 + 128);
            if (c.V0 != 0) {
                c.V0 = c.V0 << 3;
                c.A1 = c.V0 + 24;
                c.V0 = c.V0 + 30;
                ps_m.WriteU8(c.A3 + 36, (byte)c.A1);
                ps_m.WriteU8(c.A3 + 12, (byte)c.A1);
                goto L7;
            }
            c.V0 = c.V0 << 3;
            c.V0 = 104;
            ps_m.WriteU8(c.A3 + 36, (byte)c.V0);
            ps_m.WriteU8(c.A3 + 12, (byte)c.V0);
            c.V0 = 110;

            L7:
            ps_m.WriteU8(c.A3 + 48, (byte)c.V0);
            ps_m.WriteU8(c.A3 + 24, (byte)c.V0);
            c.T0 = c.T0 + 4;
            c.A0 = c.A0 + 1;
            c.V0 = 64;
            ps_m.WriteU8(c.A3 + 25, (byte)c.V0);
            ps_m.WriteU8(c.A3 + 13, (byte)c.V0);
            c.V0 = 73;
            ps_m.WriteU8(c.A3 + 49, (byte)c.V0);
            ps_m.WriteU8(c.A3 + 37, (byte)c.V0);

            L8:
            c.V0 = 26;
            ps_m.WriteU16(c.A3 + 26, (ushort)c.V0);
            c.V0 = 504;
            ps_m.WriteU16(c.A3 + 38, (ushort)c.V0);
            c.V0 = 8;
            ps_m.WriteU16(c.A3 + 50, (ushort)c.V0);
            c.A3 = ps_m.ReadU32(c.A3);

            L9:
            if (c.A3 == 0) {
                goto L10;
            }
            c.V0 = c.T2 & 65535;
            goto L4;

            L10:
            c.V0 = c.T2 & 65535;

            L11:
            c.V0 = ps_m.ReadU16(c.S0 + 44);
            c.V1 = 64;
            ps_m.WriteU16(c.S0 + 46, (ushort)0);
            ps_m.WriteU16(c.S0 + 132, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            ps_m.WriteU16(c.S0 + 44, (ushort)c.V0);

            L12:
            c.V0 = ps_m.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 1;
            ps_m.WriteU16(c.S0 + 46, (ushort)c.V0);
            goto L23;

            L13:
            c.V1 = ps_m.ReadU16(c.S0 + 132);
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            ps_m.WriteU16(c.S0 + 132, (ushort)c.V0);
            c.V0 = c.V0 & 65535;
            if (c.V0 != 0) {
                goto L15;
            }

            L14:
            c.A0 = c.S0;
            c.RA = 2149233884;
            DestroyEntity_bo6(c, m);
            goto L23;

            L15:
            c.V1 = ps_m.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            c.V1 = ps_m.ReadU16(c.S0 + 48);
            c.V0 = c.A0 & 1;
            // (+48 >> 13) & 6 turns bits 14-15 into 0, 2, 4 or 6. ORing in the timer parity and
            // doubling gives a halfword index into the table at 0x80180000+2756, so +14 alternates
            // between two values each call. For example, style 2 with an odd timer reads entry 3
            // at +6.
            c.V1 = c.V1 >> 13;
            c.V1 = c.V1 & 6;
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.T0 = ps_m.ReadU16(c.At + 2756);
            // Styles 0 and 4 (bit 14 clear) use the L21 animation; styles 2 and 6 use L16.
            if (c.V1 == 0) {
                c.V0 = 4;
                goto L20;
            }
            c.V0 = 4;
            if (c.V1 == c.V0) {
                goto L20;
            }
            if (c.A3 == 0) {
                goto L19;
            }
            c.T1 = 65535;

            L16:
            Interrupts.Poll(c, m);
            c.V1 = ps_m.ReadU16(c.S0 + 132);
            // At timer values 63..60, half-width +28 and half-height +30 grow by 1; at 59..56 they
            // shrink back; below 56 they stay fixed. Each record therefore swells by 4 and returns
            // over 8 calls.
            c.V0 = (uint)((c.V1 < 60) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = (uint)((c.V1 < 56) ? 1 : 0);
                c.V0 = ps_m.ReadU16(c.A3 + 28);
                c.V1 = ps_m.ReadU16(c.A3 + 30);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 + 1;
                goto L17;
            }
            c.V0 = (uint)((c.V1 < 56) ? 1 : 0);
            if (c.V0 != 0) {
                goto L18;
            }
            c.V0 = ps_m.ReadU16(c.A3 + 28);
            c.V1 = ps_m.ReadU16(c.A3 + 30);
            c.V0 = c.V0 + c.T1;
            c.V1 = c.V1 + c.T1;

            L17:
            ps_m.WriteU16(c.A3 + 28, (ushort)c.V0);
            ps_m.WriteU16(c.A3 + 30, (ushort)c.V1);

            L18:
            c.V1 = ps_m.ReadU16(c.S0 + 2);
            c.A2 = ps_m.ReadU16(c.S0 + 6);
            c.V0 = ps_m.ReadU16(c.A3 + 16);
            c.A1 = ps_m.ReadU16(c.A3 + 28);
            c.A0 = ps_m.ReadU16(c.A3 + 28);
            c.V1 = c.V1 + c.V0;
            c.A1 = c.V1 - c.A1;
            c.A0 = c.A0 + c.V1;
            c.V0 = ps_m.ReadU16(c.A3 + 18);
            c.V1 = ps_m.ReadU16(c.A3 + 30);
            ps_m.WriteU16(c.A3 + 14, (ushort)c.T0);
            ps_m.WriteU16(c.A3 + 32, (ushort)c.A1);
            ps_m.WriteU16(c.A3 + 8, (ushort)c.A1);
            ps_m.WriteU16(c.A3 + 44, (ushort)c.A0);
            ps_m.WriteU16(c.A3 + 20, (ushort)c.A0);
            c.A2 = c.A2 + c.V0;
            c.V0 = ps_m.ReadU16(c.A3 + 30);
            c.V1 = c.V1 + c.A2;
            ps_m.WriteU16(c.A3 + 46, (ushort)c.V1);
            ps_m.WriteU16(c.A3 + 34, (ushort)c.V1);
            c.V0 = c.A2 - c.V0;
            ps_m.WriteU16(c.A3 + 22, (ushort)c.V0);
            ps_m.WriteU16(c.A3 + 10, (ushort)c.V0);
            c.V0 = ps_m.ReadU16(c.S0 + 132);
            // +50 becomes 19 while the timer is below 6, that is, the last five calls before
            // destruction, and 2 otherwise.
            c.V0 = (uint)((c.V0 < 6) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 19;
            } else {
                c.V0 = 19;
                c.V0 = 2;
            }
            ps_m.WriteU16(c.A3 + 50, (ushort)c.V0);
            c.A3 = ps_m.ReadU32(c.A3);
            if (c.A3 != 0) {
                goto L16;
            }

            L19:
            c.V0 = ps_m.ReadU16(c.S0 + 136);
            if (c.V0 != 0) {
                goto L23;
            }
            goto L22;

            L20:
            if (c.A3 == 0) {
                goto L22;
            }

            L21:
            Interrupts.Poll(c, m);
            // Half-width shrinks by 1 per call down to 3, and half-height grows to 10. Starting
            // from 23 by 0, this takes 20 calls and 10 calls respectively.
            c.V0 = ps_m.ReadU16(c.A3 + 28);
            c.V0 = (uint)((c.V0 < 4) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = ps_m.ReadU16(c.A3 + 28);
                c.V0 = c.V0 - 1;
                ps_m.WriteU16(c.A3 + 28, (ushort)c.V0);
            }
            c.V0 = ps_m.ReadU16(c.A3 + 30);
            c.V0 = (uint)((c.V0 < 10) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = ps_m.ReadU16(c.A3 + 30);
                c.V0 = c.V0 + 1;
                ps_m.WriteU16(c.A3 + 30, (ushort)c.V0);
            }
            // The top edge sits at y-h+5 and spans x±w, while the bottom edge stays at y+5 and
            // spans x±3. Pairs +8/+10 and +20/+22 get the top corners, and +32/+34 and +44/+46 the
            // bottom corners. With h = 10 the top is 5 above y.
            c.A1 = ps_m.ReadU16(c.S0 + 2);
            c.A0 = ps_m.ReadU16(c.S0 + 6);
            c.V1 = ps_m.ReadU16(c.A3 + 18);
            c.V0 = ps_m.ReadU16(c.A3 + 30);
            c.A2 = ps_m.ReadU16(c.A3 + 30);
            ps_m.WriteU16(c.A3 + 14, (ushort)c.T0);
            c.A0 = c.A0 + c.V1;
            c.V0 = c.V0 - 5;
            c.A0 = c.A0 - c.V0;
            c.A2 = c.A2 + c.A0;
            c.V0 = ps_m.ReadU16(c.A3 + 16);
            c.V1 = ps_m.ReadU16(c.A3 + 28);
            ps_m.WriteU16(c.A3 + 22, (ushort)c.A0);
            ps_m.WriteU16(c.A3 + 10, (ushort)c.A0);
            ps_m.WriteU16(c.A3 + 46, (ushort)c.A2);
            ps_m.WriteU16(c.A3 + 34, (ushort)c.A2);
            c.A1 = c.A1 + c.V0;
            c.V0 = ps_m.ReadU16(c.A3 + 28);
            c.V1 = c.A1 + c.V1;
            ps_m.WriteU16(c.A3 + 20, (ushort)c.V1);
            c.V0 = c.A1 - c.V0;
            ps_m.WriteU16(c.A3 + 8, (ushort)c.V0);
            c.V0 = c.A1 - 3;
            c.A1 = c.A1 + 3;
            ps_m.WriteU16(c.A3 + 32, (ushort)c.V0);
            ps_m.WriteU16(c.A3 + 44, (ushort)c.A1);
            c.V0 = ps_m.ReadU16(c.S0 + 132);
            c.V0 = (uint)((c.V0 < 6) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 19;
            } else {
                c.V0 = 19;
                c.V0 = 2;
            }
            ps_m.WriteU16(c.A3 + 50, (ushort)c.V0);
            c.A3 = ps_m.ReadU32(c.A3);
            if (c.A3 != 0) {
                goto L21;
            }

            L22:
            c.V0 = ps_m.ReadU32(c.S0 + 4);
            c.V1 = 4294934528;
            c.V0 = c.V0 + c.V1;
            ps_m.WriteU32(c.S0 + 4, c.V0);

            L23:
            c.RA = ps_m.ReadU32(c.SP + 28);
            c.S2 = ps_m.ReadU32(c.SP + 24);
            c.S1 = ps_m.ReadU32(c.SP + 20);
            c.S0 = ps_m.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }

        /// <summary>
        /// CreateEntityFromLayout sotn_bo6
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromLayout_bo6(CpuContext c, IMemory m) {
            PSMemory ps_m = (PSMemory)m;
            // The frame is 32 bytes, with S0 at +16, S1 at +20 and RA at +24. S0 is the slot and
            // S1 the layout entry; A0 still holds the slot when DestroyEntity_bo6 runs, before any
            // field is written.
            c.SP -= 32;
            ps_m.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps_m.WriteU32(c.SP + 20, c.S1);
            ps_m.WriteU32(c.SP + 24, c.RA);
            c.S1 = c.A1;
            c.RA = 2149234528;
            DestroyEntity_bo6(c, m);
            // The low 10 bits of entry +4 form an id, stored at +38 and used to pick a word from
            // the table at 0x80180000+804 for +40 (4 bytes per id). For example, id 5 reads +824.
            c.V0 = ps_m.ReadU16(c.S1 + 4);
            c.V0 = c.V0 & 1023;
            ps_m.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = ps_m.ReadU16(c.S0 + 38);
            c.V0 = c.V0 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = ps_m.ReadU32(c.At + 804);
            ps_m.WriteU32(c.S0 + 40, c.V0);
            // Entry +0 and +2 become positions relative to the global halfwords at
            // 0x80070000+12430 and +12434. CreateEntityWhenInVerticalRange_bo6_Impl builds its
            // window from the second of these.
            c.V0 = ps_m.ReadU16(c.S1);
            c.V1 = 2147942400;
            c.V1 = ps_m.ReadU16(c.V1 + 12430);
            c.V0 = c.V0 - c.V1;
            ps_m.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = ps_m.ReadU16(c.S1 + 2);
            c.V1 = 2147942400;
            c.V1 = ps_m.ReadU16(c.V1 + 12434);
            c.V0 = c.V0 - c.V1;
            ps_m.WriteU16(c.S0 + 6, (ushort)c.V0);
            // Entry +8 is copied to +48, which EntityDamageDisplay_bo6 decodes as its number and
            // style bits.
            c.V0 = ps_m.ReadU16(c.S1 + 8);
            ps_m.WriteU16(c.S0 + 48, (ushort)c.V0);
            // The high byte of entry +6 goes to +50, and bits 10-12 of entry +4 go to +104. Bits
            // 13-15 of entry +4 are the flags tested by the vertical check.
            c.V0 = ps_m.ReadU16(c.S1 + 6);
            c.V0 = c.V0 >> 8;
            ps_m.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = ps_m.ReadU16(c.S1 + 4);
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 7;
            ps_m.WriteU16(c.S0 + 104, (ushort)c.V0);
            c.RA = ps_m.ReadU32(c.SP + 24);
            c.S1 = ps_m.ReadU32(c.SP + 20);
            c.S0 = ps_m.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }

        /// <summary>
        /// CreateEntityWhenInVerticalRange sotn_bo6
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_bo6(CpuContext c, IMemory m) {
            // The register-level body runs only when PreHook.Run returns true for the hook
            // registered under WidescreenPatch.CreateEntityWhenInVerticalRangeWide; otherwise it
            // is skipped.
            if (PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) {
                CreateEntityWhenInVerticalRange_bo6_Impl(c, m);
            }
        }

        /// <summary>
        /// CreateEntityWhenInVerticalRange sotn_bo6
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_bo6_Impl(CpuContext c, IMemory m) {
            PSMemory ps_m = (PSMemory)m;
            // The 24-byte frame holds only RA, at +16. The entry pointer is moved from A0 to A1 so
            // that A0 can be reused for the lower bound.
            c.SP -= 24;
            c.V1 = 2147942400;
            c.V1 = ps_m.ReadU16(c.V1 + 12434);
            c.A1 = c.A0;
            ps_m.WriteU32(c.SP + 16, c.RA);
            // The lower bound is the global minus 64, clamped to 0 when negative as a 16-bit
            // value; the upper bound is the global plus 288. A global of 32 gives a window of
            // 0..320, and 200 gives 136..488.
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                goto L0;
            }
            c.A0 = 0;

            L0:
            c.A2 = c.V1 + 288;
            // Entry y at +2 is compared as signed 16 bits; anything outside [low, high] returns
            // without creating.
            c.V1 = (uint)(short)ps_m.ReadU16(c.A1 + 2);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
            if (c.V0 != 0) {
                goto L2;
            }
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            if (c.V0 == 0) {
                // The top three bits of entry +4 pick the rule: 0 creates only if the slot's +38
                // is zero, 0xA000 always creates, and 0x8000 or any other value does nothing.
                c.V0 = ps_m.ReadU16(c.A1 + 4);
                c.V1 = c.V0 & 57344;
                c.V0 = 32768;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                } else {
                    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                    if (c.V0 == 0) {
                        if (c.V1 != 0) {
                            goto L2;
                        }
                    } else {
                        c.V0 = 40960;
                        if (c.V1 != c.V0) {
                            goto L2;
                        }
                        goto L5;
                    }
                    // The slot address is 0x80070000+25304 + 188*(entry byte +6), computed as
                    // ((b*3)*16 - b)*4 = 188b. Byte 2 gives offset 376.
                    c.V1 = ps_m.ReadU8(c.A1 + 6);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2147942400;
                    c.V1 = c.V1 + 25304;
                    c.A0 = c.V0 + c.V1;
                    // A nonzero halfword +38 in the slot, the field CreateEntityFromLayout_bo6
                    // fills with the id, skips creation.
                    c.V0 = ps_m.ReadU16(c.A0 + 38);
                    if (c.V0 != 0) {
                        goto L2;
                    }
                    goto L6;

                    L5:
                    c.V0 = ps_m.ReadU8(c.A1 + 6);
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 << 2;
                    c.V0 = 2147942400;
                    c.V0 = c.V0 + 25304;
                    c.A0 = c.A0 + c.V0;

                    // Both the flags-0 path and the 0xA000 path arrive here with A0 set to the
                    // computed slot and A1 still holding the entry.
                    L6:
                    c.RA = 2149234960;
                    // CreateEntityFromLayout(u16* arg0 = entityInitData, u16* arg1 = layoutEntityData)
                    Dispatcher.Call(c, m, 2149234500);
                }
            }

            L2:
            c.RA = ps_m.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }

        /// <summary>
        /// CreateEntityWhenInHorizontalRange sotn_bo6
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_bo6(CpuContext c, IMemory m) {
            // As with the vertical variant, the _Impl body runs only when PreHook.Run returns true
            // for WidescreenPatch.CreateEntityWhenInHorizontalRangeWide.
            if (PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) {
                CreateEntityWhenInHorizontalRange_bo6_Impl(c, m);
            }
        }
    }
}
