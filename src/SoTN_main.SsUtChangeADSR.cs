/*
 * Per-voice sound utility routines and sound start-up code, all working on a CpuContext register
 * file and PSMemory. Arguments arrive in A0–A3 (and on the caller's stack), and V0 returns 0 for
 * success or 0xFFFFFFFF for failure. The voice routines reject any index whose low 16 bits are 24
 * or more. They then share three kinds of state: 52-byte per-voice records and 16-byte per-voice
 * slots at fixed offsets from one base, one flag byte per voice whose bits the setters raise, and
 * a table whose address is held in the word at 2147680256+12048. SpuInit passes mode 0 to
 * _SpuInit, which resets callbacks, runs _spu_init, calls SpuStart, clears globals and calls
 * _spu_FsetRXX; OpenEvent and EnableEvent only load a selector and go through the dispatcher.
 */
#pragma warning disable 0219, 0162
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_main
    {
        /// <summary>
        /// Changes two halfword settings of a voice only if its 52-byte record matches A1, A2 and
        /// A3, each compared as a signed 16-bit number; the first mismatch returns 0xFFFFFFFF with
        /// nothing written. On a full match the fifth and sixth arguments go to the voice's 16-byte
        /// slot, flag bits 4 and 5 are set, and 0 is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsUtChangeADSR(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;

            // Offsets below are relative to the lowered SP, so the caller's SP+16 and SP+20, where
            // the fifth and sixth arguments sit, are read as SP+24 and SP+28.
            c.SP = c.SP - 8;
            c.V0 = c.A0 & 0xFFFF;
            // Masking to 16 bits first makes the value non-negative, so the signed compare accepts
            // exactly 0 to 23.
            c.V0 = (uint)(((int)c.V0 < (int)24) ? 1 : 0);
            // Both stack arguments are loaded before the range branch, so they are read even on
            // the failure path.
            c.T1 = p.ReadU16(c.SP + 24);
            c.T2 = p.ReadU16(c.SP + 28);
            if (c.V0 == 0) {
                c.V0 = c.A0 << 16;
                c.V0 = 4294967295u;
            }
            else
            {
                c.V0 = c.A0 << 16;
                // Sign-extends the index and scales it by 52 through shifts and adds: t*3, then
                // *4, plus t, then *4; voice 2 gives 6, 24, 26, 104.
                c.T0 = (uint)((int)c.V0 >> 16);
                c.V0 = c.T0 << 1;
                c.V0 = c.V0 + c.T0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.T0;
                c.A0 = c.V0 << 2;
                c.At = 2147745792u;
                c.At = c.At + c.A0;
                // First check is the record halfword at -18370 against A1; the next two use -18374
                // against A2 and -18380 against A3, both sides sign-extended each time.
                c.V1 = (uint)(short)p.ReadU16(c.At - 18370);
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V1 != c.V0) {
                    c.V0 = 4294967295u;
                }
                else
                {
                    c.V0 = 4294967295u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A0;
                    c.V1 = (uint)(short)p.ReadU16(c.At - 18374);
                    c.V0 = c.A2 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V1 != c.V0) {
                        c.V0 = 4294967295u;
                    }
                    else
                    {
                        c.V0 = 4294967295u;
                        c.At = 2147745792u;
                        c.At = c.At + c.A0;
                        c.V1 = (uint)(short)p.ReadU16(c.At - 18380);
                        c.V0 = c.A3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        if (c.V1 != c.V0) {
                            c.V0 = c.T0 << 4;
                            c.V0 = 4294967295u;
                        }
                        else
                        {
                            // The slot uses a 16-byte stride (voice 2 gives 32), unlike the
                            // 52-byte record; T1 lands at -18792 and T2 two bytes above it.
                            c.V0 = c.T0 << 4;
                            c.At = 2147745792u;
                            c.At = c.At + c.V0;
                            p.WriteU16(c.At - 18792, (ushort)(c.T1 & 0xFFFF));
                            c.At = 2147745792u;
                            c.At = c.At + c.V0;
                            p.WriteU16(c.At - 18790, (ushort)(c.T2 & 0xFFFF));
                            c.At = 2147745792u;
                            c.At = c.At + c.T0;
                            c.V1 = p.ReadU8(c.At - 18416);
                            // OR-ing 48 sets bits 4 and 5 of the voice's flag byte, which is
                            // indexed by the plain voice number, keeping its other bits.
                            c.V1 = c.V1 | 48;
                            c.At = 2147745792u;
                            c.At = c.At + c.T0;
                            p.WriteU8(c.At - 18416, (byte)(c.V1 & 0xFF));
                            c.V0 = 0;
                        }
                    }
                }
            }
            // Every path, including both failure returns, falls through here, so the frame is
            // always restored.
            c.SP = c.SP + 8;
        }
        /// <summary>
        /// Copies a voice's two halfwords out through the pointers in A1 and A2. The index is
        /// sign-extended and multiplied by 16 in one step (shift left 16, arithmetic right 12) and
        /// added to the table address from the word at 2147680256+12048; voice 3 reads bytes 48–49
        /// and 50–51. An index of 24 or more returns 0xFFFFFFFF before either pointer is touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsUtGetDetVVol(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.V0 = c.A0 & 0xFFFF;
            c.V0 = (uint)(((int)c.V0 < (int)24) ? 1 : 0);
            if (c.V0 != 0) {
                c.V1 = c.A0 << 16;
            }
            else
            {
                c.V1 = c.A0 << 16;
                c.V0 = 4294967295u;
                return;
            }
            c.V0 = 2147680256u;
            // The table address is reloaded from memory before each of the two reads.
            c.V0 = p.ReadU32(c.V0 + 12048);
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = c.V1 + c.V0;
            c.V0 = p.ReadU16(c.V0);
            p.WriteU16(c.A1, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 2147680256u;
            c.V0 = p.ReadU32(c.V0 + 12048);
            c.V1 = c.V1 + c.V0;
            c.V1 = p.ReadU16(c.V1 + 2);
            c.V0 = 0;
            p.WriteU16(c.A2, (ushort)(c.V1 & 0xFFFF));
        }
        /// <summary>
        /// Stores A1 at -18800 and A2 two bytes above at -18798 in the voice's 16-byte slot, both
        /// truncated to 16 bits, with no scaling, unlike SsUtSetVVol. Bits 0 and 1 of the voice's
        /// flag byte are then set. Range rule and results match the other setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsUtSetDetVVol(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 8;
            c.V0 = c.A0 & 0xFFFF;
            c.V0 = (uint)(((int)c.V0 < (int)24) ? 1 : 0);
            if (c.V0 != 0) {
                // A1 is copied to A3 on both branches because A1 is reused for the slot offset
                // below.
                c.A3 = c.A1;
            }
            else
            {
                c.A3 = c.A1;
                c.V0 = 4294967295u;
                c.SP = c.SP + 8;
                return;
            }
            c.V1 = c.A0 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            // Slot offset is index*16; the flag byte below uses the unscaled index.
            c.A1 = c.V1 << 4;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            p.WriteU16(c.At - 18798, (ushort)(c.A2 & 0xFFFF));
            c.At = 2147745792u;
            c.At = c.At + c.V1;
            c.A0 = p.ReadU8(c.At - 18416);
            c.V0 = 0;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            p.WriteU16(c.At - 18800, (ushort)(c.A3 & 0xFFFF));
            // The flag byte was read before the first store and is written back after the second,
            // with bits 0 and 1 OR-ed in.
            c.A0 = c.A0 | 3;
            c.At = 2147745792u;
            c.At = c.At + c.V1;
            p.WriteU8(c.At - 18416, (byte)(c.A0 & 0xFF));
            c.SP = c.SP + 8;
        }
        /// <summary>
        /// Reads a voice's two halfwords from the table at word 2147680256+12048, as SsUtGetDetVVol
        /// does, and divides each as a signed number by 129. The quotients are stored through the
        /// pointers first passed in A1 and A2. The division multiplies by the constant in A2, keeps
        /// the high 32 bits, shifts right by 3 and subtracts the sign word: for 12900 the high word
        /// is 800, 800&gt;&gt;3 is 100, and the sign word is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsUtGetVVol(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // A1 and A2 move to A3 and T0 because A2 is reused for the multiplier and A1 for the
            // second halfword.
            c.A3 = c.A1;
            c.V0 = c.A0 & 0xFFFF;
            c.V0 = (uint)(((int)c.V0 < (int)24) ? 1 : 0);
            if (c.V0 != 0) {
                c.T0 = c.A2;
            }
            else
            {
                c.T0 = c.A2;
                c.V0 = 4294967295u;
                return;
            }
            c.A2 = 266338304u;
            c.V1 = c.A0 << 16;
            c.V0 = 2147680256u;
            c.V0 = p.ReadU32(c.V0 + 12048);
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V1 = c.V1 + c.V0;
            c.A0 = p.ReadU16(c.V1);
            // A2 now holds the full 32-bit multiplier, built from a high part plus a low OR.
            c.A2 = c.A2 | 16257;
            c.A0 = c.A0 << 16;
            c.V0 = (uint)((int)c.A0 >> 16);
            {
                  long _m = (long)(int)c.V0 * (int)c.A2;
                  c.LO = (uint)_m; c.HI = (uint)(_m >> 32);
            }
            c.A1 = p.ReadU16(c.V1 + 2);
            // HI of the first product is captured here, before the second multiply replaces HI and
            // LO.
            c.V1 = c.HI;
            c.A1 = c.A1 << 16;
            c.V0 = (uint)((int)c.A1 >> 16);
            {
                  long _m = (long)(int)c.V0 * (int)c.A2;
                  c.LO = (uint)_m; c.HI = (uint)(_m >> 32);
            }
            // An arithmetic shift by 31 gives 0 for a non-negative value and 0xFFFFFFFF for a
            // negative one. Subtracting it adds 1 to negative results so the quotient rounds
            // toward zero; -12900 gives -101 before and -100 after.
            c.A0 = (uint)((int)c.A0 >> 31);
            c.A1 = (uint)((int)c.A1 >> 31);
            c.V0 = 0;
            c.V1 = (uint)((int)c.V1 >> 3);
            c.V1 = c.V1 - c.A0;
            p.WriteU16(c.A3, (ushort)(c.V1 & 0xFFFF));
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 3);
            c.V1 = c.V1 - c.A1;
            p.WriteU16(c.T0, (ushort)(c.V1 & 0xFFFF));
        }
        /// <summary>
        /// Scales two signed 16-bit values by 129 and stores them in the voice's 16-byte slot:
        /// scaled A1 at -18800, scaled A2 at -18798. It then sets bits 0 and 1 of the voice's flag
        /// byte. Each product is v&lt;&lt;7 plus v, so 100 gives 12800+100 = 12900. Only the low 16
        /// bits are kept, so 509 (65661) is stored as 125.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsUtSetVVol(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 8;
            c.V0 = c.A0 & 0xFFFF;
            c.V0 = (uint)(((int)c.V0 < (int)24) ? 1 : 0);
            if (c.V0 != 0) {
                // A2 is parked in V1 on both branches so A2 can hold the first scaled value.
                c.V1 = c.A2;
            }
            else
            {
                c.V1 = c.A2;
                c.V0 = 4294967295u;
                c.SP = c.SP + 8;
                return;
            }
            c.V0 = c.A1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.A2 = c.V0 << 7;
            c.A2 = c.A2 + c.V0;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.V0 << 7;
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A0 << 4;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            p.WriteU16(c.At - 18798, (ushort)(c.V1 & 0xFFFF));
            c.At = 2147745792u;
            c.At = c.At + c.A0;
            c.V1 = p.ReadU8(c.At - 18416);
            c.V0 = 0;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            p.WriteU16(c.At - 18800, (ushort)(c.A2 & 0xFFFF));
            c.V1 = c.V1 | 3;
            c.At = 2147745792u;
            c.At = c.At + c.A0;
            p.WriteU8(c.At - 18416, (byte)(c.V1 & 0xFF));
            c.SP = c.SP + 8;
        }
        /// <summary>
        /// Validates the voice index, then sign-extends all four arguments from 16 bits and passes
        /// them to SeAutoVol. V0 is set to 0 after the call, so the callee's result is not
        /// returned; only an index of 24 or more gives 0xFFFFFFFF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsUtAutoVol(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 24;
            c.V0 = c.A0 & 0xFFFF;
            c.V0 = (uint)(((int)c.V0 < (int)24) ? 1 : 0);
            if (c.V0 != 0) {
                // RA is saved on both paths and reloaded before each return because the call below
                // overwrites it.
                p.WriteU32(c.SP + 16, c.RA);
            }
            else
            {
                p.WriteU32(c.SP + 16, c.RA);
                c.V0 = 4294967295u;
                c.RA = p.ReadU32(c.SP + 16);
                c.SP = c.SP + 24;
                return;
            }
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A2 = c.A2 << 16;
            c.A3 = c.A3 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.A3 = (uint)((int)c.A3 >> 16);
            // RA holds a fixed return address during the call and is restored from the frame
            // afterwards.
            c.RA = 2147642904u;
            SeAutoVol(c, m);
            c.V0 = 0;
            c.RA = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Same shape as SsUtAutoVol with SeAutoPan as the callee: index check, sign extension of
        /// A0–A3, then return 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsUtAutoPan(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 24;
            c.V0 = c.A0 & 0xFFFF;
            c.V0 = (uint)(((int)c.V0 < (int)24) ? 1 : 0);
            if (c.V0 != 0) {
                p.WriteU32(c.SP + 16, c.RA);
            }
            else
            {
                p.WriteU32(c.SP + 16, c.RA);
                c.V0 = 4294967295u;
                c.RA = p.ReadU32(c.SP + 16);
                c.SP = c.SP + 24;
                return;
            }
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A2 = c.A2 << 16;
            c.A3 = c.A3 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.A3 = (uint)((int)c.A3 >> 16);
            c.RA = 2147642988u;
            SeAutoPan(c, m);
            c.V0 = 0;
            c.RA = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Resets each voice below the count in the byte at 2148007936+28648, returning at once if
        /// that count is 0. Each pass writes fixed values into the voice's 52-byte record and
        /// 16-byte table entry. It then builds a one-bit mask for the voice, ORs it into one pair
        /// of 16-bit masks and clears it from another pair. The count is re-read each pass and
        /// checked after the voice is done, so voice 0 is always handled once the count is
        /// non-zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsUtAllKeyOff(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.V0 = 2148007936u;
            c.V0 = p.ReadU8(c.V0 + 28648);
            if (c.V0 == 0) {
                c.T0 = 0;
                return;
            }
            c.T0 = 0;
            c.T1 = 255;
            c.T2 = 1;
            c.A0 = c.T0 << 16;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // A0 carries the voice number in its upper 16 bits between passes; shifting right
                // 16 recovers it, and the shifts and adds below multiply it by 52.
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 24;
                // idx<<19 followed later by an arithmetic shift right 15 yields idx*16; voice 5
                // gives 80.
                c.A0 = c.A0 << 19;
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                p.WriteU16(c.At - 18390, (ushort)(c.V1 & 0xFFFF));
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                p.WriteU16(c.At - 18392, (ushort)(c.T1 & 0xFFFF));
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                p.WriteU8(c.At - 18365, 0);
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                p.WriteU16(c.At - 18388, 0);
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                p.WriteU16(c.At - 18386, 0);
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                p.WriteU16(c.At - 18378, (ushort)(c.T1 & 0xFFFF));
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                p.WriteU16(c.At - 18376, 0);
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                p.WriteU16(c.At - 18374, 0);
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                p.WriteU16(c.At - 18372, (ushort)(c.T1 & 0xFFFF));
                // This is the same table that SsUtGetDetVVol and SsUtGetVVol read, found through
                // the word at 2147680256+12048.
                c.V0 = 2147680256u;
                c.V0 = p.ReadU32(c.V0 + 12048);
                c.A0 = (uint)((int)c.A0 >> 15);
                c.A0 = c.A0 + c.V0;
                c.V0 = 512;
                p.WriteU16(c.A0 + 6, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 4096;
                p.WriteU16(c.A0 + 4, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 33023;
                p.WriteU16(c.A0 + 8, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 16384;
                p.WriteU16(c.A0, 0);
                p.WriteU16(c.A0 + 2, 0);
                p.WriteU16(c.A0 + 10, (ushort)(c.V0 & 0xFFFF));
                c.At = 2148073472u;
                // The voice number is written to a halfword and read back; the mask and the second
                // set of record writes use the value read back.
                p.WriteU16(c.At + 30946, (ushort)(c.T0 & 0xFFFF));
                c.V1 = 2148073472u;
                c.V1 = p.ReadU16(c.V1 + 30946);
                c.A0 = c.V1 & 0xFFFF;
                c.V0 = (uint)(((int)c.A0 < (int)16) ? 1 : 0);
                // Voices 0–15 set a bit in A3, the low mask; voices 16 and up set bit voice-16 in
                // A2. Voice 18 gives A2 = 4 and A3 = 0, and shift amounts are masked to 5 bits.
                if (c.V0 == 0) {
                    c.A3 = c.T2 << (int)(c.A0 & 31);
                    c.A3 = 0;
                    c.V0 = c.A0 - 16;
                    c.A2 = c.T2 << (int)(c.V0 & 31);
                }
                else
                {
                    c.A3 = c.T2 << (int)(c.A0 & 31);
                    c.A2 = 0;
                }
                // The next voice number is kept here, shifted into A1's upper half, for the
                // end-of-loop compare.
                c.A1 = c.T0 + 1;
                c.T0 = c.A1;
                c.V1 = c.V1 & 0xFFFF;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                p.WriteU8(c.At - 18365, 0);
                c.V1 = 2148139008u;
                c.V1 = p.ReadU16(c.V1 - 30568);
                c.A0 = 2148139008u;
                c.A0 = p.ReadU16(c.A0 - 30564);
                c.A1 = c.A1 << 16;
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                p.WriteU16(c.At - 18388, 0);
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                p.WriteU16(c.At - 18392, 0);
                c.V0 = 2147745792u;
                c.V0 = p.ReadU16(c.V0 - 16936);
                // The voice bit is OR-ed into the halfword at 2148139008-30568, or -30564 for the
                // high mask. The complement of that whole new value is then AND-ed into the
                // halfword at 2147745792-16936, or -16932, so every bit accumulated in the first
                // is cleared in the second.
                c.V1 = c.A3 | c.V1;
                c.At = 2148139008u;
                p.WriteU16(c.At - 30568, (ushort)(c.V1 & 0xFFFF));
                c.V1 = ~(0u | c.V1);
                c.V0 = c.V0 & c.V1;
                c.At = 2147745792u;
                p.WriteU16(c.At - 16936, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 2147745792u;
                c.V0 = p.ReadU16(c.V0 - 16932);
                c.A0 = c.A2 | c.A0;
                c.At = 2148139008u;
                p.WriteU16(c.At - 30564, (ushort)(c.A0 & 0xFFFF));
                c.A0 = ~(0u | c.A0);
                c.V0 = c.V0 & c.A0;
                c.At = 2147745792u;
                p.WriteU16(c.At - 16932, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 2148007936u;
                c.V0 = p.ReadU8(c.V0 + 28648);
                c.A1 = (uint)((int)c.A1 >> 16);
                // The loop continues while the next voice number is below the count, which is a
                // byte from 0 to 255.
                c.A1 = (uint)(((int)c.A1 < (int)c.V0) ? 1 : 0);
                if (c.A1 == 0) {
                    break;
                }
                c.A0 = c.T0 << 16;
            }
            c.A0 = c.T0 << 16;
        }
        /// <summary>
        /// Calls _SpuInit with mode A0 = 0, keeping RA in a 24-byte frame across the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuInit(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;

            c.SP = c.SP - 24;
            p.WriteU32(c.SP + 16, c.RA);
            c.A0 = 0;
            c.RA = 2147643500u;
            _SpuInit(c, m);
            c.RA = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Runs ResetCallback, then _spu_init with the mode in A0, then a 24-halfword fill for mode
        /// 0 only, then SpuStart. It then clears a set of globals and calls _spu_FsetRXX with A0 =
        /// 209, A1 = the word at 2147680256+13672 and A2 = 0. S0 and RA are saved and restored so
        /// the caller's S0 survives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SpuInit(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 24;
            p.WriteU32(c.SP + 16, c.S0);
            p.WriteU32(c.SP + 20, c.RA);
            // S0 keeps the mode because the calls below may change A0.
            c.S0 = c.A0;
            c.RA = 2147643536u;
            ResetCallback(c, m);
            c.A0 = c.S0;
            c.RA = 2147643544u;
            _spu_init(c, m);
            if (c.S0 != 0) {
                c.A0 = 49152;
            }
            else
            {
                // Writes 49152 while V1 counts 23 down to 0, so 24 halfwords are written from
                // 2147680256+12526 down to +12480; a non-zero mode skips this.
                c.A0 = 49152;
                c.V1 = 23;
                c.V0 = 2147680256u;
                c.V0 = c.V0 + 12526;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    p.WriteU16(c.V0, (ushort)(c.A0 & 0xFFFF));
                    c.V1 = c.V1 - 1;
                    if ((int)c.V1 < 0) {
                        break;
                    }
                    c.V0 = c.V0 - 2;
                }
                c.V0 = c.V0 - 2;
            }
            c.RA = 2147643588u;
            SpuStart(c, m);
            c.A0 = 209;
            c.A1 = 2147680256u;
            // This word is both saved to +12456 and passed in A1 to _spu_FsetRXX; the zeros
            // between are all stored before that call.
            c.A1 = p.ReadU32(c.A1 + 13672);
            c.At = 2147680256u;
            p.WriteU32(c.At + 12448, 0);
            c.At = 2147680256u;
            p.WriteU32(c.At + 12452, 0);
            c.At = 2147680256u;
            p.WriteU32(c.At + 12464, 0);
            c.At = 2147680256u;
            p.WriteU16(c.At + 12468, 0);
            c.At = 2147680256u;
            p.WriteU16(c.At + 12470, 0);
            c.At = 2147680256u;
            p.WriteU32(c.At + 12472, 0);
            c.At = 2147680256u;
            p.WriteU32(c.At + 12476, 0);
            c.At = 2147680256u;
            p.WriteU32(c.At + 12456, c.A1);
            c.A2 = 0;
            c.RA = 2147643672u;
            _spu_FsetRXX(c, m);
            // These three words are cleared only after _spu_FsetRXX returns.
            c.At = 2147680256u;
            p.WriteU32(c.At + 12444, 0);
            c.At = 2147680256u;
            p.WriteU32(c.At + 13596, 0);
            c.At = 2147680256u;
            p.WriteU32(c.At + 12532, 0);
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Starts event handling once: the word at 2147680256+13560 acts as a guard, so only a call
        /// that finds it at 0 does any work. Later calls only build and drop the frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuStart(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.V0 = 2147680256u;
            c.V0 = p.ReadU32(c.V0 + 13560);
            c.SP = c.SP - 24;
            if (c.V0 != 0) {
                p.WriteU32(c.SP + 16, c.RA);
            }
            else
            {
                p.WriteU32(c.SP + 16, c.RA);
                // The guard is set to 1 before any other step.
                c.V0 = 1;
                c.At = 2147680256u;
                p.WriteU32(c.At + 13560, c.V0);
                c.RA = 2147643756u;
                // Inside the critical section it clears the word at +12440, registers a fixed
                // address through _SpuDataCallback and opens an event with the four arguments
                // below. It stores the handle returned in V0 at +12528 and passes it to
                // EnableEvent.
                EnterCriticalSection(c, m);
                c.A0 = 2147614720u;
                c.A0 = c.A0 + 31428;
                c.At = 2147680256u;
                p.WriteU32(c.At + 12440, 0);
                c.RA = 2147643780u;
                _SpuDataCallback(c, m);
                c.A0 = 4026531840u;
                c.A0 = c.A0 | 9;
                c.A1 = 32;
                c.A2 = 8192;
                c.A3 = 0;
                c.RA = 2147643804u;
                OpenEvent(c, m);
                // OpenEvent's V0 becomes EnableEvent's A0 as well as the stored copy.
                c.A0 = c.V0;
                c.At = 2147680256u;
                p.WriteU32(c.At + 12528, c.A0);
                c.RA = 2147643824u;
                EnableEvent(c, m);
                c.RA = 2147643832u;
                ExitCriticalSection(c, m);
            }
            c.RA = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Loads selector 8 into T1 and hands control to the dispatcher with 176 as the target;
        /// arguments and result stay in the context registers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenEvent(CpuContext c, IMemory m)
        {
            c.T2 = 176;
            c.T1 = 8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.T2);
        }

        /// <summary>
        /// Works like OpenEvent, but with selector 12.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EnableEvent(CpuContext c, IMemory m)
        {
            c.T2 = 176;
            c.T1 = 12;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.T2);
        }

        /// <summary>
        /// Clears bits 4, 5 and 15 of the halfword at offset 426 in the block whose address is in
        /// the word at 2147680256+13572, then waits. It then writes the first value read with only
        /// bits 4 and 5 cleared, so bit 15 returns to its earlier state. Returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _spu_reset(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;

            c.V1 = 2147680256u;
            c.V1 = p.ReadU32(c.V1 + 13572);
            c.A0 = p.ReadU16(c.V1 + 426);
            c.SP = c.SP - 8;
            // A0 keeps the value read here, and the second write is derived from it rather than
            // from the value written back.
            c.V0 = c.A0 & 32719;
            p.WriteU16(c.V1 + 426, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 13;
            p.WriteU32(c.SP + 4, c.V0);
            p.WriteU32(c.SP, 0);
            // A delay of 240 passes, with its counter at SP+0 and a running value at SP+4 both
            // kept in stack memory; the running value starts at 13, is tripled each pass and wraps
            // in 32 bits.
            while (true)
            {
                c.V0 = p.ReadU32(c.SP);
                c.V0 = (uint)(((int)c.V0 < (int)240) ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = p.ReadU32(c.SP + 4);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                p.WriteU32(c.SP + 4, c.V0);
                c.V0 = p.ReadU32(c.SP);
                c.V0 = c.V0 + 1;
                p.WriteU32(c.SP, c.V0);
                c.V0 = p.ReadU32(c.SP);
            }
            // The block address is read from memory again rather than reused.
            c.V0 = 2147680256u;
            c.V0 = p.ReadU32(c.V0 + 13572);
            c.A0 = c.A0 & 65487;
            p.WriteU16(c.V0 + 426, (ushort)(c.A0 & 0xFFFF));
            c.V0 = 0;
            c.SP = c.SP + 8;
        }
    }
}
