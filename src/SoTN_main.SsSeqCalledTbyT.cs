/*
 * Walks a table of sound sequence records once per call and, for each record whose flag word
 * requests it, runs play, fade, tempo, pause, replay and stop handlers; the fade and pause
 * handlers are defined here. SsSeqCalledTbyT guards itself with a global word, loops over the
 * sequence slots enabled in a bit mask and over the records of each slot, and reads each record's
 * flags at offset 144. A record's address is the pointer in a 4-byte slot table entry plus its
 * index times 172, and the handlers here recompute that address the same way. The crescendo and
 * decrescendo handlers step a record's volume through SpuVmGetSeqVol and SpuVmSetSeqVol, clear
 * their own request bit when the fade ends, and copy the resulting volume into the record at
 * offsets 120 and 122. Two short routines hold only the tail of a fade handler's exit and rely on
 * its 64-byte stack frame already being in place.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_main
    {
        /// <summary>
        /// Checks the guard word at 2147942400 - 15488 first; when it already holds 1, the method
        /// only saves and restores registers. Otherwise it sets the guard, calls SpuVmFlush,
        /// processes every enabled slot and record, and sets the guard back to 0 at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SsSeqCalledTbyT(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // Opens a 72-byte stack frame. RA, FP and S0 to S7 are saved at offsets 32 to 68 and
            // restored from the same slots before return.
            c.SP -= 72u;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15488u);
            c.V1 = 1u;
            mem.WriteU32(c.SP + 68u, c.RA);
            mem.WriteU32(c.SP + 64u, c.FP);
            mem.WriteU32(c.SP + 60u, c.S7);
            mem.WriteU32(c.SP + 56u, c.S6);
            mem.WriteU32(c.SP + 52u, c.S5);
            mem.WriteU32(c.SP + 48u, c.S4);
            mem.WriteU32(c.SP + 44u, c.S3);
            mem.WriteU32(c.SP + 40u, c.S2);
            mem.WriteU32(c.SP + 36u, c.S1);
            // A guard value of 1 means a pass is already under way, so this call skips all the
            // work and goes straight to the register restore.
            if (c.V0 == c.V1) {
                mem.WriteU32(c.SP + 32u, c.S0);
            } else {
                mem.WriteU32(c.SP + 32u, c.S0);
                c.At = 2147942400u;
                // Because the guard is set before any handler runs, a nested call made while this
                // pass is active returns at once.
                mem.WriteU32(c.At - 15488u, c.V1);
                c.S6 = 0u;
                // RA is loaded with a fixed return address before each call, which stands in for a
                // jump-and-link; the saved RA is restored on exit.
                c.RA = 2147612800u;
                SpuVmFlush(c, m);
                c.V0 = 2148139008u;
                // The number of sequence slots is read as a signed halfword. A zero or negative
                // count skips both loops, but the guard is still cleared.
                c.V0 = (uint)(short)mem.ReadU16(c.V0 - 30820u);
                if ((int)c.V0 > 0) {
                    // FP walks the 4-byte slot table that starts at 2148073472 + 31900. It
                    // advances by 4 per slot, so it always points at the entry for slot S6.
                    c.FP = 2148073472u;
                    c.FP = c.FP + 31900u;
                    while (true) {
                        // Polling at the top of each iteration lets pending interrupts run during
                        // a long pass.
                        Interrupts.Poll(c, m);
                        c.V0 = 1u;
                        c.V1 = 2148073472u;
                        c.V1 = mem.ReadU32(c.V1 + 30896u);
                        // Bit S6 of the enable mask selects the slot. The shift amount is masked
                        // to 0..31, so a slot index of 32 would test bit 0 again. Example: slot 3
                        // tests the mask value 8.
                        c.V0 = c.V0 << ((int)c.S6 & 31);
                        c.V0 = c.V0 & c.V1;
                        if (c.V0 != 0u) {
                            c.V0 = 2148139008u;
                            // The number of records per slot is also a signed halfword; a count of
                            // zero or less leaves the slot untouched.
                            c.V0 = (uint)(short)mem.ReadU16(c.V0 - 30812u);
                            if ((int)c.V0 <= 0) {
                                c.S5 = 0u;
                            } else {
                                c.S5 = 0u;
                                c.S2 = c.FP;
                                // S7 holds the slot index in its upper half, so an arithmetic
                                // right shift by 16 yields the index sign-extended. S4 keeps that
                                // sign-extended copy for handler arguments.
                                c.S7 = c.S6 << 16;
                                c.S4 = (uint)((int)c.S7 >> 16);
                                // S3 counts records in its upper half and grows by 65536 per
                                // record, so S3 >> 16 always equals the record index S5. S0 is the
                                // byte offset of the record and grows by 172 per record.
                                c.S3 = 0u;
                                c.S0 = 0u;
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    // The record address is the pointer in the slot entry plus S0.
                                    // The flags word at offset 144 is re-read before every test
                                    // because the handlers can change it.
                                    c.V0 = mem.ReadU32(c.S2);
                                    c.V0 = c.S0 + c.V0;
                                    c.V0 = mem.ReadU32(c.V0 + 144u);
                                    // Bit 1 requests play. The fade and tempo bits (16, 32, 64 and
                                    // 128) are examined only when bit 1 is set, so those handlers
                                    // are never run here for a record without bit 1.
                                    c.V0 = c.V0 & 1u;
                                    if (c.V0 == 0u) {
                                        c.A0 = c.S4;
                                    } else {
                                        c.A0 = c.S4;
                                        c.S1 = (uint)((int)c.S3 >> 16);
                                        c.A1 = c.S1;
                                        c.RA = 2147612940u;
                                        _SsSndPlay(c, m);
                                        c.V0 = mem.ReadU32(c.S2);
                                        c.V0 = c.S0 + c.V0;
                                        c.V0 = mem.ReadU32(c.V0 + 144u);
                                        // Bit 16 requests a crescendo step; _SsSndCrescendo clears
                                        // this bit itself when the fade finishes.
                                        c.V0 = c.V0 & 16u;
                                        if (c.V0 == 0u) {
                                            c.A0 = c.S4;
                                        } else {
                                            c.A0 = c.S4;
                                            c.A1 = c.S1;
                                            c.RA = 2147612980u;
                                            _SsSndCrescendo(c, m);
                                        }
                                        c.V0 = mem.ReadU32(c.S2);
                                        c.V0 = c.S0 + c.V0;
                                        c.V0 = mem.ReadU32(c.V0 + 144u);
                                        // Bit 32 requests a decrescendo step; _SsSndDecrescendo
                                        // clears it when the fade ends.
                                        c.V0 = c.V0 & 32u;
                                        if (c.V0 == 0u) {
                                            c.A0 = c.S4;
                                        } else {
                                            c.A0 = c.S4;
                                            c.A1 = c.S1;
                                            c.RA = 2147613020u;
                                            _SsSndDecrescendo(c, m);
                                        }
                                        c.V0 = mem.ReadU32(c.S2);
                                        c.V0 = c.S0 + c.V0;
                                        c.V0 = mem.ReadU32(c.V0 + 144u);
                                        // Bits 64 and 128 both call _SsSndTempo with the same
                                        // arguments, so a record with both bits set gets two calls
                                        // in one pass.
                                        c.V0 = c.V0 & 64u;
                                        if (c.V0 == 0u) {
                                            c.A0 = c.S4;
                                        } else {
                                            c.A0 = c.S4;
                                            c.A1 = c.S1;
                                            c.RA = 2147613060u;
                                            _SsSndTempo(c, m);
                                        }
                                        c.V0 = mem.ReadU32(c.S2);
                                        c.V0 = c.S0 + c.V0;
                                        c.V0 = mem.ReadU32(c.V0 + 144u);
                                        c.V0 = c.V0 & 128u;
                                        if (c.V0 == 0u) {
                                            c.A0 = c.S4;
                                        } else {
                                            c.A0 = c.S4;
                                            c.A1 = c.S1;
                                            c.RA = 2147613100u;
                                            _SsSndTempo(c, m);
                                        }
                                    }
                                    c.V0 = mem.ReadU32(c.S2);
                                    c.V0 = c.S0 + c.V0;
                                    c.V0 = mem.ReadU32(c.V0 + 144u);
                                    // Bit 2 requests a pause. _SsSndPause clears the bit after
                                    // keying the voices off, so each request acts only once.
                                    c.V0 = c.V0 & 2u;
                                    if (c.V0 == 0u) {
                                        c.A0 = (uint)((int)c.S7 >> 16);
                                    } else {
                                        c.A0 = (uint)((int)c.S7 >> 16);
                                        c.A1 = (uint)((int)c.S3 >> 16);
                                        c.RA = 2147613140u;
                                        _SsSndPause(c, m);
                                    }
                                    c.V0 = mem.ReadU32(c.S2);
                                    c.V0 = c.S0 + c.V0;
                                    c.V0 = mem.ReadU32(c.V0 + 144u);
                                    // Bit 8 requests a replay, using the same slot and record
                                    // indices.
                                    c.V0 = c.V0 & 8u;
                                    if (c.V0 == 0u) {
                                        c.A0 = (uint)((int)c.S7 >> 16);
                                    } else {
                                        c.A0 = (uint)((int)c.S7 >> 16);
                                        c.A1 = (uint)((int)c.S3 >> 16);
                                        c.RA = 2147613180u;
                                        _SsSndReplay(c, m);
                                    }
                                    c.V0 = mem.ReadU32(c.S2);
                                    c.V0 = c.S0 + c.V0;
                                    c.V0 = mem.ReadU32(c.V0 + 144u);
                                    // Bit 4 requests a stop. After _SsSndStop returns, the whole
                                    // flags word is zeroed, which cancels any other pending bits
                                    // for that record.
                                    c.V0 = c.V0 & 4u;
                                    if (c.V0 == 0u) {
                                        c.A0 = c.S6;
                                    } else {
                                        c.A0 = c.S6;
                                        c.A1 = c.S5;
                                        c.RA = 2147613220u;
                                        _SsSndStop(c, m);
                                        c.V0 = mem.ReadU32(c.S2);
                                        c.V0 = c.S0 + c.V0;
                                        mem.WriteU32(c.V0 + 144u, 0);
                                    }
                                    // Advances the record counters. The record count is re-read on
                                    // every iteration, so a count changed by a handler takes
                                    // effect in the same pass.
                                    c.V0 = 65536u;
                                    c.S3 = c.S3 + c.V0;
                                    c.V0 = 2148139008u;
                                    c.V0 = (uint)(short)mem.ReadU16(c.V0 - 30812u);
                                    c.S5 = c.S5 + 1u;
                                    c.V0 = ((int)c.S5 < (int)c.V0) ? 1u : 0u;
                                    if (c.V0 == 0u) {
                                        break;
                                    }
                                    // Each record spans 172 bytes, which matches the index times
                                    // 172 that the handlers compute from their second argument.
                                    c.S0 = c.S0 + 172u;
                                }
                                c.S0 = c.S0 + 172u;
                            }
                        }
                        c.V0 = 2148139008u;
                        c.V0 = (uint)(short)mem.ReadU16(c.V0 - 30820u);
                        // The slot count is also re-read on each iteration; the loop ends once S6
                        // reaches it.
                        c.S6 = c.S6 + 1u;
                        c.V0 = ((int)c.S6 < (int)c.V0) ? 1u : 0u;
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.FP = c.FP + 4u;
                    }
                    c.FP = c.FP + 4u;
                }
                c.At = 2147942400u;
                // Clearing the guard lets the next call run a full pass.
                mem.WriteU32(c.At - 15488u, 0);
            }
            // Restores the saved registers from the slots they were stored to and releases the
            // 72-byte frame.
            c.RA = mem.ReadU32(c.SP + 68u);
            c.FP = mem.ReadU32(c.SP + 64u);
            c.S7 = mem.ReadU32(c.SP + 60u);
            c.S6 = mem.ReadU32(c.SP + 56u);
            c.S5 = mem.ReadU32(c.SP + 52u);
            c.S4 = mem.ReadU32(c.SP + 48u);
            c.S3 = mem.ReadU32(c.SP + 44u);
            c.S2 = mem.ReadU32(c.SP + 40u);
            c.S1 = mem.ReadU32(c.SP + 36u);
            c.S0 = mem.ReadU32(c.SP + 32u);
            c.SP += 72u;
            return;
        }

        /// <summary>
        /// Advances one crescendo step for the record chosen by A0 (slot) and A1 (record index),
        /// then copies the sequence volume into the record. The record fields used are a countdown
        /// at offset 152, a word at 148, a signed step at 66, a signed remaining amount at 64 and a
        /// limit at 62. A positive step raises the volume by 1 once every step calls, while a
        /// negative step raises it by the step's magnitude on each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsSndCrescendo(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // These flags route every branch to shared exit paths. setVol writes a new volume,
            // maxVol forces 127/127 and ends the fade, and checkEnd decides whether to clear bit
            // 16. All paths then reach the same final volume read.
            bool setVol = false;
            bool maxVol = false;
            bool checkEnd = false;
            c.SP -= 64u;
            c.A3 = c.A0;
            c.V0 = c.A3 << 16;
            c.V1 = 2148073472u;
            c.V1 = c.V1 + 31900u;
            // Sign-extends the 16-bit slot index and multiplies it by 4 through the shift pair,
            // giving the slot table entry address in S2. Example: slot 2 gives base + 8.
            c.V0 = (uint)((int)c.V0 >> 14);
            mem.WriteU32(c.SP + 48u, c.S2);
            c.S2 = c.V0 + c.V1;
            c.V1 = c.A1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            // Computes the record index times 172 with shifts and subtracts: 3v, then 12v, 11v,
            // 44v, 43v, and finally times 4. Example: record 2 gives offset 344.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.SP + 44u, c.S1);
            c.S1 = c.V0 << 2;
            mem.WriteU32(c.SP + 56u, c.S4);
            c.S4 = c.A3;
            mem.WriteU32(c.SP + 60u, c.RA);
            mem.WriteU32(c.SP + 52u, c.S3);
            mem.WriteU32(c.SP + 40u, c.S0);
            c.V1 = mem.ReadU32(c.S2);
            c.S3 = c.A1;
            c.S0 = c.S1 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 152u);
            // The step at offset 66 is read sign-extended. The countdown at 152 is decremented on
            // every call, whichever branch runs.
            c.A2 = (uint)(short)mem.ReadU16(c.S0 + 66u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.A2;
            if ((int)c.A2 <= 0) {
                mem.WriteU32(c.S0 + 152u, c.V0);
                // A step of exactly 0 does nothing further; only the final volume read runs.
                if ((int)c.A2 >= 0) {
                    c.A0 = c.S3 << 8;
                } else {
                    c.A0 = c.S3 << 8;
                    c.V0 = mem.ReadU16(c.S0 + 64u);
                    // With a negative step, the remaining amount at 64 is reduced by the step's
                    // magnitude on each call. Once its 16-bit value goes negative, the fade is
                    // forced to maximum.
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 64u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.A1 << 8;
                        maxVol = true;
                    } else {
                        // The SPU sequence id packs the record index into the high byte and the
                        // slot index into the low byte, sign-extended from 16 bits. Example: slot
                        // 3 and record 2 give 2*256 + 3 = 515.
                        c.V0 = c.A1 << 8;
                        c.V0 = c.A3 | c.V0;
                        c.V0 = c.V0 << 16;
                        c.S1 = (uint)((int)c.V0 >> 16);
                        c.A0 = c.S1;
                        c.A1 = c.SP + 16u;
                        c.A2 = c.SP + 18u;
                        c.RA = 2147613688u;
                        // The left and right volumes come back in the halfwords at SP+16 and
                        // SP+18.
                        SpuVmGetSeqVol(c, m);
                        c.V0 = mem.ReadU16(c.SP + 16u);
                        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 66u);
                        // Subtracting the negative step gives the raised left volume. If both the
                        // raised left and the raised right volume would reach 127 or more, both
                        // channels are set to 127 here.
                        c.V0 = c.V0 - c.V1;
                        c.V0 = ((int)c.V0 < 127) ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.V0 = mem.ReadU16(c.SP + 18u);
                            c.V0 = c.V0 - c.V1;
                            c.V0 = ((int)c.V0 < 127) ? 1u : 0u;
                            if (c.V0 != 0u) {
                                c.A0 = c.S1;
                            } else {
                                c.A0 = c.S1;
                                c.A1 = 127u;
                                c.A2 = 127u;
                                c.A3 = 0u;
                                c.RA = 2147613756u;
                                SpuVmSetSeqVol(c, m);
                            }
                        }
                        c.V1 = mem.ReadU32(c.S0 + 148u);
                        c.V0 = mem.ReadU32(c.S0 + 152u);
                        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 66u);
                        // The product of (word 148 minus the countdown) and the step's magnitude
                        // is compared, unsigned, against the signed limit at 62; once the product
                        // reaches the limit, no more volume is added. Example: 148 holds 10, the
                        // countdown is 4 and the step is -3, giving 6 * 3 = 18. That is below a
                        // limit of 40, so the step is applied.
                        c.V1 = c.V1 - c.V0;
                        c.V0 = 0u - c.A0;
                        {
                            long product = (long)(int)c.V1 * (long)(int)c.V0;
                            c.LO = (uint)product;
                            c.HI = (uint)((long)product >> 32);
                        }
                        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 62u);
                        c.V0 = c.LO;
                        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.T0 = c.A0;
                            checkEnd = true;
                        } else {
                            c.T0 = c.A0;
                            c.A0 = c.S3 << 8;
                            c.A0 = c.S4 | c.A0;
                            c.A0 = c.A0 << 16;
                            c.A0 = (uint)((int)c.A0 >> 16);
                            c.A3 = 0u;
                            c.A1 = mem.ReadU16(c.SP + 16u);
                            c.A2 = mem.ReadU16(c.SP + 18u);
                            // Both channels rise by the step's magnitude. The left is masked to 16
                            // bits here, the right in the shared setVol path.
                            c.A1 = c.A1 - c.T0;
                            c.A1 = c.A1 & 65535u;
                            c.A2 = c.A2 - c.T0;
                            setVol = true;
                        }
                    }
                }
            } else {
                mem.WriteU32(c.S0 + 152u, c.V0);
                if (c.A2 != 0u) {
                    // With a positive step, the volume moves only when the decremented countdown
                    // is an exact multiple of the step. Example: with step 4, a countdown that has
                    // just dropped to 8 triggers a step, while 7 does not.
                    c.LO = c.V0 / c.A2;
                    c.HI = c.V0 % c.A2;
                }
                if (c.A2 == 0u) {
                    Bios.Break(c, m);
                }
                c.V0 = c.HI;
                if (c.V0 == 0u) {
                    // Each triggered step takes 1 off the remaining amount at 64. When that amount
                    // goes negative, the fade is forced to maximum.
                    c.V0 = mem.ReadU16(c.S0 + 64u);
                    c.V0 = c.V0 - 1u;
                    mem.WriteU16(c.S0 + 64u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.A1 << 8;
                        maxVol = true;
                    } else {
                        c.V0 = c.A1 << 8;
                        c.V0 = c.A3 | c.V0;
                        c.V0 = c.V0 << 16;
                        c.S1 = (uint)((int)c.V0 >> 16);
                        c.A0 = c.S1;
                        c.A1 = c.SP + 16u;
                        c.A2 = c.SP + 18u;
                        c.RA = 2147613568u;
                        SpuVmGetSeqVol(c, m);
                        c.V0 = mem.ReadU16(c.SP + 16u);
                        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 64u);
                        // The test left + remaining < left + 1 holds only when the remaining
                        // amount is 0. In that case the volume is left alone and only the end
                        // check runs; otherwise both channels rise by 1.
                        c.A0 = c.V0 + 1u;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                        if (c.V0 != 0u) {
                            c.A0 = c.S1;
                            checkEnd = true;
                        } else {
                            c.A0 = c.S1;
                            c.A3 = 0u;
                            c.A1 = mem.ReadU16(c.SP + 16u);
                            c.A2 = mem.ReadU16(c.SP + 18u);
                            c.A1 = c.A1 + 1u;
                            c.A2 = c.A2 + 1u;
                            c.A1 = c.A1 & 65535u;
                            setVol = true;
                        }
                    }
                }
            }
            // This is the common write: the right volume is masked to 16 bits here, then
            // SpuVmSetSeqVol applies both channels with A3 = 0.
            if (setVol) {
                c.A2 = c.A2 & 65535u;
                c.RA = 2147613848u;
                SpuVmSetSeqVol(c, m);
                checkEnd = true;
            }
            if (maxVol) {
                // On the paths that set maxVol, A1 and A3 still hold the original record and slot
                // indices, so the id is rebuilt from them.
                c.A0 = c.A1 << 8;
                c.A0 = c.A3 | c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = 127u;
                c.A2 = 127u;
                c.A3 = 0u;
                c.RA = 2147613888u;
                SpuVmSetSeqVol(c, m);
                // S1 still holds the index times 172 offset on these paths, so adding it to the
                // slot pointer reaches the record. Clearing bit 16 there stops SsSeqCalledTbyT
                // from calling this handler again.
                c.V1 = mem.ReadU32(c.S2);
                c.V1 = c.S1 + c.V1;
                c.V0 = mem.ReadU32(c.V1 + 144u);
                c.A0 = 4294967279u;
                c.V0 = c.V0 & c.A0;
                mem.WriteU32(c.V1 + 144u, c.V0);
                checkEnd = true;
            }
            if (checkEnd) {
                // The crescendo ends, and bit 16 is cleared, when the countdown at 152 is 0 or the
                // remaining amount at 64 is 0. Otherwise the bit stays set for the next pass.
                bool clearFlag = true;
                c.V0 = mem.ReadU32(c.S0 + 152u);
                if (c.V0 == 0u) {
                    c.A0 = c.S4 << 16;
                } else {
                    c.A0 = c.S4 << 16;
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 64u);
                    clearFlag = c.V0 == 0u;
                }
                if (clearFlag) {
                    // Recomputes the slot entry (index times 4) and the record offset (index times
                    // 172) from S4 and S3, because S1 may have been reused for the sequence id.
                    c.A0 = (uint)((int)c.A0 >> 14);
                    c.V1 = c.S3 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 - c.V1;
                    c.At = 2148073472u;
                    c.At = c.At + c.A0;
                    c.V1 = mem.ReadU32(c.At + 31900u);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = mem.ReadU32(c.V0 + 144u);
                    c.A0 = 4294967279u;
                    c.V1 = c.V1 & c.A0;
                    mem.WriteU32(c.V0 + 144u, c.V1);
                }
            }
            // Runs on every path: it reads the current sequence volume into the record's halfwords
            // at 120 and 122, so that copy stays current after each step.
            c.A0 = c.S3 << 8;
            c.A0 = c.S4 | c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S0 + 120u;
            c.A2 = c.S0 + 122u;
            c.RA = 2147614048u;
            SpuVmGetSeqVol(c, m);
            c.RA = mem.ReadU32(c.SP + 60u);
            c.S4 = mem.ReadU32(c.SP + 56u);
            c.S3 = mem.ReadU32(c.SP + 52u);
            c.S2 = mem.ReadU32(c.SP + 48u);
            c.S1 = mem.ReadU32(c.SP + 44u);
            c.S0 = mem.ReadU32(c.SP + 40u);
            c.SP += 64u;
            return;
        }

        /// <summary>
        /// Holds only the end check and the exit of _SsSndCrescendo. It expects the 64-byte frame
        /// that method builds, with S0 at the record, S3 and S4 holding the record and slot
        /// indices, A0 holding the slot index shifted left by 16, and V0 equal to zero when bit 16
        /// should be cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8001FCF0(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            if (c.V0 == 0u) {
                // Shifting right by 14 a value that was already shifted left by 16 yields the slot
                // index times 4, sign-extended.
                c.A0 = (uint)((int)c.A0 >> 14);
                c.V1 = c.S3 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.At = 2148073472u;
                c.At = c.At + c.A0;
                c.V1 = mem.ReadU32(c.At + 31900u);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = mem.ReadU32(c.V0 + 144u);
                c.A0 = 4294967279u;
                c.V1 = c.V1 & c.A0;
                mem.WriteU32(c.V0 + 144u, c.V1);
            }
            c.A0 = c.S3 << 8;
            c.A0 = c.S4 | c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S0 + 120u;
            c.A2 = c.S0 + 122u;
            // This is the same volume copy as the crescendo tail. SP is released by 64 although no
            // frame is opened here, so the routine must be entered with that frame already
            // allocated and its registers saved at SP+40 to SP+60.
            c.RA = 2147614048u;
            SpuVmGetSeqVol(c, m);
            c.RA = mem.ReadU32(c.SP + 60u);
            c.S4 = mem.ReadU32(c.SP + 56u);
            c.S3 = mem.ReadU32(c.SP + 52u);
            c.S2 = mem.ReadU32(c.SP + 48u);
            c.S1 = mem.ReadU32(c.SP + 44u);
            c.S0 = mem.ReadU32(c.SP + 40u);
            c.SP += 64u;
            return;
        }

        /// <summary>
        /// Advances one decrescendo step for slot A0 and record A1, mirroring _SsSndCrescendo with
        /// the same record fields. A positive step lowers the volume by 1 once every step calls,
        /// and a negative step lowers it by the step's magnitude on each call. The volume is
        /// floored at 1, bit 32 is cleared when the fade ends, and the final volume is always
        /// copied into offsets 120 and 122.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsSndDecrescendo(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // minVol sets both channels to 1 without clearing bit 32, while stopFade clears bit 32
            // directly; both then run the end check.
            bool setVol = false;
            bool minVol = false;
            bool stopFade = false;
            bool checkEnd = false;
            c.SP -= 64u;
            c.V0 = c.A0 << 16;
            c.V1 = 2148073472u;
            c.V1 = c.V1 + 31900u;
            c.V0 = (uint)((int)c.V0 >> 14);
            // T0 holds the slot table entry address and A3 the record offset (index times 172);
            // the stopFade path reuses both.
            c.T0 = c.V0 + c.V1;
            c.V1 = c.A1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.A3 = c.V0 << 2;
            // The frame is 64 bytes, but only RA and S0 to S3 are saved, at SP+40 to SP+56.
            mem.WriteU32(c.SP + 52u, c.S3);
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 56u, c.RA);
            mem.WriteU32(c.SP + 48u, c.S2);
            mem.WriteU32(c.SP + 44u, c.S1);
            mem.WriteU32(c.SP + 40u, c.S0);
            c.V1 = mem.ReadU32(c.T0);
            c.S2 = c.A1;
            c.S0 = c.A3 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 152u);
            c.A2 = (uint)(short)mem.ReadU16(c.S0 + 66u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.A2;
            // Unlike the crescendo, a zero step takes this branch and still updates and tests the
            // remaining amount at 64.
            if ((int)c.A2 <= 0) {
                mem.WriteU32(c.S0 + 152u, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 64u);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S0 + 64u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                // A remaining amount at or below 0, as a signed 16-bit value, ends the fade.
                if ((int)c.V0 <= 0) {
                    c.V0 = c.A1 << 8;
                    stopFade = true;
                } else {
                    c.V0 = c.A1 << 8;
                    c.V0 = c.A0 | c.V0;
                    c.V0 = c.V0 << 16;
                    c.S1 = (uint)((int)c.V0 >> 16);
                    c.A0 = c.S1;
                    c.A1 = c.SP + 16u;
                    c.A2 = c.SP + 18u;
                    c.RA = 2147614432u;
                    SpuVmGetSeqVol(c, m);
                    c.V0 = mem.ReadU32(c.S0 + 148u);
                    c.V1 = mem.ReadU32(c.S0 + 152u);
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 66u);
                    // This is the same progress product as the crescendo. If it exceeds the signed
                    // limit at 62 (under an unsigned compare), the volume drops straight to 1.
                    c.V0 = c.V0 - c.V1;
                    c.A1 = 0u - c.A0;
                    {
                        long product = (long)(int)c.V0 * (long)(int)c.A1;
                        c.LO = (uint)product;
                        c.HI = (uint)((long)product >> 32);
                    }
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 62u);
                    c.V1 = c.LO;
                    c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        // T0 is overwritten with the step here. The stopFade path, which needs T0
                        // as the slot entry, cannot be reached from this point.
                        c.T0 = c.A0;
                        minVol = true;
                    } else {
                        c.T0 = c.A0;
                        c.V0 = mem.ReadU16(c.SP + 16u);
                        // If the step's magnitude is at least the current left volume, lowering
                        // would reach or cross zero, so the volume is set to 1 instead. Example: a
                        // left volume of 5 with a step of -5 gives minVol.
                        c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.A0 = c.S1;
                            minVol = true;
                        } else {
                            c.A0 = c.S1;
                            c.A3 = 0u;
                            c.A1 = mem.ReadU16(c.SP + 16u);
                            c.A2 = mem.ReadU16(c.SP + 18u);
                            // Adding the negative step lowers both channels by its magnitude; the
                            // right is masked to 16 bits in the shared setVol path.
                            c.A1 = c.A1 + c.T0;
                            c.A1 = c.A1 & 65535u;
                            c.A2 = c.A2 + c.T0;
                            setVol = true;
                        }
                    }
                }
            } else {
                mem.WriteU32(c.S0 + 152u, c.V0);
                if (c.A2 != 0u) {
                    // With a positive step, one unit of fade happens once every step calls, when
                    // the decremented countdown divides evenly.
                    c.LO = c.V0 / c.A2;
                    c.HI = c.V0 % c.A2;
                }
                if (c.A2 == 0u) {
                    Bios.Break(c, m);
                }
                c.V0 = c.HI;
                if (c.V0 == 0u) {
                    c.V0 = mem.ReadU16(c.S0 + 64u);
                    c.V0 = c.V0 - 1u;
                    mem.WriteU16(c.S0 + 64u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 <= 0) {
                        c.V0 = c.A1 << 8;
                        stopFade = true;
                    } else {
                        c.V0 = c.A1 << 8;
                        c.V0 = c.A0 | c.V0;
                        c.V0 = c.V0 << 16;
                        c.S1 = (uint)((int)c.V0 >> 16);
                        c.A0 = c.S1;
                        c.A1 = c.SP + 16u;
                        c.A2 = c.SP + 18u;
                        c.RA = 2147614292u;
                        SpuVmGetSeqVol(c, m);
                        c.A0 = mem.ReadU16(c.SP + 16u);
                        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 64u);
                        // The volume goes to 1 if either channel is no larger than the remaining
                        // amount, or if the left channel is already 1.
                        c.V0 = c.A0 - c.V1;
                        if ((int)c.V0 <= 0) {
                            minVol = true;
                        } else {
                            c.V0 = mem.ReadU16(c.SP + 18u);
                            c.V0 = c.V0 - c.V1;
                            if ((int)c.V0 <= 0) {
                                c.V0 = 1u;
                                minVol = true;
                            } else {
                                c.V0 = 1u;
                                if (c.A0 == c.V0) {
                                    c.A0 = c.S1;
                                    minVol = true;
                                } else {
                                    c.A0 = c.S1;
                                    c.A3 = 0u;
                                    c.V0 = 65535u;
                                    c.A1 = mem.ReadU16(c.SP + 16u);
                                    c.A2 = mem.ReadU16(c.SP + 18u);
                                    // Adding 65535 and masking to 16 bits subtracts 1. Example: a
                                    // left volume of 50 becomes 65585 & 65535 = 49. The right is
                                    // masked in setVol.
                                    c.A1 = c.A1 + c.V0;
                                    c.A2 = c.A2 + c.V0;
                                    c.A1 = c.A1 & 65535u;
                                    setVol = true;
                                }
                            }
                        }
                    }
                }
            }
            if (setVol) {
                c.A2 = c.A2 & 65535u;
                c.RA = 2147614528u;
                SpuVmSetSeqVol(c, m);
                checkEnd = true;
            }
            // The id is rebuilt from the saved record index (S2) and slot index (S3), and both
            // channels are set to 1.
            if (minVol) {
                c.A0 = c.S2 << 8;
                c.A0 = c.S3 | c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = 1u;
                c.A2 = 1u;
                c.A3 = 0u;
                c.RA = 2147614568u;
                SpuVmSetSeqVol(c, m);
                checkEnd = true;
            }
            if (stopFade) {
                // Uses T0 and A3 from the start of the method to reach the record and clear its
                // bit 32, which ends further decrescendo calls from SsSeqCalledTbyT.
                c.V0 = mem.ReadU32(c.T0);
                c.V0 = c.A3 + c.V0;
                c.V1 = mem.ReadU32(c.V0 + 144u);
                c.A0 = 4294967263u;
                c.V1 = c.V1 & c.A0;
                mem.WriteU32(c.V0 + 144u, c.V1);
                checkEnd = true;
            }
            if (checkEnd) {
                bool clearFlag = true;
                // As in the crescendo, bit 32 is also cleared when the countdown at 152 or the
                // remaining amount at 64 has reached 0.
                c.V0 = mem.ReadU32(c.S0 + 152u);
                if (c.V0 == 0u) {
                    c.A0 = c.S3 << 16;
                } else {
                    c.A0 = c.S3 << 16;
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 64u);
                    clearFlag = c.V0 == 0u;
                }
                if (clearFlag) {
                    c.A0 = (uint)((int)c.A0 >> 14);
                    c.V1 = c.S2 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 - c.V1;
                    c.At = 2148073472u;
                    c.At = c.At + c.A0;
                    c.V1 = mem.ReadU32(c.At + 31900u);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = mem.ReadU32(c.V0 + 144u);
                    c.A0 = 4294967263u;
                    c.V1 = c.V1 & c.A0;
                    mem.WriteU32(c.V0 + 144u, c.V1);
                }
            }
            // Every path ends by copying the sequence volume into the record's halfwords at 120
            // and 122, then restoring RA and S0 to S3.
            c.A0 = c.S2 << 8;
            c.A0 = c.S3 | c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S0 + 120u;
            c.A2 = c.S0 + 122u;
            c.RA = 2147614736u;
            SpuVmGetSeqVol(c, m);
            c.RA = mem.ReadU32(c.SP + 56u);
            c.S3 = mem.ReadU32(c.SP + 52u);
            c.S2 = mem.ReadU32(c.SP + 48u);
            c.S1 = mem.ReadU32(c.SP + 44u);
            c.S0 = mem.ReadU32(c.SP + 40u);
            c.SP += 64u;
            return;
        }

        /// <summary>
        /// Holds only the last steps of a 64-byte frame exit. It restores S0 from SP+40 and
        /// releases the frame, leaving RA and the other registers as they are, so it relies on the
        /// caller's frame and return handling already being arranged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80020020(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.S0 = mem.ReadU32(c.SP + 40u);
            c.SP += 64u;
            return;
        }

        /// <summary>
        /// Pauses one record: it keys off the voices of the sequence id built from record index A1
        /// and slot A0, zeroes the byte at record offset 43, and clears bit 2 in the record's
        /// flags. Clearing the bit means SsSeqCalledTbyT issues the pause only once per request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsSndPause(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 32u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 2148073472u;
            c.V0 = c.V0 + 31900u;
            mem.WriteU32(c.SP + 24u, c.S2);
            // S2 becomes the slot table entry address (index times 4 plus the table base). S0
            // becomes the record offset, index times 172, computed with the same
            // shift-and-subtract chain as the fade handlers.
            c.S2 = c.A0 << 2;
            c.S2 = c.S2 + c.V0;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A1 << 1;
            c.S0 = c.S0 + c.A1;
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 - c.A1;
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 - c.A1;
            c.S0 = c.S0 << 2;
            c.A1 = c.A1 << 8;
            mem.WriteU32(c.SP + 28u, c.RA);
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = mem.ReadU32(c.S2);
            // Builds the id for SpuVmSeqKeyOff with the record index in the high byte and the slot
            // index in the low byte. Example: slot 1 and record 0 give 1.
            c.A0 = c.A1 | c.A0;
            // The record address is computed before the call and kept in S1 for the byte write
            // that follows the call.
            c.S1 = c.S0 + c.S1;
            c.RA = 2147614868u;
            SpuVmSeqKeyOff(c, m);
            mem.WriteU8(c.S1 + 43u, (byte)0);
            // The slot pointer is re-read after the call, before the flags word is updated.
            c.V0 = mem.ReadU32(c.S2);
            c.S0 = c.S0 + c.V0;
            c.V0 = mem.ReadU32(c.S0 + 144u);
            c.V1 = 4294967293u;
            c.V0 = c.V0 & c.V1;
            mem.WriteU32(c.S0 + 144u, c.V0);
            c.RA = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 32u;
            return;
        }

    }
}
