/*
 * Reads and applies playback events held in 172-byte records. Each record is found through a table
 * of 4-byte pointers at 0x80090000+31900, chosen by a slot index, and then by a record index
 * inside the block that pointer gives. The event handlers move the byte read pointer at record+4
 * past their data, then call _SsReadDeltaValue so the next wait lands in +136 and the running
 * total grows in +128. The end-of-data branch rewinds +4 to the start address kept at +8 and
 * changes flag bits at +144; _SsSndNextSep resets a linked record the same way. The rest splits
 * and repacks ADSR words, unpacks voice arguments for key on/off, and restores saved registers
 * from a 48-byte frame.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_main {
        /// <summary>
        /// Restores RA and S0 to S5 from SP+16 through SP+40 and releases the 48-byte frame. SP
        /// must still point at the frame those registers were saved into, because nothing here
        /// checks it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_8001EF78(CpuContext c, IMemory m) {
            PSMemory am = (PSMemory)m;
            c.RA = am.ReadU32(c.SP + 40);
            c.S5 = am.ReadU32(c.SP + 36);
            c.S4 = am.ReadU32(c.SP + 32);
            c.S3 = am.ReadU32(c.SP + 28);
            c.S2 = am.ReadU32(c.SP + 24);
            c.S1 = am.ReadU32(c.SP + 20);
            c.S0 = am.ReadU32(c.SP + 16);
            c.SP = (c.SP + 48) & 0xFFFFFFFF;
            return;
        }

        /// <summary>
        /// Restores RA and S2 to S5, then continues into func_8001F0F0 for S1, S0 and the SP
        /// adjustment, so the pair ends in the same state as func_8001EF78. Calling func_8001F0F0
        /// on its own restores only S1 and S0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_8001F0DC(CpuContext c, IMemory m) {
            PSMemory am = (PSMemory)m;
            c.RA = am.ReadU32(c.SP + 40);
            c.S5 = am.ReadU32(c.SP + 36);
            c.S4 = am.ReadU32(c.SP + 32);
            c.S3 = am.ReadU32(c.SP + 28);
            c.S2 = am.ReadU32(c.SP + 24);
            func_8001F0F0(c, m);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_8001F0F0(CpuContext c, IMemory m) {
            PSMemory am = (PSMemory)m;
            c.S1 = am.ReadU32(c.SP + 20);
            c.S0 = am.ReadU32(c.SP + 16);
            c.SP = (c.SP + 48) & 0xFFFFFFFF;
            return;
        }

        /// <summary>
        /// Takes one bend byte from the stream, passes it with per-record values to SpuVmPitchBend,
        /// then reads the following delta so the record waits the right time before its next event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _SsSetPitchBend(CpuContext c, IMemory m) {
            PSMemory am = (PSMemory)m;
            c.SP = (c.SP - 32) & 0xFFFFFFFF;
            am.WriteU32(c.SP + 24, c.S2);
            // Both arguments are cut to signed 16 bits. A0 picks a 4-byte slot in the pointer
            // table and A1 picks a record inside the block that slot points to.
            c.S2 = c.A0 << 16;
            c.S2 = (uint)((int)c.S2 >> 16);
            c.V0 = c.S2 << 2;
            am.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            am.WriteU32(c.SP + 16, c.S0);
            // A shift-and-subtract chain computing S1*172 by way of 3, 12, 11, 44 and 43 times S1.
            // Record 2, for example, starts 344 bytes into the block.
            c.S0 = c.S1 << 1;
            c.S0 = (c.S0 + c.S1) & 0xFFFFFFFF;
            c.S0 = c.S0 << 2;
            c.S0 = (c.S0 - c.S1) & 0xFFFFFFFF;
            c.S0 = c.S0 << 2;
            c.S0 = (c.S0 - c.S1) & 0xFFFFFFFF;
            c.S0 = c.S0 << 2;
            am.WriteU32(c.SP + 28, c.RA);
            c.At = 2148073472;
            c.At = (c.At + c.V0) & 0xFFFFFFFF;
            c.V0 = am.ReadU32(c.At + 31900);
            c.A0 = c.S1 << 8;
            c.S0 = (c.S0 + c.V0) & 0xFFFFFFFF;
            // +4 is the read pointer. The byte it addresses becomes A3, and the pointer moves on
            // one byte so the delta read below starts after the bend value.
            c.V1 = am.ReadU32(c.S0 + 4);
            c.A1 = (uint)(short)am.ReadU16(c.S0 + 76);
            c.V0 = (c.V1 + 1) & 0xFFFFFFFF;
            am.WriteU32(c.S0 + 4, c.V0);
            // A2 is the byte in the array at record+44, indexed by the byte stored at +18.
            c.V0 = am.ReadU8(c.S0 + 18);
            c.A3 = am.ReadU8(c.V1);
            c.V0 = (c.V0 + c.S0) & 0xFFFFFFFF;
            c.A2 = am.ReadU8(c.V0 + 44);
            // SpuVmPitchBend receives both indices packed as (record << 8) | slot in A0, and the
            // signed halfword from +76 in A1.
            c.A0 |= c.S2;
            c.RA = 2147611012;
            SpuVmPitchBend(c, m);
            c.A0 = c.S2;
            c.A1 = c.S1;
            c.RA = 2147611024;
            _SsReadDeltaValue(c, m);
            // The value _SsReadDeltaValue returns, ten times the raw delta, becomes the wait
            // stored at +136.
            am.WriteU32(c.S0 + 136, c.V0);
            c.RA = am.ReadU32(c.SP + 28);
            c.S2 = am.ReadU32(c.SP + 24);
            c.S1 = am.ReadU32(c.SP + 20);
            c.S0 = am.ReadU32(c.SP + 16);
            c.SP = (c.SP + 32) & 0xFFFFFFFF;
            return;
        }

        /// <summary>
        /// Handles a meta event whose type byte comes in A2. Type 47 counts a pass at +72 against
        /// the limit at +70 and either rewinds the stream or ends play. Type 81 reads a 3-byte
        /// value and derives per-record timing at +110, +112 and +140. Any other type changes no
        /// record state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _SsGetMetaEvent(CpuContext c, IMemory m) {
            PSMemory am = (PSMemory)m;
            c.SP = (c.SP - 32) & 0xFFFFFFFF;
            // The unaltered slot and record arguments are kept in T0 and T1 for the delta read at
            // the end of the type 81 path.
            c.T0 = c.A0;
            c.T1 = c.A1;
            c.A0 = c.A0 << 16;
            am.WriteU32(c.SP + 24, c.S2);
            c.S2 = (uint)((int)c.A0 >> 16);
            c.V1 = 2148073472;
            c.V1 = (c.V1 + 31900) & 0xFFFFFFFF;
            c.V0 = c.S2 << 2;
            c.A3 = (c.V0 + c.V1) & 0xFFFFFFFF;
            c.A1 = c.A1 << 16;
            am.WriteU32(c.SP + 20, c.S1);
            c.S1 = (uint)((int)c.A1 >> 16);
            c.V0 = c.S1 << 1;
            c.V0 = (c.V0 + c.S1) & 0xFFFFFFFF;
            c.V0 = c.V0 << 2;
            c.V0 = (c.V0 - c.S1) & 0xFFFFFFFF;
            c.V0 = c.V0 << 2;
            c.V0 = (c.V0 - c.S1) & 0xFFFFFFFF;
            c.A1 = c.V0 << 2;
            // Only the low byte of A2 counts as the event type.
            c.A2 = c.A2 & 0xFF;
            am.WriteU32(c.SP + 28, c.RA);
            am.WriteU32(c.SP + 16, c.S0);
            c.V1 = am.ReadU32(c.A3);
            c.V0 = 47;
            c.S0 = (c.A1 + c.V1) & 0xFFFFFFFF;
            // Type 47 reads the pass counter at +72 plus one and the signed limit at +70.
            if (c.A2 == c.V0) {
                c.V0 = am.ReadU16(c.S0 + 72);
                c.V1 = (uint)(short)am.ReadU16(c.S0 + 70);
                c.V0 = (c.V0 + 1) & 0xFFFFFFFF;
                // A limit of zero means repeat without end: the count is stored, the read pointer
                // returns to the start at +8, and the time total, the byte at +39 and the wait are
                // cleared.
                if (c.V1 == 0) {
                    am.WriteU16(c.S0 + 72, (ushort)c.V0);
                    c.V0 = am.ReadU32(c.S0 + 8);
                    am.WriteU32(c.S0 + 128, 0);
                    am.WriteU8(c.S0 + 39, 0);
                    am.WriteU32(c.S0 + 136, 0);
                    am.WriteU32(c.S0 + 4, c.V0);
                } else {
                    am.WriteU16(c.S0 + 72, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // With a limit set, play rewinds while the new count stays below the limit.
                    // For a limit of 2, the first pass gives count 1 and rewinds; the second gives
                    // 2 and falls to the final branch.
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.A0 = 4294967294;
                        c.V0 = am.ReadU32(c.S0 + 8);
                        c.V1 = am.ReadU32(c.S0 + 8);
                        am.WriteU32(c.S0 + 128, 0);
                        am.WriteU8(c.S0 + 39, 0);
                        am.WriteU32(c.S0 + 136, 0);
                        am.WriteU32(c.S0 + 4, c.V0);
                        // On a rewind, +12 is also reset to the start address.
                        am.WriteU32(c.S0 + 12, c.V1);
                    } else {
                        // At the final pass, bits 0x1, 0x8 and 0x2 at +144 are cleared and 0x200
                        // and 0x4 are set. Each step reloads the block pointer from the table slot
                        // and rebuilds the record address.
                        c.A0 = 4294967294;
                        c.V1 = am.ReadU32(c.A3);
                        c.V1 = (c.A1 + c.V1) & 0xFFFFFFFF;
                        c.V0 = am.ReadU32(c.V1 + 144);
                        c.V0 &= c.A0;
                        am.WriteU32(c.V1 + 144, c.V0);
                        c.V1 = am.ReadU32(c.A3);
                        c.V1 = (c.A1 + c.V1) & 0xFFFFFFFF;
                        c.V0 = am.ReadU32(c.V1 + 144);
                        c.A0 = 4294967287;
                        c.V0 &= c.A0;
                        am.WriteU32(c.V1 + 144, c.V0);
                        c.V1 = am.ReadU32(c.A3);
                        c.V1 = (c.A1 + c.V1) & 0xFFFFFFFF;
                        c.V0 = am.ReadU32(c.V1 + 144);
                        c.A0 = 4294967293;
                        c.V0 &= c.A0;
                        am.WriteU32(c.V1 + 144, c.V0);
                        c.V1 = am.ReadU32(c.A3);
                        c.V1 = (c.A1 + c.V1) & 0xFFFFFFFF;
                        c.V0 = am.ReadU32(c.V1 + 144);
                        c.V0 |= 512;
                        am.WriteU32(c.V1 + 144, c.V0);
                        c.V1 = am.ReadU32(c.A3);
                        c.V1 = (c.A1 + c.V1) & 0xFFFFFFFF;
                        c.V0 = am.ReadU32(c.V1 + 144);
                        c.V0 |= 4;
                        am.WriteU32(c.V1 + 144, c.V0);
                        c.V0 = am.ReadU32(c.S0 + 8);
                        c.V1 = am.ReadU8(c.S0 + 60);
                        am.WriteU8(c.S0 + 43, 0);
                        am.WriteU32(c.S0 + 12, c.V0);
                        c.V0 = 255;
                        // A value of 255 at +60 means no linked record. Otherwise the record named
                        // by +60, inside the slot given by this record's first byte, is reset and
                        // started through _SsSndNextSep.
                        if (c.V1 != c.V0) {
                            c.A0 = am.ReadU8(c.S0 + 60);
                            c.A1 = am.ReadU8(c.S0);
                            am.WriteU8(c.S0 + 43, 0);
                            c.RA = 2147611844;
                            _SsSndNextSep(c, m);
                            c.A0 = c.S1 << 8;
                            c.A0 |= c.S2;
                            c.RA = 2147611856;
                            SpuVmSeqKeyOff(c, m);
                        }
                        // Key-off for this record, sent with the same (record << 8) | slot packing
                        // used for pitch bend.
                        c.A0 = c.S1 << 8;
                        c.A0 |= c.S2;
                        c.RA = 2147611868;
                        SpuVmSeqKeyOff(c, m);
                        // The wait is loaded from the signed value at +112.
                        c.V0 = (uint)(short)am.ReadU16(c.S0 + 112);
                        am.WriteU32(c.S0 + 136, c.V0);
                    }
                }
            } else {
                c.V0 = 81;
                if (c.A2 != c.V0) {
                    c.A2 = 59965440;
                } else {
                    c.A2 = 59965440;
                    // Type 81 reads three stream bytes, advancing +4 after each one, and joins
                    // them big-endian. Bytes 07 A1 20 give 500000.
                    c.A1 = am.ReadU32(c.S0 + 4);
                    c.A2 |= 34560;
                    c.V0 = (c.A1 + 1) & 0xFFFFFFFF;
                    am.WriteU32(c.S0 + 4, c.V0);
                    c.V0 = am.ReadU8(c.A1);
                    c.V1 = (c.A1 + 2) & 0xFFFFFFFF;
                    am.WriteU32(c.S0 + 4, c.V1);
                    c.A0 = am.ReadU8(c.A1 + 1);
                    c.V1 = (c.A1 + 3) & 0xFFFFFFFF;
                    am.WriteU32(c.S0 + 4, c.V1);
                    c.V1 = am.ReadU8(c.A1 + 2);
                    c.V0 = c.V0 << 16;
                    c.A0 = c.A0 << 8;
                    c.V0 |= c.A0;
                    c.V0 |= c.V1;
                    // 60000000 (59965440 | 34560) is divided by that value; 500000 gives 120. A
                    // zero value reaches Bios.Break.
                    if (c.V0 != 0) {
                        if (c.A2 == 0x80000000 && c.V0 == 0xFFFFFFFF) {
                            c.LO = 2147483648;
                            c.HI = 0;
                        } else {
                            c.LO = (uint)((int)c.A2 / (int)c.V0);
                            c.HI = (uint)((int)c.A2 % (int)c.V0);
                        }
                    }
                    if (c.V0 == 0) {
                        Bios.Break(c, m);
                    }
                    c.At = 0xFFFFFFFF;
                    if (c.V0 != c.At) {
                        c.At = 0x80000000;
                    } else {
                        c.At = 0x80000000;
                        if (c.A2 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    c.A2 = c.LO;
                    // The product of the signed halfword at +74 and the quotient is compared below
                    // with 60*W, where W is the word at 0x80090000+31056. The quotient itself is
                    // kept at +140.
                    c.V0 = (uint)(short)am.ReadU16(c.S0 + 74);
                    {
                        long _res = (long)(int)c.V0 * (long)(int)c.A2;
                        c.LO = (uint)_res;
                        c.HI = (uint)(_res >> 32);
                        ;
                    }
                    c.A0 = 2148073472;
                    c.A0 = am.ReadU32(c.A0 + 31056);
                    c.V1 = c.A0 << 4;
                    c.A3 = (c.V1 - c.A0) & 0xFFFFFFFF;
                    c.A1 = c.A3 << 2;
                    am.WriteU32(c.S0 + 140, c.A2);
                    c.A2 = c.LO;
                    c.V0 = c.A2 << 2;
                    c.V0 = (c.V0 + c.A2) & 0xFFFFFFFF;
                    c.V0 = c.V0 << 1;
                    // If ten times the product is below 60*W, both +110 and +112 get 600*W divided
                    // by the product. With W=600 and a product of 2880, 28800 < 36000, so both
                    // become 125.
                    c.V0 = (c.V0 < c.A1) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = c.A0 << 2;
                        c.V0 = (c.V0 + c.A0) & 0xFFFFFFFF;
                        c.V1 = c.V0 << 4;
                        c.V1 = (c.V1 - c.V0) & 0xFFFFFFFF;
                        c.V1 = c.V1 << 3;
                        if (c.A2 != 0) {
                            c.LO = c.V1 / c.A2;
                            c.HI = c.V1 % c.A2;
                        }
                        if (c.A2 == 0) {
                            Bios.Break(c, m);
                        }
                        c.V1 = c.LO;
                        am.WriteU16(c.S0 + 110, (ushort)c.V1);
                        am.WriteU16(c.S0 + 112, (ushort)c.V1);
                    } else {
                        // Otherwise +110 becomes 0xFFFF and +112 becomes 10*product/(60*W),
                        // rounded to nearest. With W=60 and a product of 57600, that is
                        // 576000/3600 = 160 with remainder 0.
                        c.V0 = c.A0 << 2;
                        c.V1 = (uint)(short)am.ReadU16(c.S0 + 74);
                        c.V0 = am.ReadU32(c.S0 + 140);
                        {
                            long _res = (long)(int)c.V1 * (long)(int)c.V0;
                            c.LO = (uint)_res;
                            c.HI = (uint)(_res >> 32);
                            ;
                        }
                        c.V1 = c.LO;
                        c.V0 = c.V1 << 2;
                        c.V0 = (c.V0 + c.V1) & 0xFFFFFFFF;
                        c.V0 = c.V0 << 1;
                        if (c.A1 != 0) {
                            c.LO = c.V0 / c.A1;
                            c.HI = c.V0 % c.A1;
                        }
                        if (c.A1 == 0) {
                            Bios.Break(c, m);
                        }
                        c.A0 = c.LO;
                        c.V1 = (uint)(short)am.ReadU16(c.S0 + 74);
                        c.V0 = am.ReadU32(c.S0 + 140);
                        {
                            long _res = (long)(int)c.V1 * (long)(int)c.V0;
                            c.LO = (uint)_res;
                            c.HI = (uint)(_res >> 32);
                            ;
                        }
                        c.V1 = c.LO;
                        c.V0 = c.V1 << 2;
                        c.V0 = (c.V0 + c.V1) & 0xFFFFFFFF;
                        c.V0 = c.V0 << 1;
                        if (c.A1 != 0) {
                            c.LO = c.V0 / c.A1;
                            c.HI = c.V0 % c.A1;
                        }
                        if (c.A1 == 0) {
                            Bios.Break(c, m);
                        }
                        // The division is repeated to get the remainder. A remainder above 30*W,
                        // half the divisor, rounds the quotient up by one.
                        c.V1 = c.HI;
                        c.V0 = 0xFFFFFFFF;
                        am.WriteU16(c.S0 + 110, (ushort)c.V0);
                        c.V0 = c.A3 << 1;
                        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                        if (c.V0 == 0) {
                            am.WriteU16(c.S0 + 112, (ushort)c.A0);
                        } else {
                            am.WriteU16(c.S0 + 112, (ushort)c.A0);
                            c.V0 = (c.A0 + 1) & 0xFFFFFFFF;
                            am.WriteU16(c.S0 + 112, (ushort)c.V0);
                        }
                    }
                    // The delta is read with the original arguments, sign-extended again, and its
                    // result becomes the wait at +136.
                    c.A0 = c.T0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A1 = c.T1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 2147611556;
                    _SsReadDeltaValue(c, m);
                    am.WriteU32(c.S0 + 136, c.V0);
                }
            }
            c.RA = am.ReadU32(c.SP + 28);
            c.S2 = am.ReadU32(c.SP + 24);
            c.S1 = am.ReadU32(c.SP + 20);
            c.S0 = am.ReadU32(c.SP + 16);
            c.SP = (c.SP + 32) & 0xFFFFFFFF;
            return;
        }

        /// <summary>
        /// Reads a variable-length delta from the stream, seven bits per byte with bit 7 as the
        /// continuation flag. It adds ten times that value to +128 and returns it in V0. Bytes 81
        /// 00 give 128, so 1280 is returned; a single 05 adds 50.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _SsReadDeltaValue(CpuContext c, IMemory m) {
            PSMemory am = (PSMemory)m;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A0 = c.A0 << 2;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = c.A1 << 1;
            c.V0 = (c.V0 + c.A1) & 0xFFFFFFFF;
            c.V0 = c.V0 << 2;
            c.V0 = (c.V0 - c.A1) & 0xFFFFFFFF;
            c.V0 = c.V0 << 2;
            c.V0 = (c.V0 - c.A1) & 0xFFFFFFFF;
            c.At = 2148073472;
            c.At = (c.At + c.A0) & 0xFFFFFFFF;
            c.V1 = am.ReadU32(c.At + 31900);
            c.V0 = c.V0 << 2;
            c.A1 = (c.V0 + c.V1) & 0xFFFFFFFF;
            c.V1 = am.ReadU32(c.A1 + 4);
            c.V0 = (c.V1 + 1) & 0xFFFFFFFF;
            am.WriteU32(c.A1 + 4, c.V0);
            c.A0 = am.ReadU8(c.V1);
            // A zero first byte returns 0 at once, so +128 is left as it was.
            if (c.A0 == 0) {
                c.V0 = c.A0 & 0x80;
                c.V0 = 0;
                return;
            }
            c.V0 = c.A0 & 0x80;
            if (c.V0 == 0) {
                c.V0 = c.A0 << 2;
            } else {
                c.V0 = c.A0 << 2;
                c.A0 = c.A0 & 0x7F;
                // Each continuation byte shifts the total left seven bits and adds its low seven
                // bits. The loop stops at the first byte with bit 7 clear, which is added after
                // the exit. The read pointer at +4 advances one byte per read.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = am.ReadU32(c.A1 + 4);
                    c.V0 = (c.V1 + 1) & 0xFFFFFFFF;
                    am.WriteU32(c.A1 + 4, c.V0);
                    c.V1 = am.ReadU8(c.V1);
                    c.A0 = c.A0 << 7;
                    c.V0 = c.V1 & 0x7F;
                    c.V1 = c.V1 & 0x80;
                    if (c.V1 == 0) break;
                    c.A0 = (c.A0 + c.V0) & 0xFFFFFFFF;
                }
                c.A0 = (c.A0 + c.V0) & 0xFFFFFFFF;
                c.V0 = c.A0 << 2;
            }
            // (value << 2) + value, doubled, gives value*10.
            c.V0 = (c.V0 + c.A0) & 0xFFFFFFFF;
            c.V1 = am.ReadU32(c.A1 + 128);
            c.V0 = c.V0 << 1;
            c.V1 = (c.V0 + c.V1) & 0xFFFFFFFF;
            am.WriteU32(c.A1 + 128, c.V1);
            return;
        }

        /// <summary>
        /// Splits two 16-bit words into fields stored as halfwords at A2. From A0: bit 15 to +10,
        /// bits 8 to 14 to +0, bits 4 to 7 to +2, bits 0 to 3 to +4. From A1: bit 15 to +12, bit 14
        /// to +16, bit 5 to +14, bits 6 to 12 to +6, bits 0 to 4 to +8. Flag fields keep the masked
        /// bit value, such as 0x8000, not 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _SsUtResolveADSR(CpuContext c, IMemory m) {
            PSMemory am = (PSMemory)m;
            c.V0 = c.A0 & 0x8000;
            am.WriteU16(c.A2 + 10, (ushort)c.V0);
            c.V0 = c.A1 & 0x8000;
            am.WriteU16(c.A2 + 12, (ushort)c.V0);
            c.V0 = c.A1 & 0x4000;
            am.WriteU16(c.A2 + 16, (ushort)c.V0);
            c.V0 = c.A1 & 0x0020;
            c.V1 = c.A0 & 0xFFFF;
            am.WriteU16(c.A2 + 14, (ushort)c.V0);
            c.V0 = c.V1 >> 8;
            c.V0 = c.V0 & 0x7F;
            c.V1 = c.V1 >> 4;
            c.V1 = c.V1 & 0xF;
            c.A0 = c.A0 & 0xF;
            am.WriteU16(c.A2 + 0, (ushort)c.V0);
            c.V0 = c.A1 >> 6;
            c.V0 = c.V0 & 0x7F;
            c.A1 = c.A1 & 0x1F;
            am.WriteU16(c.A2 + 2, (ushort)c.V1);
            am.WriteU16(c.A2 + 4, (ushort)c.A0);
            am.WriteU16(c.A2 + 6, (ushort)c.V0);
            am.WriteU16(c.A2 + 8, (ushort)c.A1);
        }

        /// <summary>
        /// Rebuilds the two words from a field block at A0, writing the first to A1 and the second
        /// to A2. Any nonzero flag counts as set, so flags stored by _SsUtResolveADSR come back in
        /// the same bit positions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _SsUtBuildADSR(CpuContext c, IMemory m) {
            PSMemory am = (PSMemory)m;
            c.A3 = c.A0;
            c.A0 = 4294934528;
            // Turning a nonzero value into -1 and masking it with 0xFFFF8000 gives 0x8000 in the
            // written halfword. T1 carries the +12 flag and T2 the +10 flag.
            c.V0 = (uint)(short)am.ReadU16(c.A3 + 12);
            c.V1 = (uint)(short)am.ReadU16(c.A3 + 16);
            c.V0 = (0u < c.V0) ? 1u : 0u;
            c.V0 = (uint)(0 - (int)c.V0);
            c.T1 = c.V0 & c.A0;
            c.V0 = (uint)(short)am.ReadU16(c.A3 + 10);
            c.T0 = c.T1;
            c.V0 = (0u < c.V0) ? 1u : 0u;
            c.V0 = (uint)(0 - (int)c.V0);
            if (c.V1 == 0) {
                c.T2 = c.V0 & c.A0;
            } else {
                c.T2 = c.V0 & c.A0;
                c.T0 = c.T1 | 0x4000;
            }
            // First word is +10 flag | (+0 << 8) | (+2 << 4) | +4, each masked to its width. With
            // +0=0x7F, +2=0xF, +4=0xF and the flag set, the word is 0xFFFF.
            c.A0 = am.ReadU16(c.A3 + 0);
            c.V0 = am.ReadU16(c.A3 + 2);
            c.V1 = am.ReadU16(c.A3 + 4);
            c.A0 = c.A0 << 8;
            c.A0 = c.A0 & 0x7F00;
            c.A0 |= c.T2;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 & 0xF0;
            c.A0 |= c.V0;
            c.V1 = c.V1 & 0xF;
            c.A0 |= c.V1;
            // Second word is +12 and +16 flags | (+6 << 6) | +8.
            c.V0 = am.ReadU16(c.A3 + 6);
            c.V1 = am.ReadU16(c.A3 + 8);
            am.WriteU16(c.A1 + 0, (ushort)c.A0);
            c.V0 = c.V0 << 6;
            c.V0 = c.V0 & 0x1FC0;
            c.V0 = c.T0 | c.V0;
            c.V1 = c.V1 & 0x1F;
            c.T0 = c.V0 | c.V1;
            am.WriteU16(c.A2 + 0, (ushort)c.T0);
            return;
        }

        /// <summary>
        /// Resets a record to play from its start with a one-pass limit and marks it active. It is
        /// called by the type 47 handler for a linked record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _SsSndNextSep(CpuContext c, IMemory m) {
            PSMemory am = (PSMemory)m;
            c.A0 = c.A0 << 16;
            c.V0 = 2148073472;
            c.V0 = (c.V0 + 31900) & 0xFFFFFFFF;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A0 = c.A0 << 2;
            c.A0 = (c.A0 + c.V0) & 0xFFFFFFFF;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.A1 << 1;
            c.A2 = (c.A2 + c.A1) & 0xFFFFFFFF;
            c.A2 = c.A2 << 2;
            c.A2 = (c.A2 - c.A1) & 0xFFFFFFFF;
            c.A2 = c.A2 << 2;
            c.A2 = (c.A2 - c.A1) & 0xFFFFFFFF;
            c.A2 = c.A2 << 2;
            c.A3 = am.ReadU32(c.A0);
            c.V0 = 1;
            c.A3 = (c.A2 + c.A3) & 0xFFFFFFFF;
            // Sets the limit at +70 to 1 and the pass count at +72 to 0, so the next type 47 event
            // in this record reaches its final branch.
            am.WriteU16(c.A3 + 70, (ushort)c.V0);
            am.WriteU16(c.A3 + 72, (ushort)0);
            c.V1 = am.ReadU32(c.A0);
            c.V1 = (c.A2 + c.V1) & 0xFFFFFFFF;
            c.V0 = am.ReadU32(c.V1 + 144);
            // Clears flag bits 0x100, 0x8, 0x2, 0x4 and 0x200 at +144, rebuilding the record
            // address from the table slot for each change.
            c.A1 = 4294967039;
            c.V0 = c.V0 & c.A1;
            am.WriteU32(c.V1 + 144, c.V0);
            c.V1 = am.ReadU32(c.A0);
            c.V1 = (c.A2 + c.V1) & 0xFFFFFFFF;
            c.V0 = am.ReadU32(c.V1 + 144);
            c.A1 = 4294967287;
            c.V0 = c.V0 & c.A1;
            am.WriteU32(c.V1 + 144, c.V0);
            c.V1 = am.ReadU32(c.A0);
            c.V1 = (c.A2 + c.V1) & 0xFFFFFFFF;
            c.V0 = am.ReadU32(c.V1 + 144);
            c.A1 = 4294967293;
            c.V0 = c.V0 & c.A1;
            am.WriteU32(c.V1 + 144, c.V0);
            c.V1 = am.ReadU32(c.A0);
            c.V1 = (c.A2 + c.V1) & 0xFFFFFFFF;
            c.V0 = am.ReadU32(c.V1 + 144);
            c.A1 = 4294967291;
            c.V0 = c.V0 & c.A1;
            am.WriteU32(c.V1 + 144, c.V0);
            c.V1 = am.ReadU32(c.A0);
            c.V1 = (c.A2 + c.V1) & 0xFFFFFFFF;
            c.V0 = am.ReadU32(c.V1 + 144);
            c.A1 = 4294966783;
            c.V0 = c.V0 & c.A1;
            am.WriteU32(c.V1 + 144, c.V0);
            // Sets the byte at +43 to 1 and rewinds the read pointer at +4 to the start at +8.
            c.V1 = am.ReadU32(c.A3 + 8);
            c.V0 = 1;
            am.WriteU8(c.A3 + 43, (byte)c.V0);
            am.WriteU32(c.A3 + 4, c.V1);
            c.V0 = am.ReadU32(c.A0);
            c.A2 = (c.A2 + c.V0) & 0xFFFFFFFF;
            c.V0 = am.ReadU32(c.A2 + 144);
            // Bit 0x1 is set last, after the record is ready.
            c.V0 = c.V0 | 1;
            am.WriteU32(c.A2 + 144, c.V0);
            return;
        }

        /// <summary>
        /// Unpacks two packed arguments for SpuVmSeKeyOff. From A0: bits 8 to 23 become signed A0
        /// and the low byte becomes A1. From A1: bits 8 to 23 become A2 and the low byte becomes
        /// A3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SsVoKeyOff(CpuContext c, IMemory m) {
            PSMemory am = (PSMemory)m;
            c.SP = (c.SP - 24) & 0xFFFFFFFF;
            am.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.A0;
            c.A3 = c.A1;
            c.A2 = c.A3 >> 8;
            // For A0 = 0x012305, the shift pair gives 0x0123 and the mask gives 5.
            c.A0 = c.V0 << 8;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.V0 & 0xFF;
            c.A2 = c.A2 & 0xFFFF;
            c.A3 = c.A3 & 0xFF;
            c.RA = 2147612632;
            SpuVmSeKeyOff(c, m);
            c.RA = am.ReadU32(c.SP + 16);
            c.SP = (c.SP + 24) & 0xFFFFFFFF;
            return;
        }

        /// <summary>
        /// Applies the same unpacking as SsVoKeyOff for SpuVmSeKeyOn. The original A2 and A3, cut
        /// to 16 bits, are passed as the fifth and sixth arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SsVoKeyOn(CpuContext c, IMemory m) {
            PSMemory am = (PSMemory)m;
            c.SP = (c.SP - 32) & 0xFFFFFFFF;
            c.V0 = c.A0;
            c.V1 = c.A1;
            c.T0 = c.V1 >> 8;
            c.A2 = c.A2 & 0xFFFF;
            c.A3 = c.A3 & 0xFFFF;
            c.A0 = c.V0 << 8;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.V0 & 0xFF;
            // These two values go in the outgoing stack slots at SP+16 and SP+20, after the four
            // register arguments. The 32-byte frame keeps RA at SP+24.
            am.WriteU32(c.SP + 16, c.A2);
            c.A2 = c.T0 & 0xFFFF;
            am.WriteU32(c.SP + 20, c.A3);
            am.WriteU32(c.SP + 24, c.RA);
            c.A3 = c.V1 & 0xFF;
            c.RA = 2147612708;
            SpuVmSeKeyOn(c, m);
            c.RA = am.ReadU32(c.SP + 24);
            c.SP = (c.SP + 32) & 0xFFFFFFFF;
            return;
        }
    }
}
