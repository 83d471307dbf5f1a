/*
 * Runs a stage's damage-number entity and creates entities from layout records, all working on
 * CpuContext registers and emulated memory, with arguments passed in A0/A1.
 * RNO3_EntityDamageDisplay splits the number at +48 into four digit bytes and counts the glyphs it
 * needs. It then fills a linked chain of 52-byte records with a prefix and digit glyphs. Over a
 * 64-frame countdown it animates each record's corner points and ends the entity when the
 * countdown runs out. RNO3_CreateEntityWhenInVerticalRange_Impl checks a layout record's vertical
 * position against a window and a flag field, picks a 188-byte slot by index and hands both to
 * RNO3_CreateEntityFromLayout. That call also writes the +48 halfword the display later reads. The
 * two public range entry points run a widescreen pre-hook before their _Impl bodies.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rno3 {
        /// <summary>
        /// Entity routine taking the entity pointer in A0, driven by the step at +44. Step 0 builds
        /// the glyph records, retrying the allocation on later calls while the substep at +46
        /// counts attempts. Step 1 animates the records until the timer at +132 runs out. Any other
        /// step returns at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO3_EntityDamageDisplay(CpuContext c, IMemory m) {
            var memory = (PSMemory)m;
            // Opens a 32-byte frame and saves S0–S2 and RA, because the calls below may overwrite
            // them; the same slots are restored at the end.
            c.SP -= 32;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 28, c.RA);
            memory.WriteU32(c.SP + 24, c.S2);
            memory.WriteU32(c.SP + 20, c.S1);
            // A nonzero +136 makes the entity copy its first two words from a global pair on every
            // call, before the step logic runs.
            c.V0 = memory.ReadU16((uint)(c.S0 + 136));
            if (c.V0 == 0) {
                goto L2_3B8;
            }
            // Adding 0xFFF00000 lowers the copied second word by 0x100000.
            c.V1 = 4293918720U;
            c.V0 = 2147942400U;
            c.V0 = memory.ReadU32((uint)(c.V0 + 13272));
            memory.WriteU32((uint)c.S0, c.V0);
            c.V0 = 2147942400U;
            c.V0 = memory.ReadU32((uint)(c.V0 + 13276));
            c.V0 = c.V0 + c.V1;
            memory.WriteU32((uint)(c.S0 + 4), c.V0);
        L2_3B8:
            c.V1 = memory.ReadU16((uint)(c.S0 + 44));
            if (c.V1 == 0) {
                c.V0 = 1;
                goto L0_428;
            }
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = 65535;
                goto L114_104C;
            }
            c.V0 = 65535;
            goto L11C_10C4;
        L0_428:
            c.V1 = memory.ReadU16((uint)(c.S0 + 46));
            c.V0 = 9;
            if (c.V1 == c.V0) {
                goto L41C_123C;
            }
            // S1 keeps the halfword at +48 for the rest of the routine. Its low 14 bits are the
            // number and bits 0x4000 and 0xC000 are flags. S2 points at the displayed-digit
            // counter at +126.
            c.S1 = memory.ReadU16((uint)(c.S0 + 48));
            c.S2 = c.S0 + 126;
            if (c.V1 != 0) {
                goto L2_494;
            }
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 2348;
            c.RA = 2149274772U;
            // RNO3_InitializeEntity runs before the step is written back to 0, so setup continues
            // as step 0 however that call leaves +44.
            RNO3_InitializeEntity(c, m);
            c.V1 = c.S1 & 65535;
            c.V0 = 49152;
            // When both top bits are set (0xC000), no digits are produced. Only the glyph counter
            // at +124 is raised once at L36C_7AC, so a single record is requested.
            if (c.V1 == c.V0) {
                memory.WriteU16((uint)(c.S0 + 44), 0);
                goto L36C_7AC;
            }
            memory.WriteU16((uint)(c.S0 + 44), 0);
            c.V0 = 274857984;
            c.V0 = c.V0 | 19923;
            c.A2 = c.S1 & 16383;
            var t1 = (ulong)c.A2 * (ulong)c.V0;
            c.LO = (uint)t1;
            c.HI = (uint)(t1 >> 32);
            c.V0 = c.HI;
            c.A0 = c.V0 >> 6;
            c.A1 = c.A0 & 65535;
            // A nonzero thousands digit counts as both a glyph (+124) and a displayed digit
            // (+126).
            if (c.A1 == 0) {
                goto L23C_57C;
            }
            c.V0 = c.A1 << 5;
            c.V0 = memory.ReadU16((uint)(c.S0 + 124));
            c.V1 = memory.ReadU16((uint)(c.S0 + 126));
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 + 1;
            memory.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
            memory.WriteU16((uint)(c.S0 + 126), (ushort)c.V1);
            c.V0 = c.A1 << 5;
            goto L24C_58C;
        L23C_57C:
            c.V0 = c.A1 << 5;
        L24C_58C:
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 3;
            c.T0 = c.A2 - c.V0;
            c.V1 = 1374355456U;
            c.V1 = c.V1 | 34079;
            c.V0 = c.T0 & 65535;
            var t2 = (ulong)c.V0 * (ulong)c.V1;
            c.LO = (uint)t2;
            c.HI = (uint)(t2 >> 32);
            memory.WriteU8((uint)(c.S0 + 128), (byte)c.A0);
            c.V0 = c.HI;
            c.A0 = c.V0 >> 5;
            c.V0 = c.A0 & 65535;
            // Leading zeros are suppressed. A zero hundreds digit is counted only once an earlier
            // digit has made +126 nonzero. Trace for 305: thousands 0 is skipped, hundreds 3 sets
            // both counters to 1, tens 0 is still counted because +126 is 1.
            if (c.V0 == 0) {
                c.V0 = memory.ReadU16((uint)(c.S0 + 126));
                if (c.V0 == 0) {
                    c.V1 = c.A0 & 65535;
                    goto L31C_64C;
                }
            }
            c.V0 = memory.ReadU16((uint)(c.S0 + 124));
            c.V1 = memory.ReadU16((uint)(c.S0 + 126));
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 + 1;
            memory.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
            memory.WriteU16((uint)(c.S0 + 126), (ushort)c.V1);
            c.V1 = c.A0 & 65535;
        L31C_64C:
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.T0 = c.T0 - c.V0;
            c.V1 = 3435921408U;
            c.V1 = c.V1 | 52429;
            c.V0 = c.T0 & 65535;
            var t3 = (ulong)c.V0 * (ulong)c.V1;
            c.LO = (uint)t3;
            c.HI = (uint)(t3 >> 32);
            memory.WriteU8((uint)(c.S0 + 129), (byte)c.A0);
            c.V0 = c.HI;
            c.A0 = c.V0 >> 3;
            c.V0 = c.A0 & 65535;
            if (c.V0 == 0) {
                c.V0 = memory.ReadU16((uint)c.S2);
                if (c.V0 == 0) {
                    goto L3C8_6F8;
                }
            }
            c.V0 = memory.ReadU16((uint)(c.S0 + 124));
            c.V0 = c.V0 + 1;
            memory.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
            c.V0 = memory.ReadU16((uint)c.S2);
            c.V0 = c.V0 + 1;
            memory.WriteU16((uint)c.S2, (ushort)c.V0);
        L3C8_6F8:
            c.V0 = memory.ReadU16((uint)(c.S0 + 124));
            c.V1 = c.A0 & 65535;
            memory.WriteU8((uint)(c.S0 + 130), (byte)c.A0);
            c.V0 = c.V0 + 1;
            memory.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.T0 = c.T0 - c.V0;
            c.V1 = memory.ReadU16((uint)c.S2);
            // Bit 0x4000 adds one more glyph to +124 for a prefix record, without raising the
            // displayed-digit count.
            c.V0 = c.S1 & 16384;
            c.V1 = c.V1 + 1;
            memory.WriteU16((uint)c.S2, (ushort)c.V1);
            if (c.V0 == 0) {
                memory.WriteU8((uint)(c.S0 + 131), (byte)c.T0);
                goto L2_494;
            }
            memory.WriteU8((uint)(c.S0 + 131), (byte)c.T0);
        L36C_7AC:
            c.V0 = memory.ReadU16((uint)(c.S0 + 124));
            c.V0 = c.V0 + 1;
            memory.WriteU16((uint)(c.S0 + 124), (ushort)c.V0);
        L2_494:
            c.V0 = 2147745792U;
            c.V0 = memory.ReadU32((uint)(c.V0 - 14408));
            c.A1 = memory.ReadU16((uint)(c.S0 + 124));
            c.A0 = 4;
            c.RA = 2149275164U;
            Dispatcher.Call(c, memory, c.V0);
            c.V0 = (uint)((int)c.V0 << 16);
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0) {
                goto L0_B4C;
            }
            // The returned index selects a 52-byte record (((i·2 + i)·4 + i)·4 = 52·i) in a fixed
            // array. The first record's word at +0 links to the next record, and the loop below
            // follows that link until it is zero.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            c.T2 = 0;
            c.V0 = memory.ReadU32((uint)(c.S0 + 52));
            c.V1 = 8388608;
            // The index is kept at +100 so step 1 can find the chain again. Bit 0x800000 is set in
            // the entity's flag word at +52.
            memory.WriteU32((uint)(c.S0 + 100), c.A0);
            c.A0 = 4;
            c.V0 = c.V0 | c.V1;
            memory.WriteU32((uint)(c.S0 + 52), c.V0);
            // A0 becomes 4 minus the displayed-digit count, the index of the first shown digit
            // among bytes +128..+131. T0 becomes −2 × count, the first horizontal offset. With
            // three digits, A0 = 1 and the offsets are −6, −2, 2.
            c.V1 = memory.ReadU16((uint)c.S2);
            c.V0 = memory.ReadU16((uint)c.S2);
            c.A0 -= c.V1;
            c.V0 = c.V0 << 1;
            c.T0 = 0 - c.V0;
            if (c.A3 == 0) {
                goto L90C_B1C;
            }
            // T5 and V1 keep the flag bits for the loop, and T1, A2, T3 and T4 hold prefix
            // constants. T2 counts passes, so V0 is zero only on the first pass, which may become
            // the prefix.
            c.T5 = c.S1 & 49152;
            c.T1 = 74;
            c.A2 = 82;
            c.T3 = 5;
            c.T4 = 4294967280U;
            c.V1 = c.S1 & 16384;
            c.V0 = c.T2 & 65535;
        L634_994:
            ZalriVel.Runtime.Interrupts.Poll(c, memory);
            // Every pass after the first writes a digit record.
            if (c.V0 != 0) {
                c.V0 = 49152;
                goto L72C_A2C;
            }
            c.V0 = 49152;
            if (c.T5 != c.V0) {
                c.T2 += 1;
                goto L6BC_9BC;
            }
            c.T2 += 1;
            // With 0xC000 the first record gets the rectangle 67..89 by 74..82 in its four corner
            // byte pairs (+12/+13, +24/+25, +36/+37, +48/+49). Its half-size is 11 by 5 at offset
            // (0, −16).
            c.V0 = 67;
            memory.WriteU8((uint)(c.A3 + 36), (byte)c.V0);
            memory.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
            c.V0 = 89;
            memory.WriteU8((uint)(c.A3 + 48), (byte)c.V0);
            memory.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
            c.V0 = 11;
            memory.WriteU8((uint)(c.A3 + 25), (byte)c.T1);
            memory.WriteU8((uint)(c.A3 + 13), (byte)c.T1);
            memory.WriteU8((uint)(c.A3 + 49), (byte)c.A2);
            memory.WriteU8((uint)(c.A3 + 37), (byte)c.A2);
            memory.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
            memory.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);
            memory.WriteU16((uint)(c.A3 + 16), 0);
            memory.WriteU16((uint)(c.A3 + 18), (ushort)c.T4);
            goto L8C0_AC0;
        L6BC_9BC:
            if (c.V1 == 0) {
                c.V0 = 32;
                goto L8E8_AE8;
            }
            c.V0 = 32;
            // With 0x4000 the prefix uses 32..66 by 74..82 with half-size 17 by 5 at offset (0,
            // −24).
            memory.WriteU8((uint)(c.A3 + 36), (byte)c.V0);
            memory.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
            c.V0 = 66;
            memory.WriteU8((uint)(c.A3 + 48), (byte)c.V0);
            memory.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
            c.V0 = 17;
            memory.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
            c.V0 = 4294967272U;
            memory.WriteU8((uint)(c.A3 + 25), (byte)c.T1);
            memory.WriteU8((uint)(c.A3 + 13), (byte)c.T1);
            memory.WriteU8((uint)(c.A3 + 49), (byte)c.A2);
            memory.WriteU8((uint)(c.A3 + 37), (byte)c.A2);
            memory.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);
            memory.WriteU16((uint)(c.A3 + 16), 0);
            memory.WriteU16((uint)(c.A3 + 18), (ushort)c.V0);
            goto L8C0_AC0;
        L72C_A2C:
            memory.WriteU16((uint)(c.A3 + 16), (ushort)c.T0);
            if (c.V1 == 0) {
                goto L768_A68;
            }
            memory.WriteU16((uint)(c.A3 + 18), (ushort)c.T4);
            c.V0 = 3;
            memory.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
            memory.WriteU16((uint)(c.A3 + 30), (ushort)c.T3);
            goto L7A8_AA8;
        L768_A68:
            memory.WriteU16((uint)(c.A3 + 18), (ushort)c.T4);
            c.V0 = 23;
            memory.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
            memory.WriteU16((uint)(c.A3 + 30), 0);
        L7A8_AA8:
            c.V0 = c.A0 & 65535;
            c.V0 = c.S0 + c.V0;
            c.V0 = memory.ReadU8((uint)(c.V0 + 128));
            if (c.V0 == 0) {
                goto L828_B28;
            }
            c.V0 = c.V0 << 3;
            c.A1 = c.V0 + 24;
            c.V0 = c.V0 + 30;
            memory.WriteU8((uint)(c.A3 + 36), (byte)c.A1);
            memory.WriteU8((uint)(c.A3 + 12), (byte)c.A1);
            goto L838_B38;
        L828_B28:
            c.V0 = 104;
            memory.WriteU8((uint)(c.A3 + 36), (byte)c.V0);
            memory.WriteU8((uint)(c.A3 + 12), (byte)c.V0);
            c.V0 = 110;
        L838_B38:
            memory.WriteU8((uint)(c.A3 + 48), (byte)c.V0);
            memory.WriteU8((uint)(c.A3 + 24), (byte)c.V0);
            // Each digit is placed 4 units right of the last, and A0 moves to the next digit byte.
            c.T0 += 4;
            c.A0 += 1;
            c.V0 = 64;
            memory.WriteU8((uint)(c.A3 + 25), (byte)c.V0);
            memory.WriteU8((uint)(c.A3 + 13), (byte)c.V0);
            c.V0 = 73;
            memory.WriteU8((uint)(c.A3 + 49), (byte)c.V0);
            memory.WriteU8((uint)(c.A3 + 37), (byte)c.V0);
        L8C0_AC0:
            c.V0 = 26;
            memory.WriteU16((uint)(c.A3 + 26), (ushort)c.V0);
            c.V0 = 504;
            memory.WriteU16((uint)(c.A3 + 38), (ushort)c.V0);
            c.V0 = 8;
            memory.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
            c.A3 = memory.ReadU32((uint)c.A3);
        L8E8_AE8:
            if (c.A3 == 0) {
                goto L8F8_B08;
            }
            c.V0 = c.T2 & 65535;
            goto L634_994;
        L8F8_B08:
            c.V0 = c.T2 & 65535;
        L90C_B1C:
            c.V0 = memory.ReadU16((uint)(c.S0 + 44));
            c.V1 = 64;
            memory.WriteU16((uint)(c.S0 + 46), 0);
            memory.WriteU16((uint)(c.S0 + 132), (ushort)c.V1);
            c.V0 = c.V0 + 1;
            memory.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
        L0_B4C:
            c.V0 = memory.ReadU16((uint)(c.S0 + 46));
            c.V0 = c.V0 + 1;
            memory.WriteU16((uint)(c.S0 + 46), (ushort)c.V0);
            goto L11C_10C4;
        L114_104C:
            c.V1 = memory.ReadU16((uint)(c.S0 + 132));
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            memory.WriteU16((uint)(c.S0 + 132), (ushort)c.V0);
            c.V0 = c.V0 & 65535;
            if (c.V0 != 0) {
                goto L3EC_BEC;
            }
        L41C_123C:
            c.A0 = c.S0;
            c.RA = 2149275704U;
            Dispatcher.Call(c, memory, 2149282504U);
            goto L11C_10C4;
        L3EC_BEC:
            c.V1 = memory.ReadU32((uint)(c.S0 + 100));
            // Rebuilds the address of the first record from the index saved at +100, using the
            // same 52-byte stride.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            // Picks one of eight halfwords from a table. The index is built from bits 14–15 of +48
            // (as 0, 2, 4 or 6) OR-ed with the low bit of the new timer, so the chosen value
            // alternates every frame.
            c.V1 = memory.ReadU16((uint)(c.S0 + 48));
            c.V0 = c.A0 & 1;
            c.V1 = c.V1 >> 13;
            c.V1 = c.V1 & 6;
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.T0 = memory.ReadU16((uint)(c.At + 5416));
            // Records whose +48 has bit 0x4000 set take the grow/hold/shrink path. The others (no
            // flag bits, or only 0x8000) take the path at L4BC_C5C.
            if (c.V1 == 0) {
                c.V0 = 4;
                goto L4BC_C5C;
            }
            c.V0 = 4;
            if (c.V1 == c.V0) {
                goto L4BC_C5C;
            }
            if (c.A3 == 0) {
                goto L6A4_E44;
            }
            c.T1 = 65535;
        L50C_CAC:
            ZalriVel.Runtime.Interrupts.Poll(c, memory);
            // The half-size at +28/+30 grows while the timer is 60 or more, holds from 56 to 59
            // and shrinks below 56. From the start at 63 that is four frames of growth, then four
            // frames of hold.
            c.V1 = memory.ReadU16((uint)(c.S0 + 132));
            c.V0 = (uint)((int)c.V1 < 60 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (uint)((int)c.V1 < 56 ? 1 : 0);
                goto L532_CD2;
            }
            c.V0 = (uint)((int)c.V1 < 56 ? 1 : 0);
            c.V0 = memory.ReadU16((uint)(c.A3 + 28));
            c.V1 = memory.ReadU16((uint)(c.A3 + 30));
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 + 1;
            goto L574_D14;
        L532_CD2:
            if (c.V0 != 0) {
                goto L588_D28;
            }
            c.V0 = memory.ReadU16((uint)(c.A3 + 28));
            c.V1 = memory.ReadU16((uint)(c.A3 + 30));
            c.V0 = c.V0 + c.T1;
            c.V1 = c.V1 + c.T1;
        L574_D14:
            memory.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
            memory.WriteU16((uint)(c.A3 + 30), (ushort)c.V1);
        L588_D28:
            c.V1 = memory.ReadU16((uint)(c.S0 + 2));
            c.A2 = memory.ReadU16((uint)(c.S0 + 6));
            c.V0 = memory.ReadU16((uint)(c.A3 + 16));
            c.A1 = memory.ReadU16((uint)(c.A3 + 28));
            c.A0 = memory.ReadU16((uint)(c.A3 + 28));
            c.V1 = c.V1 + c.V0;
            c.A1 = c.V1 - c.A1;
            c.A0 = c.A0 + c.V1;
            c.V0 = memory.ReadU16((uint)(c.A3 + 18));
            c.V1 = memory.ReadU16((uint)(c.A3 + 30));
            memory.WriteU16((uint)(c.A3 + 14), (ushort)c.T0);
            memory.WriteU16((uint)(c.A3 + 32), (ushort)c.A1);
            memory.WriteU16((uint)(c.A3 + 8), (ushort)c.A1);
            memory.WriteU16((uint)(c.A3 + 44), (ushort)c.A0);
            memory.WriteU16((uint)(c.A3 + 20), (ushort)c.A0);
            c.A2 = c.A2 + c.V0;
            c.V0 = memory.ReadU16((uint)(c.A3 + 30));
            c.V1 = c.V1 + c.A2;
            memory.WriteU16((uint)(c.A3 + 46), (ushort)c.V1);
            memory.WriteU16((uint)(c.A3 + 34), (ushort)c.V1);
            c.V0 = c.A2 - c.V0;
            memory.WriteU16((uint)(c.A3 + 22), (ushort)c.V0);
            memory.WriteU16((uint)(c.A3 + 10), (ushort)c.V0);
            // During the last five frames (timer below 6) +50 becomes 19; otherwise it is 2.
            c.V0 = memory.ReadU16((uint)(c.S0 + 132));
            c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 19;
            } else {
                c.V0 = 19;
                c.V0 = 2;
            }
            memory.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
            c.A3 = memory.ReadU32((uint)c.A3);
            if (c.A3 != 0) {
                goto L50C_CAC;
            }
        L6A4_E44:
            c.V0 = memory.ReadU16((uint)(c.S0 + 136));
            if (c.V0 != 0) {
                goto L11C_10C4;
            }
            goto L918_B48;
        L4BC_C5C:
            if (c.A3 == 0) {
                goto L918_B48;
            }
        L4C4_C64:
            ZalriVel.Runtime.Interrupts.Poll(c, memory);
            // The other path narrows the top half-width toward 4 and grows the height toward 10,
            // one unit per frame each.
            c.V0 = memory.ReadU16((uint)(c.A3 + 28));
            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = memory.ReadU16((uint)(c.A3 + 28));
                c.V0 = c.V0 - 1;
                memory.WriteU16((uint)(c.A3 + 28), (ushort)c.V0);
            }
            c.V0 = memory.ReadU16((uint)(c.A3 + 30));
            c.V0 = (uint)((int)c.V0 < 10 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = memory.ReadU16((uint)(c.A3 + 30));
                c.V0 = c.V0 + 1;
                memory.WriteU16((uint)(c.A3 + 30), (ushort)c.V0);
            }
            c.A1 = memory.ReadU16((uint)(c.S0 + 2));
            c.A0 = memory.ReadU16((uint)(c.S0 + 6));
            c.V1 = memory.ReadU16((uint)(c.A3 + 18));
            c.V0 = memory.ReadU16((uint)(c.A3 + 30));
            c.A2 = memory.ReadU16((uint)(c.A3 + 30));
            memory.WriteU16((uint)(c.A3 + 14), (ushort)c.T0);
            // The bottom edge stays at y + offset + 5 while the top edge is that minus the height.
            // So the glyph stretches upward as +30 grows.
            c.A0 = c.A0 + c.V1;
            c.V0 = c.V0 - 5;
            c.A0 = c.A0 - c.V0;
            c.A2 = c.A2 + c.A0;
            c.V0 = memory.ReadU16((uint)(c.A3 + 16));
            c.V1 = memory.ReadU16((uint)(c.A3 + 28));
            memory.WriteU16((uint)(c.A3 + 22), (ushort)c.A0);
            memory.WriteU16((uint)(c.A3 + 10), (ushort)c.A0);
            memory.WriteU16((uint)(c.A3 + 46), (ushort)c.A2);
            memory.WriteU16((uint)(c.A3 + 34), (ushort)c.A2);
            // The top corners spread by the half-width at +28. The bottom corners stay fixed at 3
            // units either side of the centre.
            c.A1 = c.A1 + c.V0;
            c.V0 = memory.ReadU16((uint)(c.A3 + 28));
            c.V1 = c.A1 + c.V1;
            memory.WriteU16((uint)(c.A3 + 20), (ushort)c.V1);
            c.V0 = c.A1 - c.V0;
            memory.WriteU16((uint)(c.A3 + 8), (ushort)c.V0);
            c.V0 = c.A1 - 3;
            c.A1 = c.A1 + 3;
            memory.WriteU16((uint)(c.A3 + 32), (ushort)c.V0);
            memory.WriteU16((uint)(c.A3 + 44), (ushort)c.A1);
            c.V0 = memory.ReadU16((uint)(c.S0 + 132));
            c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 19;
            } else {
                c.V0 = 19;
                c.V0 = 2;
            }
            memory.WriteU16((uint)(c.A3 + 50), (ushort)c.V0);
            c.A3 = memory.ReadU32((uint)c.A3);
            if (c.A3 != 0) {
                goto L4C4_C64;
            }
        L918_B48:
            c.V0 = memory.ReadU32((uint)(c.S0 + 4));
            c.V1 = 4294934528U;
            c.V0 = c.V0 + c.V1;
            memory.WriteU32((uint)(c.S0 + 4), c.V0);
        L11C_10C4:
            c.RA = memory.ReadU32((uint)(c.SP + 28));
            c.S2 = memory.ReadU32((uint)(c.SP + 24));
            c.S1 = memory.ReadU32((uint)(c.SP + 20));
            c.S0 = memory.ReadU32((uint)(c.SP + 16));
            c.SP += 32;
            return;
        }

        /// <summary>
        /// Fills the entity at A0 from the layout record at A1. Its first step is the same
        /// dispatched call that ends a damage-display entity, made with that entity still in A0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO3_CreateEntityFromLayout(CpuContext c, IMemory m) {
            var memory = (PSMemory)m;
            c.SP -= 32;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.S1);
            memory.WriteU32(c.SP + 24, c.RA);
            c.S1 = c.A1;
            c.RA = 2149276348U;
            Dispatcher.Call(c, memory, 2149282504U);
            // The low 10 bits of layout +4 become the kind at +38. That kind indexes a table of
            // words whose entry is stored at +40.
            c.V0 = memory.ReadU16((uint)(c.S1 + 4));
            c.V0 = c.V0 & 1023;
            memory.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
            c.V0 = memory.ReadU16((uint)(c.S0 + 38));
            c.V0 = c.V0 << 2;
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32((uint)(c.At + 1936));
            memory.WriteU32((uint)(c.S0 + 40), c.V0);
            // Positions at +2 and +6 are the layout coordinates minus two global halfwords. The
            // second of these is the reference the vertical-range check uses.
            c.V0 = memory.ReadU16((uint)c.S1);
            c.V1 = 2147942400U;
            c.V1 = memory.ReadU16((uint)(c.V1 + 12430));
            c.V0 = c.V0 - c.V1;
            memory.WriteU16((uint)(c.S0 + 2), (ushort)c.V0);
            c.V0 = memory.ReadU16((uint)(c.S1 + 2));
            c.V1 = 2147942400U;
            c.V1 = memory.ReadU16((uint)(c.V1 + 12434));
            c.V0 = c.V0 - c.V1;
            memory.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
            // Layout +8 goes unchanged to +48, the halfword RNO3_EntityDamageDisplay splits into
            // its number and flags. The high byte of +6 goes to +50, and bits 10–12 of +4 go to
            // +104.
            c.V0 = memory.ReadU16((uint)(c.S1 + 8));
            memory.WriteU16((uint)(c.S0 + 48), (ushort)c.V0);
            c.V0 = memory.ReadU16((uint)(c.S1 + 6));
            c.V0 = c.V0 >> 8;
            memory.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            c.V0 = memory.ReadU16((uint)(c.S1 + 4));
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 7;
            memory.WriteU16((uint)(c.S0 + 104), (ushort)c.V0);
            c.RA = memory.ReadU32((uint)(c.SP + 24));
            c.S1 = memory.ReadU32((uint)(c.SP + 20));
            c.S0 = memory.ReadU32((uint)(c.SP + 16));
            c.SP += 32;
            return;
        }

        /// <summary>
        /// RNO3_CreateEntityWhenInVerticalRange_Impl runs only when the widescreen pre-hook returns
        /// true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO3_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
            RNO3_CreateEntityWhenInVerticalRange_Impl(c, m);
        }
        /// <summary>
        /// Given a layout record in A0, decides whether to create its entity in the 188-byte slot
        /// named by layout byte +6. The record must lie vertically within the window and its top
        /// three flag bits must allow it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO3_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m) {
            var memory = (PSMemory)m;
            c.SP -= 24;
            c.V1 = 2147942400U;
            c.V1 = memory.ReadU16((uint)(c.V1 + 12434));
            c.A1 = c.A0;
            memory.WriteU32(c.SP + 16, (uint)c.RA);
            // The window runs from the reference minus 64, clamped to 0 when that is negative as a
            // 16-bit value, up to the reference plus 288. Bounds are inclusive; a reference of 40
            // gives 0..328.
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                goto L0_28;
            }
            c.A2 = c.V1 + 288;
            c.A0 = 0;
            goto L5C_5C;
        L0_28:
            c.A2 = c.V1 + 288;
        L5C_5C:
            c.V1 = (uint)(short)memory.ReadU16((uint)(c.A1 + 2));
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.A2 << 16;
                goto LF8_F8;
            }
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) {
                goto LF8_F8;
            }
            // Bits 13–15 of layout +4 decide the outcome. 0 creates only into an empty slot,
            // 0xA000 always creates, and every other value (including 0x8000) creates nothing.
            c.V0 = memory.ReadU16((uint)(c.A1 + 4));
            c.V1 = c.V0 & 57344;
            c.V0 = 32768;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                goto LF8_F8;
            }
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                if (c.V1 != 0) {
                    goto LF8_F8;
                }
                goto L170_170;
            }
            c.V0 = 40960;
            if (c.V1 != c.V0) {
                goto LF8_F8;
            }
            goto LE0_E0;
        L170_170:
            c.V1 = memory.ReadU8((uint)(c.A1 + 6));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2147942400U;
            c.V1 = c.V1 + 25304;
            c.A0 = c.V0 + c.V1;
            c.V0 = memory.ReadU16((uint)(c.A0 + 38));
            if (c.V0 != 0) {
                goto LF8_F8;
            }
            goto LF0_F0;
        LE0_E0:
            c.V0 = memory.ReadU8((uint)(c.A1 + 6));
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 2147942400U;
            c.V0 = c.V0 + 25304;
            c.A0 = c.A0 + c.V0;
        LF0_F0:
            c.RA = 2149276780U;
            RNO3_CreateEntityFromLayout(c, m);
        LF8_F8:
            c.RA = memory.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
            return;
        }

        /// <summary>
        /// Same pattern for the horizontal check: RNO3_CreateEntityWhenInHorizontalRange_Impl runs
        /// only when the pre-hook returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO3_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return;
            RNO3_CreateEntityWhenInHorizontalRange_Impl(c, m);
        }
    }
}
